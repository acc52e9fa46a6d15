// Replacement for the outside imaging library (Atalasoft.Imaging), which cannot be had here.
using System;
using System.IO;
using Atalasoft.Imaging.Codec;

namespace Atalasoft.Imaging
{
    /// <summary>The images held in a set of files: each TIFF page counts when allFrames is set.</summary>
    public class FileSystemImageSource
    {
        private readonly int totalImages;

        public FileSystemImageSource(string[] files, bool allFrames)
        {
            foreach (string file in files)
            {
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    int frames = new TiffDecoder().IsValidFormat(fs) ? TiffCodec.PageCount(fs) : RegisteredDecoders.GetDecoder(fs) != null ? 1 : 0;
                    totalImages += allFrames ? frames : Math.Min(frames, 1);
                }
            }
        }

        public int TotalImages { get { return totalImages; } }
    }
}
