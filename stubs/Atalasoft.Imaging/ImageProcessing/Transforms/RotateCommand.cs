// Replacement for the outside imaging library (Atalasoft.Imaging.ImageProcessing.Transforms), which cannot be had here.
using System;
using System.Drawing;

namespace Atalasoft.Imaging.ImageProcessing.Transforms
{
    /// <summary>Turns an image clockwise by a multiple of 90 degrees.</summary>
    public class RotateCommand : ImageCommand
    {
        private readonly int angle;

        public RotateCommand(int angle)
        {
            this.angle = angle;
        }

        /// <summary>
        /// Angles that are not a multiple of 90 throw an ArgumentException in this stub, while the
        /// library's RotateCommand can rotate an image by any angle.
        /// </summary>
        public override ImageResults Apply(AtalaImage image)
        {
            int turn = (angle % 360 + 360) % 360;
            if (turn % 90 != 0)
                throw new ArgumentException("Only multiples of 90 degrees are supported.");
            if (turn == 0)
                return new ImageResults(image, true);
            Bitmap result = image.ToBitmap();
            result.RotateFlip(turn == 90 ? RotateFlipType.Rotate90FlipNone : turn == 180 ? RotateFlipType.Rotate180FlipNone : RotateFlipType.Rotate270FlipNone);
            if (turn == 180)
                result.SetResolution(image.DpiX, image.DpiY);
            else
                result.SetResolution(image.DpiY, image.DpiX);
            return new ImageResults(AtalaImage.Wrap(result, image.PixelFormat), false);
        }
    }
}
