// Replacement for the outside imaging library's thumbnail view (Atalasoft.Imaging.WinControls), which cannot be had here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace Atalasoft.Imaging.WinControls
{
    public enum ThumbLoadMethod
    {
        WhenVisible
    }

    public enum SelectedItemRenderStyle
    {
        BackgroundHighlight
    }

    public class Margin
    {
        internal readonly int Left, Top, Right, Bottom;

        public Margin(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public class ThumbnailEventArgs : EventArgs
    {
        internal ThumbnailEventArgs(Thumbnail thumbnail)
        {
            Thumbnail = thumbnail;
        }

        public Thumbnail Thumbnail { get; }
    }

    public delegate void ThumbnailEventHandler(object sender, ThumbnailEventArgs e);

    /// <summary>One item: a page (file and frame) shown small with a caption.</summary>
    public class Thumbnail
    {
        internal readonly ThumbnailView View;
        internal readonly string File, ToolTip;
        internal readonly int Frame;
        internal Bitmap Picture;
        internal int State;
        private string text;
        private bool selected;

        internal Thumbnail(ThumbnailView view, string file, int frame, string text, string toolTip)
        {
            View = view;
            File = file;
            Frame = frame;
            this.text = text;
            ToolTip = toolTip;
        }

        public object Tag { get; set; }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                View.Invalidate();
            }
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                View.Invalidate();
            }
        }
    }

    public class ThumbnailCollection
    {
        private readonly ThumbnailView view;
        internal readonly List<Thumbnail> List = new List<Thumbnail>();

        internal ThumbnailCollection(ThumbnailView view)
        {
            this.view = view;
        }

        public int Count { get { return List.Count; } }

        public Thumbnail this[int index] { get { return List[index]; } }

        public void Add(string file, int frame, string text)
        {
            Insert(List.Count, file, frame, text, null);
        }

        /// <summary>The last argument is shown as the item's tool tip.</summary>
        public void Add(string file, int frame, string text, string toolTip)
        {
            Insert(List.Count, file, frame, text, toolTip);
        }

        public void Insert(int index, string file, int frame, string text)
        {
            Insert(index, file, frame, text, null);
        }

        private void Insert(int index, string file, int frame, string text, string toolTip)
        {
            lock (List)
                List.Insert(index, new Thumbnail(view, file, frame, text, toolTip));
            view.ItemsChanged();
        }

        public void RemoveAt(int index)
        {
            lock (List)
            {
                Free(List[index]);
                List.RemoveAt(index);
            }
            view.ItemsChanged();
        }

        public void Clear()
        {
            lock (List)
            {
                List.ForEach(Free);
                List.Clear();
            }
            view.ItemsChanged();
        }

        /// <summary>Drops the picture; the caller holds the lock.</summary>
        internal static void Free(Thumbnail t)
        {
            if (t.Picture != null)
                t.Picture.Dispose();
            t.Picture = null;
            t.State = 0;
        }
    }

    public class SelectedThumbnailCollection
    {
        private readonly ThumbnailView view;

        internal SelectedThumbnailCollection(ThumbnailView view)
        {
            this.view = view;
        }

        public int Count { get { return view.SelectedIndices.Length; } }

        public Thumbnail this[int index] { get { return view.Items[view.SelectedIndices[index]]; } }

        public void Clear()
        {
            foreach (int i in view.SelectedIndices)
                view.Items[i].Selected = false;
        }
    }

    /// <summary>
    /// A grid of page thumbnails with captions. Pictures load on a background thread (visible ones first) when
    /// Asynchronous, otherwise when the item is added. With AutoDragDrop the selected items can be dragged to a new place.
    /// </summary>
    public class ThumbnailView : Control
    {
        private const int Waiting = 0, Loading = 1, Loaded = 2, Failed = 3;
        private readonly VScrollBar bar = new VScrollBar();
        private readonly ToolTip toolTip = new ToolTip();
        private Size thumbnailSize = new Size(100, 100);
        private Thread loader;
        private int firstVisible, anchor = -1, pressed = -1, dropAt = -1;
        private Point downPoint;

        public ThumbnailView()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.Selectable, true);
            Items = new ThumbnailCollection(this);
            SelectedItems = new SelectedThumbnailCollection(this);
            bar.Dock = DockStyle.Right;
            bar.ValueChanged += delegate { Invalidate(); };
            Controls.Add(bar);
        }

        public event ThumbnailEventHandler ThumbnailDoubleClicked;

        public ThumbnailCollection Items { get; }

        public SelectedThumbnailCollection SelectedItems { get; }

        public bool Asynchronous { get; set; } = true;

        public bool AutoDragDrop { get; set; }

        public bool MultiSelect { get; set; } = true;

        public int CaptionLines { get; set; } = 1;

        public int CaptionSpacing { get; set; } = 3;

        public int Spacing { get; set; } = 5;

        public Margin Margins { get; set; } = new Margin(4, 4, 4, 4);

        public Color DragSelectionColor { get; set; } = Color.Red;

        public Color HighlightBackgroundColor { get; set; } = SystemColors.Highlight;

        public Color HighlightTextColor { get; set; } = SystemColors.HighlightText;

        /// <summary>Shown in place of a picture that cannot be loaded.</summary>
        public string LoadErrorMessage { get; set; } = "";

        /// <summary>
        /// In this stub these setters only accept and drop their values, so drawing and loading
        /// never change: one background thread loads every picture whatever MaxWorkerThreads is
        /// given, while the library's ThumbnailView uses these settings to shape loading and
        /// drawing.
        /// </summary>
        public ThumbLoadMethod LoadMethod { set { } }

        public SelectedItemRenderStyle SelectedItemStyle { set { } }

        public int MaxWorkerThreads { set { } }

        public Color SelectionRectangleBackColor { set { } }

        public DashStyle SelectionRectangleDashStyle { set { } }

        public Color SelectionRectangleLineColor { set { } }

        public object ThumbnailBackground { set { } }

        public Point ThumbnailOffset { set { } }

        /// <summary>Room for each picture; changing it reloads the pictures.</summary>
        public Size ThumbnailSize
        {
            get { return thumbnailSize; }
            set
            {
                lock (Items.List)
                {
                    thumbnailSize = value;
                    Items.List.ForEach(ThumbnailCollection.Free);
                }
                ItemsChanged();
            }
        }

        public int[] SelectedIndices
        {
            get
            {
                List<int> indices = new List<int>();
                for (int i = 0; i < Items.Count; i++)
                    if (Items[i].Selected)
                        indices.Add(i);
                return indices.ToArray();
            }
        }

        public void ScrollTo(Thumbnail thumbnail)
        {
            int i = Items.List.IndexOf(thumbnail);
            if (i < 0)
                return;
            Rectangle r = CellRect(i);
            if (r.Top < 0)
                ScrollBy(r.Top - Spacing);
            else if (r.Bottom > ClientSize.Height)
                ScrollBy(r.Bottom + Spacing - ClientSize.Height);
        }

        internal void ItemsChanged()
        {
            if (!Asynchronous)
            {
                foreach (Thumbnail t in Items.List)
                {
                    if (t.State == Waiting)
                    {
                        t.State = Loading;
                        Load(t, thumbnailSize);
                    }
                }
            }
            else
            {
                lock (Items.List)
                {
                    if (loader == null && Items.List.Exists(t => t.State == Waiting))
                    {
                        loader = new Thread(LoadAll) { IsBackground = true };
                        loader.Start();
                    }
                }
            }
            Relayout();
        }

        private void LoadAll()
        {
            while (true)
            {
                Thumbnail t;
                Size size;
                lock (Items.List)
                {
                    int i = Items.List.FindIndex(Math.Min(firstVisible, Items.List.Count), x => x.State == Waiting);
                    if (i < 0)
                        i = Items.List.FindIndex(x => x.State == Waiting);
                    if (i < 0)
                    {
                        loader = null;
                        return;
                    }
                    t = Items.List[i];
                    t.State = Loading;
                    size = thumbnailSize;
                }
                Load(t, size);
                try
                {
                    if (IsHandleCreated)
                        BeginInvoke((MethodInvoker)Invalidate);
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>Makes the item's picture, fitted into size; an item dropped or reset meanwhile is left alone.</summary>
        private void Load(Thumbnail t, Size size)
        {
            Bitmap picture = null;
            try
            {
                using (AtalaImage image = new AtalaImage(t.File, t.Frame, null))
                {
                    double scale = Math.Min((double)size.Width / image.Width, (double)size.Height / image.Height);
                    picture = new Bitmap(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
                    using (Graphics g = Graphics.FromImage(picture))
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                        image.Draw(g, new Rectangle(Point.Empty, picture.Size), new Rectangle(Point.Empty, image.Size));
                    }
                }
            }
            catch (Exception)
            {
                if (picture != null)
                    picture.Dispose();
                picture = null;
            }
            lock (Items.List)
            {
                if (t.State == Loading)
                {
                    t.Picture = picture;
                    t.State = picture == null ? Failed : Loaded;
                    picture = null;
                }
            }
            if (picture != null)
                picture.Dispose();
        }

        private Size Cell
        {
            get
            {
                return new Size(Margins.Left + thumbnailSize.Width + Margins.Right,
                    Margins.Top + thumbnailSize.Height + CaptionSpacing + CaptionLines * Font.Height + Margins.Bottom);
            }
        }

        private int Columns
        {
            get { return Math.Max(1, (ClientSize.Width - bar.Width - Spacing) / (Cell.Width + Spacing)); }
        }

        private Rectangle CellRect(int i)
        {
            Size c = Cell;
            int n = Columns;
            return new Rectangle(Spacing + i % n * (c.Width + Spacing), Spacing + i / n * (c.Height + Spacing) - bar.Value, c.Width, c.Height);
        }

        private int IndexAt(Point p)
        {
            Size c = Cell;
            int col = (p.X - Spacing) / (c.Width + Spacing), row = (p.Y + bar.Value - Spacing) / (c.Height + Spacing);
            int i = row * Columns + col;
            return p.X >= Spacing && col < Columns && i < Items.Count && CellRect(i).Contains(p) ? i : -1;
        }

        /// <summary>The gap before which dragged items would go, 0 to Count.</summary>
        private int GapAt(Point p)
        {
            Size c = Cell;
            int col = Math.Max(0, Math.Min(Columns, (p.X - Spacing + c.Width / 2) / (c.Width + Spacing)));
            int row = Math.Max(0, (p.Y + bar.Value - Spacing) / (c.Height + Spacing));
            return Math.Min(Items.Count, row * Columns + col);
        }

        private void Relayout()
        {
            int rows = (Items.Count + Columns - 1) / Columns;
            int total = Spacing + rows * (Cell.Height + Spacing);
            bar.Value = Math.Max(0, Math.Min(bar.Value, total - ClientSize.Height));
            bar.Maximum = Math.Max(0, total - 1);
            bar.LargeChange = Math.Max(1, ClientSize.Height);
            bar.SmallChange = Cell.Height / 2 + 1;
            bar.Enabled = total > ClientSize.Height;
            Invalidate();
        }

        private void ScrollBy(int dy)
        {
            bar.Value = Math.Max(0, Math.Min(bar.Value + dy, bar.Maximum - bar.LargeChange + 1));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Relayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Size c = Cell;
            firstVisible = Math.Max(0, (bar.Value - Spacing) / (c.Height + Spacing) * Columns);
            for (int i = firstVisible; i < Items.Count; i++)
            {
                Rectangle r = CellRect(i);
                if (r.Top > ClientSize.Height)
                    break;
                Thumbnail t = Items[i];
                if (t.Selected)
                    using (SolidBrush brush = new SolidBrush(HighlightBackgroundColor))
                        g.FillRectangle(brush, r);
                Rectangle room = new Rectangle(r.X + Margins.Left, r.Y + Margins.Top, thumbnailSize.Width, thumbnailSize.Height);
                Bitmap picture = t.Picture;
                if (picture != null)
                {
                    Rectangle p = new Rectangle(room.X + (room.Width - picture.Width) / 2, room.Y + (room.Height - picture.Height) / 2, picture.Width, picture.Height);
                    g.DrawImage(picture, p);
                    g.DrawRectangle(SystemPens.ControlDark, p);
                }
                else if (t.State == Failed)
                    TextRenderer.DrawText(g, LoadErrorMessage, Font, room, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                Rectangle caption = new Rectangle(r.X, room.Bottom + CaptionSpacing, r.Width, CaptionLines * Font.Height);
                TextRenderer.DrawText(g, t.Text, Font, caption, t.Selected ? HighlightTextColor : ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
            }
            if (dropAt >= 0)
            {
                Rectangle r = CellRect(dropAt);
                using (Pen pen = new Pen(DragSelectionColor, 3))
                    g.DrawLine(pen, r.X - Spacing / 2 - 1, r.Top, r.X - Spacing / 2 - 1, r.Bottom);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            int i = IndexAt(e.Location);
            pressed = e.Button == MouseButtons.Left ? i : -1;
            downPoint = e.Location;
            bool shift = MultiSelect && (ModifierKeys & Keys.Shift) != 0, ctrl = MultiSelect && (ModifierKeys & Keys.Control) != 0;
            if (i < 0)
            {
                if (!shift && !ctrl)
                    SelectedItems.Clear();
                return;
            }
            if (shift && anchor >= 0 && anchor < Items.Count)
            {
                for (int j = 0; j < Items.Count; j++)
                    Items[j].Selected = (j >= Math.Min(anchor, i) && j <= Math.Max(anchor, i)) || (ctrl && Items[j].Selected);
                return;
            }
            anchor = i;
            if (ctrl)
                Items[i].Selected = !Items[i].Selected;
            else if (!Items[i].Selected)
            {
                SelectedItems.Clear();
                Items[i].Selected = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (pressed >= 0 && AutoDragDrop && (dropAt >= 0 || Math.Abs(e.X - downPoint.X) + Math.Abs(e.Y - downPoint.Y) > 5))
            {
                if (e.Y < 10)
                    ScrollBy(-10);
                else if (e.Y > ClientSize.Height - 10)
                    ScrollBy(10);
                dropAt = GapAt(e.Location);
                Invalidate();
                return;
            }
            int i = IndexAt(e.Location);
            string tip = i >= 0 ? Items[i].ToolTip ?? "" : "";
            if (toolTip.GetToolTip(this) != tip)
                toolTip.SetToolTip(this, tip);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dropAt >= 0)
            {
                List<Thumbnail> moved = Items.List.FindAll(t => t.Selected);
                lock (Items.List)
                {
                    int gap = dropAt - Items.List.GetRange(0, dropAt).FindAll(t => t.Selected).Count;
                    Items.List.RemoveAll(t => t.Selected);
                    Items.List.InsertRange(gap, moved);
                }
            }
            else if (pressed >= 0 && pressed < Items.Count && (ModifierKeys & (Keys.Shift | Keys.Control)) == 0)
            {
                SelectedItems.Clear();
                Items[pressed].Selected = true;
            }
            pressed = dropAt = -1;
            Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int i = IndexAt(e.Location);
            if (i >= 0 && ThumbnailDoubleClicked != null)
                ThumbnailDoubleClicked(this, new ThumbnailEventArgs(Items[i]));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if ((ModifierKeys & Keys.Control) == 0)
                ScrollBy(-e.Delta * Cell.Height / 240);
        }
    }
}
