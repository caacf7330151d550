/*
 * Shows the hourly, daily and monthly history tables from the data field in three read-only grids,
 * one per tab. The caller assigns data and Settings before the window is shown. Settings sizes the
 * window and, when the window closes, receives its new width and height. Each grid gets four fixed
 * columns, bound by name to the table's Period, Download, Upload and Total columns. Its
 * CellFormatting handler turns the byte counts into readable amounts without changing the stored
 * values.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// Window showing the history totals per hour, day and month in a table, one tab each.
	/// </summary>
	public class frmGrid : Form
	{
		/// <summary>
		/// The order must match the order in which the tabs are added to tabGrid, because
		/// SetActiveTab uses the value as the tab index; for example, Days is 1, the second tab.
		/// </summary>
		public enum TabID { Hours, Days, Months }

		/// <summary>
		/// The history tables "Hours", "Days" and "Months" (DataHistory.createDataSet), bound to
		/// the grids when the window loads.
		/// </summary>
		public DataSet data;

		private AppSettings settings;
		private System.Windows.Forms.TabControl tabGrid;
		private System.Windows.Forms.TabPage tabHours;
		private System.Windows.Forms.TabPage tabDays;
		private System.Windows.Forms.TabPage tabMonths;
		private System.Windows.Forms.DataGridView gridHours;
		private System.Windows.Forms.DataGridView gridDays;
		private System.Windows.Forms.DataGridView gridMonths;
		private System.Windows.Forms.Button btnOK;

		/// <summary>
		/// The settings give the window's size, and get it back when the window closes.
		/// </summary>
		public AppSettings Settings
		{
			get
			{
				return this.settings;
			}
			set
			{
				this.settings = value;
				// Assigning Settings resizes the window at once, so do it after construction and
				// before showing. frmGrid_Closed writes back to this object, so it must be set
				// before the window closes.
				this.Size = new Size(value.GridFormWidth, value.GridFormHeight);
			}
		}

		public frmGrid()
		{
			InitializeComponent();

			this.tabHours.Text	= Helper.getString("frmGrid.hours");
			this.tabDays.Text	= Helper.getString("frmGrid.days");
			this.tabMonths.Text	= Helper.getString("frmGrid.months");
			this.btnOK.Text		= Helper.getString("main.ok");
			this.Text			= Helper.getString("frmGrid.title");
		}

		private void InitializeComponent()
		{
			this.tabGrid = new System.Windows.Forms.TabControl();
			this.tabHours = new System.Windows.Forms.TabPage();
			this.tabDays = new System.Windows.Forms.TabPage();
			this.tabMonths = new System.Windows.Forms.TabPage();
			this.gridHours = new System.Windows.Forms.DataGridView();
			this.gridDays = new System.Windows.Forms.DataGridView();
			this.gridMonths = new System.Windows.Forms.DataGridView();
			this.btnOK = new System.Windows.Forms.Button();
			this.tabGrid.SuspendLayout();
			this.SuspendLayout();
			//
			// tabGrid
			//
			this.tabGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabGrid.Controls.Add(this.tabHours);
			this.tabGrid.Controls.Add(this.tabDays);
			this.tabGrid.Controls.Add(this.tabMonths);
			this.tabGrid.Location = new System.Drawing.Point(8, 8);
			this.tabGrid.Name = "tabGrid";
			this.tabGrid.Size = new System.Drawing.Size(384, 368);
			this.tabGrid.TabIndex = 0;
			//
			// tabHours, tabDays, tabMonths
			//
			initTab(this.tabHours, "tabHours", this.gridHours, "gridHours", "ddd dd/MM/yyyy HH:mm");
			initTab(this.tabDays, "tabDays", this.gridDays, "gridDays", "ddd dd/MM/yyyy");
			initTab(this.tabMonths, "tabMonths", this.gridMonths, "gridMonths", "MMMM yyyy");
			//
			// btnOK
			//
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(317, 384);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 26);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			//
			// frmGrid
			//
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(400, 418);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tabGrid);
			this.MinimizeBox = false;
			this.Name = "frmGrid";
			this.ShowInTaskbar = false;
			this.Text = "Statistics Grid";
			this.Load += new System.EventHandler(this.frmGrid_Load);
			this.Closed += new System.EventHandler(this.frmGrid_Closed);
			this.tabGrid.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The grid's columns show the table's columns of the same names.
		/// </summary>
		private void initTab(TabPage tab, string tabName, DataGridView grid, string gridName, string periodFormat)
		{
			string[] columns = { "Period", "Download", "Upload", "Total" };
			string[] headers = { Helper.getString("frmGrid.period"), Helper.getString("main.download"), Helper.getString("main.upload"), Helper.getString("main.combinedtotal") };
			for (int i = 0; i < columns.Length; i++)
			{
				DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
				// DataPropertyName ties the column to the table column of that name. With
				// AutoGenerateColumns turned off below, no other table column gets a grid column.
				column.DataPropertyName = column.Name = columns[i];
				column.HeaderText = headers[i];
				column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				grid.Columns.Add(column);
			}
			grid.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			// Only the Period column holds dates, so it alone gets the tab's date format. Its fill
			// weight of 200, twice the default of 100 used by the others, gives its longer text
			// more room.
			grid.Columns[0].DefaultCellStyle.Format = periodFormat;
			grid.Columns[0].FillWeight = 200;
			grid.AutoGenerateColumns = false;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			grid.Dock = System.Windows.Forms.DockStyle.Fill;
			grid.Name = gridName;
			grid.ReadOnly = true;
			grid.RowHeadersVisible = false;
			grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
			tab.Controls.Add(grid);
			tab.Name = tabName;
		}

		//========================================================================
		/// <summary>
		/// Selects the tab to show: the hours, days or months table.
		/// </summary>
		public void SetActiveTab(TabID tab)
		{
			tabGrid.SelectedIndex = (int)tab;
		}

		private void frmGrid_Load(object sender, System.EventArgs e)
		{
			try
			{
				// If data is null this line throws, all three grids stay empty, and the error goes
				// to Helper.ShowErrMsg.
				gridHours.DataSource = data.Tables["Hours"];
				gridDays.DataSource = data.Tables["Days"];
				gridMonths.DataSource = data.Tables["Months"];
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		/// <summary>
		/// Amounts are kept in bytes in the table (so they sort by size) and shown in readable
		/// units.
		/// </summary>
		private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Column 0 is Period. Only long values in the other columns are replaced, with two
			// decimals, and FormattingApplied stops the grid from formatting them again.
			if (e.ColumnIndex > 0 && e.Value is long)
			{
				e.Value = Helper.getFriendlyAmount((long)e.Value, 2);
				e.FormattingApplied = true;
			}
		}

		private void frmGrid_Closed(object sender, System.EventArgs e)
		{
			settings.GridFormWidth = this.Width;
			settings.GridFormHeight = this.Height;
		}
	}
}
