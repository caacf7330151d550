/*
 * Base control for the scales: a PictureBox filling the control shows a bitmap that each
 * subclass's ReDraw rebuilds from the labels added by AddLabel. getImage supplies that bitmap,
 * swapping the picture's image and disposing the old one. Setting ForeColor replaces the pen and
 * redraws at once, while AddLabel, ClearLabels, BackColor and Font only change state, so callers
 * call ReDraw afterwards to see them.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// Summary description for GraphScale.
	/// </summary>
	public abstract class GraphScale : System.Windows.Forms.UserControl
	{
		protected struct GraphLabel
		{
			public string Description;
			public long Offset;
		}

		protected ArrayList labels;

		private System.Drawing.Color backColor;
		private System.Drawing.Color foreColor;
		protected System.Windows.Forms.PictureBox picDisplay;
		protected System.Drawing.Pen pen;
		protected System.Drawing.Brush textBrush;
		private System.Drawing.Font font;
	
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public abstract void ReDraw();

		public GraphScale()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Must come before the ForeColor assignment below, because that setter calls ReDraw,
			// which iterates labels.
			labels = new ArrayList();

			ForeColor = Color.Black;
			BackColor = Color.White;
			Font      = new Font("Arial", 7);

			// Built once from the initial ForeColor; the ForeColor setter rebuilds only pen.
			textBrush = new SolidBrush(ForeColor);
			picDisplay.Paint += new PaintEventHandler(this.picDisplay_Paint);
			
		}

		protected Image getImage()
		{
			Image newImage, old = picDisplay.Image;
			// The new bitmap matches the picture's current size and is installed before the old
			// one is disposed.
			picDisplay.Image = newImage = new Bitmap(picDisplay.Width, picDisplay.Height);
			if (old != null)
			{
				old.Dispose();
			}
			return newImage;
		}

		public bool ShowBorder
		{
			get { return picDisplay.BorderStyle == BorderStyle.FixedSingle; }
			set { picDisplay.BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
		}

		public override Color BackColor
		{
			get { return backColor; }
			set { picDisplay.BackColor = backColor = value; }
		}

		public override Color ForeColor
		{
			get { return foreColor; }
			set { 
				foreColor = value;
				if (pen != null)
				{
					pen.Dispose();
				}
				pen = new Pen(foreColor, 1);
				ReDraw();
			}
		}

		public override Font Font
		{
			get { return font; }
			set
			{
				// Renders a sample string with the new font straight onto the picture surface,
				// then stores the font without calling ReDraw.
				Graphics g = picDisplay.CreateGraphics();
				Brush sampleBrush = new SolidBrush(ForeColor);
				g.DrawString("Testing...", value, sampleBrush, 10, 0);
				sampleBrush.Dispose();
				g.Dispose();
				font = value;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				pen.Dispose();
				textBrush.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.picDisplay = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// picDisplay
			// 
			this.picDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picDisplay.Name = "picDisplay";
			this.picDisplay.Size = new System.Drawing.Size(312, 32);
			this.picDisplay.TabIndex = 0;
			this.picDisplay.TabStop = false;
			// 
			// GraphHScale
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.picDisplay});
			this.Name = "GraphHScale";
			this.Size = new System.Drawing.Size(312, 32);
			this.ResumeLayout(false);

		}
		#endregion

		public void AddLabel(string desc, long offset)
		{
			GraphLabel label = new GraphLabel();
			label.Description = desc;
			// Offset is a pixel distance from the edge the subclass measures from.
			label.Offset = offset;
			labels.Add(label);
		}

		public void ClearLabels()
		{
			labels = new ArrayList();
		}

		private void picDisplay_Paint(object sender, PaintEventArgs e)
		{
		}
	}
}
