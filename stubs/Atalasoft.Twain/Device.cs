// Stands in for a TWAIN scanner device and its driver library (Atalasoft.Twain), which cannot be had here.
// The scanner's pages are the image files of the folder named by SCANNER_PAGES, taken in name order; after the
// last one it starts again from the first.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Atalasoft.Twain
{
    public enum ImagePixelType
    {
        BlackAndWhite,
        Grayscale,
        Color
    }

    public enum StaticFrameSizeType
    {
        A4
    }

    public struct TwainResolution
    {
        internal float X;
        internal float Y;

        public TwainResolution(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public class DocumentFeeder
    {
        public bool Enabled { get; set; }

        public bool AutoFeed { get; set; }
    }

    public class Device
    {
        private static readonly string[] pageExtensions = { ".bmp", ".gif", ".jpeg", ".jpg", ".png", ".tif", ".tiff" };

        private Acquisition acquisition;
        private string folder;
        private int nextPage;
        private bool isOpen;
        private DocumentFeeder documentFeeder = new DocumentFeeder();

        internal Device(Acquisition acquisition, string folder)
        {
            this.acquisition = acquisition;
            this.folder = folder;
            PixelType = ImagePixelType.Color;
            BitDepth = 24;
            Threshold = 128;
        }

        public bool ModalAcquire { get; set; }

        public bool HideInterface { get; set; }

        public StaticFrameSizeType FrameSize { get; set; }

        public TwainResolution Resolution { get; set; }

        /// <summary>Grey level (0-255) from which a black and white pixel is white.</summary>
        public float Threshold { get; set; }

        public ImagePixelType PixelType { get; set; }

        /// <summary>
        /// BitDepth, like FrameSize, HideInterface and ModalAcquire, is only stored: ScanPage never
        /// reads it, so a page's depth follows PixelType alone (24, 8 or 1 bit), whereas the real
        /// device passes these settings to the scanner driver.
        /// </summary>
        public int BitDepth { get; set; }

        public DocumentFeeder DocumentFeeder { get { return documentFeeder; } }

        /// <summary>The stand-in scanner has a document feeder.</summary>
        public bool QueryCapability(DeviceCapability capability, bool canSet)
        {
            // canSet is ignored and no driver is asked: only AutomaticFeeder is reported, where
            // the library queries the scanner's driver for the capability.
            return capability == DeviceCapability.AutomaticFeeder;
        }

        public void Open()
        {
            // Only a flag is set, so opening never fails here, unlike the library, which opens a
            // session with the TWAIN data source.
            isOpen = true;
        }

        public void Close()
        {
            isOpen = false;
        }

        /// <summary>Delivers the next page (with the feeder enabled, all remaining pages) through ImageAcquired before it returns.</summary>
        public void Acquire()
        {
            if (!isOpen)
                throw new InvalidOperationException("The device is not open.");
            string[] pages = PageFiles();
            if (nextPage >= pages.Length)
                nextPage = 0;
            int end = documentFeeder.Enabled ? pages.Length : Math.Min(nextPage + 1, pages.Length);
            while (nextPage < end)
            {
                Bitmap page;
                try
                {
                    page = ScanPage(pages[nextPage++]);
                }
                catch (Exception)
                {
                    acquisition.OnAsynchronousException();
                    return;
                }
                using (page)
                    acquisition.OnImageAcquired(page);
            }
        }

        internal string[] PageFiles()
        {
            List<string> pages = new List<string>();
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                foreach (string file in Directory.GetFiles(folder))
                    if (Array.IndexOf(pageExtensions, Path.GetExtension(file).ToLowerInvariant()) >= 0)
                        pages.Add(file);
            pages.Sort(StringComparer.Ordinal);
            return pages.ToArray();
        }

        private Bitmap ScanPage(string file)
        {
            Bitmap page;
            using (Image source = Image.FromFile(file))
            {
                page = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    g.DrawImage(source, 0, 0, source.Width, source.Height);
                }
                if (Resolution.X > 0 && Resolution.Y > 0)
                    page.SetResolution(Resolution.X, Resolution.Y);
                else
                    page.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            }
            if (PixelType == ImagePixelType.Color)
                return page;

            bool blackAndWhite = PixelType == ImagePixelType.BlackAndWhite;
            Bitmap result = new Bitmap(page.Width, page.Height, blackAndWhite ? PixelFormat.Format1bppIndexed : PixelFormat.Format8bppIndexed);
            result.SetResolution(page.HorizontalResolution, page.VerticalResolution);
            ColorPalette palette = result.Palette;
            for (int i = 0; i < palette.Entries.Length; i++)
            {
                int level = i * 255 / (palette.Entries.Length - 1);
                palette.Entries[i] = Color.FromArgb(level, level, level);
            }
            result.Palette = palette;

            Rectangle all = new Rectangle(0, 0, page.Width, page.Height);
            BitmapData from = page.LockBits(all, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            BitmapData to = result.LockBits(all, ImageLockMode.WriteOnly, result.PixelFormat);
            byte[] rgb = new byte[from.Stride * page.Height];
            byte[] bits = new byte[to.Stride * page.Height];
            Marshal.Copy(from.Scan0, rgb, 0, rgb.Length);
            for (int y = 0; y < page.Height; y++)
            {
                for (int x = 0; x < page.Width; x++)
                {
                    int i = y * from.Stride + x * 3;
                    int grey = (rgb[i] * 114 + rgb[i + 1] * 587 + rgb[i + 2] * 299) / 1000;
                    if (!blackAndWhite)
                        bits[y * to.Stride + x] = (byte)grey;
                    else if (grey >= Threshold)
                        bits[y * to.Stride + x / 8] |= (byte)(0x80 >> (x % 8));
                }
            }
            Marshal.Copy(bits, 0, to.Scan0, bits.Length);
            result.UnlockBits(to);
            page.UnlockBits(from);
            page.Dispose();
            return result;
        }

        public override string ToString()
        {
            return "Page folder scanner";
        }
    }
}
