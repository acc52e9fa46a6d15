// Replacement for the outside imaging library (Atalasoft.Imaging.Codec), which cannot be had here.
using System;
using System.IO;

namespace Atalasoft.Imaging.Codec
{
    /// <summary>Thrown when image data cannot be decoded.</summary>
    public class ImageReadException : Exception
    {
        internal ImageReadException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>Recognises one image format from the first bytes of a stream; the position is kept.</summary>
    public abstract class ImageDecoder
    {
        public abstract bool IsValidFormat(Stream stream);

        internal static byte[] Head(Stream stream)
        {
            long position = stream.Position;
            byte[] head = new byte[4];
            int read = 0, n;
            while (read < head.Length && (n = stream.Read(head, read, head.Length - read)) > 0)
                read += n;
            stream.Position = position;
            return head;
        }
    }

    public class TiffDecoder : ImageDecoder
    {
        public override bool IsValidFormat(Stream stream)
        {
            byte[] h = Head(stream);
            return h[0] == 'I' && h[1] == 'I' && h[2] == 42 && h[3] == 0 || h[0] == 'M' && h[1] == 'M' && h[2] == 0 && h[3] == 42;
        }
    }

    /// <summary>JPEG, PNG, BMP and GIF, decoded through System.Drawing.</summary>
    internal class GdiDecoder : ImageDecoder
    {
        public override bool IsValidFormat(Stream stream)
        {
            byte[] h = Head(stream);
            return h[0] == 0xFF && h[1] == 0xD8 || h[0] == 0x89 && h[1] == 'P' && h[2] == 'N' && h[3] == 'G'
                || h[0] == 'B' && h[1] == 'M' || h[0] == 'G' && h[1] == 'I' && h[2] == 'F';
        }
    }

    public static class RegisteredDecoders
    {
        private static readonly ImageDecoder[] decoders = { new TiffDecoder(), new GdiDecoder() };

        /// <summary>The decoder for the image in the stream, or null when it holds no known image.</summary>
        public static ImageDecoder GetDecoder(Stream stream)
        {
            return Array.Find(decoders, d => d.IsValidFormat(stream));
        }
    }
}
