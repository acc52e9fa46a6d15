// Replacement for the outside imaging library (Atalasoft.Imaging.ImageProcessing), which cannot be had here.
using System;
using System.Drawing;

namespace Atalasoft.Imaging.ImageProcessing
{
    /// <summary>An operation on an image that gives its result image.</summary>
    public abstract class ImageCommand
    {
        public abstract ImageResults Apply(AtalaImage image);
    }

    public class ImageResults
    {
        internal ImageResults(AtalaImage image, bool isImageSourceImage)
        {
            Image = image;
            IsImageSourceImage = isImageSourceImage;
        }

        public AtalaImage Image { get; }

        /// <summary>True when Image is the image the command was applied to.</summary>
        public bool IsImageSourceImage { get; }
    }

    /// <summary>Gives a new image of the part of the image inside the rectangle.</summary>
    public class CropCommand : ImageCommand
    {
        private readonly Rectangle rectangle;

        public CropCommand(Rectangle rectangle)
        {
            this.rectangle = rectangle;
        }

        public override ImageResults Apply(AtalaImage image)
        {
            Rectangle area = Rectangle.Intersect(rectangle, new Rectangle(Point.Empty, image.Size));
            if (area.Width <= 0 || area.Height <= 0)
                throw new ArgumentException("The crop rectangle lies outside the image.");
            Bitmap result = image.Bitmap.Clone(area, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            result.SetResolution(image.DpiX, image.DpiY);
            return new ImageResults(AtalaImage.Wrap(result, image.PixelFormat), false);
        }
    }
}
