/*
 * The prompt, button and title texts come from Helper.getString. OK checks the typed key, and
 * Cancel closes with DialogResult.Cancel without touching the settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// Takes a registration key and keeps it only when Helper.RegKeyValid accepts it.
	/// </summary>
	public class frmRegister : Form
	{
		private Label lblPrompt;
		private TextBox txtKey;
		private Label lblStatus;
		private Button btnOK;
		private Button btnCancel;

		public frmRegister()
		{
			InitializeComponent();
			lblPrompt.Text = Helper.getString("frmRegister.enterkey");
			btnOK.Text = Helper.getString("main.ok");
			btnCancel.Text = Helper.getString("main.cancel");
			Text = Helper.getString("frmRegister.title");
		}

		private void InitializeComponent()
		{
			lblPrompt = new Label();
			txtKey = new TextBox();
			lblStatus = new Label();
			btnOK = new Button();
			btnCancel = new Button();
			SuspendLayout();
			lblPrompt.Name = "lblPrompt";
			lblPrompt.Location = new Point(12, 12);
			lblPrompt.Size = new Size(296, 20);
			txtKey.Name = "txtKey";
			txtKey.Location = new Point(12, 36);
			txtKey.Size = new Size(296, 20);
			lblStatus.Name = "lblStatus";
			lblStatus.ForeColor = Color.Red;
			lblStatus.Location = new Point(12, 62);
			lblStatus.Size = new Size(296, 20);
			btnOK.Name = "btnOK";
			btnOK.Location = new Point(152, 90);
			btnOK.Size = new Size(75, 26);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Name = "btnCancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(233, 90);
			btnCancel.Size = new Size(75, 26);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(320, 126);
			Controls.Add(lblPrompt);
			Controls.Add(txtKey);
			Controls.Add(lblStatus);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			ResumeLayout(false);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				// When the key is rejected the window stays open with the red message below the
				// box, so the user can correct the key and press OK again.
				if (Helper.RegKeyValid(txtKey.Text))
				{
					AppSettings.getSettings().RegKey = txtKey.Text;
					DialogResult = DialogResult.OK;
				}
				else
				{
					lblStatus.Text = Helper.getString("frmRegister.invalidkey");
				}
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}
	}
}
