// Replacement for the outside imaging library's page viewer (Atalasoft.Imaging.WinControls), which cannot be had here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Atalasoft.Imaging.ImageProcessing;

namespace Atalasoft.Imaging.WinControls
{
    public enum AutoZoomMode
    {
        None,
        FitToWidth,
        FitToHeight,
        BestFitShrinkOnly
    }

    public enum AntialiasDisplayMode
    {
        None,
        ScaleToGray
    }

    public enum MouseToolType
    {
        None,
        Pan,
        Selection
    }

    public class ScrollEventArgs : EventArgs
    {
    }

    public delegate void ScrollEventHandler(object sender, ScrollEventArgs e);

    /// <summary>Settings of a magnifying tool the program never switches on.</summary>
    public class Magnifier
    {
        public Color BackColor { set { } }
        public Color BorderColor { set { } }
        public Size Size { set { } }
    }

    /// <summary>The viewer's page: at most the one image shown.</summary>
    public class ImageCollection
    {
        private readonly WorkspaceViewer viewer;

        internal ImageCollection(WorkspaceViewer viewer)
        {
            this.viewer = viewer;
        }

        public AtalaImage Current { get { return viewer.Image; } }

        public void Clear()
        {
            viewer.Undos.Clear();
            viewer.SetImage(null);
        }
    }

    /// <summary>The images replaced by ApplyCommand, newest last.</summary>
    public class UndoCollection
    {
        private readonly WorkspaceViewer viewer;
        private readonly List<AtalaImage> images = new List<AtalaImage>();

        internal UndoCollection(WorkspaceViewer viewer)
        {
            this.viewer = viewer;
        }

        public int Count { get { return images.Count; } }

        public void Undo()
        {
            if (images.Count == 0)
                return;
            AtalaImage image = images[images.Count - 1];
            images.RemoveAt(images.Count - 1);
            viewer.SetImage(image);
        }

        public void Clear()
        {
            foreach (AtalaImage image in images)
                image.Dispose();
            images.Clear();
        }

        internal void Push(AtalaImage image, int levels)
        {
            images.Add(image);
            while (images.Count > Math.Max(levels, 0))
            {
                images[0].Dispose();
                images.RemoveAt(0);
            }
        }
    }

    /// <summary>Shows one page at a zoom, with scroll bars, panning and a rectangle selection.</summary>
    public class WorkspaceViewer : Control
    {
        private readonly HScrollBar hBar = new HScrollBar();
        private readonly VScrollBar vBar = new VScrollBar();
        private AtalaImage image;
        private double zoom = 1;
        private AutoZoomMode autoZoom;
        private bool autoUpdate = true;
        private bool quiet;
        private RectangleSelection selection;
        private bool panning;
        private Point panStart, panScroll;

        public WorkspaceViewer()
        {
            DoubleBuffered = true;
            Images = new ImageCollection(this);
            Undos = new UndoCollection(this);
            Magnifier = new Magnifier();
            UndoLevels = 1;
            Selection = new RectangleSelection();
            hBar.Dock = DockStyle.Bottom;
            vBar.Dock = DockStyle.Right;
            hBar.Visible = vBar.Visible = false;
            hBar.ValueChanged += BarValueChanged;
            vBar.ValueChanged += BarValueChanged;
            Controls.Add(hBar);
            Controls.Add(vBar);
        }

        public event EventHandler ZoomChanged;

        /// <summary>Raised when the user scrolls (scroll bars or panning), not when the program sets ScrollPosition.</summary>
        public event ScrollEventHandler ScrollChanged;

        public ImageCollection Images { get; }

        public UndoCollection Undos { get; }

        public Magnifier Magnifier { get; }

        public AtalaImage Image { get { return image; } }

        public int UndoLevels { get; set; }

        public MouseToolType MouseTool { get; set; }

        public AntialiasDisplayMode AntialiasDisplay { get; set; }

        /// <summary>
        /// Colour profiles given here are dropped, so the stub draws pixels as they are, unlike the
        /// library's viewer, which uses them for colour management.
        /// </summary>
        public object DisplayProfile { set { } }

        public object OutputProfile { set { } }

