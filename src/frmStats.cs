/*
 * Shows network upload and download history as three bar graphs (one bar per minute, per hour and
 * per day), each with a time scale beneath it and an amount scale beside it. Load copies display
 * settings into the graphs and then calls updateDisplays. updateDisplays loads buffers from the
 * shared DataHistory, relabels the time scales from the current time, relabels the amount scales
 * from each graph's DisplayMaxValue, and repaints. The one-minute timer and the refresh button
 * repeat that update. Other buttons reset the history and delete its backup files, or open a modal
 * grid form on a chosen tab.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// Window showing the upload and download history graphs.
	/// </summary>
	public class frmStats : frmBaseForm
	{
		/// <summary>
		/// Created inside components, enabled from construction, and set to a 60000 ms interval, so
		/// it ticks once a minute until the container is disposed.
		/// </summary>
		private System.Windows.Forms.Timer timerRefresh;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// doHorizontalGraphScales uses the same number as both a pixel x position and a count of
		/// minutes back, so 30 pixels between labels also means 30 minutes between them.
		/// </summary>
		private static int MINUTE_SCALE_INTERVAL = 30; // # of pixels to space labels by on horizontal minutes scale
		/// <summary>
		/// Treated in the same way as the minute spacing, so 48 pixels between labels on the hour
		/// scale is 48 hours.
		/// </summary>
		private static int HOUR_SCALE_INTERVAL = 48; // # of pixels to space labels by on horizontal hours scale
		private System.Windows.Forms.GroupBox groupBox1;
		private GraphHScale scaleMinutes;
		private Graph graphMinutes;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private GraphHScale scaleHours;
		private Graph graphHours;
		private GraphHScale scaleDays;
		private Graph graphDays;

		/// <summary>
		/// This holds a reference to the current form settings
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
			}
		}

		/// <summary>
		/// Only frmStats_Load reads this, so a replacement assigned through Settings must be in
		/// place before the form loads to affect the graphs.
		/// </summary>
		private AppSettings settings = AppSettings.getSettings();

		/// <summary>
		/// Each vertical label's position is its proportional height plus this offset plus one
		/// pixel.
		/// </summary>
		private const int VSCALE_OFFSET = 8; // # of pixels Y offset to bottom of graph
		/// <summary>
		/// Divisor in calculateIncrement; after rounding, the real label count can differ from
		/// this.
		/// </summary>
		private const int VLABEL_COUNT = 6;  // number of labels on vertical scales
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblHistoryFileDate;
		private System.Windows.Forms.Button btnHoursGrid;
		private System.Windows.Forms.Button btnDaysGrid;
		private System.Windows.Forms.Button btnMonthsGrid;
		private System.Windows.Forms.Button btnRefresh;
		private GraphVScale minuteVScale;
		private System.Windows.Forms.Button btnClearHistory;
		private GraphVScale hourVScale;
		private GraphVScale dayVScale;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;

		//========================================================================
		public frmStats()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Poplulate labels from resource files
			this.label1.Text = Helper.getString("frmStats.eachbar1minute");
			this.label2.Text = Helper.getString("frmStats.eachbar1hour");
			this.label3.Text = Helper.getString("frmStats.eachbar1day");

			this.groupBox1.Text = Helper.getString("frmStats.lastfewhours");
			this.groupBox2.Text = Helper.getString("frmStats.lastfewdays");
			this.groupBox3.Text = Helper.getString("frmStats.lastfewmonths");

			// These run after InitializeComponent, so they replace the designer's default English
			// texts.
			this.btnOK.Text		= Helper.getString("main.ok");
			this.Text			= Helper.getString("frmStats.statistics");

		}

		//========================================================================
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose gets here with disposing true; components holds the timer
			// and the tooltip made in Load, so this also stops the timer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStats));
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.minuteVScale = new BitMeter2.GraphVScale();
            this.btnHoursGrid = new System.Windows.Forms.Button();
            this.scaleMinutes = new BitMeter2.GraphHScale();
            this.graphMinutes = new BitMeter2.Graph();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.hourVScale = new BitMeter2.GraphVScale();
            this.btnDaysGrid = new System.Windows.Forms.Button();
            this.scaleHours = new BitMeter2.GraphHScale();
            this.graphHours = new BitMeter2.Graph();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dayVScale = new BitMeter2.GraphVScale();
            this.btnMonthsGrid = new System.Windows.Forms.Button();
            this.scaleDays = new BitMeter2.GraphHScale();
            this.graphDays = new BitMeter2.Graph();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblHistoryFileDate = new System.Windows.Forms.Label();
            this.btnClearHistory = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerRefresh
            // 
            this.timerRefresh.Enabled = true;
            this.timerRefresh.Interval = 60000;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.minuteVScale);
            this.groupBox1.Controls.Add(this.btnHoursGrid);
            this.groupBox1.Controls.Add(this.scaleMinutes);
            this.groupBox1.Controls.Add(this.graphMinutes);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(432, 128);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Last Few Hours";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 64);
            this.label1.TabIndex = 0;
            this.label1.Text = "Each vertical bar on this graph represents 1 minute";
            // 
            // minuteVScale
            // 
            this.minuteVScale.Location = new System.Drawing.Point(112, 16);
            this.minuteVScale.Name = "minuteVScale";
            this.minuteVScale.ShowBorder = false;
            this.minuteVScale.Size = new System.Drawing.Size(56, 96);
            this.minuteVScale.TabIndex = 1;
            this.minuteVScale.TabStop = false;
            // 
            // btnHoursGrid
            // 
            this.btnHoursGrid.Image = ((System.Drawing.Image)(resources.GetObject("btnHoursGrid.Image")));
            this.btnHoursGrid.Location = new System.Drawing.Point(8, 96);
            this.btnHoursGrid.Name = "btnHoursGrid";
            this.btnHoursGrid.Size = new System.Drawing.Size(24, 24);
            this.btnHoursGrid.TabIndex = 4;
            this.btnHoursGrid.Click += new System.EventHandler(this.btnHoursGrid_Click);
            // 
            // scaleMinutes
            // 
            this.scaleMinutes.Location = new System.Drawing.Point(168, 103);
            this.scaleMinutes.Name = "scaleMinutes";
            this.scaleMinutes.ShowBorder = true;
            this.scaleMinutes.Size = new System.Drawing.Size(256, 16);
            this.scaleMinutes.TabIndex = 3;
            this.scaleMinutes.TabStop = false;
            // 
            // graphMinutes
            // 
            this.graphMinutes.AddBufferToMaxValue = false;
            this.graphMinutes.AllowResizeArrow = true;
            this.graphMinutes.AutoAdjustScale = false;
            this.graphMinutes.BackColor = System.Drawing.SystemColors.HighlightText;
            this.graphMinutes.backGroundColor = System.Drawing.Color.Empty;
            this.graphMinutes.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            this.graphMinutes.Cursor = System.Windows.Forms.Cursors.Default;
            this.graphMinutes.DelimiterColor = System.Drawing.Color.AliceBlue;
            this.graphMinutes.DelimiterInterval = 0;
            this.graphMinutes.DoLines = false;
            this.graphMinutes.DownloadColor = System.Drawing.Color.AliceBlue;
            this.graphMinutes.FadeBackColor = false;
            this.graphMinutes.FadeColor = System.Drawing.Color.Empty;
            this.graphMinutes.InfoPaneOffset = 0;
            this.graphMinutes.InfoPaneTransparency = 0D;
            this.graphMinutes.LineThickness = 1F;
            this.graphMinutes.Location = new System.Drawing.Point(168, 16);
            this.graphMinutes.MaxValue = ((long)(100));
            this.graphMinutes.MessageColor = System.Drawing.Color.AliceBlue;
            this.graphMinutes.Name = "graphMinutes";
            this.graphMinutes.OverlapColor = System.Drawing.Color.AliceBlue;
            this.graphMinutes.ScrollInterval = 1;
            this.graphMinutes.SecondsPerBar = 1;
            this.graphMinutes.ShowInfoPane = false;
            this.graphMinutes.ShowMaxValue = false;
            this.graphMinutes.ShowUserUnitsOnInfoPane = false;
            this.graphMinutes.Size = new System.Drawing.Size(256, 88);
            this.graphMinutes.StopWatchFontSize = 8;
            this.graphMinutes.TabIndex = 2;
            this.graphMinutes.TabStop = false;
            this.graphMinutes.UploadColor = System.Drawing.Color.AliceBlue;
            this.graphMinutes.UseOverlapColour = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.hourVScale);
            this.groupBox2.Controls.Add(this.btnDaysGrid);
            this.groupBox2.Controls.Add(this.scaleHours);
            this.groupBox2.Controls.Add(this.graphHours);
            this.groupBox2.Location = new System.Drawing.Point(8, 144);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(432, 128);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Last Few Days";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 64);
            this.label2.TabIndex = 0;
            this.label2.Text = "Each vertical bar on this graph represents 1 hour";
            // 
            // hourVScale
            // 
            this.hourVScale.Location = new System.Drawing.Point(112, 16);
            this.hourVScale.Name = "hourVScale";
            this.hourVScale.ShowBorder = false;
            this.hourVScale.Size = new System.Drawing.Size(56, 96);
            this.hourVScale.TabIndex = 1;
            this.hourVScale.TabStop = false;
            // 
            // btnDaysGrid
            // 
            this.btnDaysGrid.Image = ((System.Drawing.Image)(resources.GetObject("btnDaysGrid.Image")));
            this.btnDaysGrid.Location = new System.Drawing.Point(8, 96);
            this.btnDaysGrid.Name = "btnDaysGrid";
            this.btnDaysGrid.Size = new System.Drawing.Size(24, 24);
            this.btnDaysGrid.TabIndex = 4;
            this.btnDaysGrid.Click += new System.EventHandler(this.btnDaysGrid_Click);
            // 
            // scaleHours
            // 
            this.scaleHours.Location = new System.Drawing.Point(168, 103);
            this.scaleHours.Name = "scaleHours";
            this.scaleHours.ShowBorder = true;
            this.scaleHours.Size = new System.Drawing.Size(256, 16);
            this.scaleHours.TabIndex = 3;
            this.scaleHours.TabStop = false;
            // 
            // graphHours
            // 
            this.graphHours.AddBufferToMaxValue = false;
            this.graphHours.AllowResizeArrow = true;
            this.graphHours.AutoAdjustScale = false;
            this.graphHours.BackColor = System.Drawing.SystemColors.HighlightText;
            this.graphHours.backGroundColor = System.Drawing.Color.Empty;
            this.graphHours.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            this.graphHours.Cursor = System.Windows.Forms.Cursors.Default;
            this.graphHours.DelimiterColor = System.Drawing.Color.AliceBlue;
            this.graphHours.DelimiterInterval = 0;
            this.graphHours.DoLines = false;
            this.graphHours.DownloadColor = System.Drawing.Color.AliceBlue;
            this.graphHours.FadeBackColor = false;
            this.graphHours.FadeColor = System.Drawing.Color.Empty;
            this.graphHours.InfoPaneOffset = 0;
            this.graphHours.InfoPaneTransparency = 0D;
            this.graphHours.LineThickness = 1F;
            this.graphHours.Location = new System.Drawing.Point(168, 16);
            this.graphHours.MaxValue = ((long)(100));
            this.graphHours.MessageColor = System.Drawing.Color.AliceBlue;
            this.graphHours.Name = "graphHours";
            this.graphHours.OverlapColor = System.Drawing.Color.AliceBlue;
            this.graphHours.ScrollInterval = 1;
            this.graphHours.SecondsPerBar = 1;
            this.graphHours.ShowInfoPane = false;
            this.graphHours.ShowMaxValue = false;
            this.graphHours.ShowUserUnitsOnInfoPane = false;
            this.graphHours.Size = new System.Drawing.Size(256, 88);
            this.graphHours.StopWatchFontSize = 8;
            this.graphHours.TabIndex = 2;
            this.graphHours.TabStop = false;
            this.graphHours.UploadColor = System.Drawing.Color.AliceBlue;
            this.graphHours.UseOverlapColour = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.dayVScale);
            this.groupBox3.Controls.Add(this.btnMonthsGrid);
            this.groupBox3.Controls.Add(this.scaleDays);
            this.groupBox3.Controls.Add(this.graphDays);
            this.groupBox3.Location = new System.Drawing.Point(8, 280);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(432, 128);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Last Few Months";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 64);
            this.label3.TabIndex = 0;
            this.label3.Text = "Each vertical bar on this graph represents 1 day";
            // 
            // dayVScale
            // 
            this.dayVScale.Location = new System.Drawing.Point(112, 16);
            this.dayVScale.Name = "dayVScale";
            this.dayVScale.ShowBorder = false;
            this.dayVScale.Size = new System.Drawing.Size(56, 96);
            this.dayVScale.TabIndex = 1;
            this.dayVScale.TabStop = false;
            // 
            // btnMonthsGrid
            // 
            this.btnMonthsGrid.Image = ((System.Drawing.Image)(resources.GetObject("btnMonthsGrid.Image")));
            this.btnMonthsGrid.Location = new System.Drawing.Point(8, 96);
            this.btnMonthsGrid.Name = "btnMonthsGrid";
            this.btnMonthsGrid.Size = new System.Drawing.Size(24, 24);
            this.btnMonthsGrid.TabIndex = 4;
            this.btnMonthsGrid.Click += new System.EventHandler(this.btnMonthsGrid_Click);
            // 
            // scaleDays
            // 
            this.scaleDays.Location = new System.Drawing.Point(168, 103);
            this.scaleDays.Name = "scaleDays";
            this.scaleDays.ShowBorder = true;
            this.scaleDays.Size = new System.Drawing.Size(256, 16);
            this.scaleDays.TabIndex = 3;
            this.scaleDays.TabStop = false;
            // 
            // graphDays
            // 
            this.graphDays.AddBufferToMaxValue = false;
            this.graphDays.AllowResizeArrow = true;
            this.graphDays.AutoAdjustScale = false;
            this.graphDays.BackColor = System.Drawing.SystemColors.HighlightText;
            this.graphDays.backGroundColor = System.Drawing.Color.Empty;
            this.graphDays.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            this.graphDays.Cursor = System.Windows.Forms.Cursors.Default;
            this.graphDays.DelimiterColor = System.Drawing.Color.AliceBlue;
            this.graphDays.DelimiterInterval = 0;
            this.graphDays.DoLines = false;
            this.graphDays.DownloadColor = System.Drawing.Color.AliceBlue;
            this.graphDays.FadeBackColor = false;
            this.graphDays.FadeColor = System.Drawing.Color.Empty;
            this.graphDays.InfoPaneOffset = 0;
            this.graphDays.InfoPaneTransparency = 0D;
            this.graphDays.LineThickness = 1F;
            this.graphDays.Location = new System.Drawing.Point(168, 16);
            this.graphDays.MaxValue = ((long)(100));
            this.graphDays.MessageColor = System.Drawing.Color.AliceBlue;
            this.graphDays.Name = "graphDays";
            this.graphDays.OverlapColor = System.Drawing.Color.AliceBlue;
            this.graphDays.ScrollInterval = 1;
            this.graphDays.SecondsPerBar = 1;
            this.graphDays.ShowInfoPane = false;
            this.graphDays.ShowMaxValue = false;
            this.graphDays.ShowUserUnitsOnInfoPane = false;
            this.graphDays.Size = new System.Drawing.Size(256, 88);
            this.graphDays.StopWatchFontSize = 8;
            this.graphDays.TabIndex = 2;
            this.graphDays.TabStop = false;
            this.graphDays.UploadColor = System.Drawing.Color.AliceBlue;
            this.graphDays.UseOverlapColour = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(364, 416);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click_1);
            // 
            // lblHistoryFileDate
            // 
            this.lblHistoryFileDate.Location = new System.Drawing.Point(8, 416);
            this.lblHistoryFileDate.Name = "lblHistoryFileDate";
            this.lblHistoryFileDate.Size = new System.Drawing.Size(208, 24);
            this.lblHistoryFileDate.TabIndex = 3;
            this.lblHistoryFileDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClearHistory
            // 
            this.btnClearHistory.Image = ((System.Drawing.Image)(resources.GetObject("btnClearHistory.Image")));
            this.btnClearHistory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClearHistory.Location = new System.Drawing.Point(216, 416);
            this.btnClearHistory.Name = "btnClearHistory";
            this.btnClearHistory.Size = new System.Drawing.Size(26, 26);
            this.btnClearHistory.TabIndex = 4;
            this.btnClearHistory.Click += new System.EventHandler(this.btnClearHistory_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefresh.Location = new System.Drawing.Point(248, 416);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(26, 26);
            this.btnRefresh.TabIndex = 5;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // frmStats
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(448, 453);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnClearHistory);
            this.Controls.Add(this.lblHistoryFileDate);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmStats";
            this.Text = "Statistics";
            this.Load += new System.EventHandler(this.frmStats_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        //========================================================================
		/// <summary>
		/// Refresh horizontal graphs on screen
		/// </summary>
		private void RefreshGraphs()
		{
			// All three graphs read from this one shared history, each taking a download buffer
			// and then an upload buffer.
			DataHistory history = DataHistory.getHistory();

			// Minutes
			history.DLMinuteBuffer.id = "dlmin";
			graphMinutes.LoadBuffers(history.DLMinuteBuffer, history.ULMinuteBuffer);

            // Hours
			graphHours.LoadBuffers(history.DLHourBuffer, history.ULHourBuffer);

			// Days
			graphDays.LoadBuffers(history.DLDayBuffer, history.ULDayBuffer);

		}

		//========================================================================
		/// <summary>
		/// When we hit the refresh timeout, reload data from live buffer
		/// </summary>
		private void timerRefresh_Tick(object sender, System.EventArgs e) 
		{
			try
			{
				updateDisplays();
			}
			catch (Exception ex) 
			{
				Helper.ShowErrMsg(ex);
			}
		}

		//========================================================================
		/// <summary>
		/// Update display of both scales and graphs
		/// </summary>
		private void updateDisplays()
		{
			// The vertical scales come after RefreshGraphs so they read DisplayMaxValue from the
			// graphs as they were just loaded.
			RefreshGraphs();
			doHorizontalGraphScales();
			doVerticalGraphScales();
			// Repaints the form and its children at once, so the new labels appear together with
			// the new bars.
			this.Refresh();
		}

		//========================================================================
		private void frmStats_Load(object sender, System.EventArgs e)
		{
			try
			{			
				// Change tooltips according to language
				ToolTip tip = new ToolTip(components);
				// The tooltip belongs to components, so it is disposed along with the form.
				tip.SetToolTip(btnClearHistory, Helper.getString("frmStats.clearhistory"));
				tip.SetToolTip(btnOK, Helper.getString("frmStats.closewindow"));
				tip.SetToolTip(btnRefresh, Helper.getString("frmStats.refreshdisplay"));
				tip.SetToolTip(btnHoursGrid, Helper.getString("frmStats.breakdownhour"));
				tip.SetToolTip(btnDaysGrid, Helper.getString("frmStats.breakdownday"));
				tip.SetToolTip(btnMonthsGrid, Helper.getString("frmStats.breakdownmonth"));
				tip.AutomaticDelay = 0;
				tip.Active = true;

				// Seconds Per Bar will always be the same for these 3 different graphs
				graphMinutes.SecondsPerBar = 60;
				graphHours.SecondsPerBar   = 3600;
				graphDays.SecondsPerBar    = 86400;

				// Settings may have changed while we were away
				graphMinutes.AddBufferToMaxValue   = settings.AddBufferToMaxSpeed;
				graphHours.AddBufferToMaxValue     = settings.AddBufferToMaxSpeed;
				graphDays.AddBufferToMaxValue      = settings.AddBufferToMaxSpeed;
				graphMinutes.ShowInfoPane          = settings.ShowInfoPaneOnStats;
				graphHours.ShowInfoPane            = settings.ShowInfoPaneOnStats;
				graphDays.ShowInfoPane             = settings.ShowInfoPaneOnStats;
				graphMinutes.InfoPaneOffset        = -1;
				graphHours.InfoPaneOffset          = -1;
				graphDays.InfoPaneOffset           = -1;
				graphMinutes.AutoAdjustScale       = settings.AutoAdjustScale;
				graphHours.AutoAdjustScale         = settings.AutoAdjustScale;
				graphDays.AutoAdjustScale          = settings.AutoAdjustScale;

				// With a fixed scale, the minute graph's ceiling is the configured MaxValue times
				// SECOND_ROLLOVER. Each coarser graph multiplies by the next rollover, so its
				// ceiling grows with the time one bar covers.
				if (!settings.AutoAdjustScale) 
				{
					graphMinutes.MaxValue          = settings.MaxValue * DataHistory.SECOND_ROLLOVER;
					graphHours.MaxValue            = settings.MaxValue * DataHistory.SECOND_ROLLOVER * DataHistory.MINUTE_ROLLOVER;
					graphDays.MaxValue             = settings.MaxValue * DataHistory.SECOND_ROLLOVER * DataHistory.MINUTE_ROLLOVER * DataHistory.HOUR_ROLLOVER;
				}

				// Each colour setting is stored as a string and is parsed again for each graph.
				graphMinutes.backGroundColor       = AppSettings.getColFromString(settings.BGColour);
				graphHours.backGroundColor         = AppSettings.getColFromString(settings.BGColour);
				graphDays.backGroundColor          = AppSettings.getColFromString(settings.BGColour);

				graphMinutes.DownloadColor         = AppSettings.getColFromString(settings.DLColour);
				graphHours.DownloadColor           = AppSettings.getColFromString(settings.DLColour);
				graphDays.DownloadColor            = AppSettings.getColFromString(settings.DLColour);

				graphMinutes.UploadColor           = AppSettings.getColFromString(settings.ULColour);
				graphHours.UploadColor             = AppSettings.getColFromString(settings.ULColour);
				graphDays.UploadColor              = AppSettings.getColFromString(settings.ULColour);

				graphMinutes.OverlapColor          = AppSettings.getColFromString(settings.OLColour);
				graphHours.OverlapColor            = AppSettings.getColFromString(settings.OLColour);
				graphDays.OverlapColor             = AppSettings.getColFromString(settings.OLColour);

				graphMinutes.FadeColor             = AppSettings.getColFromString(settings.FDColour);
				graphHours.FadeColor               = AppSettings.getColFromString(settings.FDColour);
				graphDays.FadeColor                = AppSettings.getColFromString(settings.FDColour);

				graphMinutes.FadeBackColor         = settings.FadeBGColour;
				graphHours.FadeBackColor           = settings.FadeBGColour;
				graphDays.FadeBackColor            = settings.FadeBGColour;

				graphMinutes.InfoPaneTransparency  = Helper.TransToOpacity(settings.InfoPaneTransparency);
				graphHours.InfoPaneTransparency    = Helper.TransToOpacity(settings.InfoPaneTransparency);
				graphDays.InfoPaneTransparency     = Helper.TransToOpacity(settings.InfoPaneTransparency);

				// Always use the overlap colour on these graphs
				graphMinutes.UseOverlapColour      = true;
				graphHours.UseOverlapColour        = true;
				graphDays.UseOverlapColour         = true;

				// No arrows needed on these graphs
				graphMinutes.AllowResizeArrow      = false;
				graphHours.AllowResizeArrow        = false;
				graphDays.AllowResizeArrow         = false;

				// Update on-screen
				RefreshHistoryDate();

				// Gives the vertical scales the form's background colour, because the designer
				// leaves them at their default colour.
				minuteVScale.BackColor             = this.BackColor;
				hourVScale.BackColor               = this.BackColor;
				dayVScale.BackColor                = this.BackColor;

				doVerticalGraphScales();
				updateDisplays();

			}
			catch (Exception ex) 
			{
				Helper.ShowErrMsg(ex);
			}
		}

		//========================================================================
		/// <summary>
		/// Update current history date values
		/// </summary>
		private void RefreshHistoryDate()
		{
			// Day and month names come from the current culture, and in a custom format string the
			// "/" and ":" characters become the culture's date and time separators.
			lblHistoryFileDate.Text = Helper.getString("frmStats.historysince") + " " + DataHistory.getHistory().CreationDate.ToString("ddd, dd/MM/yyyy HH:mm:ss");
		}

		//========================================================================
		/// <summary>
		/// Update vertical labels on left of bar graphs
		/// </summary>
		private void doVerticalGraphScales()
		{
			long maxMinValue  = graphMinutes.DisplayMaxValue;
			long maxHourValue = graphHours.DisplayMaxValue;
			long maxDayValue  = graphDays.DisplayMaxValue;
			long i;

			// Update value in Minutes vertical scale
			minuteVScale.ClearLabels();
			long valInc = calculateIncrement(maxMinValue);
			// Labels run from 0 up to, but not including, the maximum. For example, with a maximum
			// of 600 and a step of 100, labels 0 to 500 are placed, and 300 lands at 300/600*96 =
			// 48, plus 9 gives 57. A maximum of zero or less adds no labels.
			for (i = 0; i < maxMinValue; i += valInc)
			{
				minuteVScale.AddLabel(Helper.getFriendlyAmount(i, 1),
                    (long)(((double)(i) / (double)(maxMinValue) * minuteVScale.Height)) + VSCALE_OFFSET + 1);
			}
			minuteVScale.ReDraw();

			// Update value in Hours vertical scale
			hourVScale.ClearLabels();
			valInc = calculateIncrement(maxHourValue);
			for (i = 0; i < maxHourValue; i += valInc)
			{
				hourVScale.AddLabel(Helper.getFriendlyAmount(i, 1),
                    (long)(((double)(i) / (double)(maxHourValue) * hourVScale.Height)) + VSCALE_OFFSET + 1);
			}
			hourVScale.ReDraw();

			// Update value in Days vertical scale
			dayVScale.ClearLabels();
			valInc = calculateIncrement(maxDayValue);

			for (i = 0; i < maxDayValue; i += valInc)
			{
				dayVScale.AddLabel(Helper.getFriendlyAmount(i, 1),
                    (long)(((double)(i) / (double)(maxDayValue) * dayVScale.Height)) + VSCALE_OFFSET + 1);
			}
			dayVScale.ReDraw();
		}

		//========================================================================
		/// <summary>
		/// Find a reasonably sized increment for the max speed
		/// </summary>
		/// <param name="maxValue">The current max speed</param>
		/// <returns>The incremental value for the vertical scale</returns>
		private long calculateIncrement(long maxValue)
		{
			// Example: a maximum of 100000 gives 16666, which is at least 1024 and below 1048576,
			// so it is rounded down to 16384. The labels are then 0 through 98304, which is seven
			// labels.
			long retVal = maxValue / VLABEL_COUNT;

			// Attempt to round to something more reasonable if we are reaching 1Kb (or 1Mb, or 1Gb) or over
			if (retVal >= 1024) 
			{
				if (retVal < 1024 * 1024)
				{
					// Rounds down to a whole multiple of 1024 so the labels fall on even units.
					retVal -= (retVal % 1024);
				}
				else if (retVal < 1024 * 1024 * 1024)
				{
					retVal -= (retVal % (1024 * 1024));
				}
				else
				{
					// 1024^3 still fits in an int, and the % is computed in long because retVal is
					// long.
					retVal -= (retVal % (1024 * 1024 * 1024));
				}
			}

			// Never allow a zero or negative increment
			if (retVal <= 0)
			{
				retVal = 1;
			}

			return retVal;
		}

		//========================================================================
		/// <summary>
		/// Update horizontal labels under bar graphs
		/// </summary>
		private void doHorizontalGraphScales()
		{
			int i = 0;
			int j = 0;
			int k = 0;
			int leftOver   = 0;
			int offset     = 0;
			DateTime timeNow = Helper.getCurrentTime();

			// Update Minute horizontal scale
			leftOver = timeNow.Minute % 30;
			i = leftOver;
			scaleMinutes.ClearLabels();

			while (i < scaleMinutes.Width) 
			{
				scaleMinutes.AddLabel(timeNow.AddMinutes(-1 * i).ToString("HH:mm"), i);
				i += MINUTE_SCALE_INTERVAL;
			}
			scaleMinutes.ReDraw();

			// Update Hour horizontal scale
			offset = timeNow.Hour;
			j = offset;
			scaleHours.ClearLabels();
			while (j < scaleHours.Width) 
			{
				scaleHours.AddLabel(timeNow.AddHours(-1 * j).ToString("MMM d"), j);
				j += HOUR_SCALE_INTERVAL;
			}
			scaleHours.ReDraw();

			// Update Day horizontal scale
			offset = timeNow.Day - 1;
			int months = 0;
			k = offset;
			scaleDays.ClearLabels();

			while (k < scaleDays.Width) 
			{
				scaleDays.AddLabel(timeNow.AddDays(-1 * k).ToString("MMM"), k);
				// Each step adds the length of the month that the next label names, so the spacing
				// follows 28 to 31 day months.
				DateTime date = timeNow.AddMonths(-1 * ++months);
				k += DateTime.DaysInMonth(date.Year, date.Month);
			}
			scaleDays.ReDraw();
		}

		//========================================================================
		private void btnClearHistory_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The default button is No (Button2), so pressing Enter does not erase the
				// history.
				if (MessageBox.Show(Helper.getString("frmStats.erasemsg"), Helper.getString("frmStats.eraseconfirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) 
				{
					// After the reset, the graphs and the since-date label are redrawn so they
					// show the emptied history.
					DataHistory.getHistory().Reset();
					this.updateDisplays();
					this.RefreshHistoryDate();

					// Remove the backups file that may have been created now that we have restarted
					if (Helper.gotBackups(Helper.DataFileFlags.History, false)) 
					{
						try
						{
							File.Delete(Helper.HistoryFileBackup);
						}
						catch (Exception ex) 
						{
							Helper.ShowErrMsg(ex);
						}
					}
					// The two backup kinds are deleted in separate try blocks, so failing to
					// delete the first backup does not stop the attempt on the second.
					if (Helper.gotBackups(Helper.DataFileFlags.History, true)) 
					{
						try
						{
							File.Delete(Helper.HistoryFileBackupManual);
						}
						catch (Exception ex) 
						{
							Helper.ShowErrMsg(ex);
						}
					}
				}

			}
			catch (Exception ex) 
			{
				Helper.ShowErrMsg(ex);
			}
		}//end function


		//========================================================================
		/// <summary>
		/// Close the stats window
		/// </summary>
		private void btnOK_Click_1(object sender, System.EventArgs e)
		{
			// Closes the form without changing the history or the settings.
			Close();
		}

		//========================================================================
		/// <summary>
		/// Show History Months Grid screen
		/// </summary>
		private void btnMonthsGrid_Click(object sender, System.EventArgs e)
		{
			try
			{
				ShowGridScreen(frmGrid.TabID.Months);
			}
			catch (Exception ex) 
			{
				Helper.ShowErrMsg(ex);
			}
		}

		//========================================================================
		/// <summary>
		/// Show the grid screen on a set tab
		/// </summary>
		/// <param name="id">The ID of the tab to show</param>
		private void ShowGridScreen(frmGrid.TabID id)
		{
			// create the grid form
			frmGrid gridForm = new frmGrid();
			// The grid receives a data set built from the shared history at this moment, plus this
			// form's settings, and its tab is chosen before it is shown.
			gridForm.data = DataHistory.getHistory().createDataSet();
			gridForm.Settings = this.settings;
			gridForm.SetActiveTab(id);
			Helper.PositionForm(gridForm, this);
			// ShowDialog blocks until the grid closes. A form shown modally is not disposed when
			// it closes, so it is disposed here.
			gridForm.ShowDialog();
			gridForm.Dispose();
		}

		//========================================================================
		/// <summary>
		/// Show History Days Grid screen
		/// </summary>
		private void btnDaysGrid_Click(object sender, System.EventArgs e)
		{
			try
			{
				ShowGridScreen(frmGrid.TabID.Days);
			}
			catch (Exception ex) 
			{
				Helper.ShowErrMsg(ex);
			}
		}

		//========================================================================
		/// <summary>
		/// Show History Hours Grid screen
		/// </summary>
		private void btnHoursGrid_Click(object sender, System.EventArgs e)
		{
			try
			{
				ShowGridScreen(frmGrid.TabID.Hours);
			}
			catch (Exception ex) 
			{
				Helper.ShowErrMsg(ex);
			}
		}

		//========================================================================
		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Runs the same update as a timer tick, on demand, without changing the timer's
				// schedule.
				this.updateDisplays();
			}
			catch (Exception ex) 
			{
				Helper.ShowErrMsg(ex);
			}
		}

	}//end class
}//end namespace
