using System;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// Helps choose the graph's maximum value: offers the value now entered and the highest
	/// download and upload speeds of one second found in the history, with the higher of those
	/// two chosen at first. Speed is the chosen value, in bytes per second.
	/// </summary>
	public class frmConnSpeedHelp : Form
	{
		private Label lblExplain;
		private RadioButton rdbCurrent;
		private RadioButton rdbDownload;
		private RadioButton rdbUpload;
		private Button btnOK;
		private Button btnCancel;

		private long currentSpeed;
		private long highestDL;
		private long highestUL;

		/// <summary>The max value as typed on the settings form.</summary>
		public string CurrentSettingsSpeed;
		public DataHistory History;

		public long Speed
		{
			get { return rdbDownload.Checked ? highestDL : (rdbUpload.Checked ? highestUL : currentSpeed); }
		}

		public frmConnSpeedHelp()
		{
			InitializeComponent();

			Text = Helper.getString("frmConnSpeedHelp.title");
			lblExplain.Text = Helper.getString("frmConnSpeedHelp.explain");
			btnOK.Text = Helper.getString("main.ok");
			btnCancel.Text = Helper.getString("main.cancel");
		}

		private void InitializeComponent()
		{
			this.lblExplain = new System.Windows.Forms.Label();
			this.rdbCurrent = new System.Windows.Forms.RadioButton();
			this.rdbDownload = new System.Windows.Forms.RadioButton();
			this.rdbUpload = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblExplain
			// 
			this.lblExplain.Location = new System.Drawing.Point(8, 8);
			this.lblExplain.Name = "lblExplain";
			this.lblExplain.Size = new System.Drawing.Size(320, 44);
			// 
			// rdbCurrent
			// 
			this.rdbCurrent.Location = new System.Drawing.Point(16, 56);
			this.rdbCurrent.Name = "rdbCurrent";
			this.rdbCurrent.Size = new System.Drawing.Size(312, 20);
			// 
			// rdbDownload
			// 
			this.rdbDownload.Location = new System.Drawing.Point(16, 80);
			this.rdbDownload.Name = "rdbDownload";
			this.rdbDownload.Size = new System.Drawing.Size(312, 20);
			// 
			// rdbUpload
			// 
			this.rdbUpload.Location = new System.Drawing.Point(16, 104);
			this.rdbUpload.Name = "rdbUpload";
			this.rdbUpload.Size = new System.Drawing.Size(312, 20);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(172, 136);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(253, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			// 
			// frmConnSpeedHelp
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(336, 168);
			this.Controls.Add(this.lblExplain);
			this.Controls.Add(this.rdbCurrent);
			this.Controls.Add(this.rdbDownload);
			this.Controls.Add(this.rdbUpload);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConnSpeedHelp";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmConnSpeedHelp_Load);
			this.ResumeLayout(false);
		}

		private void frmConnSpeedHelp_Load(object sender, EventArgs e)
		{
			try
			{
				// A value that is not a number counts as none; choosing it then leaves the max
				// value as it was.
				long.TryParse(CurrentSettingsSpeed, out currentSpeed);
				for (long i = 0; i < History.DLSecondBuffer.size; i++)
				{
					highestDL = Math.Max(highestDL, History.DLSecondBuffer[i]);
					highestUL = Math.Max(highestUL, History.ULSecondBuffer[i]);
				}

				rdbCurrent.Text = Helper.getString("frmConnSpeedHelp.current", CurrentSettingsSpeed);
				rdbDownload.Text = Helper.getString("frmConnSpeedHelp.highestdl", highestDL);
				rdbUpload.Text = Helper.getString("frmConnSpeedHelp.highestul", highestUL);

				// The suggestion is the higher of the two speeds, since the graph must hold both;
				// with no traffic in the history the current value stays chosen.
				if (highestDL == 0 && highestUL == 0)
				{
					rdbCurrent.Checked = true;
				}
				else if (highestDL >= highestUL)
				{
					rdbDownload.Checked = true;
				}
				else
				{
					rdbUpload.Checked = true;
				}
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}
	}
}
