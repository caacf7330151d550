using System;
using System.Drawing;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// The small pane a Graph shows beside the cursor: the download and upload of the bar under
	/// the cursor and the time that bar covers. It never takes the focus.
	/// </summary>
	public class frmInfoPane : Form
	{
		public bool UseUserUnits;
		public int SecondsPerBar;
		private long dl;
		private long ul;
		private Label lblDL;
		private Label lblUL;
		private Label lblDate;
		private Label lblTime;

		public frmInfoPane()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			lblDL = new Label();
			lblUL = new Label();
			lblDate = new Label();
			lblTime = new Label();
			SuspendLayout();
			lblDL.Name = "lblDL";
			lblDL.Location = new Point(4, 2);
			lblUL.Name = "lblUL";
			lblUL.Location = new Point(4, 16);
			lblDate.Name = "lblDate";
			lblDate.Location = new Point(4, 30);
			lblTime.Name = "lblTime";
			lblTime.Location = new Point(4, 44);
			foreach (Label label in new Label[] { lblDL, lblUL, lblDate, lblTime })
			{
				label.Size = new Size(128, 14);
				Controls.Add(label);
			}
			BackColor = SystemColors.Info;
			ForeColor = SystemColors.InfoText;
			ClientSize = new Size(136, 60);
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			TopMost = true;
			ResumeLayout(false);
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= Helper.WS_EX_TOOLWINDOW;
				return cp;
			}
		}

		public long DL
		{
			get { return dl; }
			set
			{
				dl = value;
				lblDL.Text = Helper.getString("main.download.abbrev") + ": " + getAmountText(value);
			}
		}

		public long UL
		{
			get { return ul; }
			set
			{
				ul = value;
				lblUL.Text = Helper.getString("main.upload.abbrev") + ": " + getAmountText(value);
			}
		}

		private string getAmountText(long amount)
		{
			if (UseUserUnits)
			{
				return Helper.convertAmountToUserUnits(amount).ToString("0.0") + " " + Helper.getUserUnits();
			}
			return Helper.getFriendlyAmount(amount, 1);
		}

		/// <summary>
		/// Shows the span of the bar that holds the given time: bars of a day or more show the
		/// date only, one-second bars their second, longer bars their start and end times.
		/// </summary>
		public void setDateInfo(DateTime date)
		{
			DateTime start = new DateTime(date.Ticks - date.Ticks % (SecondsPerBar * TimeSpan.TicksPerSecond));
			lblDate.Text = start.ToShortDateString();
			if (SecondsPerBar >= 86400)
			{
				lblTime.Text = "";
			}
			else if (SecondsPerBar == 1)
			{
				lblTime.Text = start.ToLongTimeString();
			}
			else
			{
				lblTime.Text = start.ToLongTimeString() + " - " + start.AddSeconds(SecondsPerBar).ToLongTimeString();
			}
		}
	}
}
