/*
 * Narrows a Graphics clip to its intersection with a path or region for the span of a using block,
 * and Dispose restores the earlier clip.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TagsRenderer
{
    public class UseClipping : IDisposable
    {
        public UseClipping(Graphics g, GraphicsPath path)
        {
            _g = g;
            
            _old = g.Clip;
            // Intersecting a clone keeps _old unchanged for Dispose, and the result covers only
            // the area inside both.
            Region newR = _old.Clone();
            newR.Intersect(path);

            _g.Clip = newR;
            newR.Dispose();
        }

        public UseClipping(Graphics g, Region region)
        {
            _g = g;

            _old = g.Clip;
            Region newR = _old.Clone();
            newR.Intersect(region);

            _g.Clip = newR;
            newR.Dispose();
        }

        #region IDisposable Members

        public void Dispose()
        {
            _g.Clip = _old;
            _old.Dispose();
        }

        #endregion
        Graphics _g;
        Region _old;

    }
}
