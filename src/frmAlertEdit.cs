/*
 * Lets the user edit a speed alert or a volume alert. Load fills the controls from the alert
 * passed in and chooses units with showAmount. OK reads the controls back with readAmount and
 * builds a new alert of the same class. The unit combo boxes index into AMOUNT_UNITS and
 * INTERVAL_UNITS, so their item order must match those arrays. The notification picker reports
 * whether its settings are valid and passes test requests on to Helper.TriggerAlert.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// Editor for one speed or volume alert: direction, amount, interval and more/less than as the
	/// alert's class takes them, and how it tells (message, sound or both).
	/// </summary>
	public class frmAlertEdit : Form
	{
		/// <summary>
		/// Bytes per unit, in the order of the cmbAmountUnit items: bytes, kilobytes, megabytes,
		/// gigabytes.
		/// </summary>
		private static readonly long[] AMOUNT_UNITS = { 1, 1024, 1024 * 1024, 1024 * 1024 * 1024 };
		/// <summary>
		/// Seconds per unit, in the order of the cmbIntervalUnit items.
		/// </summary>
		private static readonly long[] INTERVAL_UNITS = { 1, 60, 3600 };

		/// <summary>
		/// This keeps the alert passed in until OK succeeds, so after Cancel EditedAlert returns
		/// that same object.
		/// </summary>
		private Alert alert;
		private System.Windows.Forms.RadioButton rdbDownload;
		private System.Windows.Forms.RadioButton rdbUpload;
		private System.Windows.Forms.ComboBox cmbType;
		private System.Windows.Forms.Label lblAmount;
		private System.Windows.Forms.TextBox txtAmount;
		private System.Windows.Forms.ComboBox cmbAmountUnit;
		private System.Windows.Forms.Label lblInterval;
		private System.Windows.Forms.TextBox txtInterval;
		private System.Windows.Forms.ComboBox cmbIntervalUnit;
		private AlertNotificationPicker picker;
		private System.Windows.Forms.Label lblError;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Opens on the values of the given alert (a SpeedAlert or a VolumeAlert). After OK,
		/// EditedAlert holds a new alert of the same class built from the form.
		/// </summary>
		public frmAlertEdit(Alert alert)
		{
			this.alert = alert;
			InitializeComponent();

			this.rdbDownload.Text	= Helper.getString("main.download");
			this.rdbUpload.Text		= Helper.getString("main.upload");
			this.cmbType.Items.AddRange(new object[] { Helper.getString("frmAlertEdit.morethan"), Helper.getString("frmAlertEdit.lessthan") });
			this.lblAmount.Text		= Helper.getString("frmAlertEdit.amount");
			this.cmbAmountUnit.Items.AddRange(new object[] { Helper.getString("units.byte.plural"), Helper.getString("units.kilobyte.abbrev"), Helper.getString("units.megabyte.abbrev"), Helper.getString("units.gigabyte.abbrev") });
			this.lblInterval.Text	= Helper.getString("frmAlertEdit.interval");
			this.cmbIntervalUnit.Items.AddRange(new object[] { Helper.getString("units.second.plural"), Helper.getString("units.minute.plural"), Helper.getString("units.hour.plural") });
			this.btnOK.Text			= Helper.getString("main.ok");
			this.btnCancel.Text		= Helper.getString("main.cancel");
			this.Text				= Helper.getString("frmAlertEdit.title");
		}

		public Alert EditedAlert
		{
			get { return alert; }
		}

		private void InitializeComponent()
		{
			this.rdbDownload = new System.Windows.Forms.RadioButton();
			this.rdbUpload = new System.Windows.Forms.RadioButton();
			this.cmbType = new System.Windows.Forms.ComboBox();
			this.lblAmount = new System.Windows.Forms.Label();
			this.txtAmount = new System.Windows.Forms.TextBox();
			this.cmbAmountUnit = new System.Windows.Forms.ComboBox();
			this.lblInterval = new System.Windows.Forms.Label();
			this.txtInterval = new System.Windows.Forms.TextBox();
			this.cmbIntervalUnit = new System.Windows.Forms.ComboBox();
			this.picker = new BitMeter2.AlertNotificationPicker();
			this.lblError = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// rdbDownload
			//
			this.rdbDownload.Location = new System.Drawing.Point(8, 8);
			this.rdbDownload.Name = "rdbDownload";
			this.rdbDownload.Size = new System.Drawing.Size(136, 20);
			this.rdbDownload.TabIndex = 0;
			//
			// rdbUpload
			//
			this.rdbUpload.Location = new System.Drawing.Point(152, 8);
			this.rdbUpload.Name = "rdbUpload";
			this.rdbUpload.Size = new System.Drawing.Size(136, 20);
			this.rdbUpload.TabIndex = 1;
			//
			// cmbType
			//
			this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbType.Location = new System.Drawing.Point(8, 36);
			this.cmbType.Name = "cmbType";
			this.cmbType.Size = new System.Drawing.Size(136, 21);
			this.cmbType.TabIndex = 2;
			//
			// lblAmount
			//
			this.lblAmount.Location = new System.Drawing.Point(8, 68);
			this.lblAmount.Name = "lblAmount";
			this.lblAmount.Size = new System.Drawing.Size(104, 20);
			this.lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// txtAmount
			//
			this.txtAmount.Location = new System.Drawing.Point(112, 68);
			this.txtAmount.Name = "txtAmount";
			this.txtAmount.Size = new System.Drawing.Size(80, 20);
			this.txtAmount.TabIndex = 3;
			//
			// cmbAmountUnit
			//
			this.cmbAmountUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAmountUnit.Location = new System.Drawing.Point(200, 68);
			this.cmbAmountUnit.Name = "cmbAmountUnit";
			this.cmbAmountUnit.Size = new System.Drawing.Size(88, 21);
			this.cmbAmountUnit.TabIndex = 4;
			//
			// lblInterval
			//
			this.lblInterval.Location = new System.Drawing.Point(8, 96);
			this.lblInterval.Name = "lblInterval";
			this.lblInterval.Size = new System.Drawing.Size(104, 20);
			this.lblInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// txtInterval
			//
			this.txtInterval.Location = new System.Drawing.Point(112, 96);
			this.txtInterval.Name = "txtInterval";
			this.txtInterval.Size = new System.Drawing.Size(80, 20);
			this.txtInterval.TabIndex = 5;
			//
			// cmbIntervalUnit
			//
			this.cmbIntervalUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbIntervalUnit.Location = new System.Drawing.Point(200, 96);
			this.cmbIntervalUnit.Name = "cmbIntervalUnit";
			this.cmbIntervalUnit.Size = new System.Drawing.Size(88, 21);
			this.cmbIntervalUnit.TabIndex = 6;
			//
			// picker
			//
			this.picker.Location = new System.Drawing.Point(8, 128);
			this.picker.Name = "picker";
			this.picker.Size = new System.Drawing.Size(280, 128);
			this.picker.TabIndex = 7;
			this.picker.TestAlert += new BitMeter2.TestAlertDelegate(this.picker_TestAlert);
			this.picker.ValidityChanged += new BitMeter2.ValidityChangedDelegate(this.picker_ValidityChanged);
			//
			// lblError
			//
			this.lblError.ForeColor = System.Drawing.Color.Red;
			this.lblError.Location = new System.Drawing.Point(8, 264);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(280, 32);
			//
			// btnOK
			//
			this.btnOK.Location = new System.Drawing.Point(132, 304);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 26);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			// btnCancel
			//
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(213, 304);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 26);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			//
			// frmAlertEdit
			//
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(296, 338);
			this.Controls.Add(this.rdbDownload);
			this.Controls.Add(this.rdbUpload);
			this.Controls.Add(this.cmbType);
			this.Controls.Add(this.lblAmount);
			this.Controls.Add(this.txtAmount);
			this.Controls.Add(this.cmbAmountUnit);
			this.Controls.Add(this.lblInterval);
			this.Controls.Add(this.txtInterval);
			this.Controls.Add(this.cmbIntervalUnit);
			this.Controls.Add(this.picker);
			this.Controls.Add(this.lblError);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmAlertEdit";
			this.ShowInTaskbar = false;
			this.Text = "Alert";
			this.Load += new System.EventHandler(this.frmAlertEdit_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void frmAlertEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				bool isSpeedAlert = alert is SpeedAlert;
				rdbDownload.Checked = alert.Direction == Alert.AlertDirection.DL;
				rdbUpload.Checked = !rdbDownload.Checked;
				if (isSpeedAlert)
				{
					SpeedAlert speedAlert = (SpeedAlert)alert;
					// The combo index is the type minus one, and btnOK_Click adds the one back, so
					// the two must change together.
					cmbType.SelectedIndex = (int)speedAlert.AlertType - 1;
					showAmount(txtAmount, cmbAmountUnit, AMOUNT_UNITS, speedAlert.Volume);
					showAmount(txtInterval, cmbIntervalUnit, INTERVAL_UNITS, speedAlert.Interval);
				}
				else
				{
					showAmount(txtAmount, cmbAmountUnit, AMOUNT_UNITS, ((VolumeAlert)alert).TargetVolume);
				}
				// A volume alert has only a direction and an amount, so the type and interval
				// controls are hidden for it.
				cmbType.Visible = lblInterval.Visible = txtInterval.Visible = cmbIntervalUnit.Visible = isSpeedAlert;
				picker.ShowMessage = alert.ShowMessage;
				picker.SoundPath = alert.SoundPath;
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		/// <summary>
		/// Shows the value in the largest unit that holds it a whole number of times.
		/// </summary>
		private static void showAmount(TextBox txt, ComboBox units, long[] unitSizes, long value)
		{
			// Example: 3145728 bytes is not a whole number of gigabytes but is 3 megabytes, so it
			// shows as "3" in MB, and 1500 falls through to bytes. Zero divides by every unit, so
			// it shows as 0 in the largest unit.
			int i = unitSizes.Length - 1;
			while (i > 0 && value % unitSizes[i] != 0) i--;
			units.SelectedIndex = i;
			txt.Text = (value / unitSizes[i]).ToString();
		}

		private static long readAmount(TextBox txt, ComboBox units, long[] unitSizes)
		{
			// decimal.Parse accepts fractions, so "1.5" kilobytes gives 1536, and the cast to long
			// drops any fraction of a byte. Text that is not a number, or a result too large for a
			// long, throws into the handler in btnOK_Click.
			return (long)(decimal.Parse(txt.Text) * unitSizes[units.SelectedIndex]);
		}

		//========================================================================
		/// <summary>
		/// Builds a new alert through its class's constructor, which refuses bad values by
		/// throwing: the message is shown and the form stays open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				Alert.AlertDirection direction = rdbUpload.Checked ? Alert.AlertDirection.UL : Alert.AlertDirection.DL;
				long amount = readAmount(txtAmount, cmbAmountUnit, AMOUNT_UNITS);
				if (alert is SpeedAlert)
				{
					alert = new SpeedAlert(direction, picker.SoundPath, picker.ShowMessage, (SpeedAlert.SpeedAlertType)(cmbType.SelectedIndex + 1),
						amount, readAmount(txtInterval, cmbIntervalUnit, INTERVAL_UNITS));
				}
				else
				{
					alert = new VolumeAlert(direction, picker.SoundPath, picker.ShowMessage, amount);
				}
				// Setting DialogResult closes the form when it is shown as a dialog, and this line
				// runs only when the reads and the constructor all succeed.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				lblError.Text = ex.Message;
			}
		}

		private void picker_TestAlert(string soundPath, string msg)
		{
			Helper.TriggerAlert(msg, soundPath);
		}

		private void picker_ValidityChanged(bool isValid, string msg)
		{
			// OK stays disabled while the picker's settings are invalid, and lblError shows the
			// picker's message in place of any earlier error.
			btnOK.Enabled = isValid;
			lblError.Text = msg;
		}
	}
}
