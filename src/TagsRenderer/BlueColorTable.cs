/*
 * Supplies a fixed set of colors for Windows Forms tool strips by deriving from
 * ProfessionalColorTable and overriding its color getters. A ToolStripProfessionalRenderer built
 * with this table reads these properties whenever it paints strips, buttons, menu image margins
 * and panels. Each getter returns a constant, so the palette never changes at runtime and nothing
 * has to be initialised first. Apart from the strip background, most begin, middle and end values
 * are identical, so those areas paint as flat fills rather than gradients. Borders use black
 * throughout.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TagsRenderer
{
    public class BlueColorTable : ProfessionalColorTable
    {
        #region Properties

        /// <summary>
        /// The three strip background stops fall in every channel from begin to end (red 225, 203,
        /// 135; blue 255, 252, 228), so the strip background darkens across its gradient.
        /// </summary>
        public override Color ToolStripGradientBegin
        {
            get
            {
                return Color.FromArgb(225, 238, 255);
            }
        }

        public override Color ToolStripGradientMiddle
        {
            get
            {
                return Color.FromArgb(203, 225, 252);
            }
        }

        public override Color ToolStripGradientEnd
        {
            get
            {
                return Color.FromArgb(135, 173, 228);
            }
        }

        /// <summary>
        /// Checked begin, end and middle all return 255, 206, 141, which makes a checked button a
        /// single flat fill; changing only one of the three brings back a visible gradient.
        /// </summary>
        public override Color ButtonCheckedGradientBegin
        {
            get
            {
                return Color.FromArgb(255, 206, 141);
            }
        }

        public override Color ButtonCheckedGradientEnd
        {
            get
            {
                return Color.FromArgb(255, 206, 141);
            }
        }

        public override Color ButtonCheckedGradientMiddle
        {
            get
            {
                return Color.FromArgb(255, 206, 141);
            }
        }

        /// <summary>
        /// Checked highlight and its border reuse 255, 229, 179, the same value as the
        /// selected-button fill below, so the two states share a color.
        /// </summary>
        public override Color ButtonCheckedHighlight
        {
            get
            {
                return Color.FromArgb(255, 229, 179);
            }
        }

        public override Color ButtonCheckedHighlightBorder
        {
            get
            {
                return Color.FromArgb(255, 229, 179);
            }
        }

        /// <summary>
        /// Pressed border, pressed highlight border, selected borders and the strip border all
        /// return black, so outlines look the same in every button state.
        /// </summary>
        public override Color ButtonPressedBorder
        {
            get
            {
                return Color.Black;
            }
        }

        /// <summary>
        /// Pressed gradient stops and pressed highlight reuse the checked color 255, 206, 141, so a
        /// pressed button and a checked button paint identically.
        /// </summary>
        public override Color ButtonPressedGradientBegin
        {
            get
            {
                return Color.FromArgb(255, 206, 141);
            }
        }

        public override Color ButtonPressedGradientEnd
        {
            get
            {
                return Color.FromArgb(255, 206, 141);
            }
        }

        public override Color ButtonPressedGradientMiddle
        {
            get
            {
                return Color.FromArgb(255, 206, 141);    
            }
        }

        public override Color ButtonPressedHighlight
        {
            get
            {
                return Color.FromArgb(255, 206, 141);
            }
        }

        public override Color ButtonPressedHighlightBorder
        {
            get
            {
                return Color.Black;
            }
        }

        public override Color ButtonSelectedBorder
        {
            get
            {
                return Color.Black;
            }
        }

        /// <summary>
        /// Selected begin, end and middle are all 255, 229, 179, a flat fill that differs from the
        /// checked and pressed color only in its green and blue channels.
        /// </summary>
        public override Color ButtonSelectedGradientBegin
        {
            get
            {
                return Color.FromArgb(255, 229, 179);
            }
        }

        public override Color ButtonSelectedGradientEnd
        {
            get
            {
                return Color.FromArgb(255, 229, 179);
            }
        }

        public override Color ButtonSelectedGradientMiddle
        {
            get
            {
                return Color.FromArgb(255, 229, 179);
            }
        }

        public override Color ButtonSelectedHighlight
        {
            get
            {
                return Color.FromArgb(255, 229, 179);
            }
        }

        public override Color ButtonSelectedHighlightBorder
        {
            get
            {
                return Color.Black;
            }
        }

        /// <summary>
        /// The image margin uses the same flat 255, 229, 179 at all three stops.
        /// </summary>
        public override Color ImageMarginGradientBegin
        {
            get
            {
                return Color.FromArgb(255, 229, 179);
            }
        }

        public override Color ImageMarginGradientEnd
        {
            get
            {
                return Color.FromArgb(255, 229, 179);
            }
        }

         public override Color ImageMarginGradientMiddle
        {
            get
            {
                return Color.FromArgb(255, 229, 179);
            }
        }

        /// <summary>
        /// The revealed margin variants copy the normal margin values, so the margin looks the same
        /// in both cases.
        /// </summary>
        public override Color ImageMarginRevealedGradientBegin
        {
            get
            {
                return Color.FromArgb(255, 229, 179);
            }
        }

        public override Color ImageMarginRevealedGradientEnd
        {
            get
            {
                return Color.FromArgb(255, 229, 179);
            }
        }

        public override Color ImageMarginRevealedGradientMiddle
        {
            get
            {
                return Color.FromArgb(255, 229, 179);
            }
        }

        /// <summary>
        /// Panel begin and end are equal, so the panel behind tool strips is a flat fill.
        /// </summary>
        public override Color ToolStripPanelGradientBegin
        {
            get
            {
                return Color.FromArgb(255, 229, 179);
            }
        }

        public override Color ToolStripPanelGradientEnd
        {
            get
            {
                return Color.FromArgb(255, 229, 179);
            }
        }

        public override Color ToolStripBorder
        {
            get
            {
                return Color.Black;
            }
        }
        #endregion
    }
}
