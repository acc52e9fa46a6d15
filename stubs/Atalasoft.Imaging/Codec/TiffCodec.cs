// Replacement for the outside imaging library (Atalasoft.Imaging.Codec), which cannot be had here.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;
using LibTiff = BitMiracle.LibTiff.Classic.Tiff;

namespace Atalasoft.Imaging.Codec
{
    /// <summary>TIFF reading through LibTiff.NET, on a stream that stays open for its owner.</summary>
    internal static class TiffCodec
    {
        private class KeptStream : TiffStream
        {
            public override void Close(object clientData) { }
        }

        internal static LibTiff Open(Stream stream)
        {
            LibTiff tiff = LibTiff.ClientOpen("stream", "r", stream, new KeptStream());
            if (tiff == null)
                throw new ImageReadException("The TIFF data cannot be read.", null);
            return tiff;
        }

        internal static int PageCount(Stream stream)
        {
            using (LibTiff tiff = Open(stream))
                return tiff.NumberOfDirectories();
        }

        internal static Bitmap ReadPage(Stream stream, int frame, out PixelFormat format)
        {
            using (LibTiff tiff = Open(stream))
            {
                if (frame < 0 || frame >= tiff.NumberOfDirectories() || !tiff.SetDirectory((short)frame))
                    throw new ArgumentOutOfRangeException("frame");
                int width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                int height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                int bits = tiff.GetFieldDefaulted(TiffTag.BITSPERSAMPLE)[0].ToInt();
                int samples = tiff.GetFieldDefaulted(TiffTag.SAMPLESPERPIXEL)[0].ToInt();
                FieldValue[] photometric = tiff.GetField(TiffTag.PHOTOMETRIC);
                if (samples > 1)
                    format = PixelFormat.Pixel24bppBgr;
                else if (bits == 1)
                    format = PixelFormat.Pixel1bppIndexed;
                else if (photometric != null && photometric[0].ToInt() == (int)Photometric.PALETTE)
                    format = PixelFormat.Pixel8bppIndexed;
                else
                    format = PixelFormat.Pixel8bppGrayscale;

                int[] raster = new int[width * height];
                if (!tiff.ReadRGBAImageOriented(width, height, raster, Orientation.TOPLEFT))
                    throw new ImageReadException("The TIFF page cannot be decoded.", null);
                // Every page is decoded to 24-bit RGB, and the page's own pixel format only comes
                // back through format; Atalasoft's decoders give the page in its stored pixel
                // format.
                Bitmap bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                byte[] row = new byte[data.Stride];
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        int abgr = raster[y * width + x];
                        row[x * 3] = (byte)(abgr >> 16);
                        row[x * 3 + 1] = (byte)(abgr >> 8);
                        row[x * 3 + 2] = (byte)abgr;
                    }
                    Marshal.Copy(row, 0, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), data.Stride);
                }
                bitmap.UnlockBits(data);
                bitmap.SetResolution(Resolution(tiff, TiffTag.XRESOLUTION), Resolution(tiff, TiffTag.YRESOLUTION));
                return bitmap;
            }
        }

        /// <summary>Dots per inch of the current page, 96 when the file gives none.</summary>
        private static float Resolution(LibTiff tiff, TiffTag tag)
        {
            FieldValue[] value = tiff.GetField(tag);
            float resolution = value == null ? 0 : value[0].ToFloat();
            if (resolution <= 0)
                return 96;
            FieldValue[] unit = tiff.GetField(TiffTag.RESOLUTIONUNIT);
            return unit != null && unit[0].ToInt() == (int)ResUnit.CENTIMETER ? resolution * 2.54f : resolution;
        }
    }
}