        /// <summary>While false the viewer is not redrawn; setting it true redraws.</summary>
        public bool AutoUpdate
        {
            set
            {
                autoUpdate = value;
                Redraw();
            }
        }

        /// <summary>Scale of screen to image pixels. Setting it leaves any auto zoom mode.</summary>
        public double Zoom
        {
            get { return zoom; }
            set
            {
                autoZoom = AutoZoomMode.None;
                SetZoom(value);
            }
        }

        /// <summary>Fits the zoom to the window now and on each resize until set back to None.</summary>
        public AutoZoomMode AutoZoom
        {
            set
            {
                autoZoom = value;
                Fit();
            }
        }

        /// <summary>Place of the image's corner relative to the window: 0 or negative when scrolled.</summary>
        public Point ScrollPosition
        {
            get { return new Point(-hBar.Value, -vBar.Value); }
            set { SetScroll(-value.X, -value.Y, false); }
        }

        public RectangleSelection Selection
        {
            get { return selection; }
            set
            {
                selection = value;
                if (value != null)
                    value.Viewer = this;
                Redraw();
            }
        }

        public void Open(string fileName)
        {
            Open(fileName, 0);
        }

        public void Open(string fileName, int frame)
        {
            AtalaImage loaded = new AtalaImage(fileName, frame, null);
            Undos.Clear();
            SetImage(loaded);
        }

        /// <summary>Applies the command to the shown image; the image it replaces becomes an undo level.</summary>
        public void ApplyCommand(ImageCommand command, string name)
        {
            if (image == null)
                return;
            ImageResults results = command.Apply(image);
            if (!results.IsImageSourceImage)
            {
                AtalaImage old = image;
                image = results.Image;
                Undos.Push(old, UndoLevels);
            }
            Fit();
            UpdateBars();
        }

        internal void SetImage(AtalaImage value)
        {
            if (image != null && image != value)
                image.Dispose();
            image = value;
            SetScroll(0, 0, false);
            Fit();
            UpdateBars();
        }

        internal void Redraw()
        {
            if (autoUpdate)
                Invalidate();
        }

        private void SetZoom(double value)
        {
            if (value <= 0 || value == zoom)
                return;
            Size view = Viewport;
            double x = (hBar.Value + view.Width / 2.0) / zoom, y = (vBar.Value + view.Height / 2.0) / zoom;
            zoom = value;
            UpdateBars();
            view = Viewport;
            SetScroll((int)(x * zoom - view.Width / 2.0), (int)(y * zoom - view.Height / 2.0), false);
            if (ZoomChanged != null)
                ZoomChanged(this, EventArgs.Empty);
        }

        private void Fit()
        {
            if (image == null || autoZoom == AutoZoomMode.None)
                return;
            int cw = ClientSize.Width, ch = ClientSize.Height;
            double w = (double)cw / image.Width, h = (double)ch / image.Height;
            if (image.Height * w > ch)
                w = (double)(cw - vBar.Width) / image.Width;
            if (image.Width * h > cw)
                h = (double)(ch - hBar.Height) / image.Height;
            if (autoZoom == AutoZoomMode.FitToWidth)
                SetZoom(w);
            else if (autoZoom == AutoZoomMode.FitToHeight)
                SetZoom(h);
            else
                SetZoom(Math.Min(1, Math.Min((double)cw / image.Width, (double)ch / image.Height)));
        }

        private Size ScaledSize
        {
            get { return image == null ? Size.Empty : new Size((int)Math.Round(image.Width * zoom), (int)Math.Round(image.Height * zoom)); }
        }

        private Size Viewport
        {
            get { return new Size(ClientSize.Width - (vBar.Visible ? vBar.Width : 0), ClientSize.Height - (hBar.Visible ? hBar.Height : 0)); }
        }

        private void UpdateBars()
        {
            Size s = ScaledSize;
            bool v = s.Height > ClientSize.Height;
            bool h = s.Width > ClientSize.Width - (v ? vBar.Width : 0);
            v = s.Height > ClientSize.Height - (h ? hBar.Height : 0);
            quiet = true;
            SetBar(hBar, h, s.Width, ClientSize.Width - (v ? vBar.Width : 0));
            SetBar(vBar, v, s.Height, ClientSize.Height - (h ? hBar.Height : 0));
            quiet = false;
            Redraw();
        }

