/*
 * Shows the About window with the product name and version, a registration line and a contact
 * link, with all visible text taken from Helper.getString.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// The About window: the program's name and version, whether it is registered and the
	/// author's contact link.
	/// </summary>
	public class frmAbout : Form
	{
		/// <summary>
		/// This is read only in the Load handler, so it must be set before the form is shown.
		/// </summary>
		public bool IsRegistered;
		private Label lblName;
		private Label lblRegistered;
		private LinkLabel lnkContact;
		private Button btnOK;

		public frmAbout()
		{
			InitializeComponent();
			lblName.Text = Application.ProductName + " " + Helper.getAppVersion();
			lnkContact.Text = Helper.getString("frmAbout.contact");
			btnOK.Text = Helper.getString("main.ok");
			Text = Helper.getString("frmAbout.title");
		}

		private void InitializeComponent()
		{
			lblName = new Label();
			lblRegistered = new Label();
			lnkContact = new LinkLabel();
			btnOK = new Button();
			SuspendLayout();
			lblName.Name = "lblName";
			lblName.Font = new Font(Font, FontStyle.Bold);
			lblName.Location = new Point(12, 12);
			lblName.Size = new Size(256, 20);
			lblRegistered.Name = "lblRegistered";
			lblRegistered.Location = new Point(12, 38);
			lblRegistered.Size = new Size(256, 20);
			lnkContact.Name = "lnkContact";
			lnkContact.Location = new Point(12, 64);
			lnkContact.Size = new Size(256, 20);
			lnkContact.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkContact_LinkClicked);
			btnOK.Name = "btnOK";
			btnOK.Location = new Point(193, 94);
			btnOK.Size = new Size(75, 26);
			btnOK.Click += new EventHandler(btnOK_Click);
			AcceptButton = btnOK;
			CancelButton = btnOK;
			ClientSize = new Size(280, 130);
			Controls.Add(lblName);
			Controls.Add(lblRegistered);
			Controls.Add(lnkContact);
			Controls.Add(btnOK);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			Load += new EventHandler(frmAbout_Load);
			ResumeLayout(false);
		}

		private void frmAbout_Load(object sender, EventArgs e)
		{
			lblRegistered.Text = Helper.getString(IsRegistered ? "frmAbout.registered" : "frmAbout.unregistered");
		}

		/// <summary>
		/// If the contact link cannot be started, the error is shown to the user instead of being
		/// thrown out of the click handler.
		/// </summary>
		private void lnkContact_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start(AppSettings.ROB_EMAIL);
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
