// Replacement for the outside imaging library (Atalasoft.Imaging), which cannot be had here.
using System.IO;

namespace Atalasoft.Imaging
{
    /// <summary>A file stream to read images from.</summary>
    public class AtalaFileStream : FileStream
    {
        public AtalaFileStream(string path, FileMode mode, FileAccess access) : base(path, mode, access) { }
    }
}
