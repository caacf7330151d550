/*
 * Paints a horizontal scale onto a fresh bitmap from getImage: each label's offset counts leftward
 * from the right edge, giving a short tick at the top with its text below.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// Summary description for GraphHScale.
	/// </summary>
	public class GraphHScale : GraphScale
	{
		private static int LINE_HEIGHT = 3;
		private static int LINE_VPADDING = 0;

		public override void ReDraw()
		{
			Graphics grfx = Graphics.FromImage(getImage());
			grfx.Clear(BackColor);
			float offsetX = 0;
			float offsetY = 0;
			foreach(GraphLabel label in labels)
			{
				grfx.DrawLine(pen, Width - label.Offset - 3, 0, Width - label.Offset - 3, LINE_HEIGHT);
				SizeF size = grfx.MeasureString(label.Description, Font);
				
				// Centres the text on Width - Offset, so with Width 312, Offset 100 and a text
				// width of 20 the string starts at x = 202.
				offsetX = Width - label.Offset - size.Width / 2;
				offsetY = LINE_HEIGHT + LINE_VPADDING;
				grfx.DrawString(label.Description, Font, textBrush, offsetX, offsetY);
			}
			grfx.Dispose();
		}
	}
}
