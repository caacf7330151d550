/*
 * Shows the running version and a checking message at once, then starts the check when the window
 * loads. When the checker's callback arrives, the outcome is marshalled to the form's thread with
 * BeginInvoke before any control is touched. The download link starts hidden and is shown only
 * when a newer version is reported.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// Shows the running version, then the outcome of a version check: the latest version, its
	/// description, whether it is newer (with the download link) or the error text.
	/// </summary>
	public class frmCheckForNew : Form
	{
		private Label lblCurrent;
		private Label lblResult;
		private LinkLabel lnkDownload;
		private Button btnOK;

		public frmCheckForNew()
		{
			InitializeComponent();
			lblCurrent.Text = Helper.getString("frmCheckForNew.current", Helper.getAppVersion());
			lblResult.Text = Helper.getString("frmCheckForNew.checking");
			// The link shows the same address that clicking it opens.
			lnkDownload.Text = AppSettings.DL_URL;
			btnOK.Text = Helper.getString("main.ok");
			Text = Helper.getString("frmCheckForNew.title");
		}

		private void InitializeComponent()
		{
			lblCurrent = new Label();
			lblResult = new Label();
			lnkDownload = new LinkLabel();
			btnOK = new Button();
			SuspendLayout();
			lblCurrent.Name = "lblCurrent";
			lblCurrent.Location = new Point(12, 12);
			lblCurrent.Size = new Size(296, 20);
			lblResult.Name = "lblResult";
			lblResult.Location = new Point(12, 38);
			lblResult.Size = new Size(296, 80);
			lnkDownload.Name = "lnkDownload";
			lnkDownload.Location = new Point(12, 124);
			lnkDownload.Size = new Size(296, 20);
			lnkDownload.Visible = false;
			lnkDownload.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkDownload_LinkClicked);
			btnOK.Name = "btnOK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(233, 152);
			btnOK.Size = new Size(75, 26);
			AcceptButton = btnOK;
			CancelButton = btnOK;
			ClientSize = new Size(320, 188);
			Controls.Add(lblCurrent);
			Controls.Add(lblResult);
			Controls.Add(lnkDownload);
			Controls.Add(btnOK);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			Load += new EventHandler(frmCheckForNew_Load);
			ResumeLayout(false);
		}

		private void frmCheckForNew_Load(object sender, EventArgs e)
		{
			try
			{
				VersionChecker.checkForNewVersion(new VersionChecker.VersionInfo(versionCallback));
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		/// <summary>
		/// Called on the checker's thread: hands the result to the form's thread.
		/// </summary>
		private void versionCallback(bool gotVersion, VersionChecker.VersionQueryResults info)
		{
			try
			{
				// BeginInvoke queues showResult on the form's thread without waiting, because
				// controls may only be changed from that thread.
				BeginInvoke(new VersionChecker.VersionInfo(showResult), new object[] { gotVersion, info });
			}
			catch (InvalidOperationException)
			{
				// the window was closed before the answer came
			}
		}

		private void showResult(bool gotVersion, VersionChecker.VersionQueryResults info)
		{
			if (gotVersion)
			{
				// Lines read: latest version, its description, a blank line, then newer or
				// up-to-date.
				lblResult.Text = Helper.getString("frmCheckForNew.latest", info.version) + "\n" + info.description + "\n\n"
					+ Helper.getString(info.isNewVersion ? "frmCheckForNew.newer" : "frmCheckForNew.uptodate");
				lnkDownload.Visible = info.isNewVersion;
			}
			else
			{
				// Only the success branch touches the link, so after a failure it stays hidden.
				lblResult.Text = info.description;
			}
		}

		private void lnkDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Opens the address with the system's default handler.
				Process.Start(AppSettings.DL_URL);
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}
	}
}
