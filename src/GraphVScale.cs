/*
 * Paints a vertical scale: each label's offset counts upward from the bottom edge, giving a tick
 * at the right edge with its text right-aligned just left of it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// Summary description for GraphVScale.
	/// </summary>
	public class GraphVScale : GraphScale
	{
		private static int LINE_WIDTH = 3;
		private static int LINE_HPADDING = 0;

		public override void ReDraw()
		{
			Graphics grfx = Graphics.FromImage(getImage());
			grfx.Clear(BackColor);

			float lineX = 0;
			float lineY = 0;
			float lineX2 = 0;
			float lineY2 = 0;

			float offsetX = 0;
			float offsetY = 0;
			foreach(GraphLabel label in labels)
			{
				SizeF size = grfx.MeasureString(label.Description, Font);
				offsetX = Width - LINE_WIDTH - LINE_HPADDING - size.Width;
				offsetY = Height - label.Offset - size.Height / 2;

				// Skips labels whose text would start at or above the top; with Height 100, Offset
				// 95 and a text height of 12, offsetY is -1 and neither text nor tick is drawn.
				if(offsetY > 0)
				{
					grfx.DrawString(label.Description, Font, textBrush, offsetX, offsetY);
					lineX = Width - LINE_WIDTH;
					lineX2 = Width;
					lineY = Height - label.Offset;
					lineY2 = Height - label.Offset;
					grfx.DrawLine(pen, lineX, lineY, lineX2, lineY2);

				}
			}
			grfx.Dispose();
		}
	}
}
