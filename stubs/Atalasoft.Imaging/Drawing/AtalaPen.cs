// Replacement for the outside imaging library (Atalasoft.Imaging.Drawing), which cannot be had here.
using System.Drawing;

namespace Atalasoft.Imaging.Drawing
{
    public enum LineStyle
    {
        Solid,
        CustomDash
    }

    /// <summary>How a line is drawn: its colour and style, with the dash pattern for CustomDash.</summary>
    public class AtalaPen
    {
        public AtalaPen()
        {
            Color = Color.Black;
        }

        public Color Color { get; set; }

        public int[] CustomDashPattern { get; set; }

        public LineStyle LineStyle { get; set; }
    }
}
