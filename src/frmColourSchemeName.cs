/*
 * SchemeName is set only in the OK click handler, trimmed, so it stays null after Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// Asks the name under which the current colours are saved as a scheme. OK is refused (kept
	/// disabled) while the name is empty.
	/// </summary>
	public class frmColourSchemeName : Form
	{
		public string SchemeName;
		private Label lblName;
		private TextBox txtName;
		private Button btnOK;
		private Button btnCancel;

		public frmColourSchemeName()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			lblName = new Label();
			txtName = new TextBox();
			btnOK = new Button();
			btnCancel = new Button();
			SuspendLayout();
			lblName.Text = Helper.getString("frmColourSchemeName.name");
			lblName.Location = new Point(8, 8);
			lblName.Size = new Size(264, 16);
			txtName.Name = "txtName";
			txtName.Location = new Point(8, 28);
			txtName.Size = new Size(264, 20);
			txtName.TextChanged += new EventHandler(txtName_TextChanged);
			btnOK.Name = "btnOK";
			btnOK.Text = Helper.getString("main.ok");
			btnOK.Enabled = false;
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(116, 58);
			btnOK.Size = new Size(75, 26);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Name = "btnCancel";
			btnCancel.Text = Helper.getString("main.cancel");
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(197, 58);
			btnCancel.Size = new Size(75, 26);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(280, 92);
			Controls.Add(lblName);
			Controls.Add(txtName);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = Helper.getString("frmColourSchemeName.title");
			ResumeLayout(false);
		}

		private void txtName_TextChanged(object sender, EventArgs e)
		{
			// The text is trimmed first, so a name made only of spaces keeps OK disabled.
			btnOK.Enabled = txtName.Text.Trim().Length > 0;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			SchemeName = txtName.Text.Trim();
		}
	}
}
