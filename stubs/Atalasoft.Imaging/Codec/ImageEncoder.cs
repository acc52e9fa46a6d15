// Replacement for the outside imaging library (Atalasoft.Imaging.Codec), which cannot be had here.
namespace Atalasoft.Imaging.Codec
{
    /// <summary>Writes an image to a file in one format.</summary>
    public abstract class ImageEncoder
    {
        internal abstract void Save(string fileName, AtalaImage image);
    }
}
