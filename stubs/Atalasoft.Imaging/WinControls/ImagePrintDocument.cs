// Replacement for the outside imaging library's print document (Atalasoft.Imaging.WinControls), which cannot be had here.
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Atalasoft.Imaging.WinControls
{
    /// <summary>None: actual size at the margins; Shrink: actual size, made smaller to fit the margins; ToCropOnPaper: scaled to fill the paper, keeping its shape.</summary>
    public enum PrintScaleMode
    {
        None,
        Shrink,
        ToCropOnPaper
    }

    /// <summary>Asks for the page to print: the handler sets Image, and HasMorePages when another page follows.</summary>
    public class PrintImageEventArgs : PrintPageEventArgs
    {
        internal PrintImageEventArgs(PrintPageEventArgs e, int imageIndex)
            : base(e.Graphics, e.MarginBounds, e.PageBounds, e.PageSettings)
        {
            ImageIndex = imageIndex;
        }

        public int ImageIndex { get; }

        public AtalaImage Image { get; set; }
    }

    public delegate void PrintImageEventHandler(object sender, PrintImageEventArgs e);

    /// <summary>Prints one image per page, asking GetImage for image 0, 1, ... while it sets HasMorePages.</summary>
    public class ImagePrintDocument : PrintDocument
    {
        private int index;

        public event PrintImageEventHandler GetImage;

        public PrintScaleMode ScaleMode { get; set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            index = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            PrintImageEventArgs args = new PrintImageEventArgs(e, index++);
            if (GetImage != null)
                GetImage(this, args);
            e.HasMorePages = args.HasMorePages;
            if (args.Image == null)
                return;
            using (Bitmap bitmap = args.Image.ToBitmap())
            {
                // Sizes in hundredths of an inch, the printer's page unit.
                SizeF size = new SizeF(bitmap.Width * 100f / bitmap.HorizontalResolution, bitmap.Height * 100f / bitmap.VerticalResolution);
                Rectangle room = ScaleMode == PrintScaleMode.ToCropOnPaper ? e.PageBounds : e.MarginBounds;
                float scale = Math.Min(room.Width / size.Width, room.Height / size.Height);
                if (ScaleMode == PrintScaleMode.None || (ScaleMode == PrintScaleMode.Shrink && scale > 1))
                    scale = 1;
                e.Graphics.DrawImage(bitmap, room.X, room.Y, size.Width * scale, size.Height * scale);
            }
        }
    }
}
