// Replacement for the outside imaging library (Atalasoft.Imaging), which cannot be had here.
// Written from the program's calls only; pixels are held in a System.Drawing bitmap.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Atalasoft.Imaging.Codec;

namespace Atalasoft.Imaging
{
    public enum PixelFormat
    {
        Pixel1bppIndexed,
        Pixel8bppIndexed,
        Pixel8bppGrayscale,
        Pixel24bppBgr
    }

    /// <summary>One page image. The bitmap is always 24-bit; PixelFormat says what the page is meant to be.</summary>
    public class AtalaImage : IDisposable
    {
        private Bitmap bitmap;
        private PixelFormat pixelFormat;

        public AtalaImage(string fileName) : this(fileName, 0, null) { }

        public AtalaImage(string fileName, int frame) : this(fileName, frame, null) { }

        public AtalaImage(string fileName, int frame, object progress)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                Load(fs, frame);
        }

        public AtalaImage(Stream stream, int frame, object progress)
        {
            Load(stream, frame);
        }

        public AtalaImage(int width, int height, PixelFormat pixelFormat)
        {
            bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            this.pixelFormat = pixelFormat;
            bitmap.SetResolution(96, 96);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(Color.White);
        }

        private AtalaImage(Bitmap bitmap, PixelFormat pixelFormat)
        {
            this.bitmap = bitmap;
            this.pixelFormat = pixelFormat;
        }

        private void Load(Stream stream, int frame)
        {
            if (new TiffDecoder().IsValidFormat(stream))
            {
                bitmap = TiffCodec.ReadPage(stream, frame, out pixelFormat);
                return;
            }
            Image image;
            try
            {
                image = Image.FromStream(stream);
            }
            catch (ArgumentException e)
            {
                throw new ImageReadException("The stream holds no readable image.", e);
            }
            using (Image source = image)
            {
                if (frame > 0)
                    source.SelectActiveFrame(FrameDimension.Page, frame);
                pixelFormat = FormatOf(source.PixelFormat);
                bitmap = Copy(source);
            }
        }

        private static PixelFormat FormatOf(System.Drawing.Imaging.PixelFormat format)
        {
            switch (format)
            {
                case System.Drawing.Imaging.PixelFormat.Format1bppIndexed: return PixelFormat.Pixel1bppIndexed;
                case System.Drawing.Imaging.PixelFormat.Format4bppIndexed:
                case System.Drawing.Imaging.PixelFormat.Format8bppIndexed: return PixelFormat.Pixel8bppIndexed;
                case System.Drawing.Imaging.PixelFormat.Format16bppGrayScale: return PixelFormat.Pixel8bppGrayscale;
                default: return PixelFormat.Pixel24bppBgr;
            }
        }

        private static Bitmap Copy(Image source)
        {
            Bitmap copy = new Bitmap(source.Width, source.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(copy))
            {
                g.Clear(Color.White);
                g.DrawImage(source, 0, 0, source.Width, source.Height);
            }
            // A bitmap made in memory under libgdiplus has no resolution.
            if (source.HorizontalResolution > 0 && source.VerticalResolution > 0)
                copy.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            else
                copy.SetResolution(96, 96);
            return copy;
        }

        public static AtalaImage FromBitmap(Bitmap bitmap)
        {
            return new AtalaImage(Copy(bitmap), FormatOf(bitmap.PixelFormat));
        }

        public int Width { get { return bitmap.Width; } }

        public int Height { get { return bitmap.Height; } }

        public Size Size { get { return bitmap.Size; } }

        public PixelFormat PixelFormat { get { return pixelFormat; } }

        public float DpiX { get { return bitmap.HorizontalResolution; } }

        public float DpiY { get { return bitmap.VerticalResolution; } }

        /// <summary>A copy of the page as a bitmap, owned by the caller.</summary>
        public Bitmap ToBitmap()
        {
            Bitmap copy = new Bitmap(bitmap);
            copy.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
            return copy;
        }

        /// <summary>The bitmap itself, for the library's own drawing and encoding.</summary>
        internal Bitmap Bitmap { get { return bitmap; } }

        internal static AtalaImage Wrap(Bitmap bitmap, PixelFormat pixelFormat)
        {
            return new AtalaImage(bitmap, pixelFormat);
        }

        public Graphics GetGraphics()
        {
            return Graphics.FromImage(bitmap);
        }

        public void Draw(Graphics g, Rectangle destination, Rectangle source)
        {
            g.DrawImage(bitmap, destination, source, GraphicsUnit.Pixel);
        }

        public void FillRectangle(Rectangle rectangle, Color color)
        {
            using (Graphics g = Graphics.FromImage(bitmap))
            using (SolidBrush brush = new SolidBrush(color))
                g.FillRectangle(brush, rectangle);
        }

        /// <summary>A new image whose pixels follow the given format: grey levels for 8-bit, black and white at mid grey for 1-bit.</summary>
        public AtalaImage GetChangedPixelFormat(PixelFormat format)
        {
            Bitmap result = ToBitmap();
            if (format != PixelFormat.Pixel24bppBgr)
            {
                Rectangle all = new Rectangle(0, 0, result.Width, result.Height);
                BitmapData data = result.LockBits(all, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                byte[] pixels = new byte[data.Stride * data.Height];
                System.Runtime.InteropServices.Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                for (int y = 0; y < data.Height; y++)
                {
                    for (int x = 0; x < data.Width; x++)
                    {
                        int i = y * data.Stride + x * 3;
                        int grey = Grey(pixels, i);
                        if (format == PixelFormat.Pixel1bppIndexed)
                            grey = grey < 128 ? 0 : 255;
                        pixels[i] = pixels[i + 1] = pixels[i + 2] = (byte)grey;
                    }
                }
                System.Runtime.InteropServices.Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
                result.UnlockBits(data);
            }
            return new AtalaImage(result, format);
        }

        /// <summary>The grey level of the 24-bit pixel (blue, green, red) at index i.</summary>
        internal static byte Grey(byte[] pixels, int i)
        {
            return (byte)((pixels[i] * 114 + pixels[i + 1] * 587 + pixels[i + 2] * 299) / 1000);
        }

        public void Save(string fileName, ImageEncoder encoder, object progress)
        {
            encoder.Save(fileName, this);
        }

        public void Dispose()
        {
            if (bitmap != null)
                bitmap.Dispose();
            bitmap = null;
        }
    }
}
