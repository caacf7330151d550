/*
 * Shows the alert list from Alert.getAlerts() with one row per alert in list order, so a row's
 * index is also that alert's index in the list. Every action reads the selected index and changes
 * the list or the alert directly, then rebuilds all rows with refreshList. A one-second timer
 * rewrites only the status and progress columns in place. Which buttons are enabled follows the
 * selected alert's type and status.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// Window listing the alerts, where they are created, edited, deleted, enabled, disabled and
	/// reset. The main window saves the alerts when it closes.
	/// </summary>
	public class frmAlerts : Form
	{
		/// <summary>
		/// Rows match Alert.getAlerts() by position, and selectedAlert and the timer both rely on
		/// that.
		/// </summary>
		private System.Windows.Forms.ListView lvwAlerts;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.ColumnHeader colStatus;
		private System.Windows.Forms.ColumnHeader colProgress;
		private System.Windows.Forms.Button btnNewSpeed;
		private System.Windows.Forms.Button btnNewVolume;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnEnable;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// Enabled with a 1000 ms interval in InitializeComponent, so it ticks from the moment the
		/// form runs until the Closed handler stops it.
		/// </summary>
		private System.Windows.Forms.Timer timerRefresh;
		private System.ComponentModel.IContainer components;

		public frmAlerts()
		{
			// Texts are set after InitializeComponent because the controls are created there.
			// btnEnable gets its caption from updateButtons, since the caption depends on the
			// selection.
			InitializeComponent();

			this.colDescription.Text	= Helper.getString("frmAlerts.description");
			this.colStatus.Text			= Helper.getString("frmAlerts.status");
			this.colProgress.Text		= Helper.getString("frmAlerts.progress");
			this.btnNewSpeed.Text		= Helper.getString("frmAlerts.newspeed");
			this.btnNewVolume.Text		= Helper.getString("frmAlerts.newvolume");
			this.btnEdit.Text			= Helper.getString("frmAlerts.edit");
			this.btnDelete.Text			= Helper.getString("frmAlerts.delete");
			this.btnReset.Text			= Helper.getString("frmAlerts.reset");
			this.btnOK.Text				= Helper.getString("main.ok");
			this.Text					= Helper.getString("frmAlerts.title");
		}

		protected override void Dispose(bool disposing)
		{
			// The timer was created with this container, so disposing it here also disposes the
			// timer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// DoubleClick on the list is routed to btnEdit_Click, which checks btnEdit.Enabled first.
		/// btnOK is both the accept and the cancel button, so Enter and Esc both close with OK.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerRefresh = new System.Windows.Forms.Timer(this.components);
			this.lvwAlerts = new System.Windows.Forms.ListView();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.colStatus = new System.Windows.Forms.ColumnHeader();
			this.colProgress = new System.Windows.Forms.ColumnHeader();
			this.btnNewSpeed = new System.Windows.Forms.Button();
			this.btnNewVolume = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnEnable = new System.Windows.Forms.Button();
			this.btnReset = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// timerRefresh
			//
			this.timerRefresh.Enabled = true;
			this.timerRefresh.Interval = 1000;
			this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
			//
			// lvwAlerts
			//
			this.colDescription.Width = 300;
			this.colStatus.Width = 72;
			this.colProgress.Width = 120;
			this.lvwAlerts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colDescription, this.colStatus, this.colProgress });
			this.lvwAlerts.FullRowSelect = true;
			this.lvwAlerts.HideSelection = false;
			this.lvwAlerts.Location = new System.Drawing.Point(8, 8);
			this.lvwAlerts.MultiSelect = false;
			this.lvwAlerts.Name = "lvwAlerts";
			this.lvwAlerts.Size = new System.Drawing.Size(496, 232);
			this.lvwAlerts.TabIndex = 0;
			this.lvwAlerts.View = System.Windows.Forms.View.Details;
			this.lvwAlerts.SelectedIndexChanged += new System.EventHandler(this.lvwAlerts_SelectedIndexChanged);
			this.lvwAlerts.DoubleClick += new System.EventHandler(this.btnEdit_Click);
			//
			// buttons
			//
			initButton(this.btnNewSpeed, "btnNewSpeed", 0, new System.EventHandler(this.btnNewSpeed_Click));
			initButton(this.btnNewVolume, "btnNewVolume", 1, new System.EventHandler(this.btnNewVolume_Click));
			initButton(this.btnEdit, "btnEdit", 2, new System.EventHandler(this.btnEdit_Click));
			initButton(this.btnDelete, "btnDelete", 3, new System.EventHandler(this.btnDelete_Click));
			initButton(this.btnEnable, "btnEnable", 4, new System.EventHandler(this.btnEnable_Click));
			initButton(this.btnReset, "btnReset", 5, new System.EventHandler(this.btnReset_Click));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(552, 214);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 26);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			//
			// frmAlerts
			//
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(648, 248);
			this.Controls.Add(this.lvwAlerts);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmAlerts";
			this.ShowInTaskbar = false;
			this.Text = "Alerts";
			this.Load += new System.EventHandler(this.frmAlerts_Load);
			this.Closed += new System.EventHandler(this.frmAlerts_Closed);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Stacks a button in the right-hand column: row 0 sits at y=8 and each later row 32 pixels
		/// lower, so Reset (row 5) is at y=168. TabIndex is row+1, so the list (0) comes first and
		/// OK (7) last.
		/// </summary>
		private void initButton(Button button, string name, int row, EventHandler click)
		{
			button.Location = new System.Drawing.Point(512, 8 + row * 32);
			button.Name = name;
			button.Size = new System.Drawing.Size(128, 26);
			button.TabIndex = row + 1;
			button.Click += click;
			this.Controls.Add(button);
		}

		private void frmAlerts_Load(object sender, System.EventArgs e)
		{
			try
			{
				refreshList();
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		/// <summary>
		/// The main window does not dispose this window, so its timer is stopped here: it would
		/// go on refreshing rows for alerts that have since been deleted.
		/// </summary>
		private void frmAlerts_Closed(object sender, System.EventArgs e)
		{
			timerRefresh.Stop();
		}

		/// <summary>
		/// Fills the list from Alert.getAlerts() (one row per alert, in the same order) and keeps
		/// the row selected before.
		/// </summary>
		private void refreshList()
		{
			// The index is read before Clear because clearing drops the selection. When the list
			// shrinks past it, for example row 2 of 3 after a delete, nothing stays selected.
			int selected = selectedIndex();
			lvwAlerts.Items.Clear();
			foreach (Alert alert in Alert.getAlerts())
			{
				lvwAlerts.Items.Add(new ListViewItem(new string[] { alert.Description, statusText(alert), progressText(alert) }));
			}
			if (selected >= 0 && selected < lvwAlerts.Items.Count)
			{
				lvwAlerts.Items[selected].Selected = true;
			}
			// Runs after the selection is restored so the buttons match it.
			updateButtons();
		}

		/// <summary>
		/// The alerts go on counting while the window is open, so their status and progress are
		/// shown again every second.
		/// </summary>
		private void timerRefresh_Tick(object sender, System.EventArgs e)
		{
			try
			{
				IList alerts = Alert.getAlerts();
				// Loops over the rows and indexes the alerts by row number, which works only while
				// both have the same count. This form's adds and deletes go through refreshList,
				// which keeps the counts equal.
				for (int i = 0; i < lvwAlerts.Items.Count; i++)
				{
					// SubItems 1 and 2 are the status and progress columns; the description is not
					// rewritten.
					lvwAlerts.Items[i].SubItems[1].Text = statusText((Alert)alerts[i]);
					lvwAlerts.Items[i].SubItems[2].Text = progressText((Alert)alerts[i]);
				}
				// A status can turn to Triggered while the window is open, and that must disable
				// the Enable button.
				updateButtons();
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		/// <summary>
		/// Any status other than Enabled or Triggered is shown as disabled.
		/// </summary>
		private static string statusText(Alert alert)
		{
			switch (alert.Status)
			{
				case Alert.AlertStatus.Enabled:
					return Helper.getString("frmAlerts.enabled");
				case Alert.AlertStatus.Triggered:
					return Helper.getString("frmAlerts.triggered");
				default:
					return Helper.getString("frmAlerts.disabled");
			}
		}

		private static string progressText(Alert alert)
		{
			if (alert is SpeedAlert)
			{
				return Helper.getString("frmAlerts.speedprogress", ((SpeedAlert)alert).CurrentTotal, ((SpeedAlert)alert).Age);
			}
			// Anything that is neither a SpeedAlert nor a VolumeAlert is cast to ISPAlert.
			long volume = (alert is VolumeAlert) ? ((VolumeAlert)alert).CurrentVolume : ((ISPAlert)alert).CurrentVolume;
			return Helper.getFriendlyAmount(volume, 2);
		}

		private int selectedIndex()
		{
			// MultiSelect is off, so at most one index exists; -1 means no selection.
			return lvwAlerts.SelectedIndices.Count > 0 ? lvwAlerts.SelectedIndices[0] : -1;
		}

		private Alert selectedAlert()
		{
			int index = selectedIndex();
			// Returns null when nothing is selected; otherwise the alert at the row's index.
			return index < 0 ? null : (Alert)Alert.getAlerts()[index];
		}

		/// <summary>
		/// The ISP alert is edited in the ISP Restrictions window, and a triggered alert is
		/// enabled again by Reset.
		/// </summary>
		private void updateButtons()
		{
			Alert alert = selectedAlert();
			// isEnabled sets the caption: Disable for an enabled alert, Enable otherwise,
			// including when nothing is selected.
			bool isEnabled = alert != null && alert.Status == Alert.AlertStatus.Enabled;
			btnEdit.Enabled = alert != null && !(alert is ISPAlert);
			btnDelete.Enabled = btnReset.Enabled = alert != null;
			btnEnable.Enabled = alert != null && alert.Status != Alert.AlertStatus.Triggered;
			btnEnable.Text = Helper.getString(isEnabled ? "frmAlerts.disable" : "frmAlerts.enable");
		}

		private void lvwAlerts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				updateButtons();
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		/// <summary>
		/// The editor gives back a new alert: a new one is added and enabled, an edited one takes
		/// the old one's place (counting from zero), enabled unless the old one was disabled.
		/// </summary>
		private void editAlert(Alert alert, int index)
		{
			// The editor gets the existing alert, or a fresh one for a new alert, and returns a
			// separate EditedAlert.
			frmAlertEdit editor = new frmAlertEdit(alert);
			Helper.PositionForm(editor, this);
			if (editor.ShowDialog() == DialogResult.OK)
			{
				IList alerts = Alert.getAlerts();
				// index < 0 is tested first, so a new alert's status is never read. An edited
				// Triggered alert is also enabled again here.
				if (index < 0 || alert.Status != Alert.AlertStatus.Disabled)
				{
					editor.EditedAlert.Enable();
				}
				if (index < 0)
				{
					alerts.Add(editor.EditedAlert);
				}
				else
				{
					// Replaced in place, so the alert keeps its position and its row.
					alerts[index] = editor.EditedAlert;
				}
				// Runs only after OK; Cancel leaves the list untouched.
				refreshList();
			}
		}

		private void btnNewSpeed_Click(object sender, System.EventArgs e)
		{
			try
			{
				// -1 tells editAlert to add rather than replace.
				editAlert(new SpeedAlert(), -1);
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		private void btnNewVolume_Click(object sender, System.EventArgs e)
		{
			try
			{
				editAlert(new VolumeAlert(), -1);
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Double-click also lands here, so the Enabled check keeps out an empty selection
				// and the ISP alert.
				if (btnEdit.Enabled)
				{
					editAlert(selectedAlert(), selectedIndex());
				}
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The selected index survives the refresh, so the next alert moves up into it.
				// Deleting index 1 of 3 leaves the former third alert selected at index 1.
				Alert.getAlerts().RemoveAt(selectedIndex());
				refreshList();
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		private void btnEnable_Click(object sender, System.EventArgs e)
		{
			try
			{
				Alert alert = selectedAlert();
				// Toggles the alert: Enabled becomes disabled, anything else becomes enabled.
				// Triggered never reaches this point because updateButtons disables the button.
				if (alert.Status == Alert.AlertStatus.Enabled)
				{
					alert.Disable();
				}
				else
				{
					alert.Enable();
				}
				refreshList();
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			try
			{
				// refreshList afterwards shows the new status and updates the buttons.
				selectedAlert().Reset();
				refreshList();
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}
	}
}
