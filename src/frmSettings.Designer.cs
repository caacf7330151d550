namespace BitMeter2 {
	using System;
	using System.Threading;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using System.Management;
	using Microsoft.Win32;
	using System.IO;

	public partial class frmSettings : frmBaseForm {
		#region Designer generated code

        /// <summary>
        /// Numeric boxes sit between BeginInit and EndInit, so setting Value before Minimum or
        /// Maximum cannot throw.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSettings));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.btnApply = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnConnHelp = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClearHistory = new System.Windows.Forms.Button();
            this.picBackupFolder = new System.Windows.Forms.PictureBox();
            this.btnEditColour = new System.Windows.Forms.Button();
            this.btnReadoutTextColour = new System.Windows.Forms.Button();
            this.btnReadoutBackColour = new System.Windows.Forms.Button();
            this.tvwMain = new System.Windows.Forms.TreeView();
            this.pnlGraphScale = new System.Windows.Forms.Panel();
            this.lblSurgeProtection = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtSurgeMinimum = new System.Windows.Forms.TextBox();
            this.chkEnableSurgeProtection = new System.Windows.Forms.CheckBox();
            this.chkGraphScaleShowMax = new System.Windows.Forms.CheckBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chkAutoAdjustScale = new System.Windows.Forms.CheckBox();
            this.chkAddBuffer = new System.Windows.Forms.CheckBox();
            this.txtMaxValue = new System.Windows.Forms.TextBox();
            this.pnlGraphOptions = new System.Windows.Forms.Panel();
            this.chkDrawFatLines = new System.Windows.Forms.CheckBox();
            this.label63 = new System.Windows.Forms.Label();
            this.numIntervalBars = new System.Windows.Forms.NumericUpDown();
            this.chkShowIntervalBars = new System.Windows.Forms.CheckBox();
            this.chkUseOverlapColour = new System.Windows.Forms.CheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.numScrollInterval = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdbMBits = new System.Windows.Forms.RadioButton();
            this.rdbMBytes = new System.Windows.Forms.RadioButton();
            this.rdbBits = new System.Windows.Forms.RadioButton();
            this.rdbBytes = new System.Windows.Forms.RadioButton();
            this.rdbLine = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.rdbBar = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.pnlStopwatch = new System.Windows.Forms.Panel();
            this.btnSWSelectNone = new System.Windows.Forms.Button();
            this.btnSWSelectAll = new System.Windows.Forms.Button();
            this.label51 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.chkSWShowULMin = new System.Windows.Forms.CheckBox();
            this.chkSWShowULMax = new System.Windows.Forms.CheckBox();
            this.chkSWShowDLMin = new System.Windows.Forms.CheckBox();
            this.chkSWShowDLMax = new System.Windows.Forms.CheckBox();
            this.chkSWShowCombTotal = new System.Windows.Forms.CheckBox();
            this.chkSWShowULAvg = new System.Windows.Forms.CheckBox();
            this.chkSWShowDLAvg = new System.Windows.Forms.CheckBox();
            this.chkSWShowULTotal = new System.Windows.Forms.CheckBox();
            this.chkSWShowDLTotal = new System.Windows.Forms.CheckBox();
            this.chkSWShowMillis = new System.Windows.Forms.CheckBox();
            this.chkSWShowTime = new System.Windows.Forms.CheckBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.chkSWAlwaysRun = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.udSWFontSize = new System.Windows.Forms.NumericUpDown();
            this.pnlAppearance = new System.Windows.Forms.Panel();
            this.lnkAppearReadout = new System.Windows.Forms.LinkLabel();
            this.lnkAppearTrayIcon = new System.Windows.Forms.LinkLabel();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.lnkAppearTrans = new System.Windows.Forms.LinkLabel();
            this.lnlAppearColours = new System.Windows.Forms.LinkLabel();
            this.pnlAppearColours = new System.Windows.Forms.Panel();
            this.lblSelectedColour = new System.Windows.Forms.Label();
            this.lblColourOptDescription = new System.Windows.Forms.Label();
            this.lblColourDescription = new System.Windows.Forms.Label();
            this.lstColourOptions = new System.Windows.Forms.CheckedListBox();
            this.lstColours = new System.Windows.Forms.ListBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbSchemes = new System.Windows.Forms.ComboBox();
            this.pnlAppearTrans = new System.Windows.Forms.Panel();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.cmbTransparency = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlGraphInfoPane = new System.Windows.Forms.Panel();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.cmbInfoPaneTrans = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.chkInfoPaneStats = new System.Windows.Forms.CheckBox();
            this.chkInfoPane = new System.Windows.Forms.CheckBox();
            this.pnlWebProxy = new System.Windows.Forms.Panel();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            this.chkUseProxy = new System.Windows.Forms.CheckBox();
            this.txtProxyPass = new System.Windows.Forms.TextBox();
            this.txtProxyUser = new System.Windows.Forms.TextBox();
            this.txtProxyUrl = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.pnlAdapters = new System.Windows.Forms.Panel();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblMACAddress = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lvwAdapters = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.pnlStartUp = new System.Windows.Forms.Panel();
            this.chkEnsureOnScreen = new System.Windows.Forms.CheckBox();
            this.chkAlwaysRunStopwatch = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.rdbCurrUserStartup = new System.Windows.Forms.RadioButton();
            this.rdbAllUsersStartup = new System.Windows.Forms.RadioButton();
            this.chkStartInTray = new System.Windows.Forms.CheckBox();
            this.chkAutoVersionCheck = new System.Windows.Forms.CheckBox();
            this.chkRunAtStartUp = new System.Windows.Forms.CheckBox();
            this.pnlAudioTicker = new System.Windows.Forms.Panel();
            this.pnlAudioVolume = new System.Windows.Forms.Panel();
            this.label60 = new System.Windows.Forms.Label();
            this.cmbAudioVolumeDirection = new System.Windows.Forms.ComboBox();
            this.label61 = new System.Windows.Forms.Label();
            this.txtAudioVolumeSize = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.pnlAudioTime = new System.Windows.Forms.Panel();
            this.label59 = new System.Windows.Forms.Label();
            this.cmbAudioTimeDirection = new System.Windows.Forms.ComboBox();
            this.label57 = new System.Windows.Forms.Label();
            this.txtAudioTimeFastBeepLimit = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.txtAudioTimeSlowBeepLimit = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.numAudioTimeSeconds = new System.Windows.Forms.NumericUpDown();
            this.rdbAudioByVolume = new System.Windows.Forms.RadioButton();
            this.rdbAudioByTime = new System.Windows.Forms.RadioButton();
            this.chkEnableAudioTicker = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.pnlBackups = new System.Windows.Forms.Panel();
            this.lblBackupFolder = new System.Windows.Forms.Label();
            this.rdbBackupManual = new System.Windows.Forms.RadioButton();
            this.rdbBackupAuto = new System.Windows.Forms.RadioButton();
            this.rdbBackupNone = new System.Windows.Forms.RadioButton();
            this.lnkRestoreAll = new System.Windows.Forms.LinkLabel();
            this.lnkBackupAll = new System.Windows.Forms.LinkLabel();
            this.lnkAlertsRestore = new System.Windows.Forms.LinkLabel();
            this.lnkAlertsBackup = new System.Windows.Forms.LinkLabel();
            this.picGotAlerts = new System.Windows.Forms.PictureBox();
            this.label68 = new System.Windows.Forms.Label();
            this.lnkSettingsRestore = new System.Windows.Forms.LinkLabel();
            this.lnkSettingsBackup = new System.Windows.Forms.LinkLabel();
            this.picGotSettings = new System.Windows.Forms.PictureBox();
            this.label67 = new System.Windows.Forms.Label();
            this.lnkHistoryRestore = new System.Windows.Forms.LinkLabel();
            this.lnkHistoryBackup = new System.Windows.Forms.LinkLabel();
            this.picGotHistory = new System.Windows.Forms.PictureBox();
            this.label66 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.pnlServer = new System.Windows.Forms.Panel();
            this.label79 = new System.Windows.Forms.Label();
            this.numWebTimeout = new System.Windows.Forms.NumericUpDown();
            this.label80 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.numWebStatsRefresh = new System.Windows.Forms.NumericUpDown();
            this.label78 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.numWebGraphRefresh = new System.Windows.Forms.NumericUpDown();
            this.label75 = new System.Windows.Forms.Label();
            this.lnkOpenBrowser = new System.Windows.Forms.LinkLabel();
            this.lnkServerLog = new System.Windows.Forms.LinkLabel();
            this.chkServerLogging = new System.Windows.Forms.CheckBox();
            this.txtServerIPFilter = new System.Windows.Forms.TextBox();
            this.label72 = new System.Windows.Forms.Label();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.label71 = new System.Windows.Forms.Label();
            this.chkRunServer = new System.Windows.Forms.CheckBox();
            this.label69 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.pnlTrayIcon = new System.Windows.Forms.Panel();
            this.rdbIconClickBringToFront = new System.Windows.Forms.RadioButton();
            this.rdbIconClickToggle = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rdbIconSet2 = new System.Windows.Forms.RadioButton();
            this.rdbIconSet1 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkIconShowTodaysTotals = new System.Windows.Forms.CheckBox();
            this.chkIconCurrentSpeed = new System.Windows.Forms.CheckBox();
            this.label73 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.pnlGraph = new System.Windows.Forms.Panel();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.lnkInfoPane = new System.Windows.Forms.LinkLabel();
            this.lnkOptions = new System.Windows.Forms.LinkLabel();
            this.lnkGraphScale = new System.Windows.Forms.LinkLabel();
            this.pnlReadout = new System.Windows.Forms.Panel();
            this.lblReadoutBackColour = new System.Windows.Forms.Label();
            this.lblReadoutTextColour = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkReadoutBorder = new System.Windows.Forms.CheckBox();
            this.chkTextInReadout = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdbFontLarge = new System.Windows.Forms.RadioButton();
            this.rdbFontMedium = new System.Windows.Forms.RadioButton();
            this.rdbFontSmall = new System.Windows.Forms.RadioButton();
            this.chkShowReadout = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlGraphScale.SuspendLayout();
            this.pnlGraphOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIntervalBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numScrollInterval)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlStopwatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udSWFontSize)).BeginInit();
            this.pnlAppearance.SuspendLayout();
            this.pnlAppearColours.SuspendLayout();
            this.pnlAppearTrans.SuspendLayout();
            this.pnlGraphInfoPane.SuspendLayout();
            this.pnlWebProxy.SuspendLayout();
            this.pnlAdapters.SuspendLayout();
            this.pnlStartUp.SuspendLayout();
            this.pnlAudioTicker.SuspendLayout();
            this.pnlAudioVolume.SuspendLayout();
            this.pnlAudioTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAudioTimeSeconds)).BeginInit();
            this.pnlBackups.SuspendLayout();
            this.pnlServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWebTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWebStatsRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWebGraphRefresh)).BeginInit();
            this.pnlTrayIcon.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlGraph.SuspendLayout();
            this.pnlReadout.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(284, 260);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(68, 32);
            this.btnOK.TabIndex = 25;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(428, 260);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(68, 32);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "Cancel";
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(356, 260);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(68, 32);
            this.btnApply.TabIndex = 26;
            this.btnApply.Text = "Apply";
            // 
            // btnConnHelp
            // 
            this.btnConnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnConnHelp.Image")));
            this.btnConnHelp.Location = new System.Drawing.Point(144, 112);
            this.btnConnHelp.Name = "btnConnHelp";
            this.btnConnHelp.Size = new System.Drawing.Size(20, 20);
            this.btnConnHelp.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btnConnHelp, "Help with setting this value");
            // 
            // btnDelete
            // 
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.Location = new System.Drawing.Point(285, 62);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(26, 26);
            this.btnDelete.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnDelete, "Delete the selected Colour Scheme");
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Location = new System.Drawing.Point(255, 62);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(26, 26);
            this.btnSave.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnSave, "Save the current Colour Scheme...");
            // 
            // btnClearHistory
            // 
            this.btnClearHistory.Image = ((System.Drawing.Image)(resources.GetObject("btnClearHistory.Image")));
            this.btnClearHistory.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClearHistory.Location = new System.Drawing.Point(280, 200);
            this.btnClearHistory.Name = "btnClearHistory";
            this.btnClearHistory.Size = new System.Drawing.Size(26, 26);
            this.btnClearHistory.TabIndex = COL_WDLF_INDX;
            this.toolTip1.SetToolTip(this.btnClearHistory, "Delete Saved Proxy Information");
            // 
            // picBackupFolder
            // 
            this.picBackupFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBackupFolder.Image = ((System.Drawing.Image)(resources.GetObject("picBackupFolder.Image")));
            this.picBackupFolder.Location = new System.Drawing.Point(16, 216);
            this.picBackupFolder.Name = "picBackupFolder";
            this.picBackupFolder.Size = new System.Drawing.Size(20, 20);
            this.picBackupFolder.TabIndex = 81;
            this.picBackupFolder.TabStop = false;
            this.toolTip1.SetToolTip(this.picBackupFolder, "Click to Open Folder");
            this.picBackupFolder.Click += new System.EventHandler(this.picBackupFolder_Click);
            // 
            // btnEditColour
            // 
            this.btnEditColour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditColour.Location = new System.Drawing.Point(285, 164);
            this.btnEditColour.Name = "btnEditColour";
            this.btnEditColour.Size = new System.Drawing.Size(26, 16);
            this.btnEditColour.TabIndex = 9;
            this.btnEditColour.Text = "...";
            this.toolTip1.SetToolTip(this.btnEditColour, "Edit Selected Colour...");
            this.btnEditColour.Click += new System.EventHandler(this.btnEditColour_Click);
            // 
            // btnReadoutTextColour
            // 
            this.btnReadoutTextColour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReadoutTextColour.Location = new System.Drawing.Point(280, 196);
            this.btnReadoutTextColour.Name = "btnReadoutTextColour";
            this.btnReadoutTextColour.Size = new System.Drawing.Size(26, 16);
            this.btnReadoutTextColour.TabIndex = COL_WDLF_INDX;
            this.btnReadoutTextColour.Text = "...";
            this.toolTip1.SetToolTip(this.btnReadoutTextColour, "Edit Selected Colour...");
            this.btnReadoutTextColour.Click += new System.EventHandler(this.btnReadoutTextColour_Click);
            // 
            // btnReadoutBackColour
            // 
            this.btnReadoutBackColour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReadoutBackColour.Location = new System.Drawing.Point(280, 216);
            this.btnReadoutBackColour.Name = "btnReadoutBackColour";
            this.btnReadoutBackColour.Size = new System.Drawing.Size(26, 16);
            this.btnReadoutBackColour.TabIndex = COL_WOLB_INDX;
            this.btnReadoutBackColour.Text = "...";
            this.toolTip1.SetToolTip(this.btnReadoutBackColour, "Edit Selected Colour...");
            this.btnReadoutBackColour.Click += new System.EventHandler(this.btnReadoutBackColour_Click);
            // 
            // tvwMain
            // 
            this.tvwMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tvwMain.HideSelection = false;
            this.tvwMain.ImageIndex = -1;
            this.tvwMain.Location = new System.Drawing.Point(4, 4);
            this.tvwMain.Name = "tvwMain";
            this.tvwMain.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            new System.Windows.Forms.TreeNode("Graph", new System.Windows.Forms.TreeNode[] {
                new System.Windows.Forms.TreeNode("Scale"),
                new System.Windows.Forms.TreeNode("Options"),
                new System.Windows.Forms.TreeNode("InfoPane")}),
            new System.Windows.Forms.TreeNode("Stopwatch"),
            new System.Windows.Forms.TreeNode("Appearance", new System.Windows.Forms.TreeNode[] {
                new System.Windows.Forms.TreeNode("Colours"),
                new System.Windows.Forms.TreeNode("Transparency")}),
            new System.Windows.Forms.TreeNode("StartUp"),
            new System.Windows.Forms.TreeNode("Web Proxy"),
            new System.Windows.Forms.TreeNode("Adapters"),
            new System.Windows.Forms.TreeNode("Web Server")});
            this.tvwMain.SelectedImageIndex = -1;
            this.tvwMain.Size = new System.Drawing.Size(160, 288);
            this.tvwMain.TabIndex = 28;
            this.tvwMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwMain_AfterSelect);
            this.tvwMain.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvwMain_BeforeSelect);
            // 
            // pnlGraphScale
            // 
            this.pnlGraphScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGraphScale.Controls.Add(this.lblSurgeProtection);
            this.pnlGraphScale.Controls.Add(this.label9);
            this.pnlGraphScale.Controls.Add(this.txtSurgeMinimum);
            this.pnlGraphScale.Controls.Add(this.chkEnableSurgeProtection);
            this.pnlGraphScale.Controls.Add(this.chkGraphScaleShowMax);
            this.pnlGraphScale.Controls.Add(this.label32);
            this.pnlGraphScale.Controls.Add(this.label33);
            this.pnlGraphScale.Controls.Add(this.label27);
            this.pnlGraphScale.Controls.Add(this.label26);
            this.pnlGraphScale.Controls.Add(this.label4);
            this.pnlGraphScale.Controls.Add(this.chkAutoAdjustScale);
            this.pnlGraphScale.Controls.Add(this.chkAddBuffer);
            this.pnlGraphScale.Controls.Add(this.btnConnHelp);
            this.pnlGraphScale.Controls.Add(this.txtMaxValue);
            this.pnlGraphScale.Location = new System.Drawing.Point(192, 272);
            this.pnlGraphScale.Name = "pnlGraphScale";
            this.pnlGraphScale.Size = new System.Drawing.Size(320, 248);
            this.pnlGraphScale.TabIndex = 30;
            // 
            // lblSurgeProtection
            // 
            this.lblSurgeProtection.Location = new System.Drawing.Point(16, 216);
            this.lblSurgeProtection.Name = "lblSurgeProtection";
            this.lblSurgeProtection.Size = new System.Drawing.Size(120, COL_WULF_INDX);
            this.lblSurgeProtection.TabIndex = COL_WULB_INDX;
            this.lblSurgeProtection.Text = "Surge Minimum";
            this.lblSurgeProtection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(224, 216);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 16);
            this.label9.TabIndex = COL_WOLF_INDX;
            this.label9.Text = "bytes/sec";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSurgeMinimum
            // 
            this.txtSurgeMinimum.Location = new System.Drawing.Point(144, 212);
            this.txtSurgeMinimum.MaxLength = 9;
            this.txtSurgeMinimum.Name = "txtSurgeMinimum";
            this.txtSurgeMinimum.Size = new System.Drawing.Size(76, 20);
            this.txtSurgeMinimum.TabIndex = COL_WOLB_INDX;
            this.txtSurgeMinimum.Text = "";
            // 
            // chkEnableSurgeProtection
            // 
            this.chkEnableSurgeProtection.Location = new System.Drawing.Point(24, 192);
            this.chkEnableSurgeProtection.Name = "chkEnableSurgeProtection";
            this.chkEnableSurgeProtection.Size = new System.Drawing.Size(256, 16);
            this.chkEnableSurgeProtection.TabIndex = COL_WDLF_INDX;
            this.chkEnableSurgeProtection.Text = "Enable surge protection";
            this.chkEnableSurgeProtection.CheckedChanged += new System.EventHandler(this.chkEnableSurgeProtection_CheckedChanged);
            // 
            // chkGraphScaleShowMax
            // 
            this.chkGraphScaleShowMax.Location = new System.Drawing.Point(24, 176);
            this.chkGraphScaleShowMax.Name = "chkGraphScaleShowMax";
            this.chkGraphScaleShowMax.Size = new System.Drawing.Size(256, 16);
            this.chkGraphScaleShowMax.TabIndex = 9;
            this.chkGraphScaleShowMax.Text = "Display graph maximum value";
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(8, 24);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(304, 60);
            this.label32.TabIndex = 1;
            this.label32.Text = "Use these settings to change the scale of the graphs on the main window, and on t" +
    "he Statistics window. Experiment with various values until you find one that is" +
    " right for your connection.";
            // 
            // label33
            // 
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(8, 8);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(248, 16);
            this.label33.TabIndex = 0;
            this.label33.Text = "Graph Scale Settings";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(16, 88);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(120, COL_WULF_INDX);
            this.label27.TabIndex = 2;
            this.label27.Text = "Graph Maximum:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(16, 112);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(120, COL_WULF_INDX);
            this.label26.TabIndex = 5;
            this.label26.Text = "Connection Helper:";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(224, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "bytes/sec";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkAutoAdjustScale
            // 
            this.chkAutoAdjustScale.Location = new System.Drawing.Point(24, 144);
            this.chkAutoAdjustScale.Name = "chkAutoAdjustScale";
            this.chkAutoAdjustScale.Size = new System.Drawing.Size(264, 16);
            this.chkAutoAdjustScale.TabIndex = 7;
            this.chkAutoAdjustScale.Text = "Automatically adjust scale";
            // 
            // chkAddBuffer
            // 
            this.chkAddBuffer.Location = new System.Drawing.Point(24, 160);
            this.chkAddBuffer.Name = "chkAddBuffer";
            this.chkAddBuffer.Size = new System.Drawing.Size(256, 16);
            this.chkAddBuffer.TabIndex = 8;
            this.chkAddBuffer.Text = "Add 10% buffer";
            // 
            // txtMaxValue
            // 
            this.txtMaxValue.Location = new System.Drawing.Point(144, 88);
            this.txtMaxValue.MaxLength = 9;
            this.txtMaxValue.Name = "txtMaxValue";
            this.txtMaxValue.Size = new System.Drawing.Size(76, 20);
            this.txtMaxValue.TabIndex = 3;
            this.txtMaxValue.Text = "";
            // 
            // pnlGraphOptions
            // 
            this.pnlGraphOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGraphOptions.Controls.Add(this.chkDrawFatLines);
            this.pnlGraphOptions.Controls.Add(this.label63);
            this.pnlGraphOptions.Controls.Add(this.numIntervalBars);
            this.pnlGraphOptions.Controls.Add(this.chkShowIntervalBars);
            this.pnlGraphOptions.Controls.Add(this.chkUseOverlapColour);
            this.pnlGraphOptions.Controls.Add(this.label24);
            this.pnlGraphOptions.Controls.Add(this.label44);
            this.pnlGraphOptions.Controls.Add(this.label16);
            this.pnlGraphOptions.Controls.Add(this.numScrollInterval);
            this.pnlGraphOptions.Controls.Add(this.label2);
            this.pnlGraphOptions.Controls.Add(this.panel1);
            this.pnlGraphOptions.Controls.Add(this.rdbLine);
            this.pnlGraphOptions.Controls.Add(this.label13);
            this.pnlGraphOptions.Controls.Add(this.rdbBar);
            this.pnlGraphOptions.Controls.Add(this.label10);
            this.pnlGraphOptions.Location = new System.Drawing.Point(1248, 136);
            this.pnlGraphOptions.Name = "pnlGraphOptions";
            this.pnlGraphOptions.Size = new System.Drawing.Size(320, 248);
            this.pnlGraphOptions.TabIndex = 31;
            // 
            // chkDrawFatLines
            // 
            this.chkDrawFatLines.Location = new System.Drawing.Point(144, 156);
            this.chkDrawFatLines.Name = "chkDrawFatLines";
            this.chkDrawFatLines.Size = new System.Drawing.Size(176, 16);
            this.chkDrawFatLines.TabIndex = 7;
            this.chkDrawFatLines.Text = "Draw fat lines";
            // 
            // label63
            // 
            this.label63.Location = new System.Drawing.Point(192, 196);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(120, 16);
            this.label63.TabIndex = COL_WOLB_INDX;
            this.label63.Text = "seconds";
            this.label63.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numIntervalBars
            // 
            this.numIntervalBars.BackColor = System.Drawing.Color.White;
            this.numIntervalBars.ForeColor = System.Drawing.Color.Black;
            this.numIntervalBars.Location = new System.Drawing.Point(144, 192);
            this.numIntervalBars.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numIntervalBars.Minimum = new decimal(new int[] {
            COL_WDLF_INDX,
            0,
            0,
            0});
            this.numIntervalBars.Name = "numIntervalBars";
            this.numIntervalBars.ReadOnly = true;
            this.numIntervalBars.Size = new System.Drawing.Size(40, 20);
            this.numIntervalBars.TabIndex = COL_WDLF_INDX;
            this.numIntervalBars.Value = new decimal(new int[] {
            COL_WDLF_INDX,
            0,
            0,
            0});
            // 
            // chkShowIntervalBars
            // 
            this.chkShowIntervalBars.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkShowIntervalBars.Location = new System.Drawing.Point(8, 168);
            this.chkShowIntervalBars.Name = "chkShowIntervalBars";
            this.chkShowIntervalBars.Size = new System.Drawing.Size(128, 40);
            this.chkShowIntervalBars.TabIndex = 9;
            this.chkShowIntervalBars.Text = "Interval Bars every";
            this.chkShowIntervalBars.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkShowIntervalBars.CheckedChanged += new System.EventHandler(this.chkShowIntervalBars_CheckedChanged);
            // 
            // chkUseOverlapColour
            // 
            this.chkUseOverlapColour.Location = new System.Drawing.Point(144, 172);
            this.chkUseOverlapColour.Name = "chkUseOverlapColour";
            this.chkUseOverlapColour.Size = new System.Drawing.Size(184, 16);
            this.chkUseOverlapColour.TabIndex = 8;
            this.chkUseOverlapColour.Text = "Use Overlap Colour";
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(8, 8);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(272, 16);
            this.label24.TabIndex = 0;
            this.label24.Text = "Graph Options Settings";
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(8, 24);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(304, 40);
            this.label44.TabIndex = 1;
            this.label44.Text = "These settings can be used to change the behaviour of the graph display on the ma" +
    "in window, and the units used in the Readout area.";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(192, 220);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(112, 16);
            this.label16.TabIndex = COL_WULF_INDX;
            this.label16.Text = "seconds";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numScrollInterval
            // 
            this.numScrollInterval.BackColor = System.Drawing.Color.White;
            this.numScrollInterval.ForeColor = System.Drawing.Color.Black;
            this.numScrollInterval.Location = new System.Drawing.Point(144, 216);
            this.numScrollInterval.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numScrollInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numScrollInterval.Name = "numScrollInterval";
            this.numScrollInterval.ReadOnly = true;
            this.numScrollInterval.Size = new System.Drawing.Size(40, 20);
            this.numScrollInterval.TabIndex = COL_WULB_INDX;
            this.numScrollInterval.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 216);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 24);
            this.label2.TabIndex = COL_WOLF_INDX;
            this.label2.Text = "Scroll Interval";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdbMBits);
            this.panel1.Controls.Add(this.rdbMBytes);
            this.panel1.Controls.Add(this.rdbBits);
            this.panel1.Controls.Add(this.rdbBytes);
            this.panel1.Location = new System.Drawing.Point(136, 64);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(184, 70);
            this.panel1.TabIndex = 3;
            // 
            // rdbMBits
            // 
            this.rdbMBits.Location = new System.Drawing.Point(8, 36);
            this.rdbMBits.Name = "rdbMBits";
            this.rdbMBits.Size = new System.Drawing.Size(172, 16);
            this.rdbMBits.TabIndex = 2;
            this.rdbMBits.Text = "megabits/sec [Mb/s]";
            // 
            // rdbMBytes
            // 
            this.rdbMBytes.Location = new System.Drawing.Point(8, 52);
            this.rdbMBytes.Name = "rdbMBytes";
            this.rdbMBytes.Size = new System.Drawing.Size(172, 16);
            this.rdbMBytes.TabIndex = 3;
            this.rdbMBytes.Text = "megabytes/sec [MB/s]";
            // 
            // rdbBits
            // 
            this.rdbBits.Location = new System.Drawing.Point(8, 4);
            this.rdbBits.Name = "rdbBits";
            this.rdbBits.Size = new System.Drawing.Size(172, 16);
            this.rdbBits.TabIndex = 0;
            this.rdbBits.Text = "kilobits/sec    [kb/s]";
            // 
            // rdbBytes
            // 
            this.rdbBytes.Location = new System.Drawing.Point(8, 20);
            this.rdbBytes.Name = "rdbBytes";
            this.rdbBytes.Size = new System.Drawing.Size(172, 16);
            this.rdbBytes.TabIndex = 1;
            this.rdbBytes.Text = "kilobytes/sec [kB/s]";
            // 
            // rdbLine
            // 
            this.rdbLine.Location = new System.Drawing.Point(232, 136);
            this.rdbLine.Name = "rdbLine";
            this.rdbLine.Size = new System.Drawing.Size(96, 16);
            this.rdbLine.TabIndex = 6;
            this.rdbLine.Text = "Line Graph";
            this.rdbLine.CheckedChanged += new System.EventHandler(this.rdbLine_CheckedChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(48, 136);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 16);
            this.label13.TabIndex = 4;
            this.label13.Text = "Graph Type";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rdbBar
            // 
            this.rdbBar.Location = new System.Drawing.Point(144, 136);
            this.rdbBar.Name = "rdbBar";
            this.rdbBar.Size = new System.Drawing.Size(96, 16);
            this.rdbBar.TabIndex = 5;
            this.rdbBar.Text = "Bar Graph";
            this.rdbBar.CheckedChanged += new System.EventHandler(this.rdbBar_CheckedChanged);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(48, 72);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 16);
            this.label10.TabIndex = 2;
            this.label10.Text = "Units";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlStopwatch
            // 
            this.pnlStopwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStopwatch.Controls.Add(this.btnSWSelectNone);
            this.pnlStopwatch.Controls.Add(this.btnSWSelectAll);
            this.pnlStopwatch.Controls.Add(this.label51);
            this.pnlStopwatch.Controls.Add(this.label50);
            this.pnlStopwatch.Controls.Add(this.label49);
            this.pnlStopwatch.Controls.Add(this.chkSWShowULMin);
            this.pnlStopwatch.Controls.Add(this.chkSWShowULMax);
            this.pnlStopwatch.Controls.Add(this.chkSWShowDLMin);
            this.pnlStopwatch.Controls.Add(this.chkSWShowDLMax);
            this.pnlStopwatch.Controls.Add(this.chkSWShowCombTotal);
            this.pnlStopwatch.Controls.Add(this.chkSWShowULAvg);
            this.pnlStopwatch.Controls.Add(this.chkSWShowDLAvg);
            this.pnlStopwatch.Controls.Add(this.chkSWShowULTotal);
            this.pnlStopwatch.Controls.Add(this.chkSWShowDLTotal);
            this.pnlStopwatch.Controls.Add(this.chkSWShowMillis);
            this.pnlStopwatch.Controls.Add(this.chkSWShowTime);
            this.pnlStopwatch.Controls.Add(this.label36);
            this.pnlStopwatch.Controls.Add(this.label35);
            this.pnlStopwatch.Controls.Add(this.chkSWAlwaysRun);
            this.pnlStopwatch.Controls.Add(this.label19);
            this.pnlStopwatch.Controls.Add(this.udSWFontSize);
            this.pnlStopwatch.Location = new System.Drawing.Point(504, 288);
            this.pnlStopwatch.Name = "pnlStopwatch";
            this.pnlStopwatch.Size = new System.Drawing.Size(320, 248);
            this.pnlStopwatch.TabIndex = 32;
            // 
            // btnSWSelectNone
            // 
            this.btnSWSelectNone.Location = new System.Drawing.Point(240, 156);
            this.btnSWSelectNone.Name = "btnSWSelectNone";
            this.btnSWSelectNone.Size = new System.Drawing.Size(64, COL_WGF_INDX);
            this.btnSWSelectNone.TabIndex = 16;
            this.btnSWSelectNone.Text = "None";
            this.btnSWSelectNone.Click += new System.EventHandler(this.btnSWSelectNone_Click);
            // 
            // btnSWSelectAll
            // 
            this.btnSWSelectAll.Location = new System.Drawing.Point(240, 132);
            this.btnSWSelectAll.Name = "btnSWSelectAll";
            this.btnSWSelectAll.Size = new System.Drawing.Size(64, COL_WGF_INDX);
            this.btnSWSelectAll.TabIndex = COL_WMB_INDX;
            this.btnSWSelectAll.Text = "All";
            this.btnSWSelectAll.Click += new System.EventHandler(this.btnSWSelectAll_Click);
            // 
            // label51
            // 
            this.label51.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label51.Location = new System.Drawing.Point(COL_WMB_INDX, 184);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(288, 1);
            this.label51.TabIndex = COL_WGB_INDX;
            this.label51.Text = "label51";
            // 
            // label50
            // 
            this.label50.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label50.Location = new System.Drawing.Point(COL_WMB_INDX, 120);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(288, 1);
            this.label50.TabIndex = 8;
            this.label50.Text = "label50";
            // 
            // label49
            // 
            this.label49.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label49.Location = new System.Drawing.Point(16, 88);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(288, 1);
            this.label49.TabIndex = 4;
            this.label49.Text = "label49";
            // 
            // chkSWShowULMin
            // 
            this.chkSWShowULMin.Location = new System.Drawing.Point(120, 160);
            this.chkSWShowULMin.Name = "chkSWShowULMin";
            this.chkSWShowULMin.Size = new System.Drawing.Size(104, 16);
            this.chkSWShowULMin.TabIndex = COL_WULF_INDX;
            this.chkSWShowULMin.Text = "UL Min";
            // 
            // chkSWShowULMax
            // 
            this.chkSWShowULMax.Location = new System.Drawing.Point(16, 160);
            this.chkSWShowULMax.Name = "chkSWShowULMax";
            this.chkSWShowULMax.Size = new System.Drawing.Size(104, 16);
            this.chkSWShowULMax.TabIndex = COL_WULB_INDX;
            this.chkSWShowULMax.Text = "UL Max";
            // 
            // chkSWShowDLMin
            // 
            this.chkSWShowDLMin.Location = new System.Drawing.Point(120, 144);
            this.chkSWShowDLMin.Name = "chkSWShowDLMin";
            this.chkSWShowDLMin.Size = new System.Drawing.Size(104, 16);
            this.chkSWShowDLMin.TabIndex = COL_WOLF_INDX;
            this.chkSWShowDLMin.Text = "DL Min";
            // 
            // chkSWShowDLMax
            // 
            this.chkSWShowDLMax.Location = new System.Drawing.Point(16, 144);
            this.chkSWShowDLMax.Name = "chkSWShowDLMax";
            this.chkSWShowDLMax.Size = new System.Drawing.Size(104, 16);
            this.chkSWShowDLMax.TabIndex = COL_WOLB_INDX;
            this.chkSWShowDLMax.Text = "DL Max";
            // 
            // chkSWShowCombTotal
            // 
            this.chkSWShowCombTotal.Location = new System.Drawing.Point(200, 96);
            this.chkSWShowCombTotal.Name = "chkSWShowCombTotal";
            this.chkSWShowCombTotal.Size = new System.Drawing.Size(112, 16);
            this.chkSWShowCombTotal.TabIndex = 7;
            this.chkSWShowCombTotal.Text = "Combined Total";
            // 
            // chkSWShowULAvg
            // 
            this.chkSWShowULAvg.Location = new System.Drawing.Point(120, 128);
            this.chkSWShowULAvg.Name = "chkSWShowULAvg";
            this.chkSWShowULAvg.Size = new System.Drawing.Size(96, 16);
            this.chkSWShowULAvg.TabIndex = COL_WDLF_INDX;
            this.chkSWShowULAvg.Text = "UL Average";
            // 
            // chkSWShowDLAvg
            // 
            this.chkSWShowDLAvg.Location = new System.Drawing.Point(16, 128);
            this.chkSWShowDLAvg.Name = "chkSWShowDLAvg";
            this.chkSWShowDLAvg.Size = new System.Drawing.Size(88, 16);
            this.chkSWShowDLAvg.TabIndex = 9;
            this.chkSWShowDLAvg.Text = "DL Average";
            // 
            // chkSWShowULTotal
            // 
            this.chkSWShowULTotal.Location = new System.Drawing.Point(120, 96);
            this.chkSWShowULTotal.Name = "chkSWShowULTotal";
            this.chkSWShowULTotal.Size = new System.Drawing.Size(88, 16);
            this.chkSWShowULTotal.TabIndex = 6;
            this.chkSWShowULTotal.Text = "UL Total";
            // 
            // chkSWShowDLTotal
            // 
            this.chkSWShowDLTotal.Location = new System.Drawing.Point(16, 96);
            this.chkSWShowDLTotal.Name = "chkSWShowDLTotal";
            this.chkSWShowDLTotal.Size = new System.Drawing.Size(104, 16);
            this.chkSWShowDLTotal.TabIndex = 5;
            this.chkSWShowDLTotal.Text = "DL Total";
            // 
            // chkSWShowMillis
            // 
            this.chkSWShowMillis.Location = new System.Drawing.Point(120, 64);
            this.chkSWShowMillis.Name = "chkSWShowMillis";
            this.chkSWShowMillis.Size = new System.Drawing.Size(176, 16);
            this.chkSWShowMillis.TabIndex = 3;
            this.chkSWShowMillis.Text = "Show Milliseconds";
            // 
            // chkSWShowTime
            // 
            this.chkSWShowTime.Location = new System.Drawing.Point(16, 64);
            this.chkSWShowTime.Name = "chkSWShowTime";
            this.chkSWShowTime.Size = new System.Drawing.Size(88, 16);
            this.chkSWShowTime.TabIndex = 2;
            this.chkSWShowTime.Text = "Time";
            // 
            // label36
            // 
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(8, 8);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(256, 16);
            this.label36.TabIndex = 0;
            this.label36.Text = "Stopwatch Settings";
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(8, 24);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(304, 32);
            this.label35.TabIndex = 1;
            this.label35.Text = "Use these settings to configure what information is displayed when the Stopwatch" +
    " is running";
            // 
            // chkSWAlwaysRun
            // 
            this.chkSWAlwaysRun.Location = new System.Drawing.Point(16, 216);
            this.chkSWAlwaysRun.Name = "chkSWAlwaysRun";
            this.chkSWAlwaysRun.Size = new System.Drawing.Size(296, 24);
            this.chkSWAlwaysRun.TabIndex = 20;
            this.chkSWAlwaysRun.Text = "Always run Stopwatch when Bitmeter starts";
            this.chkSWAlwaysRun.CheckedChanged += new System.EventHandler(this.chkSWAlwaysRun_CheckedChanged);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(8, 194);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(224, 16);
            this.label19.TabIndex = COL_WGF_INDX;
            this.label19.Text = "Font Size:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udSWFontSize
            // 
            this.udSWFontSize.BackColor = System.Drawing.Color.White;
            this.udSWFontSize.ForeColor = System.Drawing.Color.Black;
            this.udSWFontSize.Location = new System.Drawing.Point(240, 192);
            this.udSWFontSize.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.udSWFontSize.Minimum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.udSWFontSize.Name = "udSWFontSize";
            this.udSWFontSize.ReadOnly = true;
            this.udSWFontSize.Size = new System.Drawing.Size(40, 20);
            this.udSWFontSize.TabIndex = COL_WBK_INDX;
            this.udSWFontSize.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // pnlAppearance
            // 
            this.pnlAppearance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAppearance.Controls.Add(this.lnkAppearReadout);
            this.pnlAppearance.Controls.Add(this.lnkAppearTrayIcon);
            this.pnlAppearance.Controls.Add(this.label37);
            this.pnlAppearance.Controls.Add(this.label38);
            this.pnlAppearance.Controls.Add(this.lnkAppearTrans);
            this.pnlAppearance.Controls.Add(this.lnlAppearColours);
            this.pnlAppearance.Location = new System.Drawing.Point(592, 264);
            this.pnlAppearance.Name = "pnlAppearance";
            this.pnlAppearance.Size = new System.Drawing.Size(320, 248);
            this.pnlAppearance.TabIndex = 33;
            // 
            // lnkAppearReadout
            // 
            this.lnkAppearReadout.Location = new System.Drawing.Point(27, 144);
            this.lnkAppearReadout.Name = "lnkAppearReadout";
            this.lnkAppearReadout.Size = new System.Drawing.Size(264, 16);
            this.lnkAppearReadout.TabIndex = 62;
            this.lnkAppearReadout.TabStop = true;
            this.lnkAppearReadout.Text = "Readout Area";
            this.lnkAppearReadout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkAppearReadout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAppearReadout_LinkClicked);
            // 
            // lnkAppearTrayIcon
            // 
            this.lnkAppearTrayIcon.Location = new System.Drawing.Point(31, 115);
            this.lnkAppearTrayIcon.Name = "lnkAppearTrayIcon";
            this.lnkAppearTrayIcon.Size = new System.Drawing.Size(256, 16);
            this.lnkAppearTrayIcon.TabIndex = 61;
            this.lnkAppearTrayIcon.TabStop = true;
            this.lnkAppearTrayIcon.Text = "Tray Icon";
            this.lnkAppearTrayIcon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkAppearTrayIcon.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAppearTrayIcon_LinkClicked);
            // 
            // label37
            // 
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(8, 8);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(264, 16);
            this.label37.TabIndex = 60;
            this.label37.Text = "Appearance Settings";
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(8, 24);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(304, 32);
            this.label38.TabIndex = 59;
            this.label38.Text = "Use these settings to configure the various aspects of BitMeters appearance";
            // 
            // lnkAppearTrans
            // 
            this.lnkAppearTrans.Location = new System.Drawing.Point(27, 88);
            this.lnkAppearTrans.Name = "lnkAppearTrans";
            this.lnkAppearTrans.Size = new System.Drawing.Size(264, 16);
            this.lnkAppearTrans.TabIndex = 2;
            this.lnkAppearTrans.TabStop = true;
            this.lnkAppearTrans.Text = "Transparency";
            this.lnkAppearTrans.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkAppearTrans.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAppearTrans_LinkClicked);
            // 
            // lnlAppearColours
            // 
            this.lnlAppearColours.Location = new System.Drawing.Point(31, 64);
            this.lnlAppearColours.Name = "lnlAppearColours";
            this.lnlAppearColours.Size = new System.Drawing.Size(256, 16);
            this.lnlAppearColours.TabIndex = 1;
            this.lnlAppearColours.TabStop = true;
            this.lnlAppearColours.Text = "Colours";
            this.lnlAppearColours.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnlAppearColours.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnlAppearColours_LinkClicked);
            // 
            // pnlAppearColours
            // 
            this.pnlAppearColours.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAppearColours.Controls.Add(this.btnEditColour);
            this.pnlAppearColours.Controls.Add(this.lblSelectedColour);
            this.pnlAppearColours.Controls.Add(this.lblColourOptDescription);
            this.pnlAppearColours.Controls.Add(this.lblColourDescription);
            this.pnlAppearColours.Controls.Add(this.lstColourOptions);
            this.pnlAppearColours.Controls.Add(this.lstColours);
            this.pnlAppearColours.Controls.Add(this.label28);
            this.pnlAppearColours.Controls.Add(this.label39);
            this.pnlAppearColours.Controls.Add(this.btnDelete);
            this.pnlAppearColours.Controls.Add(this.label18);
            this.pnlAppearColours.Controls.Add(this.cmbSchemes);
            this.pnlAppearColours.Controls.Add(this.btnSave);
            this.pnlAppearColours.Location = new System.Drawing.Point(544, 528);
            this.pnlAppearColours.Name = "pnlAppearColours";
            this.pnlAppearColours.Size = new System.Drawing.Size(320, 248);
            this.pnlAppearColours.TabIndex = 34;
            // 
            // lblSelectedColour
            // 
            this.lblSelectedColour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSelectedColour.Location = new System.Drawing.Point(172, 166);
            this.lblSelectedColour.Name = "lblSelectedColour";
            this.lblSelectedColour.Size = new System.Drawing.Size(104, COL_WOLF_INDX);
            this.lblSelectedColour.TabIndex = 8;
            // 
            // lblColourOptDescription
            // 
            this.lblColourOptDescription.Location = new System.Drawing.Point(176, 182);
            this.lblColourOptDescription.Name = "lblColourOptDescription";
            this.lblColourOptDescription.Size = new System.Drawing.Size(136, 56);
            this.lblColourOptDescription.TabIndex = COL_WOLB_INDX;
            this.lblColourOptDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblColourDescription
            // 
            this.lblColourDescription.Location = new System.Drawing.Point(176, 94);
            this.lblColourDescription.Name = "lblColourDescription";
            this.lblColourDescription.Size = new System.Drawing.Size(136, 64);
            this.lblColourDescription.TabIndex = 7;
            this.lblColourDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblColourDescription.Click += new System.EventHandler(this.lblColourDescription_Click);
            // 
            // lstColourOptions
            // 
            this.lstColourOptions.CheckOnClick = true;
            this.lstColourOptions.Items.AddRange(new object[] {
            "Graph Border",
            "Readout Border",
            "Fade Background"});
            this.lstColourOptions.Location = new System.Drawing.Point(8, 190);
            this.lstColourOptions.Name = "lstColourOptions";
            this.lstColourOptions.ScrollAlwaysVisible = true;
            this.lstColourOptions.Size = new System.Drawing.Size(160, 49);
            this.lstColourOptions.TabIndex = COL_WDLF_INDX;
            this.lstColourOptions.SelectedIndexChanged += new System.EventHandler(this.lstColourOptions_SelectedIndexChanged);
            this.lstColourOptions.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstColourOptions_ItemCheck);
            // 
            // lstColours
            // 
            this.lstColours.Items.AddRange(new object[] {
            "Download",
            "Overlap",
            "Upload",
            "Info Text",
            "Readout Text",
            "Readout Background",
            "Graph Background",
            "Graph Background Fade"});
            this.lstColours.Location = new System.Drawing.Point(8, 90);
            this.lstColours.Name = "lstColours";
            this.lstColours.Size = new System.Drawing.Size(160, 95);
            this.lstColours.TabIndex = 6;
            this.lstColours.SelectedIndexChanged += new System.EventHandler(this.lstColours_SelectedIndexChanged);
            // 
            // label28
            // 
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(8, 8);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(272, 16);
            this.label28.TabIndex = 0;
            this.label28.Text = "Colour Settings";
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(8, 24);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(304, 38);
            this.label39.TabIndex = 1;
            this.label39.Text = "These settings allow you change the colours used on the main display, and to sav" +
    "e colour schemes for later use.";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(172, 64);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(80, 26);
            this.label18.TabIndex = 3;
            this.label18.Text = "Open Scheme";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbSchemes
            // 
            this.cmbSchemes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSchemes.Location = new System.Drawing.Point(8, 66);
            this.cmbSchemes.Name = "cmbSchemes";
            this.cmbSchemes.Size = new System.Drawing.Size(160, 21);
            this.cmbSchemes.TabIndex = 2;
            // 
            // pnlAppearTrans
            // 
            this.pnlAppearTrans.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAppearTrans.Controls.Add(this.label45);
            this.pnlAppearTrans.Controls.Add(this.label46);
            this.pnlAppearTrans.Controls.Add(this.cmbTransparency);
            this.pnlAppearTrans.Controls.Add(this.label6);
            this.pnlAppearTrans.Location = new System.Drawing.Point(152, 352);
            this.pnlAppearTrans.Name = "pnlAppearTrans";
            this.pnlAppearTrans.Size = new System.Drawing.Size(320, 248);
            this.pnlAppearTrans.TabIndex = 35;
            // 
            // label45
            // 
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(8, 8);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(280, 16);
            this.label45.TabIndex = 0;
            this.label45.Text = "Transparency Settings";
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(8, 24);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(304, 32);
            this.label46.TabIndex = 1;
            this.label46.Text = "Change this setting to configure the transparency of  the main BitMeter window";
            // 
            // cmbTransparency
            // 
            this.cmbTransparency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTransparency.Items.AddRange(new object[] {
            "Opaque",
            "10%",
            "20%",
            "30%",
            "40%",
            "50%",
            "60%",
            "70%",
            "80%",
            "90%"});
            this.cmbTransparency.Location = new System.Drawing.Point(136, 80);
            this.cmbTransparency.Name = "cmbTransparency";
            this.cmbTransparency.Size = new System.Drawing.Size(120, 21);
            this.cmbTransparency.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(112, 16);
            this.label6.TabIndex = 2;
            this.label6.Text = "Transparency";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlGraphInfoPane
            // 
            this.pnlGraphInfoPane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGraphInfoPane.Controls.Add(this.label31);
            this.pnlGraphInfoPane.Controls.Add(this.label30);
            this.pnlGraphInfoPane.Controls.Add(this.cmbInfoPaneTrans);
            this.pnlGraphInfoPane.Controls.Add(this.label29);
            this.pnlGraphInfoPane.Controls.Add(this.chkInfoPaneStats);
            this.pnlGraphInfoPane.Controls.Add(this.chkInfoPane);
            this.pnlGraphInfoPane.Location = new System.Drawing.Point(172, 4);
            this.pnlGraphInfoPane.Name = "pnlGraphInfoPane";
            this.pnlGraphInfoPane.Size = new System.Drawing.Size(320, 248);
            this.pnlGraphInfoPane.TabIndex = 36;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(8, 24);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(304, 40);
            this.label31.TabIndex = 1;
            this.label31.Text = "The InfoPane is a small floating window that appears when you move the mouse curs" +
    "or over the graphs on the main window, and on the Statistics window. ";
            // 
            // label30
            // 
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(8, 8);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(256, 16);
            this.label30.TabIndex = 0;
            this.label30.Text = "InfoPane Settings";
            // 
            // cmbInfoPaneTrans
            // 
            this.cmbInfoPaneTrans.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInfoPaneTrans.Items.AddRange(new object[] {
            "Opaque",
            "10%",
            "20%",
            "30%",
            "40%",
            "50%",
            "60%",
            "70%",
            "80%",
            "90%"});
            this.cmbInfoPaneTrans.Location = new System.Drawing.Point(184, 112);
            this.cmbInfoPaneTrans.Name = "cmbInfoPaneTrans";
            this.cmbInfoPaneTrans.Size = new System.Drawing.Size(120, 21);
            this.cmbInfoPaneTrans.TabIndex = 5;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(24, 112);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(152, 16);
            this.label29.TabIndex = 4;
            this.label29.Text = "Transparency";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkInfoPaneStats
            // 
            this.chkInfoPaneStats.Location = new System.Drawing.Point(16, 88);
            this.chkInfoPaneStats.Name = "chkInfoPaneStats";
            this.chkInfoPaneStats.Size = new System.Drawing.Size(300, 16);
            this.chkInfoPaneStats.TabIndex = 3;
            this.chkInfoPaneStats.Text = "Show Info Pane on Statistics Window";
            // 
            // chkInfoPane
            // 
            this.chkInfoPane.Location = new System.Drawing.Point(16, 72);
            this.chkInfoPane.Name = "chkInfoPane";
            this.chkInfoPane.Size = new System.Drawing.Size(300, 16);
            this.chkInfoPane.TabIndex = 2;
            this.chkInfoPane.Text = "Show Info Pane on Main Window";
            // 
            // pnlWebProxy
            // 
            this.pnlWebProxy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWebProxy.Controls.Add(this.label47);
            this.pnlWebProxy.Controls.Add(this.label48);
            this.pnlWebProxy.Controls.Add(this.btnTest);
            this.pnlWebProxy.Controls.Add(this.btnClearHistory);
            this.pnlWebProxy.Controls.Add(this.chkUseProxy);
            this.pnlWebProxy.Controls.Add(this.txtProxyPass);
            this.pnlWebProxy.Controls.Add(this.txtProxyUser);
            this.pnlWebProxy.Controls.Add(this.txtProxyUrl);
            this.pnlWebProxy.Controls.Add(this.label23);
            this.pnlWebProxy.Controls.Add(this.label22);
            this.pnlWebProxy.Controls.Add(this.label21);
            this.pnlWebProxy.Location = new System.Drawing.Point(896, 272);
            this.pnlWebProxy.Name = "pnlWebProxy";
            this.pnlWebProxy.Size = new System.Drawing.Size(320, 248);
            this.pnlWebProxy.TabIndex = 37;
            // 
            // label47
            // 
            this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(8, 8);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(248, 16);
            this.label47.TabIndex = 0;
            this.label47.Text = "Web Proxy Settings";
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(8, 24);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(304, 72);
            this.label48.TabIndex = 1;
            this.label48.Text = "If you access the internet via a web proxy which requires authentication, then co" +
    "nfigure the necessary information here. These settings are used by the \'Check f" +
    "or new version\' feature only, and are not required for the normal functioning o" +
    "f BitMeter";
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(96, 200);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(152, 24);
            this.btnTest.TabIndex = 9;
            this.btnTest.Text = "Test Web Access";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // chkUseProxy
            // 
            this.chkUseProxy.Location = new System.Drawing.Point(24, 96);
            this.chkUseProxy.Name = "chkUseProxy";
            this.chkUseProxy.Size = new System.Drawing.Size(264, 16);
            this.chkUseProxy.TabIndex = 2;
            this.chkUseProxy.Text = "I use a proxy server to access the web";
            // 
            // txtProxyPass
            // 
            this.txtProxyPass.Location = new System.Drawing.Point(96, 168);
            this.txtProxyPass.MaxLength = 32;
            this.txtProxyPass.Name = "txtProxyPass";
            this.txtProxyPass.PasswordChar = '*';
            this.txtProxyPass.Size = new System.Drawing.Size(120, 20);
            this.txtProxyPass.TabIndex = 8;
            this.txtProxyPass.Text = "";
            // 
            // txtProxyUser
            // 
            this.txtProxyUser.Location = new System.Drawing.Point(96, 144);
            this.txtProxyUser.MaxLength = 32;
            this.txtProxyUser.Name = "txtProxyUser";
            this.txtProxyUser.Size = new System.Drawing.Size(120, 20);
            this.txtProxyUser.TabIndex = 6;
            this.txtProxyUser.Text = "";
            // 
            // txtProxyUrl
            // 
            this.txtProxyUrl.Location = new System.Drawing.Point(96, 120);
            this.txtProxyUrl.MaxLength = 1024;
            this.txtProxyUrl.Name = "txtProxyUrl";
            this.txtProxyUrl.Size = new System.Drawing.Size(208, 20);
            this.txtProxyUrl.TabIndex = 4;
            this.txtProxyUrl.Text = "";
            this.txtProxyUrl.Validated += new System.EventHandler(this.txtProxyUrl_Validated);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(8, 168);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(88, 20);
            this.label23.TabIndex = 7;
            this.label23.Text = "Password:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 144);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(88, 20);
            this.label22.TabIndex = 5;
            this.label22.Text = "Username:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(8, 120);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(88, 20);
            this.label21.TabIndex = 3;
            this.label21.Text = "Proxy Server:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlAdapters
            // 
            this.pnlAdapters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAdapters.Controls.Add(this.label40);
            this.pnlAdapters.Controls.Add(this.label41);
            this.pnlAdapters.Controls.Add(this.lblSpeed);
            this.pnlAdapters.Controls.Add(this.label14);
            this.pnlAdapters.Controls.Add(this.lblType);
            this.pnlAdapters.Controls.Add(this.label12);
            this.pnlAdapters.Controls.Add(this.lblMACAddress);
            this.pnlAdapters.Controls.Add(this.label11);
            this.pnlAdapters.Controls.Add(this.lblDescription);
            this.pnlAdapters.Controls.Add(this.label8);
            this.pnlAdapters.Controls.Add(this.lvwAdapters);
            this.pnlAdapters.Location = new System.Drawing.Point(264, 496);
            this.pnlAdapters.Name = "pnlAdapters";
            this.pnlAdapters.Size = new System.Drawing.Size(320, 248);
            this.pnlAdapters.TabIndex = 38;
            // 
            // label40
            // 
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(8, 8);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(232, 16);
            this.label40.TabIndex = 0;
            this.label40.Text = "Adapter Settings";
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(8, 22);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(304, 24);
            this.label41.TabIndex = 1;
            this.label41.Text = "Select which network adapter/s BitMeter should monitor.";
            // 
            // lblSpeed
            // 
            this.lblSpeed.Location = new System.Drawing.Point(96, 176);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(208, 16);
            this.lblSpeed.TabIndex = 8;
            this.lblSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 176);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(80, 16);
            this.label14.TabIndex = 7;
            this.label14.Text = "Speed:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(96, 160);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(208, 16);
            this.lblType.TabIndex = 6;
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 160);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(80, 16);
            this.label12.TabIndex = 5;
            this.label12.Text = "Type:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMACAddress
            // 
            this.lblMACAddress.Location = new System.Drawing.Point(96, 144);
            this.lblMACAddress.Name = "lblMACAddress";
            this.lblMACAddress.Size = new System.Drawing.Size(208, 16);
            this.lblMACAddress.TabIndex = 4;
            this.lblMACAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 144);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 16);
            this.label11.TabIndex = 3;
            this.label11.Text = "Address:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(96, 192);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(208, 48);
            this.lblDescription.TabIndex = COL_WDLF_INDX;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 192);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 16);
            this.label8.TabIndex = 9;
            this.label8.Text = "Description:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lvwAdapters
            // 
            this.lvwAdapters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvwAdapters.CheckBoxes = true;
            this.lvwAdapters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvwAdapters.FullRowSelect = true;
            this.lvwAdapters.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwAdapters.Location = new System.Drawing.Point(8, 48);
            this.lvwAdapters.MultiSelect = false;
            this.lvwAdapters.Name = "lvwAdapters";
            this.lvwAdapters.Size = new System.Drawing.Size(304, 88);
            this.lvwAdapters.TabIndex = 2;
            this.lvwAdapters.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 25;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width = 279;
            // 
            // pnlStartUp
            // 
            this.pnlStartUp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStartUp.Controls.Add(this.chkEnsureOnScreen);
            this.pnlStartUp.Controls.Add(this.chkAlwaysRunStopwatch);
            this.pnlStartUp.Controls.Add(this.label25);
            this.pnlStartUp.Controls.Add(this.label34);
            this.pnlStartUp.Controls.Add(this.rdbCurrUserStartup);
            this.pnlStartUp.Controls.Add(this.rdbAllUsersStartup);
            this.pnlStartUp.Controls.Add(this.chkStartInTray);
            this.pnlStartUp.Controls.Add(this.chkAutoVersionCheck);
            this.pnlStartUp.Controls.Add(this.chkRunAtStartUp);
            this.pnlStartUp.Location = new System.Drawing.Point(872, 592);
            this.pnlStartUp.Name = "pnlStartUp";
            this.pnlStartUp.Size = new System.Drawing.Size(320, 248);
            this.pnlStartUp.TabIndex = 39;
            // 
            // chkEnsureOnScreen
            // 
            this.chkEnsureOnScreen.Location = new System.Drawing.Point(COL_WOLF_INDX, 176);
            this.chkEnsureOnScreen.Name = "chkEnsureOnScreen";
            this.chkEnsureOnScreen.Size = new System.Drawing.Size(302, 16);
            this.chkEnsureOnScreen.TabIndex = 8;
            this.chkEnsureOnScreen.Text = "Check main window is within screen boundary";
            // 
            // chkAlwaysRunStopwatch
            // 
            this.chkAlwaysRunStopwatch.Location = new System.Drawing.Point(COL_WOLF_INDX, 160);
            this.chkAlwaysRunStopwatch.Name = "chkAlwaysRunStopwatch";
            this.chkAlwaysRunStopwatch.Size = new System.Drawing.Size(292, 16);
            this.chkAlwaysRunStopwatch.TabIndex = 7;
            this.chkAlwaysRunStopwatch.Text = "Always run Stopwatch when Bitmeter starts";
            this.chkAlwaysRunStopwatch.CheckedChanged += new System.EventHandler(this.chkAlwaysRunStopwatch_CheckedChanged);
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(8, 24);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(304, 44);
            this.label25.TabIndex = 1;
            this.label25.Text = "Use these settings to configure when BitMeter starts, and what actions are perfor" +
    "med automatically at startup time.";
            // 
            // label34
            // 
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(8, 8);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(244, 16);
            this.label34.TabIndex = 0;
            this.label34.Text = "Startup Settings";
            // 
            // rdbCurrUserStartup
            // 
            this.rdbCurrUserStartup.Location = new System.Drawing.Point(36, 108);
            this.rdbCurrUserStartup.Name = "rdbCurrUserStartup";
            this.rdbCurrUserStartup.Size = new System.Drawing.Size(260, 16);
            this.rdbCurrUserStartup.TabIndex = 4;
            this.rdbCurrUserStartup.Text = "for the current user only";
            // 
            // rdbAllUsersStartup
            // 
            this.rdbAllUsersStartup.Location = new System.Drawing.Point(36, 92);
            this.rdbAllUsersStartup.Name = "rdbAllUsersStartup";
            this.rdbAllUsersStartup.Size = new System.Drawing.Size(260, COL_WULF_INDX);
            this.rdbAllUsersStartup.TabIndex = 3;
            this.rdbAllUsersStartup.Text = "for all users";
            // 
            // chkStartInTray
            // 
            this.chkStartInTray.Location = new System.Drawing.Point(COL_WOLF_INDX, 144);
            this.chkStartInTray.Name = "chkStartInTray";
            this.chkStartInTray.Size = new System.Drawing.Size(292, 16);
            this.chkStartInTray.TabIndex = 6;
            this.chkStartInTray.Text = "Always start in System Tray";
            // 
            // chkAutoVersionCheck
            // 
            this.chkAutoVersionCheck.Location = new System.Drawing.Point(COL_WOLF_INDX, 128);
            this.chkAutoVersionCheck.Name = "chkAutoVersionCheck";
            this.chkAutoVersionCheck.Size = new System.Drawing.Size(292, 16);
            this.chkAutoVersionCheck.TabIndex = 5;
            this.chkAutoVersionCheck.Text = "Automatically check for new versions";
            // 
            // chkRunAtStartUp
            // 
            this.chkRunAtStartUp.Location = new System.Drawing.Point(COL_WOLF_INDX, 72);
            this.chkRunAtStartUp.Name = "chkRunAtStartUp";
            this.chkRunAtStartUp.Size = new System.Drawing.Size(292, 16);
            this.chkRunAtStartUp.TabIndex = 2;
            this.chkRunAtStartUp.Text = "Start BitMeter when Windows starts";
            this.chkRunAtStartUp.CheckedChanged += new System.EventHandler(this.chkRunAtStartUp_CheckedChanged);
            // 
            // pnlAudioTicker
            // 
            this.pnlAudioTicker.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAudioTicker.Controls.Add(this.pnlAudioVolume);
            this.pnlAudioTicker.Controls.Add(this.pnlAudioTime);
            this.pnlAudioTicker.Controls.Add(this.rdbAudioByVolume);
            this.pnlAudioTicker.Controls.Add(this.rdbAudioByTime);
            this.pnlAudioTicker.Controls.Add(this.chkEnableAudioTicker);
            this.pnlAudioTicker.Controls.Add(this.label20);
            this.pnlAudioTicker.Controls.Add(this.label52);
            this.pnlAudioTicker.Location = new System.Drawing.Point(1224, 560);
            this.pnlAudioTicker.Name = "pnlAudioTicker";
            this.pnlAudioTicker.Size = new System.Drawing.Size(320, 248);
            this.pnlAudioTicker.TabIndex = 40;
            // 
            // pnlAudioVolume
            // 
            this.pnlAudioVolume.Controls.Add(this.label60);
            this.pnlAudioVolume.Controls.Add(this.cmbAudioVolumeDirection);
            this.pnlAudioVolume.Controls.Add(this.label61);
            this.pnlAudioVolume.Controls.Add(this.txtAudioVolumeSize);
            this.pnlAudioVolume.Controls.Add(this.label62);
            this.pnlAudioVolume.Location = new System.Drawing.Point(8, 192);
            this.pnlAudioVolume.Name = "pnlAudioVolume";
            this.pnlAudioVolume.Size = new System.Drawing.Size(300, 80);
            this.pnlAudioVolume.TabIndex = 5;
            // 
            // label60
            // 
            this.label60.Location = new System.Drawing.Point(8, 44);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(144, 24);
            this.label60.TabIndex = 3;
            this.label60.Text = "Transfer speed to monitor:";
            this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbAudioVolumeDirection
            // 
            this.cmbAudioVolumeDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAudioVolumeDirection.Items.AddRange(new object[] {
            "Download",
            "Upload",
            "Combined"});
            this.cmbAudioVolumeDirection.Location = new System.Drawing.Point(156, 44);
            this.cmbAudioVolumeDirection.Name = "cmbAudioVolumeDirection";
            this.cmbAudioVolumeDirection.Size = new System.Drawing.Size(124, 21);
            this.cmbAudioVolumeDirection.TabIndex = 4;
            // 
            // label61
            // 
            this.label61.Location = new System.Drawing.Point(208, 16);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(90, 16);
            this.label61.TabIndex = 2;
            this.label61.Text = "kB transferred.";
            // 
            // txtAudioVolumeSize
            // 
            this.txtAudioVolumeSize.Location = new System.Drawing.Point(156, COL_WOLF_INDX);
            this.txtAudioVolumeSize.MaxLength = 16;
            this.txtAudioVolumeSize.Name = "txtAudioVolumeSize";
            this.txtAudioVolumeSize.Size = new System.Drawing.Size(52, 20);
            this.txtAudioVolumeSize.TabIndex = 1;
            this.txtAudioVolumeSize.Text = "";
            // 
            // label62
            // 
            this.label62.Location = new System.Drawing.Point(28, COL_WOLF_INDX);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(124, 24);
            this.label62.TabIndex = 0;
            this.label62.Text = "Notify each time";
            this.label62.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlAudioTime
            // 
            this.pnlAudioTime.Controls.Add(this.label59);
            this.pnlAudioTime.Controls.Add(this.cmbAudioTimeDirection);
            this.pnlAudioTime.Controls.Add(this.label57);
            this.pnlAudioTime.Controls.Add(this.txtAudioTimeFastBeepLimit);
            this.pnlAudioTime.Controls.Add(this.label58);
            this.pnlAudioTime.Controls.Add(this.label56);
            this.pnlAudioTime.Controls.Add(this.txtAudioTimeSlowBeepLimit);
            this.pnlAudioTime.Controls.Add(this.label55);
            this.pnlAudioTime.Controls.Add(this.label54);
            this.pnlAudioTime.Controls.Add(this.label53);
            this.pnlAudioTime.Controls.Add(this.numAudioTimeSeconds);
            this.pnlAudioTime.Location = new System.Drawing.Point(4, 124);
            this.pnlAudioTime.Name = "pnlAudioTime";
            this.pnlAudioTime.Size = new System.Drawing.Size(300, 144);
            this.pnlAudioTime.TabIndex = 6;
            // 
            // label59
            // 
            this.label59.Location = new System.Drawing.Point(4, 92);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(144, 24);
            this.label59.TabIndex = 9;
            this.label59.Text = "Transfer speed to monitor:";
            this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbAudioTimeDirection
            // 
            this.cmbAudioTimeDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAudioTimeDirection.Items.AddRange(new object[] {
            "Download",
            "Upload",
            "Combined"});
            this.cmbAudioTimeDirection.Location = new System.Drawing.Point(152, 92);
            this.cmbAudioTimeDirection.Name = "cmbAudioTimeDirection";
            this.cmbAudioTimeDirection.Size = new System.Drawing.Size(124, 21);
            this.cmbAudioTimeDirection.TabIndex = COL_WDLF_INDX;
            // 
            // label57
            // 
            this.label57.Location = new System.Drawing.Point(204, 68);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(92, 16);
            this.label57.TabIndex = 8;
            this.label57.Text = "kB transferred.";
            // 
            // txtAudioTimeFastBeepLimit
            // 
            this.txtAudioTimeFastBeepLimit.Location = new System.Drawing.Point(152, 64);
            this.txtAudioTimeFastBeepLimit.MaxLength = 16;
            this.txtAudioTimeFastBeepLimit.Name = "txtAudioTimeFastBeepLimit";
            this.txtAudioTimeFastBeepLimit.Size = new System.Drawing.Size(52, 20);
            this.txtAudioTimeFastBeepLimit.TabIndex = 7;
            this.txtAudioTimeFastBeepLimit.Text = "";
            // 
            // label58
            // 
            this.label58.Location = new System.Drawing.Point(4, 64);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(144, 24);
            this.label58.TabIndex = 6;
            this.label58.Text = "Play \'fast\' beep if more than";
            this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label56
            // 
            this.label56.Location = new System.Drawing.Point(204, 40);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(92, 16);
            this.label56.TabIndex = 5;
            this.label56.Text = "kB transferred.";
            // 
            // txtAudioTimeSlowBeepLimit
            // 
            this.txtAudioTimeSlowBeepLimit.Location = new System.Drawing.Point(152, 36);
            this.txtAudioTimeSlowBeepLimit.MaxLength = 16;
            this.txtAudioTimeSlowBeepLimit.Name = "txtAudioTimeSlowBeepLimit";
            this.txtAudioTimeSlowBeepLimit.Size = new System.Drawing.Size(52, 20);
            this.txtAudioTimeSlowBeepLimit.TabIndex = 4;
            this.txtAudioTimeSlowBeepLimit.Text = "";
            // 
            // label55
            // 
            this.label55.Location = new System.Drawing.Point(4, 36);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(144, 24);
            this.label55.TabIndex = 3;
            this.label55.Text = "Play \'slow\' beep if less than";
            this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label54
            // 
            this.label54.Location = new System.Drawing.Point(196, COL_WOLF_INDX);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(68, 16);
            this.label54.TabIndex = 2;
            this.label54.Text = "seconds.";
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(COL_WOLF_INDX, COL_WOLF_INDX);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(136, 16);
            this.label53.TabIndex = 0;
            this.label53.Text = "Notify every";
            this.label53.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numAudioTimeSeconds
            // 
            this.numAudioTimeSeconds.BackColor = System.Drawing.Color.White;
            this.numAudioTimeSeconds.ForeColor = System.Drawing.Color.Black;
            this.numAudioTimeSeconds.Location = new System.Drawing.Point(152, 8);
            this.numAudioTimeSeconds.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numAudioTimeSeconds.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numAudioTimeSeconds.Name = "numAudioTimeSeconds";
            this.numAudioTimeSeconds.ReadOnly = true;
            this.numAudioTimeSeconds.Size = new System.Drawing.Size(44, 20);
            this.numAudioTimeSeconds.TabIndex = 1;
            this.numAudioTimeSeconds.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // rdbAudioByVolume
            // 
            this.rdbAudioByVolume.Location = new System.Drawing.Point(24, 88);
            this.rdbAudioByVolume.Name = "rdbAudioByVolume";
            this.rdbAudioByVolume.Size = new System.Drawing.Size(300, 16);
            this.rdbAudioByVolume.TabIndex = 4;
            this.rdbAudioByVolume.Text = "Notify After a Certain Volume is Tranferred";
            this.rdbAudioByVolume.CheckedChanged += new System.EventHandler(this.rdbAudioByVolume_CheckedChanged);
            // 
            // rdbAudioByTime
            // 
            this.rdbAudioByTime.Location = new System.Drawing.Point(24, 72);
            this.rdbAudioByTime.Name = "rdbAudioByTime";
            this.rdbAudioByTime.Size = new System.Drawing.Size(300, 16);
            this.rdbAudioByTime.TabIndex = 3;
            this.rdbAudioByTime.Text = "Notify at Regular Time Intervals";
            this.rdbAudioByTime.CheckedChanged += new System.EventHandler(this.rdbAudioByTime_CheckedChanged);
            // 
            // chkEnableAudioTicker
            // 
            this.chkEnableAudioTicker.Location = new System.Drawing.Point(COL_WOLF_INDX, 56);
            this.chkEnableAudioTicker.Name = "chkEnableAudioTicker";
            this.chkEnableAudioTicker.Size = new System.Drawing.Size(284, 16);
            this.chkEnableAudioTicker.TabIndex = 2;
            this.chkEnableAudioTicker.Text = "Enable Audio Notifications";
            this.chkEnableAudioTicker.CheckedChanged += new System.EventHandler(this.chkEnableAudioTicker_CheckedChanged);
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(8, 8);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(276, 16);
            this.label20.TabIndex = 0;
            this.label20.Text = "Audio Settings";
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(8, 24);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(304, 28);
            this.label52.TabIndex = 1;
            this.label52.Text = "Use these options to configure audible notifications indicating current transfer " +
    "speed.";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // pnlBackups
            // 
            this.pnlBackups.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBackups.Controls.Add(this.lblBackupFolder);
            this.pnlBackups.Controls.Add(this.picBackupFolder);
            this.pnlBackups.Controls.Add(this.rdbBackupManual);
            this.pnlBackups.Controls.Add(this.rdbBackupAuto);
            this.pnlBackups.Controls.Add(this.rdbBackupNone);
            this.pnlBackups.Controls.Add(this.lnkRestoreAll);
            this.pnlBackups.Controls.Add(this.lnkBackupAll);
            this.pnlBackups.Controls.Add(this.lnkAlertsRestore);
            this.pnlBackups.Controls.Add(this.lnkAlertsBackup);
            this.pnlBackups.Controls.Add(this.picGotAlerts);
            this.pnlBackups.Controls.Add(this.label68);
            this.pnlBackups.Controls.Add(this.lnkSettingsRestore);
            this.pnlBackups.Controls.Add(this.lnkSettingsBackup);
            this.pnlBackups.Controls.Add(this.picGotSettings);
            this.pnlBackups.Controls.Add(this.label67);
            this.pnlBackups.Controls.Add(this.lnkHistoryRestore);
            this.pnlBackups.Controls.Add(this.lnkHistoryBackup);
            this.pnlBackups.Controls.Add(this.picGotHistory);
            this.pnlBackups.Controls.Add(this.label66);
            this.pnlBackups.Controls.Add(this.label64);
            this.pnlBackups.Controls.Add(this.label65);
            this.pnlBackups.Location = new System.Drawing.Point(1224, 24);
            this.pnlBackups.Name = "pnlBackups";
            this.pnlBackups.Size = new System.Drawing.Size(320, 248);
            this.pnlBackups.TabIndex = 41;
            // 
            // lblBackupFolder
            // 
            this.lblBackupFolder.Location = new System.Drawing.Point(40, 210);
            this.lblBackupFolder.Name = "lblBackupFolder";
            this.lblBackupFolder.Size = new System.Drawing.Size(268, 28);
            this.lblBackupFolder.TabIndex = 16;
            this.lblBackupFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rdbBackupManual
            // 
            this.rdbBackupManual.Location = new System.Drawing.Point(24, 100);
            this.rdbBackupManual.Name = "rdbBackupManual";
            this.rdbBackupManual.Size = new System.Drawing.Size(290, 16);
            this.rdbBackupManual.TabIndex = 4;
            this.rdbBackupManual.Text = "Manual Backups";
            this.rdbBackupManual.CheckedChanged += new System.EventHandler(this.rdbBackupManual_CheckedChanged);
            // 
            // rdbBackupAuto
            // 
            this.rdbBackupAuto.Location = new System.Drawing.Point(24, 84);
            this.rdbBackupAuto.Name = "rdbBackupAuto";
            this.rdbBackupAuto.Size = new System.Drawing.Size(290, 16);
            this.rdbBackupAuto.TabIndex = 3;
            this.rdbBackupAuto.Text = "Auto Backups";
            this.rdbBackupAuto.CheckedChanged += new System.EventHandler(this.rdbBackupAuto_CheckedChanged);
            // 
            // rdbBackupNone
            // 
            this.rdbBackupNone.Location = new System.Drawing.Point(24, 68);
            this.rdbBackupNone.Name = "rdbBackupNone";
            this.rdbBackupNone.Size = new System.Drawing.Size(290, 16);
            this.rdbBackupNone.TabIndex = 2;
            this.rdbBackupNone.Text = "No Backups";
            this.rdbBackupNone.CheckedChanged += new System.EventHandler(this.rdbBackupNone_CheckedChanged);
            // 
            // lnkRestoreAll
            // 
            this.lnkRestoreAll.Location = new System.Drawing.Point(224, 192);
            this.lnkRestoreAll.Name = "lnkRestoreAll";
            this.lnkRestoreAll.Size = new System.Drawing.Size(84, 16);
            this.lnkRestoreAll.TabIndex = COL_WMB_INDX;
            this.lnkRestoreAll.TabStop = true;
            this.lnkRestoreAll.Text = "Restore All";
            this.lnkRestoreAll.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkRestoreAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRestoreAll_LinkClicked);
            // 
            // lnkBackupAll
            // 
            this.lnkBackupAll.Location = new System.Drawing.Point(132, 192);
            this.lnkBackupAll.Name = "lnkBackupAll";
            this.lnkBackupAll.Size = new System.Drawing.Size(84, 16);
            this.lnkBackupAll.TabIndex = COL_WULF_INDX;
            this.lnkBackupAll.TabStop = true;
            this.lnkBackupAll.Text = "Back Up All";
            this.lnkBackupAll.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkBackupAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBackupAll_LinkClicked);
            // 
            // lnkAlertsRestore
            // 
            this.lnkAlertsRestore.Location = new System.Drawing.Point(224, 168);
            this.lnkAlertsRestore.Name = "lnkAlertsRestore";
            this.lnkAlertsRestore.Size = new System.Drawing.Size(84, 16);
            this.lnkAlertsRestore.TabIndex = COL_WULB_INDX;
            this.lnkAlertsRestore.TabStop = true;
            this.lnkAlertsRestore.Text = "Restore";
            this.lnkAlertsRestore.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkAlertsRestore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAlertsRestore_LinkClicked);
            // 
            // lnkAlertsBackup
            // 
            this.lnkAlertsBackup.Location = new System.Drawing.Point(132, 168);
            this.lnkAlertsBackup.Name = "lnkAlertsBackup";
            this.lnkAlertsBackup.Size = new System.Drawing.Size(84, 16);
            this.lnkAlertsBackup.TabIndex = COL_WOLF_INDX;
            this.lnkAlertsBackup.TabStop = true;
            this.lnkAlertsBackup.Text = "Back Up Now";
            this.lnkAlertsBackup.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkAlertsBackup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAlertsBackup_LinkClicked);
            // 
            // picGotAlerts
            // 
            this.picGotAlerts.Location = new System.Drawing.Point(116, 168);
            this.picGotAlerts.Name = "picGotAlerts";
            this.picGotAlerts.Size = new System.Drawing.Size(16, 16);
            this.picGotAlerts.TabIndex = 73;
            this.picGotAlerts.TabStop = false;
            // 
            // label68
            // 
            this.label68.Location = new System.Drawing.Point(4, 164);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(112, 24);
            this.label68.TabIndex = COL_WOLB_INDX;
            this.label68.Text = "Alerts File:";
            this.label68.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lnkSettingsRestore
            // 
            this.lnkSettingsRestore.Location = new System.Drawing.Point(224, 144);
            this.lnkSettingsRestore.Name = "lnkSettingsRestore";
            this.lnkSettingsRestore.Size = new System.Drawing.Size(84, 16);
            this.lnkSettingsRestore.TabIndex = COL_WDLF_INDX;
            this.lnkSettingsRestore.TabStop = true;
            this.lnkSettingsRestore.Text = "Restore";
            this.lnkSettingsRestore.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkSettingsRestore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSettingsRestore_LinkClicked);
            // 
            // lnkSettingsBackup
            // 
            this.lnkSettingsBackup.Location = new System.Drawing.Point(132, 144);
            this.lnkSettingsBackup.Name = "lnkSettingsBackup";
            this.lnkSettingsBackup.Size = new System.Drawing.Size(84, 16);
            this.lnkSettingsBackup.TabIndex = 9;
            this.lnkSettingsBackup.TabStop = true;
            this.lnkSettingsBackup.Text = "Back Up Now";
            this.lnkSettingsBackup.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkSettingsBackup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSettingsBackup_LinkClicked);
            // 
            // picGotSettings
            // 
            this.picGotSettings.Location = new System.Drawing.Point(116, 144);
            this.picGotSettings.Name = "picGotSettings";
            this.picGotSettings.Size = new System.Drawing.Size(16, 16);
            this.picGotSettings.TabIndex = 69;
            this.picGotSettings.TabStop = false;
            // 
            // label67
            // 
            this.label67.Location = new System.Drawing.Point(4, 140);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(112, 24);
            this.label67.TabIndex = 8;
            this.label67.Text = "Settings File:";
            this.label67.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lnkHistoryRestore
            // 
            this.lnkHistoryRestore.Location = new System.Drawing.Point(224, 120);
            this.lnkHistoryRestore.Name = "lnkHistoryRestore";
            this.lnkHistoryRestore.Size = new System.Drawing.Size(84, 16);
            this.lnkHistoryRestore.TabIndex = 7;
            this.lnkHistoryRestore.TabStop = true;
            this.lnkHistoryRestore.Text = "Restore";
            this.lnkHistoryRestore.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkHistoryRestore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHistoryRestore_LinkClicked);
            // 
            // lnkHistoryBackup
            // 
            this.lnkHistoryBackup.Location = new System.Drawing.Point(132, 120);
            this.lnkHistoryBackup.Name = "lnkHistoryBackup";
            this.lnkHistoryBackup.Size = new System.Drawing.Size(84, 16);
            this.lnkHistoryBackup.TabIndex = 6;
            this.lnkHistoryBackup.TabStop = true;
            this.lnkHistoryBackup.Text = "Back Up Now";
            this.lnkHistoryBackup.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkHistoryBackup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHistoryBackup_LinkClicked);
            // 
            // picGotHistory
            // 
            this.picGotHistory.Location = new System.Drawing.Point(116, 120);
            this.picGotHistory.Name = "picGotHistory";
            this.picGotHistory.Size = new System.Drawing.Size(16, 16);
            this.picGotHistory.TabIndex = 65;
            this.picGotHistory.TabStop = false;
            // 
            // label66
            // 
            this.label66.Location = new System.Drawing.Point(4, 116);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(112, 24);
            this.label66.TabIndex = 5;
            this.label66.Text = "History File:";
            this.label66.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label64
            // 
            this.label64.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label64.Location = new System.Drawing.Point(8, 8);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(284, 16);
            this.label64.TabIndex = 0;
            this.label64.Text = "Backup Settings";
            // 
            // label65
            // 
            this.label65.Location = new System.Drawing.Point(4, 24);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(312, 40);
            this.label65.TabIndex = 1;
            this.label65.Text = "Use this option to ensure that your settings, data history and alerts are backed " +
    "up in case the original files become corrupted.";
            // 
            // pnlServer
            // 
            this.pnlServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlServer.Controls.Add(this.label79);
            this.pnlServer.Controls.Add(this.numWebTimeout);
            this.pnlServer.Controls.Add(this.label80);
            this.pnlServer.Controls.Add(this.label77);
            this.pnlServer.Controls.Add(this.numWebStatsRefresh);
            this.pnlServer.Controls.Add(this.label78);
            this.pnlServer.Controls.Add(this.label76);
            this.pnlServer.Controls.Add(this.numWebGraphRefresh);
            this.pnlServer.Controls.Add(this.label75);
            this.pnlServer.Controls.Add(this.lnkOpenBrowser);
            this.pnlServer.Controls.Add(this.lnkServerLog);
            this.pnlServer.Controls.Add(this.chkServerLogging);
            this.pnlServer.Controls.Add(this.txtServerIPFilter);
            this.pnlServer.Controls.Add(this.label72);
            this.pnlServer.Controls.Add(this.txtServerPort);
            this.pnlServer.Controls.Add(this.label71);
            this.pnlServer.Controls.Add(this.chkRunServer);
            this.pnlServer.Controls.Add(this.label69);
            this.pnlServer.Controls.Add(this.label70);
            this.pnlServer.Location = new System.Drawing.Point(1216, 296);
            this.pnlServer.Name = "pnlServer";
            this.pnlServer.Size = new System.Drawing.Size(320, 248);
            this.pnlServer.TabIndex = 42;
            // 
            // label79
            // 
            this.label79.Location = new System.Drawing.Point(196, 204);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(88, 16);
            this.label79.TabIndex = 77;
            this.label79.Text = "sec.";
            // 
            // numWebTimeout
            // 
            this.numWebTimeout.BackColor = System.Drawing.Color.White;
            this.numWebTimeout.Location = new System.Drawing.Point(152, 200);
            this.numWebTimeout.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numWebTimeout.Minimum = new decimal(new int[] {
            COL_WDLF_INDX,
            0,
            0,
            0});
            this.numWebTimeout.Name = "numWebTimeout";
            this.numWebTimeout.ReadOnly = true;
            this.numWebTimeout.Size = new System.Drawing.Size(40, 20);
            this.numWebTimeout.TabIndex = 70;
            this.numWebTimeout.Value = new decimal(new int[] {
            COL_WDLF_INDX,
            0,
            0,
            0});
            // 
            // label80
            // 
            this.label80.Location = new System.Drawing.Point(4, 204);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(148, COL_WOLF_INDX);
            this.label80.TabIndex = 75;
            this.label80.Text = "Timeout:";
            this.label80.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label77
            // 
            this.label77.Location = new System.Drawing.Point(196, 180);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(88, 16);
            this.label77.TabIndex = 74;
            this.label77.Text = "sec.";
            // 
            // numWebStatsRefresh
            // 
            this.numWebStatsRefresh.BackColor = System.Drawing.Color.White;
            this.numWebStatsRefresh.Location = new System.Drawing.Point(152, 176);
            this.numWebStatsRefresh.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numWebStatsRefresh.Minimum = new decimal(new int[] {
            COL_WDLF_INDX,
            0,
            0,
            0});
            this.numWebStatsRefresh.Name = "numWebStatsRefresh";
            this.numWebStatsRefresh.ReadOnly = true;
            this.numWebStatsRefresh.Size = new System.Drawing.Size(40, 20);
            this.numWebStatsRefresh.TabIndex = 69;
            this.numWebStatsRefresh.Value = new decimal(new int[] {
            COL_WDLF_INDX,
            0,
            0,
            0});
            // 
            // label78
            // 
            this.label78.Location = new System.Drawing.Point(4, 180);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(148, COL_WOLF_INDX);
            this.label78.TabIndex = 72;
            this.label78.Text = "Statistics Refresh:";
            this.label78.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label76
            // 
            this.label76.Location = new System.Drawing.Point(196, 156);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(88, 16);
            this.label76.TabIndex = 71;
            this.label76.Text = "sec.";
            // 
            // numWebGraphRefresh
            // 
            this.numWebGraphRefresh.BackColor = System.Drawing.Color.White;
            this.numWebGraphRefresh.Location = new System.Drawing.Point(152, 152);
            this.numWebGraphRefresh.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numWebGraphRefresh.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numWebGraphRefresh.Name = "numWebGraphRefresh";
            this.numWebGraphRefresh.ReadOnly = true;
            this.numWebGraphRefresh.Size = new System.Drawing.Size(40, 20);
            this.numWebGraphRefresh.TabIndex = 68;
            this.numWebGraphRefresh.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label75
            // 
            this.label75.Location = new System.Drawing.Point(4, 156);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(148, COL_WOLF_INDX);
            this.label75.TabIndex = 69;
            this.label75.Text = "Graph Refresh:";
            this.label75.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lnkOpenBrowser
            // 
            this.lnkOpenBrowser.Location = new System.Drawing.Point(COL_WBK_INDX, 224);
            this.lnkOpenBrowser.Name = "lnkOpenBrowser";
            this.lnkOpenBrowser.Size = new System.Drawing.Size(280, 16);
            this.lnkOpenBrowser.TabIndex = 71;
            this.lnkOpenBrowser.TabStop = true;
            this.lnkOpenBrowser.Text = "Open in Browser";
            this.lnkOpenBrowser.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkOpenBrowser.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOpenBrowser_LinkClicked);
            // 
            // lnkServerLog
            // 
            this.lnkServerLog.Location = new System.Drawing.Point(212, 132);
            this.lnkServerLog.Name = "lnkServerLog";
            this.lnkServerLog.Size = new System.Drawing.Size(88, 16);
            this.lnkServerLog.TabIndex = 67;
            this.lnkServerLog.TabStop = true;
            this.lnkServerLog.Text = "View Log";
            this.lnkServerLog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkServerLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkServerLog_LinkClicked);
            // 
            // chkServerLogging
            // 
            this.chkServerLogging.Location = new System.Drawing.Point(20, 132);
            this.chkServerLogging.Name = "chkServerLogging";
            this.chkServerLogging.Size = new System.Drawing.Size(188, 16);
            this.chkServerLogging.TabIndex = 66;
            this.chkServerLogging.Text = "Log Web Server Traffic";
            // 
            // txtServerIPFilter
            // 
            this.txtServerIPFilter.Location = new System.Drawing.Point(152, 108);
            this.txtServerIPFilter.MaxLength = 1024;
            this.txtServerIPFilter.Name = "txtServerIPFilter";
            this.txtServerIPFilter.Size = new System.Drawing.Size(160, 20);
            this.txtServerIPFilter.TabIndex = 65;
            this.txtServerIPFilter.Text = "";
            // 
            // label72
            // 
            this.label72.Location = new System.Drawing.Point(24, 108);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(124, 20);
            this.label72.TabIndex = 66;
            this.label72.Text = "IP Filter:";
            this.label72.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtServerPort
            // 
            this.txtServerPort.Location = new System.Drawing.Point(152, 84);
            this.txtServerPort.MaxLength = 5;
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Size = new System.Drawing.Size(64, 20);
            this.txtServerPort.TabIndex = 64;
            this.txtServerPort.Text = "";
            // 
            // label71
            // 
            this.label71.Location = new System.Drawing.Point(24, 84);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(124, 20);
            this.label71.TabIndex = 64;
            this.label71.Text = "Port:";
            this.label71.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkRunServer
            // 
            this.chkRunServer.Location = new System.Drawing.Point(20, 68);
            this.chkRunServer.Name = "chkRunServer";
            this.chkRunServer.Size = new System.Drawing.Size(244, 16);
            this.chkRunServer.TabIndex = 63;
            this.chkRunServer.Text = "Run Web Server";
            this.chkRunServer.CheckedChanged += new System.EventHandler(this.chkRunServer_CheckedChanged);
            // 
            // label69
            // 
            this.label69.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label69.Location = new System.Drawing.Point(8, 8);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(252, 16);
            this.label69.TabIndex = 62;
            this.label69.Text = "Web Server Settings";
            // 
            // label70
            // 
            this.label70.Location = new System.Drawing.Point(8, 24);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(304, 44);
            this.label70.TabIndex = 61;
            this.label70.Text = "Use these options to configure the built-in web server, which allows you to monit" +
    "or your network activity remotely via a web browser.";
            // 
            // pnlTrayIcon
            // 
            this.pnlTrayIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTrayIcon.Controls.Add(this.rdbIconClickBringToFront);
            this.pnlTrayIcon.Controls.Add(this.rdbIconClickToggle);
            this.pnlTrayIcon.Controls.Add(this.groupBox2);
            this.pnlTrayIcon.Controls.Add(this.groupBox1);
            this.pnlTrayIcon.Controls.Add(this.label73);
            this.pnlTrayIcon.Controls.Add(this.label74);
            this.pnlTrayIcon.Location = new System.Drawing.Point(888, 464);
            this.pnlTrayIcon.Name = "pnlTrayIcon";
            this.pnlTrayIcon.Size = new System.Drawing.Size(320, 248);
            this.pnlTrayIcon.TabIndex = 43;
            // 
            // rdbIconClickBringToFront
            // 
            this.rdbIconClickBringToFront.Location = new System.Drawing.Point(20, 216);
            this.rdbIconClickBringToFront.Name = "rdbIconClickBringToFront";
            this.rdbIconClickBringToFront.Size = new System.Drawing.Size(296, 16);
            this.rdbIconClickBringToFront.TabIndex = 5;
            this.rdbIconClickBringToFront.Text = "Click on Icon to bring to front";
            // 
            // rdbIconClickToggle
            // 
            this.rdbIconClickToggle.Location = new System.Drawing.Point(20, 200);
            this.rdbIconClickToggle.Name = "rdbIconClickToggle";
            this.rdbIconClickToggle.Size = new System.Drawing.Size(296, 16);
            this.rdbIconClickToggle.TabIndex = 4;
            this.rdbIconClickToggle.Text = "Click on Icon to toggle hide/restore";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pictureBox2);
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Controls.Add(this.rdbIconSet2);
            this.groupBox2.Controls.Add(this.rdbIconSet1);
            this.groupBox2.Location = new System.Drawing.Point(8, 68);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(304, 60);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Icon Set";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(212, 36);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 16);
            this.pictureBox2.TabIndex = 70;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(212, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 16);
            this.pictureBox1.TabIndex = 69;
            this.pictureBox1.TabStop = false;
            // 
            // rdbIconSet2
            // 
            this.rdbIconSet2.Location = new System.Drawing.Point(COL_WOLF_INDX, 36);
            this.rdbIconSet2.Name = "rdbIconSet2";
            this.rdbIconSet2.Size = new System.Drawing.Size(184, 16);
            this.rdbIconSet2.TabIndex = 1;
            this.rdbIconSet2.Text = "Alternative Icon Set";
            // 
            // rdbIconSet1
            // 
            this.rdbIconSet1.Checked = true;
            this.rdbIconSet1.Location = new System.Drawing.Point(COL_WOLF_INDX, 20);
            this.rdbIconSet1.Name = "rdbIconSet1";
            this.rdbIconSet1.Size = new System.Drawing.Size(184, 16);
            this.rdbIconSet1.TabIndex = 0;
            this.rdbIconSet1.TabStop = true;
            this.rdbIconSet1.Text = "Default Icon Set";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkIconShowTodaysTotals);
            this.groupBox1.Controls.Add(this.chkIconCurrentSpeed);
            this.groupBox1.Location = new System.Drawing.Point(8, 132);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(304, 60);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Caption Info";
            // 
            // chkIconShowTodaysTotals
            // 
            this.chkIconShowTodaysTotals.Location = new System.Drawing.Point(COL_WOLF_INDX, 36);
            this.chkIconShowTodaysTotals.Name = "chkIconShowTodaysTotals";
            this.chkIconShowTodaysTotals.Size = new System.Drawing.Size(264, 16);
            this.chkIconShowTodaysTotals.TabIndex = 1;
            this.chkIconShowTodaysTotals.Text = "Show Todays Totals";
            // 
            // chkIconCurrentSpeed
            // 
            this.chkIconCurrentSpeed.Location = new System.Drawing.Point(COL_WOLF_INDX, 20);
            this.chkIconCurrentSpeed.Name = "chkIconCurrentSpeed";
            this.chkIconCurrentSpeed.Size = new System.Drawing.Size(264, 16);
            this.chkIconCurrentSpeed.TabIndex = 0;
            this.chkIconCurrentSpeed.Text = "Show Current Speeds";
            // 
            // label73
            // 
            this.label73.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label73.Location = new System.Drawing.Point(8, 8);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(296, 16);
            this.label73.TabIndex = 0;
            this.label73.Text = "Tray Icon Settings";
            // 
            // label74
            // 
            this.label74.Location = new System.Drawing.Point(8, 24);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(304, 48);
            this.label74.TabIndex = 1;
            this.label74.Text = "Use these options to change the appearance and behaviour of the System Tray Icon " +
    "that appears in the Windows Task Bar.";
            // 
            // pnlGraph
            // 
            this.pnlGraph.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGraph.Controls.Add(this.label42);
            this.pnlGraph.Controls.Add(this.label43);
            this.pnlGraph.Controls.Add(this.lnkInfoPane);
            this.pnlGraph.Controls.Add(this.lnkOptions);
            this.pnlGraph.Controls.Add(this.lnkGraphScale);
            this.pnlGraph.Location = new System.Drawing.Point(864, 16);
            this.pnlGraph.Name = "pnlGraph";
            this.pnlGraph.Size = new System.Drawing.Size(320, 248);
            this.pnlGraph.TabIndex = 44;
            // 
            // label42
            // 
            this.label42.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(8, 8);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(280, 16);
            this.label42.TabIndex = 0;
            this.label42.Text = "Graph Settings";
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(8, 24);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(304, 48);
            this.label43.TabIndex = 1;
            this.label43.Text = "Use these options to change the appearance and behaviour of the graph on the main" +
    " BitMeter window, and the graphs on the Statistics screen.";
            // 
            // lnkInfoPane
            // 
            this.lnkInfoPane.Location = new System.Drawing.Point(57, 128);
            this.lnkInfoPane.Name = "lnkInfoPane";
            this.lnkInfoPane.Size = new System.Drawing.Size(204, 16);
            this.lnkInfoPane.TabIndex = 4;
            this.lnkInfoPane.TabStop = true;
            this.lnkInfoPane.Text = "InfoPane";
            this.lnkInfoPane.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lnkOptions
            // 
            this.lnkOptions.Location = new System.Drawing.Point(104, 104);
            this.lnkOptions.Name = "lnkOptions";
            this.lnkOptions.Size = new System.Drawing.Size(104, 16);
            this.lnkOptions.TabIndex = 3;
            this.lnkOptions.TabStop = true;
            this.lnkOptions.Text = "Options";
            this.lnkOptions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lnkGraphScale
            // 
            this.lnkGraphScale.Location = new System.Drawing.Point(104, 80);
            this.lnkGraphScale.Name = "lnkGraphScale";
            this.lnkGraphScale.Size = new System.Drawing.Size(104, 16);
            this.lnkGraphScale.TabIndex = 2;
            this.lnkGraphScale.TabStop = true;
            this.lnkGraphScale.Text = "Scale";
            this.lnkGraphScale.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlReadout
            // 
            this.pnlReadout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlReadout.Controls.Add(this.lblReadoutBackColour);
            this.pnlReadout.Controls.Add(this.lblReadoutTextColour);
            this.pnlReadout.Controls.Add(this.btnReadoutBackColour);
            this.pnlReadout.Controls.Add(this.btnReadoutTextColour);
            this.pnlReadout.Controls.Add(this.label7);
            this.pnlReadout.Controls.Add(this.label5);
            this.pnlReadout.Controls.Add(this.chkReadoutBorder);
            this.pnlReadout.Controls.Add(this.chkTextInReadout);
            this.pnlReadout.Controls.Add(this.groupBox3);
            this.pnlReadout.Controls.Add(this.chkShowReadout);
            this.pnlReadout.Controls.Add(this.label1);
            this.pnlReadout.Controls.Add(this.label3);
            this.pnlReadout.Location = new System.Drawing.Point(512, 8);
            this.pnlReadout.Name = "pnlReadout";
            this.pnlReadout.Size = new System.Drawing.Size(320, 248);
            this.pnlReadout.TabIndex = 45;
            // 
            // lblReadoutBackColour
            // 
            this.lblReadoutBackColour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblReadoutBackColour.Location = new System.Drawing.Point(200, 216);
            this.lblReadoutBackColour.Name = "lblReadoutBackColour";
            this.lblReadoutBackColour.Size = new System.Drawing.Size(72, COL_WOLF_INDX);
            this.lblReadoutBackColour.TabIndex = COL_WULB_INDX;
            // 
            // lblReadoutTextColour
            // 
            this.lblReadoutTextColour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblReadoutTextColour.Location = new System.Drawing.Point(200, 200);
            this.lblReadoutTextColour.Name = "lblReadoutTextColour";
            this.lblReadoutTextColour.Size = new System.Drawing.Size(72, COL_WOLF_INDX);
            this.lblReadoutTextColour.TabIndex = COL_WOLF_INDX;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(20, 216);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(172, 16);
            this.label7.TabIndex = 7;
            this.label7.Text = "Readout Background Colour";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(20, 200);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(172, 16);
            this.label5.TabIndex = 6;
            this.label5.Text = "Readout Text Colour";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkReadoutBorder
            // 
            this.chkReadoutBorder.Location = new System.Drawing.Point(20, 176);
            this.chkReadoutBorder.Name = "chkReadoutBorder";
            this.chkReadoutBorder.Size = new System.Drawing.Size(284, 16);
            this.chkReadoutBorder.TabIndex = 5;
            this.chkReadoutBorder.Text = "Show Readout Border";
            this.chkReadoutBorder.CheckedChanged += new System.EventHandler(this.chkReadoutBorder_CheckedChanged_1);
            // 
            // chkTextInReadout
            // 
            this.chkTextInReadout.Location = new System.Drawing.Point(20, 160);
            this.chkTextInReadout.Name = "chkTextInReadout";
            this.chkTextInReadout.Size = new System.Drawing.Size(284, 16);
            this.chkTextInReadout.TabIndex = 4;
            this.chkTextInReadout.Text = "Show \'DL\' and \'UL\' in Readout";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdbFontLarge);
            this.groupBox3.Controls.Add(this.rdbFontMedium);
            this.groupBox3.Controls.Add(this.rdbFontSmall);
            this.groupBox3.Location = new System.Drawing.Point(8, 80);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(300, 76);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Readout Font Size";
            // 
            // rdbFontLarge
            // 
            this.rdbFontLarge.Location = new System.Drawing.Point(COL_WOLF_INDX, 52);
            this.rdbFontLarge.Name = "rdbFontLarge";
            this.rdbFontLarge.Size = new System.Drawing.Size(136, 16);
            this.rdbFontLarge.TabIndex = 2;
            this.rdbFontLarge.Text = "Large";
            // 
            // rdbFontMedium
            // 
            this.rdbFontMedium.Location = new System.Drawing.Point(COL_WOLF_INDX, 36);
            this.rdbFontMedium.Name = "rdbFontMedium";
            this.rdbFontMedium.Size = new System.Drawing.Size(136, 16);
            this.rdbFontMedium.TabIndex = 1;
            this.rdbFontMedium.Text = "Medium";
            // 
            // rdbFontSmall
            // 
            this.rdbFontSmall.Location = new System.Drawing.Point(COL_WOLF_INDX, 20);
            this.rdbFontSmall.Name = "rdbFontSmall";
            this.rdbFontSmall.Size = new System.Drawing.Size(136, 16);
            this.rdbFontSmall.TabIndex = 0;
            this.rdbFontSmall.Text = "Small";
            // 
            // chkShowReadout
            // 
            this.chkShowReadout.Location = new System.Drawing.Point(20, 60);
            this.chkShowReadout.Name = "chkShowReadout";
            this.chkShowReadout.Size = new System.Drawing.Size(240, 16);
            this.chkShowReadout.TabIndex = 2;
            this.chkShowReadout.Text = "Display Readout Area";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(284, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Readout Settings";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(304, 32);
            this.label3.TabIndex = 1;
            this.label3.Text = "Use these settings to change the appearance of the Readout Area at the bottom of " +
    "the main window.";
            // 
            // frmSettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, COL_WULB_INDX);
            this.ClientSize = new System.Drawing.Size(498, 298);
            this.Controls.Add(this.pnlAppearance);
            this.Controls.Add(this.pnlStopwatch);
            this.Controls.Add(this.pnlGraphScale);
            this.Controls.Add(this.pnlGraphOptions);
            this.Controls.Add(this.pnlBackups);
            this.Controls.Add(this.pnlWebProxy);
            this.Controls.Add(this.pnlAudioTicker);
            this.Controls.Add(this.pnlStartUp);
            this.Controls.Add(this.pnlAppearColours);
            this.Controls.Add(this.pnlServer);
            this.Controls.Add(this.pnlReadout);
            this.Controls.Add(this.pnlGraph);
            this.Controls.Add(this.pnlTrayIcon);
            this.Controls.Add(this.pnlAdapters);
            this.Controls.Add(this.pnlGraphInfoPane);
            this.Controls.Add(this.pnlAppearTrans);
            this.Controls.Add(this.tvwMain);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(100, 100);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            this.pnlGraphScale.ResumeLayout(false);
            this.pnlGraphOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numIntervalBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numScrollInterval)).EndInit();
            this.panel1.ResumeLayout(false);
            this.pnlStopwatch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udSWFontSize)).EndInit();
            this.pnlAppearance.ResumeLayout(false);
            this.pnlAppearColours.ResumeLayout(false);
            this.pnlAppearTrans.ResumeLayout(false);
            this.pnlGraphInfoPane.ResumeLayout(false);
            this.pnlWebProxy.ResumeLayout(false);
            this.pnlAdapters.ResumeLayout(false);
            this.pnlStartUp.ResumeLayout(false);
            this.pnlAudioTicker.ResumeLayout(false);
            this.pnlAudioVolume.ResumeLayout(false);
            this.pnlAudioTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numAudioTimeSeconds)).EndInit();
            this.pnlBackups.ResumeLayout(false);
            this.pnlServer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numWebTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWebStatsRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWebGraphRefresh)).EndInit();
            this.pnlTrayIcon.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.pnlGraph.ResumeLayout(false);
            this.pnlReadout.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

	}
}
