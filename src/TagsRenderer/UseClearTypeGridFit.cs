/*
 * Sets a Graphics to ClearType grid-fit text rendering while the object lives, and Dispose puts
 * back the text rendering hint read in the constructor.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

namespace TagsRenderer
{
    public class UseClearTypeGridFit : IDisposable
    {
        public UseClearTypeGridFit(Graphics g)
        {
            _g = g;

            _old = _g.TextRenderingHint;
            _g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
        }

        #region IDisposable Members

        public void Dispose()
        {
            _g.TextRenderingHint = _old;
        }

        #endregion
        Graphics _g;
        TextRenderingHint _old;

    }
}
