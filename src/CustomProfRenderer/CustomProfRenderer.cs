/*
 * Paints toolbar buttons whose Tag reads "Highlighted" with a two-band vertical gradient and a
 * light border, and hands every other button to the standard professional renderer; the colors and
 * band height Ht are public statics, so changing them affects all instances at the next repaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CustomProfRenderer
{
	public class CustomProfRenderer : ToolStripProfessionalRenderer
	{
	    public static Color StartColor = Color.FromArgb(217, 241, 255);
	    public static Color MiddleColor = Color.FromArgb(149, 218, 255);
	    public static Color EndColor = Color.FromArgb(6, 26, 255);
	    public static Color RectColor = Color.FromArgb(174, 206, 255);
	    
		public static int Ht = 21;

		public CustomProfRenderer( ProfessionalColorTable professionalColorTable ) : base( professionalColorTable )
		{ }

		protected override void OnRenderButtonBackground( ToolStripItemRenderEventArgs e )
		{
			// Tag is matched by its ToString text, so any object whose text is "Highlighted"
			// qualifies.
			if( e.Item.Tag != null && e.Item.Tag.ToString() == "Highlighted" )
			{
				ToolStripButton btn = e.Item as ToolStripButton;
				LinearGradientBrush b = new LinearGradientBrush( new Rectangle( 0, 0, btn.Bounds.Width, Ht ), StartColor, MiddleColor, 90.0f );

				try
				{
					// Top band, rows 0 to 20 with Ht 21, runs StartColor to MiddleColor; the
					// 90-degree angle makes it run top to bottom.
					e.Graphics.FillRectangle( b, 0, 0, btn.Bounds.Width, Ht );
					b.Dispose();

					b = new LinearGradientBrush( new Rectangle( 0, Ht - 1, btn.Bounds.Width, Ht - 2 ), MiddleColor, EndColor, 90.0f );

					// Bottom band starts at row Ht and is Ht-2 tall, rows 21 to 39, running
					// MiddleColor to EndColor.
					e.Graphics.FillRectangle( b, 0, Ht, btn.Bounds.Width, Ht - 2 );
					b.Dispose();

					using( Pen pen = new Pen( RectColor ) )
						e.Graphics.DrawRectangle( pen, new Rectangle( 0, 0, btn.Bounds.Width - 1, btn.Bounds.Height - 1 ) );
				}
				finally
				{
					if( b != null )
						b.Dispose();
				}
			}
			else
				base.OnRenderButtonBackground( e );
		}
	}
}
