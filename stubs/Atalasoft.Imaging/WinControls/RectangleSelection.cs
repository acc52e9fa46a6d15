// Replacement for the outside imaging library's rubber band selection (Atalasoft.Imaging.WinControls), which cannot be had here.
using System;
using System.Drawing;
using System.Windows.Forms;
using Atalasoft.Imaging.Drawing;

namespace Atalasoft.Imaging.WinControls
{
    public class RubberbandEventArgs : EventArgs
    {
    }

    public delegate void RubberbandEventHandler(object sender, RubberbandEventArgs e);

    /// <summary>A rectangle over the viewer's image, in image pixels, drawn and moved or resized with the mouse.</summary>
    public class RectangleSelection
    {
        private Rectangle bounds, start;
        private bool visible;
        private int grab;
        private Point down;

        public event RubberbandEventHandler Changed;

        public event EventHandler VisibleChanged;

        internal WorkspaceViewer Viewer { get; set; }

        public WorkspaceViewer Parent { set { value.Selection = this; } }

        public AtalaPen Pen { get; } = new AtalaPen();

        public MouseButtons ActiveButtons { get; set; } = MouseButtons.Left;

        public Cursor MoveCursor { get; set; } = Cursors.SizeAll;

        public Cursor SelectionNESWCursor { get; set; } = Cursors.SizeNESW;

        public Cursor SelectionNSCursor { get; set; } = Cursors.SizeNS;

        public Cursor SelectionNWSECursor { get; set; } = Cursors.SizeNWSE;

        public Cursor SelectionWECursor { get; set; } = Cursors.SizeWE;

        /// <summary>
        /// Animated, AspectRatio, BackgroundColor, Inverted and Persist have no getter here, and
        /// their setters ignore the value, so none of them changes how this stub draws or keeps the
        /// selection, whereas in the library they are read-write properties that do.
        /// </summary>
        public bool Animated { set { } }

        public float AspectRatio { set { } }

        public Color BackgroundColor { set { } }

        public bool Inverted { set { } }

        public bool Persist { set { } }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                    return;
                visible = value;
                Redraw();
                if (VisibleChanged != null)
                    VisibleChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Setting it shows the selection.</summary>
        public Rectangle Bounds
        {
            get { return bounds; }
            set
            {
                bounds = value;
                Visible = true;
                OnChanged();
            }
        }

        private void Redraw()
        {
            if (Viewer != null)
                Viewer.Redraw();
        }

        private void OnChanged()
        {
            Redraw();
            if (Changed != null)
                Changed(this, new RubberbandEventArgs());
        }

        internal void Draw(Graphics g)
        {
            if (!visible || Viewer.Image == null)
                return;
            Rectangle r = Viewer.ImageToScreen(bounds);
            int[] pattern = Pen.CustomDashPattern;
            using (Pen white = new Pen(Color.White))
            using (Pen dash = new Pen(Pen.Color))
            {
                if (pattern != null && pattern.Length > 0)
                    dash.DashPattern = Array.ConvertAll(pattern, x => (float)Math.Max(x, 1));
                g.DrawRectangle(white, r);
                g.DrawRectangle(dash, r);
            }
        }

        /// <summary>Which edges a window point holds: 1 left, 2 top, 4 right, 8 bottom, 15 inside, 0 none.</summary>
        private int Hit(Point p)
        {
            Rectangle r = Viewer.ImageToScreen(bounds);
            if (!visible || !Rectangle.Inflate(r, 4, 4).Contains(p))
                return 0;
            int h = (Math.Abs(p.X - r.Left) <= 4 ? 1 : 0) | (Math.Abs(p.Y - r.Top) <= 4 ? 2 : 0)
                | (Math.Abs(p.X - r.Right) <= 4 ? 4 : 0) | (Math.Abs(p.Y - r.Bottom) <= 4 ? 8 : 0);
            return h == 0 ? 15 : h;
        }

        internal void MouseDown(Point p)
        {
            down = p;
            grab = Hit(p);
            start = bounds;
            if (grab == 0)
            {
                PointF q = Viewer.ScreenToImage(p);
                start = new Rectangle((int)Math.Round(q.X), (int)Math.Round(q.Y), 0, 0);
                grab = 12;
                bounds = start;
                Visible = true;
            }
        }

        internal Cursor MouseMove(Point p)
        {
            if (grab != 0)
            {
                Size image = Viewer.Image.Size;
                int dx = (int)Math.Round((p.X - down.X) / Viewer.Zoom), dy = (int)Math.Round((p.Y - down.Y) / Viewer.Zoom);
                int l = start.Left, t = start.Top, r = start.Right, b = start.Bottom;
                if (grab == 15)
                {
                    dx = Math.Max(-l, Math.Min(dx, image.Width - r));
                    dy = Math.Max(-t, Math.Min(dy, image.Height - b));
                }
                l += (grab & 1) != 0 ? dx : 0;
                t += (grab & 2) != 0 ? dy : 0;
                r += (grab & 4) != 0 ? dx : 0;
                b += (grab & 8) != 0 ? dy : 0;
                Rectangle n = Rectangle.Intersect(Rectangle.FromLTRB(Math.Min(l, r), Math.Min(t, b), Math.Max(l, r), Math.Max(t, b)),
                    new Rectangle(Point.Empty, image));
                if (n != bounds)
                {
                    bounds = n;
                    OnChanged();
                }
            }
            switch (grab != 0 ? grab : Hit(p))
            {
                case 0: return Cursors.Cross;
                case 15: return MoveCursor;
                case 3: case 12: return SelectionNWSECursor;
                case 6: case 9: return SelectionNESWCursor;
                case 1: case 4: return SelectionWECursor;
                default: return SelectionNSCursor;
            }
        }

        internal void MouseUp()
        {
            if (grab != 0 && (bounds.Width == 0 || bounds.Height == 0))
                Visible = false;
            grab = 0;
        }
    }
}