        private static void SetBar(ScrollBar bar, bool show, int total, int view)
        {
            view = Math.Max(view, 1);
            bar.Value = show ? Math.Max(0, Math.Min(bar.Value, total - view)) : 0;
            bar.Maximum = Math.Max(total - 1, 0);
            bar.LargeChange = view;
            bar.SmallChange = 20;
            bar.Visible = show;
        }

        private void SetScroll(int x, int y, bool raise)
        {
            quiet = !raise;
            hBar.Value = hBar.Visible ? Math.Max(0, Math.Min(x, hBar.Maximum - hBar.LargeChange + 1)) : 0;
            vBar.Value = vBar.Visible ? Math.Max(0, Math.Min(y, vBar.Maximum - vBar.LargeChange + 1)) : 0;
            quiet = false;
        }

        private void BarValueChanged(object sender, EventArgs e)
        {
            Redraw();
            if (!quiet && ScrollChanged != null)
                ScrollChanged(this, new ScrollEventArgs());
        }

        /// <summary>Window place of the image's top left corner; a page smaller than the window is centred.</summary>
        private Point Origin
        {
            get
            {
                Size view = Viewport, s = ScaledSize;
                return new Point(s.Width < view.Width ? (view.Width - s.Width) / 2 : -hBar.Value,
                    s.Height < view.Height ? (view.Height - s.Height) / 2 : -vBar.Value);
            }
        }

        internal Rectangle ImageToScreen(Rectangle r)
        {
            Point o = Origin;
            return Rectangle.FromLTRB(o.X + (int)Math.Round(r.Left * zoom), o.Y + (int)Math.Round(r.Top * zoom),
                o.X + (int)Math.Round(r.Right * zoom), o.Y + (int)Math.Round(r.Bottom * zoom));
        }

        internal PointF ScreenToImage(Point p)
        {
            Point o = Origin;
            return new PointF((float)((p.X - o.X) / zoom), (float)((p.Y - o.Y) / zoom));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Fit();
            UpdateBars();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (image == null)
                return;
            Rectangle view = new Rectangle(Point.Empty, Viewport);
            Rectangle shown = Rectangle.Intersect(ImageToScreen(new Rectangle(Point.Empty, image.Size)), view);
            if (!shown.IsEmpty)
            {
                PointF a = ScreenToImage(shown.Location), b = ScreenToImage(new Point(shown.Right, shown.Bottom));
                Rectangle src = Rectangle.Intersect(Rectangle.FromLTRB((int)Math.Floor(a.X), (int)Math.Floor(a.Y),
                    (int)Math.Ceiling(b.X), (int)Math.Ceiling(b.Y)), new Rectangle(Point.Empty, image.Size));
                e.Graphics.SetClip(view);
                e.Graphics.InterpolationMode = AntialiasDisplay == AntialiasDisplayMode.ScaleToGray && zoom < 1
                    ? InterpolationMode.HighQualityBilinear : InterpolationMode.NearestNeighbor;
                e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
                image.Draw(e.Graphics, ImageToScreen(src), src);
            }
            if (selection != null)
                selection.Draw(e.Graphics);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (image == null)
                return;
            if (MouseTool == MouseToolType.Pan && e.Button == MouseButtons.Left)
            {
                panning = true;
                panStart = e.Location;
                panScroll = new Point(hBar.Value, vBar.Value);
            }
            else if (MouseTool == MouseToolType.Selection && selection != null && (e.Button & selection.ActiveButtons) != 0)
                selection.MouseDown(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (panning)
                SetScroll(panScroll.X - e.X + panStart.X, panScroll.Y - e.Y + panStart.Y, true);
            if (image == null || MouseTool == MouseToolType.None)
                Cursor = Cursors.Default;
            else if (MouseTool == MouseToolType.Pan)
                Cursor = Cursors.Hand;
            else if (selection != null)
                Cursor = selection.MouseMove(e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            panning = false;
            if (selection != null)
                selection.MouseUp();
        }
    }
}
