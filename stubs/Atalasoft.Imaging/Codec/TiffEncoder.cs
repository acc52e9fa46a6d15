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
    /// <summary>
    /// This stub's TiffCompression has only these two members, while the library's enum offers more
    /// compression choices, such as writing uncompressed or as fax encoding.
    /// </summary>
    public enum TiffCompression
    {
        Lzw,
        JpegCompression
    }

    /// <summary>Writes a page to a TIFF file, as a new file or added at its end. 1-bit pages are written bilevel
    /// (CCITT group 4 when JPEG is asked, which cannot hold them), 8-bit ones greyscale, others RGB.</summary>
    public class TiffEncoder : ImageEncoder
    {
        private readonly TiffCompression compression;
        private readonly bool append;

        public TiffEncoder(TiffCompression compression, bool append)
        {
            this.compression = compression;
            this.append = append;
            JpegQuality = 80;
        }

        public int JpegQuality { get; set; }

        internal override void Save(string fileName, AtalaImage image)
        {
            bool add = append && File.Exists(fileName) && new FileInfo(fileName).Length > 0;
            using (LibTiff tiff = LibTiff.Open(fileName, add ? "a" : "w"))
            {
                if (tiff == null)
                    throw new IOException("Cannot write the TIFF file " + fileName);
                Write(tiff, image);
            }
        }

        private void Write(LibTiff tiff, AtalaImage image)
        {
            Bitmap bitmap = image.Bitmap;
            int width = bitmap.Width, height = bitmap.Height;
            bool bilevel = image.PixelFormat == PixelFormat.Pixel1bppIndexed;
            bool grey = !bilevel && image.PixelFormat != PixelFormat.Pixel24bppBgr;
            bool jpeg = compression == TiffCompression.JpegCompression && !bilevel;
            tiff.SetField(TiffTag.IMAGEWIDTH, width);
            tiff.SetField(TiffTag.IMAGELENGTH, height);
            tiff.SetField(TiffTag.BITSPERSAMPLE, bilevel ? 1 : 8);
            tiff.SetField(TiffTag.SAMPLESPERPIXEL, bilevel || grey ? 1 : 3);
            tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
            tiff.SetField(TiffTag.COMPRESSION, jpeg ? Compression.JPEG : bilevel && compression == TiffCompression.JpegCompression ? Compression.CCITTFAX4 : Compression.LZW);
            tiff.SetField(TiffTag.PHOTOMETRIC, bilevel ? Photometric.MINISWHITE : grey ? Photometric.MINISBLACK : jpeg ? Photometric.YCBCR : Photometric.RGB);
            if (jpeg)
            {
                tiff.SetField(TiffTag.JPEGQUALITY, JpegQuality);
                if (!grey)
                    tiff.SetField(TiffTag.JPEGCOLORMODE, JpegColorMode.RGB);
            }
            tiff.SetField(TiffTag.XRESOLUTION, bitmap.HorizontalResolution);
            tiff.SetField(TiffTag.YRESOLUTION, bitmap.VerticalResolution);
            tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
            tiff.SetField(TiffTag.ROWSPERSTRIP, tiff.DefaultStripSize(0));

            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            try
            {
                byte[] row = new byte[data.Stride];
                byte[] line = new byte[bilevel ? (width + 7) / 8 : grey ? width : width * 3];
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, row.Length);
                    if (bilevel)
                        Array.Clear(line, 0, line.Length);
                    for (int x = 0; x < width; x++)
                    {
                        int i = x * 3;
                        if (bilevel)
                        {
                            if (AtalaImage.Grey(row, i) < 128)
                                line[x >> 3] |= (byte)(0x80 >> (x & 7));
                        }
                        else if (grey)
                            line[x] = AtalaImage.Grey(row, i);
                        else
                        {
                            line[i] = row[i + 2];
                            line[i + 1] = row[i + 1];
                            line[i + 2] = row[i];
                        }
                    }
                    if (!tiff.WriteScanline(line, y))
                        throw new IOException("Cannot write the TIFF page.");
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            tiff.WriteDirectory();
        }
    }
}
