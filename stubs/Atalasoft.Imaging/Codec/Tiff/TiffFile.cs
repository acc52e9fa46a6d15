// Replacement for the outside imaging library (Atalasoft.Imaging.Codec.Tiff), which cannot be had here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using BitMiracle.LibTiff.Classic;
using LibTiff = BitMiracle.LibTiff.Classic.Tiff;

namespace Atalasoft.Imaging.Codec.Tiff
{
    /// <summary>The pages of a TIFF file, to be copied, reordered or removed and written again unchanged.</summary>
    public class TiffFile
    {
        private readonly TiffDirectoryCollection images = new TiffDirectoryCollection();

        public TiffDirectoryCollection Images { get { return images; } }

        /// <summary>Reads every page of the TIFF in the stream; the stream stays open.</summary>
        public void Read(Stream stream)
        {
            using (LibTiff tiff = TiffCodec.Open(stream))
            {
                short count = tiff.NumberOfDirectories();
                for (short i = 0; i < count; i++)
                {
                    tiff.SetDirectory(i);
                    images.Add(new TiffDirectory(tiff));
                }
            }
        }

        public void Save(string fileName)
        {
            using (LibTiff tiff = LibTiff.Open(fileName, "w"))
            {
                if (tiff == null)
                    throw new IOException("Cannot write the TIFF file " + fileName);
                foreach (TiffDirectory directory in images)
                    directory.Write(tiff);
            }
        }
    }

    public class TiffDirectoryCollection : Collection<TiffDirectory> { }

    /// <summary>One page: its image tags and its compressed strips or tiles as they are stored.</summary>
    public class TiffDirectory
    {
        // Compression comes before the tags that its codec holds.
        private static readonly TiffTag[] tags =
        {
            TiffTag.COMPRESSION, TiffTag.IMAGEWIDTH, TiffTag.IMAGELENGTH, TiffTag.BITSPERSAMPLE, TiffTag.SAMPLESPERPIXEL,
            TiffTag.PHOTOMETRIC, TiffTag.FILLORDER, TiffTag.PLANARCONFIG, TiffTag.ORIENTATION, TiffTag.ROWSPERSTRIP, TiffTag.TILEWIDTH,
            TiffTag.TILELENGTH, TiffTag.XRESOLUTION, TiffTag.YRESOLUTION, TiffTag.RESOLUTIONUNIT, TiffTag.PREDICTOR,
            TiffTag.T4OPTIONS, TiffTag.T6OPTIONS, TiffTag.COLORMAP, TiffTag.EXTRASAMPLES, TiffTag.SAMPLEFORMAT,
            TiffTag.YCBCRSUBSAMPLING, TiffTag.YCBCRPOSITIONING, TiffTag.REFERENCEBLACKWHITE, TiffTag.JPEGTABLES
        };

        private readonly List<KeyValuePair<TiffTag, object[]>> fields = new List<KeyValuePair<TiffTag, object[]>>();
        private readonly List<byte[]> chunks = new List<byte[]>();
        private readonly bool tiled;

        internal TiffDirectory(LibTiff tiff)
        {
            // Only the tags in the list above are copied, so any other tag on a page is lost when
            // Save writes it again, whereas Atalasoft's TiffFile keeps the tags of each page.
            foreach (TiffTag tag in tags)
            {
                FieldValue[] value = tiff.GetField(tag);
                if (value != null)
                    fields.Add(new KeyValuePair<TiffTag, object[]>(tag, Array.ConvertAll(value, v => v.Value)));
            }
            tiled = tiff.IsTiled();
            int count = tiled ? tiff.NumberOfTiles() : tiff.NumberOfStrips();
            for (int i = 0; i < count; i++)
            {
                long size = tiled ? tiff.RawTileSize(i) : tiff.RawStripSize(i);
                byte[] chunk = new byte[Math.Max(size, 0)];
                if (size < 0 || (tiled ? tiff.ReadRawTile(i, chunk, 0, chunk.Length) : tiff.ReadRawStrip(i, chunk, 0, chunk.Length)) != size)
                    throw new ImageReadException("A TIFF page cannot be read.", null);
                chunks.Add(chunk);
            }
        }

        internal void Write(LibTiff tiff)
        {
            foreach (KeyValuePair<TiffTag, object[]> field in fields)
                tiff.SetField(field.Key, field.Value);
            for (int i = 0; i < chunks.Count; i++)
            {
                int written = tiled ? tiff.WriteRawTile(i, chunks[i], chunks[i].Length) : tiff.WriteRawStrip(i, chunks[i], chunks[i].Length);
                if (written != chunks[i].Length)
                    throw new IOException("A TIFF page cannot be written.");
            }
            tiff.WriteDirectory();
        }
    }
}
