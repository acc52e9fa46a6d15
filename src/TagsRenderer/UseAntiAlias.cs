/*
 * Switches a Graphics to anti-aliased smoothing for the span of a using block; Dispose restores
 * the smoothing mode saved at construction.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TagsRenderer
{
    public class UseAntiAlias : IDisposable
    {
        public UseAntiAlias(Graphics g)
        {
            _g = g;

            _old = _g.SmoothingMode;
            _g.SmoothingMode = SmoothingMode.AntiAlias;
        }

        #region IDisposable Members

        public void Dispose()
        {
            _g.SmoothingMode = _old;
        }

        #endregion
        Graphics _g;
        SmoothingMode _old;

    }
}
