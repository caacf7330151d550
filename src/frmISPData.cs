/*
 * Edits the ISP restriction held in AppSettings.getSettings().IspRestriction and shows how much of
 * the limit the current period has used. Load copies the stored values into the controls. Every
 * change of the active, start-day, limit, download-only or alert controls reruns values_Changed,
 * which enables the dependent controls and recomputes the usage line from the history day buffers.
 * OK writes the values back, brings the single ISP alert into line with them, and saves settings
 * and alerts before closing. Cancel closes without writing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// Window for the ISP's monthly limit (AppSettings.IspRestriction): shows what has been used
	/// in the current period and keeps the ISP alert in the alert list in step.
	/// </summary>
	public class frmISPData : Form
	{
		private System.Windows.Forms.CheckBox chkActive;
		private System.Windows.Forms.Label lblStartDay;
		private System.Windows.Forms.NumericUpDown numStartDay;
		private System.Windows.Forms.Label lblLimit;
		private System.Windows.Forms.NumericUpDown numLimit;
		private System.Windows.Forms.CheckBox chkDLOnly;
		private System.Windows.Forms.CheckBox chkAlert;
		private System.Windows.Forms.NumericUpDown numPercentage;
		private System.Windows.Forms.Label lblPercentage;
		private System.Windows.Forms.Label lblUsed;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmISPData()
		{
			InitializeComponent();

			this.chkActive.Text		= Helper.getString("frmISPData.active");
			this.lblStartDay.Text	= Helper.getString("frmISPData.startday");
			this.lblLimit.Text		= Helper.getString("frmISPData.limit");
			this.chkDLOnly.Text		= Helper.getString("frmISPData.dlonly");
			this.chkAlert.Text		= Helper.getString("frmISPData.alert");
			this.lblPercentage.Text	= Helper.getString("frmISPData.percentage");
			this.btnOK.Text			= Helper.getString("main.ok");
			this.btnCancel.Text		= Helper.getString("main.cancel");
			this.Text				= Helper.getString("main.isprestrict");
		}

		private void InitializeComponent()
		{
			this.chkActive = new System.Windows.Forms.CheckBox();
			this.lblStartDay = new System.Windows.Forms.Label();
			this.numStartDay = new System.Windows.Forms.NumericUpDown();
			this.lblLimit = new System.Windows.Forms.Label();
			this.numLimit = new System.Windows.Forms.NumericUpDown();
			this.chkDLOnly = new System.Windows.Forms.CheckBox();
			this.chkAlert = new System.Windows.Forms.CheckBox();
			this.numPercentage = new System.Windows.Forms.NumericUpDown();
			this.lblPercentage = new System.Windows.Forms.Label();
			this.lblUsed = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numStartDay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLimit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPercentage)).BeginInit();
			this.SuspendLayout();
			//
			// chkActive
			//
			this.chkActive.Location = new System.Drawing.Point(8, 8);
			this.chkActive.Name = "chkActive";
			this.chkActive.Size = new System.Drawing.Size(280, 20);
			this.chkActive.TabIndex = 0;
			this.chkActive.CheckedChanged += new System.EventHandler(this.values_Changed);
			//
			// lblStartDay
			//
			this.lblStartDay.Location = new System.Drawing.Point(24, 36);
			this.lblStartDay.Name = "lblStartDay";
			this.lblStartDay.Size = new System.Drawing.Size(176, 20);
			this.lblStartDay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// numStartDay
			//
			this.numStartDay.Location = new System.Drawing.Point(208, 36);
			this.numStartDay.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
			this.numStartDay.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numStartDay.Name = "numStartDay";
			this.numStartDay.Size = new System.Drawing.Size(80, 20);
			this.numStartDay.TabIndex = 1;
			this.numStartDay.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numStartDay.ValueChanged += new System.EventHandler(this.values_Changed);
			//
			// lblLimit
			//
			this.lblLimit.Location = new System.Drawing.Point(24, 64);
			this.lblLimit.Name = "lblLimit";
			this.lblLimit.Size = new System.Drawing.Size(176, 20);
			this.lblLimit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// numLimit
			//
			this.numLimit.DecimalPlaces = 2;
			this.numLimit.Location = new System.Drawing.Point(208, 64);
			this.numLimit.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.numLimit.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
			this.numLimit.Name = "numLimit";
			this.numLimit.Size = new System.Drawing.Size(80, 20);
			this.numLimit.TabIndex = 2;
			this.numLimit.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numLimit.ValueChanged += new System.EventHandler(this.values_Changed);
			//
			// chkDLOnly
			//
			this.chkDLOnly.Location = new System.Drawing.Point(24, 92);
			this.chkDLOnly.Name = "chkDLOnly";
			this.chkDLOnly.Size = new System.Drawing.Size(264, 20);
			this.chkDLOnly.TabIndex = 3;
			this.chkDLOnly.CheckedChanged += new System.EventHandler(this.values_Changed);
			//
			// chkAlert
			//
			this.chkAlert.Location = new System.Drawing.Point(24, 120);
			this.chkAlert.Name = "chkAlert";
			this.chkAlert.Size = new System.Drawing.Size(176, 20);
			this.chkAlert.TabIndex = 4;
			this.chkAlert.CheckedChanged += new System.EventHandler(this.values_Changed);
			//
			// numPercentage
			//
			this.numPercentage.Location = new System.Drawing.Point(208, 120);
			this.numPercentage.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numPercentage.Name = "numPercentage";
			this.numPercentage.Size = new System.Drawing.Size(48, 20);
			this.numPercentage.TabIndex = 5;
			this.numPercentage.Value = new decimal(new int[] { 90, 0, 0, 0 });
			//
			// lblPercentage
			//
			this.lblPercentage.Location = new System.Drawing.Point(260, 120);
			this.lblPercentage.Name = "lblPercentage";
			this.lblPercentage.Size = new System.Drawing.Size(28, 20);
			this.lblPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// lblUsed
			//
			this.lblUsed.Location = new System.Drawing.Point(8, 152);
			this.lblUsed.Name = "lblUsed";
			this.lblUsed.Size = new System.Drawing.Size(280, 32);
			//
			// btnOK
			//
			this.btnOK.Location = new System.Drawing.Point(132, 192);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 26);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			// btnCancel
			//
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(213, 192);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 26);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			//
			// frmISPData
			//
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(296, 226);
			this.Controls.Add(this.chkActive);
			this.Controls.Add(this.lblStartDay);
			this.Controls.Add(this.numStartDay);
			this.Controls.Add(this.lblLimit);
			this.Controls.Add(this.numLimit);
			this.Controls.Add(this.chkDLOnly);
			this.Controls.Add(this.chkAlert);
			this.Controls.Add(this.numPercentage);
			this.Controls.Add(this.lblPercentage);
			this.Controls.Add(this.lblUsed);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmISPData";
			this.ShowInTaskbar = false;
			this.Text = "ISP Restrictions";
			this.Load += new System.EventHandler(this.frmISPData_Load);
			((System.ComponentModel.ISupportInitialize)(this.numStartDay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLimit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPercentage)).EndInit();
			this.ResumeLayout(false);
		}

		private void frmISPData_Load(object sender, System.EventArgs e)
		{
			try
			{
				IspRestrictData data = AppSettings.getSettings().IspRestriction;
				chkActive.Checked = data.IsActive;
				numStartDay.Value = data.DayOfMonth;
				numLimit.Value = data.GbLimit;
				chkDLOnly.Checked = data.IsDLOnly;
				chkAlert.Checked = data.DoAlert;
				numPercentage.Value = data.AlertPercentage;
				// Setting the controls above raises values_Changed only for values that differ
				// from the current ones. This call makes the enabled states and the usage line
				// match the loaded values even when nothing changed.
				values_Changed(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		/// <summary>
		/// Bytes counted since the start of the current period (from the history's day buffers):
		/// downloads only, or downloads and uploads.
		/// </summary>
		private long usedThisPeriod()
		{
			DataHistory history = DataHistory.getHistory();
			// The span is the whole number of days from the period start, as
			// Helper.CalcCurrentPeriodStart gives it for the chosen start day, up to today.
			long days = (Helper.getToday() - Helper.CalcCurrentPeriodStart((int)numStartDay.Value)).Days;
			long used = history.DLDayBuffer.getTotalForSpan(days);
			if (!chkDLOnly.Checked)
			{
				used += history.ULDayBuffer.getTotalForSpan(days);
			}
			return used;
		}

		private void values_Changed(object sender, System.EventArgs e)
		{
			try
			{
				// Every setting depends on the restriction being active, and the percentage also
				// depends on alerting being on.
				numStartDay.Enabled = numLimit.Enabled = chkDLOnly.Enabled = chkAlert.Enabled = chkActive.Checked;
				numPercentage.Enabled = chkActive.Checked && chkAlert.Checked;
				long used = usedThisPeriod();
				decimal limit = numLimit.Value * Helper.BYTES_PER_GIGABYTE;
				// The percentage is used bytes over limit bytes; for example, 1 GB used of a 2 GB
				// limit shows 50.
				lblUsed.Text = Helper.getString("frmISPData.used", Helper.getFriendlyAmount(used, 2), Helper.getFriendlyAmount((float)limit, 2), Math.Round(used * 100 / limit));
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		//========================================================================
		/// <summary>
		/// Stores the values and saves the settings. While the restriction is active with alerting
		/// on, the one ISP alert is created or updated and enabled, its target the chosen share of
		/// the limit and its count the use so far in the period; otherwise it is removed.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				IspRestrictData data = AppSettings.getSettings().IspRestriction;
				data.IsActive = chkActive.Checked;
				data.DayOfMonth = (int)numStartDay.Value;
				data.GbLimit = numLimit.Value;
				data.IsDLOnly = chkDLOnly.Checked;
				data.DoAlert = chkAlert.Checked;
				data.AlertPercentage = (int)numPercentage.Value;

				ISPAlert alert = Alert.getISPAlert();
				if (data.IsActive && data.DoAlert)
				{
					Alert.AlertDirection direction = data.IsDLOnly ? Alert.AlertDirection.DL : Alert.AlertDirection.Both;
					// The alert's target is the chosen share of the limit in bytes: a 2 GB limit
					// at 50 percent gives 1 GB, and at 75 percent gives 1.5 GB.
					long target = (long)(data.GbLimit * Helper.BYTES_PER_GIGABYTE * data.AlertPercentage / 100);
					if (alert == null)
					{
						// A new alert is added to the list only once. The lines below then set the
						// same values on it, so a new alert and an existing one end in the same
						// state.
						alert = new ISPAlert(direction, target, 0, data.DayOfMonth);
						Alert.getAlerts().Add(alert);
					}
					alert.Direction = direction;
					alert.TargetVolume = target;
					alert.DayOfMonth = data.DayOfMonth;
					// Reset enables the alert from any state and starts its count again.
					alert.Reset();
					// The count is set after Reset so that the alert starts from what the period
					// has already used, not from zero.
					alert.CurrentVolume = usedThisPeriod();
				}
				else if (alert != null)
				{
					Alert.getAlerts().Remove(alert);
				}
				// The dialog result is set only after both saves succeed. An exception in either
				// save keeps the window open and shows the error.
				AppSettings.getSettings().saveSettings();
				Alert.saveAlerts();
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}
	}
}
