using System;
using System.Drawing;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// The one error window: shows each message passed to it (with the exception's details when
	/// there is one) and writes it to the error log. Messages that arrive while it is open are
	/// added below the ones already shown.
	/// </summary>
	public class frmError : Form
	{
		private static frmError instance;
		private TextBox txtDetails;
		private Button btnOK;

		public static frmError getInstance()
		{
			if (instance == null || instance.IsDisposed)
			{
				instance = new frmError();
			}
			return instance;
		}

		private frmError()
		{
			txtDetails = new TextBox();
			btnOK = new Button();
			SuspendLayout();
			txtDetails.Multiline = true;
			txtDetails.ReadOnly = true;
			txtDetails.ScrollBars = ScrollBars.Both;
			txtDetails.Location = new Point(8, 8);
			txtDetails.Size = new Size(424, 176);
			txtDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			btnOK.Text = Helper.getString("main.ok");
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(357, 192);
			btnOK.Size = new Size(75, 26);
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			AcceptButton = btnOK;
			ClientSize = new Size(440, 226);
			Controls.Add(txtDetails);
			Controls.Add(btnOK);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			TopMost = true;
			Text = Helper.getString("frmError.title");
			FormClosed += new FormClosedEventHandler(frmError_FormClosed);
			ResumeLayout(false);
		}

		public void addErrorDetails(string message, Exception e, bool isCritical)
		{
			string details = message;
			if (e != null)
			{
				details += Environment.NewLine + Environment.NewLine + e.ToString();
			}
			Helper.logErrorDetails((isCritical ? "[Critical] " : "") + details);
			if (txtDetails.TextLength > 0)
			{
				txtDetails.AppendText(Environment.NewLine + Environment.NewLine);
			}
			txtDetails.AppendText(details.Replace("\r\n", "\n").Replace("\n", Environment.NewLine));
		}

		private void frmError_FormClosed(object sender, FormClosedEventArgs e)
		{
			txtDetails.Clear();
		}
	}
}
