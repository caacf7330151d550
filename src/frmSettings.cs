/*
 * Settings window: the constructor fills every caption, tooltip and list from Helper text keys,
 * builds the page tree and attaches the main button handlers, and each tree node or link brings
 * one page panel to the front. The fields are checked together by doValidation, which stops at the
 * first bad value and moves to the page holding it. The audio controls route through
 * applyAudioTickerStatusToGUI, the backup radios rebuild the backups page through
 * refreshBackupGUI, and backup or restore calls Helper and then reloads what changed, including
 * the main form and this window. The proxy test runs the version check with the page's unsaved
 * proxy fields and passes its answer back to the window's thread with BeginInvoke.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Microsoft.Win32;

namespace BitMeter2
{
	public partial class frmSettings : frmBaseForm
	{
		
		/// <summary>
		/// Page panels and tree nodes share one index, a SettingsNodes value cast to int, and
		/// showPanelAndSelectNode reads both arrays at that index. The constructor only allocates
		/// them, so every entry is null until set, and an index of 16 or more throws
		/// IndexOutOfRangeException.
		/// </summary>
		private Panel[] panels = new Panel[16];
		/// <summary>
		/// Matches panels one for one: nodes[i] is the tree entry that shows panels[i].
		/// </summary>
		private TreeNode[] nodes = new TreeNode[16];
		/// <summary>
		/// Built with Helper.subStrings from a pattern and the text key for "none", in the same way
		/// as the unit captions in the constructor.
		/// </summary>
		private string NO_SCHEME = Helper.subStrings("<*>", "frmSettings.none");

		// Indices of the web colours in lstColours (0-8 are the window colours, 9 and 16 are used
		// as plain numbers).
		private const int COL_WDLF_INDX = 10;
		private const int COL_WOLB_INDX = 11;
		private const int COL_WOLF_INDX = 12;
		private const int COL_WULB_INDX = 13;
		private const int COL_WULF_INDX = 14;
		private const int COL_WMB_INDX = 15;
		private const int COL_WGB_INDX = 17;
		private const int COL_WGF_INDX = 18;
		private const int COL_WBK_INDX = 19;

		/// <summary>
		/// Main window, used by restore to reload history and reapply settings; it has to be set
		/// before a history or settings restore runs, or the NullReferenceException is caught and
		/// shown by restore.
		/// </summary>
		internal frmMain parentForm;
		/// <summary>
		/// Created in the constructor with its Changed event already subscribed, so the handler is
		/// in place before the window is loaded.
		/// </summary>
		private ColourScheme colourScheme;
		private AppSettings settings;
		private int selectedNodeIndex;
		private bool updatingComboValue;
		/// <summary>
		/// Read by applyAudioTickerStatusToGUI as its re-entry guard.
		/// </summary>
		private bool inApplyAudioTickerStatusToGUI;

		/// <summary>
		/// Holds the designer components; Dispose releases them when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Designer-created controls. Most of their captions are replaced in the constructor after
		/// InitializeComponent, so the text set in the designer is not what is displayed.
		/// </summary>
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button btnConnHelp;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClearHistory;
		private System.Windows.Forms.PictureBox picBackupFolder;
		private System.Windows.Forms.Button btnEditColour;
		private System.Windows.Forms.Button btnReadoutTextColour;
		private System.Windows.Forms.Button btnReadoutBackColour;
		/// <summary>
		/// Page tree; selecting a node raises AfterSelect, which brings the node's panel forward.
		/// </summary>
		private System.Windows.Forms.TreeView tvwMain;
		private System.Windows.Forms.Panel pnlGraphScale;
		private System.Windows.Forms.Label lblSurgeProtection;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtSurgeMinimum;
		private System.Windows.Forms.CheckBox chkEnableSurgeProtection;
		private System.Windows.Forms.CheckBox chkGraphScaleShowMax;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkAutoAdjustScale;
		private System.Windows.Forms.CheckBox chkAddBuffer;
		private System.Windows.Forms.TextBox txtMaxValue;
		private System.Windows.Forms.Panel pnlGraphOptions;
		private System.Windows.Forms.CheckBox chkDrawFatLines;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.NumericUpDown numIntervalBars;
		private System.Windows.Forms.CheckBox chkShowIntervalBars;
		private System.Windows.Forms.CheckBox chkUseOverlapColour;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.NumericUpDown numScrollInterval;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton rdbMBits;
		private System.Windows.Forms.RadioButton rdbMBytes;
		private System.Windows.Forms.RadioButton rdbBits;
		private System.Windows.Forms.RadioButton rdbBytes;
		private System.Windows.Forms.RadioButton rdbLine;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.RadioButton rdbBar;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Panel pnlStopwatch;
		private System.Windows.Forms.Button btnSWSelectNone;
		private System.Windows.Forms.Button btnSWSelectAll;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.CheckBox chkSWShowULMin;
		private System.Windows.Forms.CheckBox chkSWShowULMax;
		private System.Windows.Forms.CheckBox chkSWShowDLMin;
		private System.Windows.Forms.CheckBox chkSWShowDLMax;
		private System.Windows.Forms.CheckBox chkSWShowCombTotal;
		private System.Windows.Forms.CheckBox chkSWShowULAvg;
		private System.Windows.Forms.CheckBox chkSWShowDLAvg;
		private System.Windows.Forms.CheckBox chkSWShowULTotal;
		private System.Windows.Forms.CheckBox chkSWShowDLTotal;
		private System.Windows.Forms.CheckBox chkSWShowMillis;
		private System.Windows.Forms.CheckBox chkSWShowTime;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.CheckBox chkSWAlwaysRun;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.NumericUpDown udSWFontSize;
		private System.Windows.Forms.Panel pnlAppearance;
		private System.Windows.Forms.LinkLabel lnkAppearReadout;
		private System.Windows.Forms.LinkLabel lnkAppearTrayIcon;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.LinkLabel lnkAppearTrans;
		private System.Windows.Forms.LinkLabel lnlAppearColours;
		private System.Windows.Forms.Panel pnlAppearColours;
		private System.Windows.Forms.Label lblSelectedColour;
		private System.Windows.Forms.Label lblColourOptDescription;
		private System.Windows.Forms.Label lblColourDescription;
		private System.Windows.Forms.CheckedListBox lstColourOptions;
		private System.Windows.Forms.ListBox lstColours;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ComboBox cmbSchemes;
		private System.Windows.Forms.Panel pnlAppearTrans;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.ComboBox cmbTransparency;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel pnlGraphInfoPane;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.ComboBox cmbInfoPaneTrans;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.CheckBox chkInfoPaneStats;
		private System.Windows.Forms.CheckBox chkInfoPane;
		private System.Windows.Forms.Panel pnlWebProxy;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.CheckBox chkUseProxy;
		private System.Windows.Forms.TextBox txtProxyPass;
		private System.Windows.Forms.TextBox txtProxyUser;
		private System.Windows.Forms.TextBox txtProxyUrl;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Panel pnlAdapters;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label lblSpeed;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label lblMACAddress;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Lists the network adapters; lblDescription, lblMACAddress, lblType and lblSpeed show the
		/// details of the chosen one.
		/// </summary>
		private System.Windows.Forms.ListView lvwAdapters;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Panel pnlStartUp;
		private System.Windows.Forms.CheckBox chkEnsureOnScreen;
		private System.Windows.Forms.CheckBox chkAlwaysRunStopwatch;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.RadioButton rdbCurrUserStartup;
		private System.Windows.Forms.RadioButton rdbAllUsersStartup;
		private System.Windows.Forms.CheckBox chkStartInTray;
		private System.Windows.Forms.CheckBox chkAutoVersionCheck;
		private System.Windows.Forms.CheckBox chkRunAtStartUp;
		private System.Windows.Forms.Panel pnlAudioTicker;
		private System.Windows.Forms.Panel pnlAudioVolume;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.ComboBox cmbAudioVolumeDirection;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.TextBox txtAudioVolumeSize;
		private System.Windows.Forms.Label label62;
		private System.Windows.Forms.Panel pnlAudioTime;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.ComboBox cmbAudioTimeDirection;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.TextBox txtAudioTimeFastBeepLimit;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.TextBox txtAudioTimeSlowBeepLimit;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.NumericUpDown numAudioTimeSeconds;
		private System.Windows.Forms.RadioButton rdbAudioByVolume;
		private System.Windows.Forms.RadioButton rdbAudioByTime;
		private System.Windows.Forms.CheckBox chkEnableAudioTicker;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label52;
		/// <summary>
		/// Designer error indicator for field checks.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Panel pnlBackups;
		private System.Windows.Forms.Label lblBackupFolder;
		private System.Windows.Forms.RadioButton rdbBackupManual;
		private System.Windows.Forms.RadioButton rdbBackupAuto;
		private System.Windows.Forms.RadioButton rdbBackupNone;
		private System.Windows.Forms.LinkLabel lnkRestoreAll;
		private System.Windows.Forms.LinkLabel lnkBackupAll;
		private System.Windows.Forms.LinkLabel lnkAlertsRestore;
		private System.Windows.Forms.LinkLabel lnkAlertsBackup;
		private System.Windows.Forms.PictureBox picGotAlerts;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.LinkLabel lnkSettingsRestore;
		private System.Windows.Forms.LinkLabel lnkSettingsBackup;
		private System.Windows.Forms.PictureBox picGotSettings;
		private System.Windows.Forms.Label label67;
		private System.Windows.Forms.LinkLabel lnkHistoryRestore;
		private System.Windows.Forms.LinkLabel lnkHistoryBackup;
		private System.Windows.Forms.PictureBox picGotHistory;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.Panel pnlServer;
		private System.Windows.Forms.Label label79;
		private System.Windows.Forms.NumericUpDown numWebTimeout;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.Label label77;
		private System.Windows.Forms.NumericUpDown numWebStatsRefresh;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.Label label76;
		private System.Windows.Forms.NumericUpDown numWebGraphRefresh;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.LinkLabel lnkOpenBrowser;
		private System.Windows.Forms.LinkLabel lnkServerLog;
		private System.Windows.Forms.CheckBox chkServerLogging;
		private System.Windows.Forms.TextBox txtServerIPFilter;
		private System.Windows.Forms.Label label72;
		private System.Windows.Forms.TextBox txtServerPort;
		private System.Windows.Forms.Label label71;
		private System.Windows.Forms.CheckBox chkRunServer;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.Panel pnlTrayIcon;
		private System.Windows.Forms.RadioButton rdbIconClickBringToFront;
		private System.Windows.Forms.RadioButton rdbIconClickToggle;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.RadioButton rdbIconSet2;
		private System.Windows.Forms.RadioButton rdbIconSet1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkIconShowTodaysTotals;
		private System.Windows.Forms.CheckBox chkIconCurrentSpeed;
		private System.Windows.Forms.Label label73;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.Panel pnlGraph;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.LinkLabel lnkInfoPane;
		private System.Windows.Forms.LinkLabel lnkOptions;
		private System.Windows.Forms.LinkLabel lnkGraphScale;
		private System.Windows.Forms.Panel pnlReadout;
		private System.Windows.Forms.Label lblReadoutBackColour;
		private System.Windows.Forms.Label lblReadoutTextColour;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox chkReadoutBorder;
		private System.Windows.Forms.CheckBox chkTextInReadout;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton rdbFontLarge;
		private System.Windows.Forms.RadioButton rdbFontMedium;
		private System.Windows.Forms.RadioButton rdbFontSmall;
		private System.Windows.Forms.CheckBox chkShowReadout;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;

		/// <summary>
		/// Sets up the window in a fixed order: designer controls first, then all texts, the page
		/// tree, list contents, handlers, and finally the colour scheme object.
		/// </summary>
		public frmSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent, which creates these buttons; before it the fields
			// are null.
			btnOK.Text = Helper.getString("main.ok");
			btnCancel.Text = Helper.getString("main.cancel");
			btnApply.Text = Helper.getString("main.apply");
			
			// btnClearHistory gets the proxy tooltip key because its handler empties the proxy
			// fields.
			toolTip1.SetToolTip(btnConnHelp, Helper.getString("frmSettings.valuehelp"));
			toolTip1.SetToolTip(btnDelete, Helper.getString("frmSettings.delselcolschm"));
			toolTip1.SetToolTip(btnSave, Helper.getString("frmSettings.savecurrschm"));
			toolTip1.SetToolTip(btnClearHistory, Helper.getString("frmSettings.delproxyinfo"));
			toolTip1.SetToolTip(picBackupFolder, Helper.getString("frmSettings.clicktoopen"));
			toolTip1.SetToolTip(btnEditColour, Helper.getString("frmSettings.editselcol"));
			toolTip1.SetToolTip(btnReadoutTextColour, Helper.getString("frmSettings.editselcol"));
			toolTip1.SetToolTip(btnReadoutBackColour, Helper.getString("frmSettings.editselcol"));

			// The tree has seven top-level entries: the graph entry carries three children (scale,
			// options, info pane) and the appearance entry two (colours, transparency).
			tvwMain.Nodes.AddRange(
				new TreeNode[] {
					new TreeNode(Helper.getString("frmSettings.graph"), new TreeNode[] {
																						new TreeNode(Helper.getString("frmSettings.scale")),
																						new TreeNode(Helper.getString("frmSettings.options")),
																						new TreeNode(Helper.getString("frmSettings.infopane"))}),
					new TreeNode(Helper.getString("frmSettings.stopwatch")),
					new TreeNode(Helper.getString("frmSettings.appearance"), new TreeNode[] {
																						new TreeNode(Helper.getString("frmSettings.colours")),
																						new TreeNode(Helper.getString("main.transparency"))}),
					new TreeNode(Helper.getString("frmSettings.startup")),
					new TreeNode(Helper.getString("frmSettings.webproxy")),
					new TreeNode(Helper.getString("frmSettings.adapters")),
					new TreeNode(Helper.getString("frmSettings.webserver"))}

				);
			// Graph scale page captions.
			chkGraphScaleShowMax.Text = Helper.getString("frmSettings.showgraphmax");
			label32.Text = Helper.getString("frmSettings.scaleexpln");
			label33.Text = Helper.getString("frmSettings.scalesettings");
			label27.Text = Helper.getString("frmSettings.graphmax");
			label26.Text = Helper.getString("frmSettings.connhelper");
			label4.Text = Helper.getString("frmSettings.bps");
			chkAutoAdjustScale.Text = Helper.getString("frmSettings.autoadjustscale");
			chkAddBuffer.Text = Helper.getString("frmSettings.add10percent");
			chkDrawFatLines.Text = Helper.getString("frmSettings.fatlines");
			label63.Text = Helper.getString("units.second.plural");
			chkShowIntervalBars.Text = Helper.getString("frmSettings.showintbars");
			
			chkUseOverlapColour.Text = Helper.getString("frmSettings.useoverlapcol");
			label24.Text = Helper.getString("frmSettings.graphoptsettings");
			label44.Text = Helper.getString("frmSettings.graphoptexpl");

			label16.Text = Helper.getString("units.second.plural");
			label2.Text = Helper.getString("frmSettings.scrollint");
			// Each unit caption comes from a pattern with four '*' marks followed by four keys:
			// the long name of the unit per second and, in brackets, its short form.
			rdbMBits.Text = Helper.subStrings("*/* [*/*]","units.megabit.plural","units.second.abbrev" ,"units.megabit.abbrev","units.second.abbrev.letter");
			rdbMBytes.Text = Helper.subStrings("*/* [*/*]","units.megabyte.plural","units.second.abbrev" ,"units.megabyte.abbrev","units.second.abbrev.letter");
			rdbBits.Text = Helper.subStrings("*/* [*/*]","units.kilobit.plural","units.second.abbrev" ,"units.kilobit.abbrev","units.second.abbrev.letter");
			rdbBytes.Text = Helper.subStrings("*/* [*/*]","units.kilobyte.plural","units.second.abbrev" ,"units.kilobyte.abbrev","units.second.abbrev.letter");
			rdbLine.Text = Helper.getString("frmSettings.linegrzph");
			label13.Text = Helper.getString("frmSettings.graphtype");
			rdbBar.Text = Helper.getString("frmSettings.bargraph");
			label10.Text = Helper.getString("frmSettings.units");

			// Stopwatch page captions; the select none and all buttons call setStopwatchFields.
			btnSWSelectNone.Text = Helper.getString("frmSettings.none");
			btnSWSelectAll.Text = Helper.getString("frmSettings.all");
			chkSWShowULMin.Text = Helper.getString("main.ulmin");
			chkSWShowULMax.Text = Helper.getString("main.ulmax");
			chkSWShowDLMin.Text = Helper.getString("main.dlmin");
			chkSWShowDLMax.Text = Helper.getString("main.dlmax");
			chkSWShowCombTotal.Text = Helper.getString("main.combinedtotal");
			chkSWShowULAvg.Text = Helper.getString("frmSettings.ulavg");
			chkSWShowDLAvg.Text = Helper.getString("frmSettings.dlavg");
			chkSWShowULTotal.Text = Helper.getString("frmSettings.ultotal");
			chkSWShowDLTotal.Text = Helper.getString("frmSettings.dltotal");
			chkSWShowMillis.Text = Helper.getString("frmSettings.showmillis");
			chkSWShowTime.Text = Helper.getString("main.time");

			label36.Text = Helper.getString("frmSettings.swsettings");
			label35.Text = Helper.getString("frmSettings.swexpl");
			chkSWAlwaysRun.Text = Helper.getString("frmSettings.swonstart");

			label19.Text = Helper.getString("frmSettings.fontsize");
			lnkAppearReadout.Text = Helper.getString("main.readout.area");
			lnkAppearTrayIcon.Text = Helper.getString("frmSettings.trayicon");
			label37.Text = Helper.getString("frmSettings.appearsettings");
			label38.Text = Helper.getString("frmSettings.appearexpl");
			lnkAppearTrans.Text = Helper.getString("main.transparency");
			lnlAppearColours.Text = Helper.getString("frmSettings.colours");
			// Three checkable colour options: graph border, readout border and fading the
			// background.
			lstColourOptions.Items.AddRange(new object[] { Helper.getString("frmSettings.graphborder"), 
																Helper.getString("main.readout.border"), 
																Helper.getString("frmSettings.fadebg")});

			// Eight colour entries added in order, so a selection index here is positional: 0 is
			// download and 7 the graph background fade.
			lstColours.Items.AddRange(new object[] { 
														Helper.getString("main.download"),
														Helper.getString("frmSettings.overlap"),
														Helper.getString("main.upload"),
														Helper.getString("frmSettings.infotext"),
														Helper.getString("frmSettings.readouttext"),
														Helper.getString("main.readout.bg"),
														Helper.getString("frmSettings.graphbg"),
														Helper.getString("frmSettings.graphbgfade")
													 });

			label28.Text = Helper.getString("frmSettings.coloursets");
			label39.Text = Helper.getString("frmSettings.coloutsetsexpl");
			label18.Text = Helper.getString("frmSettings.openscheme");

			label45.Text = Helper.getString("frmSettings.transsets");
			label46.Text = Helper.getString("frmSettings.transsetsexpl");
			// Cleared first so only this list remains; index 0 is opaque and index n shows n times
			// ten percent, for example index 3 shows "30%".
			cmbTransparency.Items.Clear();
			cmbTransparency.Items.AddRange(new object[] {
															Helper.getString("main.opaque"),
															"10%",
															"20%",
															"30%",
															"40%",
															"50%",
															"60%", 
															"70%", 
															"80%", 
															"90%"
														});

			label6.Text = Helper.getString("main.transparency");

			label31.Text = Helper.getString("frmSettings.infopaneexpl");
			label30.Text = Helper.getString("frmSettings.infopanesets");
			// The info pane transparency list has the same ten entries and the same index meaning
			// as the window one.
			cmbInfoPaneTrans.Items.Clear();
			cmbInfoPaneTrans.Items.AddRange(new object[] {
															Helper.getString("main.opaque"),
															"10%",
															"20%",
															"30%",
															"40%",
															"50%",
															"60%", 
															"70%", 
															"80%", 
															"90%"
														});

			label29.Text = Helper.getString("main.transparency");
			chkInfoPaneStats.Text = Helper.getString("frmSettings.infopaneonstats");
			chkInfoPane.Text = Helper.getString("frmSettings.infopaneonmain");
	
			// Web proxy page captions; the test button uses the proxy fields as typed.
			label47.Text = Helper.getString("frmSettings.webproxysets");
			label48.Text = Helper.getString("frmSettings.webproxyexpl");
			btnTest.Text = Helper.getString("frmSettings.testweb");
			chkUseProxy.Text = Helper.getString("frmSettings.useproxy");
			label23.Text = Helper.getString("frmSettings.password");
			label22.Text = Helper.getString("frmSettings.username");
			label21.Text = Helper.getString("frmSettings.proxyserver");

			// Adapter page captions; columnHeader2 reuses the description text.
			label40.Text = Helper.getString("frmSettings.adaptersets");
			label41.Text = Helper.getString("frmSettings.selectadapter");
			label14.Text = Helper.getString("frmSettings.speed");
			label12.Text = Helper.getString("frmSettings.type");
			label11.Text = Helper.getString("frmSettings.address");
			label8.Text = Helper.getString("frmSettings.description");
			columnHeader2.Text = Helper.getString("frmSettings.description"); 
			chkEnsureOnScreen.Text = Helper.getString("frmSettings.checkscreenboundary");

			// Second "always run" box on the startup page, kept equal to the stopwatch page one by
			// their handlers.
			chkAlwaysRunStopwatch.Text = Helper.getString("frmSettings.swonstart");

			label25.Text = Helper.getString("frmSettings.startsetsexpl");
			label34.Text = Helper.getString("frmSettings.startsets");
			rdbCurrUserStartup.Text = Helper.getString("frmSettings.currentuser");
			rdbAllUsersStartup.Text = Helper.getString("frmSettings.allusers");
			chkStartInTray.Text = Helper.getString("frmSettings.startintray");
			chkAutoVersionCheck.Text = Helper.getString("frmSettings.newverscheck");
			chkRunAtStartUp.Text = Helper.getString("frmSettings.startwithwin");

			label60.Text = Helper.getString("frmSettings.transtomonitor");
			// Direction list for notifications by volume: 0 download, 1 upload, 2 combined.
			cmbAudioVolumeDirection.Items.Clear();
			cmbAudioVolumeDirection.Items.AddRange(new object[] {
														Helper.getString("main.download"),
														Helper.getString("main.upload"),
														Helper.getString("frmSettings.combined") });
			label61.Text = Helper.getString("frmSettings.kbtrans");

			label62.Text = Helper.getString("frmSettings.notifyeachtime");
			label59.Text = Helper.getString("frmSettings.transtomonitor");
			// Notifications by time use the same three directions at the same indexes.
			cmbAudioTimeDirection.Items.Clear();
			cmbAudioTimeDirection.Items.AddRange(new object[] {
														Helper.getString("main.download"),
														Helper.getString("main.upload"),
														Helper.getString("frmSettings.combined") });
			label57.Text = Helper.getString("frmSettings.kbtrans");
			label58.Text = Helper.getString("frmSettings.fastbeepifmorethan");
			label56.Text = Helper.getString("frmSettings.kbtrans");
			label55.Text = Helper.getString("frmSettings.slowbeepiflessthan");
			label54.Text = Helper.getString("units.second.plural");
			label53.Text = Helper.getString("frmSettings.notifyevery");
			rdbAudioByVolume.Text = Helper.getString("frmSettings.notifyaftervol");
			rdbAudioByTime.Text = Helper.getString("frmSettings.notifyeach");

			chkEnableAudioTicker.Text = Helper.getString("frmSettings.enableaudio");
			label20.Text = Helper.getString("frmSettings.audiosets");
			label52.Text = Helper.getString("frmSettings.audiosetsexpl");

			// Backup page captions; the three backup mode radios control what refreshBackupGUI
			// enables.
			rdbBackupManual.Text = Helper.getString("frmSettings.manualbackups");
			rdbBackupAuto.Text = Helper.getString("frmSettings.autobackups");
			rdbBackupNone.Text = Helper.getString("frmSettings.nobackups");
			lnkRestoreAll.Text = Helper.getString("frmSettings.restoreall");
			lnkBackupAll.Text = Helper.getString("frmSettings.backupall");

			// The history, settings and alerts rows share the same restore and backup captions.
			lnkAlertsRestore.Text = Helper.getString("frmSettings.restore");
			lnkAlertsBackup.Text = Helper.getString("frmSettings.backupnow");
			label68.Text = Helper.getString("frmSettings.alertsfile");
			lnkSettingsRestore.Text = Helper.getString("frmSettings.restore");
			lnkSettingsBackup.Text = Helper.getString("frmSettings.backupnow"); 
			label67.Text = Helper.getString("frmSettings.setsfile");
			lnkHistoryRestore.Text = Helper.getString("frmSettings.restore");
			lnkHistoryBackup.Text = Helper.getString("frmSettings.backupnow"); 
			label66.Text = Helper.getString("frmSettings.historyfile");

			label64.Text = Helper.getString("frmSettings.backupsets");
			label65.Text = Helper.getString("frmSettings.backupsetsexpl");

			// Web server page captions; each refresh and timeout box gets a seconds label.
			label79.Text = Helper.getString("units.second.abbrev");
			label80.Text = Helper.getString("frmSettings.timeout");
			label77.Text = Helper.getString("units.second.abbrev");
			label78.Text = Helper.getString("frmSettings.statsrefresh");
			label76.Text = Helper.getString("units.second.abbrev");
			label75.Text = Helper.getString("frmSettings.graphrefresh");
			lnkOpenBrowser.Text = Helper.getString("frmSettings.openinbrowser");
			lnkServerLog.Text = Helper.getString("frmSettings.viewlog");
			chkServerLogging.Text = Helper.getString("frmSettings.logwstraffic");
			label72.Text = Helper.getString("frmSettings.ipfilter");
			label71.Text = Helper.getString("frmSettings.port");
			chkRunServer.Text = Helper.getString("frmSettings.runws");
			label69.Text = Helper.getString("frmSettings.wssets");
			label70.Text = Helper.getString("frmSettings.wssetsexpl");

			// Tray icon page captions.
			rdbIconClickBringToFront.Text = Helper.getString("frmSettings.clickbringtofront");
			rdbIconClickToggle.Text = Helper.getString("frmSettings.clicktoggle");
			groupBox2.Text = Helper.getString("frmSettings.iconset");
			rdbIconSet2.Text = Helper.getString("frmSettings.alticonset");
			rdbIconSet1.Text = Helper.getString("frmSettings.deficonset");
			groupBox1.Text = Helper.getString("frmSettings.captioninfo");
			chkIconShowTodaysTotals.Text = Helper.getString("frmSettings.showtodaystotals");
			chkIconCurrentSpeed.Text = Helper.getString("frmSettings.showcurrspeed");
			label73.Text = Helper.getString("frmSettings.trayiconsets");
			label74.Text = Helper.getString("frmSettings.trayiconsetsexpl");

			label42.Text = Helper.getString("frmSettings.graphsets");
			label43.Text = Helper.getString("frmSettings.graphsetsexpl");

			lnkInfoPane.Text = Helper.getString("frmSettings.infopane");
			lnkOptions.Text = Helper.getString("frmSettings.options");
			lnkGraphScale.Text = Helper.getString("frmSettings.scale");

			// Readout page captions.
			label7.Text = Helper.getString("frmSettings.rdbgcolour");
			label5.Text = Helper.getString("frmSettings.rdtextcolour");
			chkReadoutBorder.Text = Helper.getString("frmSettings.showrdborder");
			chkTextInReadout.Text = Helper.getString("frmSettings.showdlulinrd");
			groupBox3.Text = Helper.getString("frmSettings.rdfontsize");
			rdbFontLarge.Text = Helper.getString("frmSettings.large");
			rdbFontMedium.Text = Helper.getString("frmSettings.medium");
			rdbFontSmall.Text = Helper.getString("frmSettings.small");
			chkShowReadout.Text = Helper.getString("frmSettings.displayrd");
			label1.Text = Helper.getString("frmSettings.rdsets");
			label3.Text = Helper.getString("frmSettings.rdsetsexpl");

			// Window title.
			Text = Helper.getString("frmSettings.settings");

			label9.Text = Helper.getString("frmSettings.bps");
			lblSurgeProtection.Text = Helper.getString("frmSettings.surgeprotection");
			chkEnableSurgeProtection.Text = Helper.getString("frmSettings.enablesurge");

			// Handlers attached in code; adding the same handler again would run it twice for each
			// event.
			chkAutoAdjustScale.CheckedChanged += new System.EventHandler(chkAutoAdjustScale_CheckedChanged);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Click += new EventHandler(btnCancel_Click);
			btnApply.Click += new EventHandler(btnApply_Click);
			btnConnHelp.Click += new EventHandler(btnConnHelp_Click);
			cmbSchemes.SelectedIndexChanged += new EventHandler(cmbSchemes_SelectedIndexChanged);
			btnSave.Click += new EventHandler(btnSave_Click);
			btnDelete.Click += new EventHandler(btnDelete_Click);
			btnClearHistory.Click += new EventHandler(btnClearHistory_Click);

			// Created here, so the colour scheme exists before any load code reads it or raises
			// Changed.
			colourScheme = new ColourScheme();
			colourScheme.Changed += new ColourScheme.OnChangedHandler(colourScheme_Changed);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose; the base call runs in both
			// cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
    
		//------------------------------------------------
		private void showPanelAndSelectNode( int nodeIndex ) {
			// Selecting the node raises AfterSelect, which shows its panel; showPanel is called
			// as well for the case where the node is already the selected one.
			showPanel( panels[ nodeIndex ] );
			// nodeIndex is a SettingsNodes value cast to int; both arrays need an entry at that
			// index.
			tvwMain.SelectedNode = nodes[ nodeIndex ];
		}

		//------------------------------------------------
		private bool doValidation() {
			// Each check names the page of its field, which is shown after the message so the
			// user lands on the field to correct.
			if ( !isValidOnPage( txtMaxValue, SettingsNodes.GRAPH_SCALE ) || !isValidOnPage( txtSurgeMinimum, SettingsNodes.GRAPH_SCALE ) ) {
				return false;
			}
			// The interval is checked only while interval bars are on; with the box unchecked any
			// value passes.
			if ( chkShowIntervalBars.Checked && numIntervalBars.Value < AppSettings.MIN_GRAPH_DELIM_INTERVAL ) {
				// The message is shown before the page changes, then the options page comes
				// forward.
				Helper.ShowErrMsg( GRAPH_INTEVAL_ERR );
				showPanelAndSelectNode( (int) SettingsNodes.GRAPH_OPTIONS );
				return false;
			}
			// The port is checked last; only the first failing check brings its page forward,
			// because each failure returns at once.
			return isValidOnPage( txtServerPort, SettingsNodes.WEB_SERVER );
		}

		//------------------------------------------------
		private bool isValidOnPage( TextBox txtBox, SettingsNodes page ) {
			// Receives the parsed value, but only the true or false answer is used here.
			long amount = 0;
			if ( Helper.IsValidField( txtBox, Helper.ValidationType.GREATER_THAN_ZERO, ref amount ) ) {
				return true;
			}
			// The page comes forward before Focus, since a control on a hidden panel cannot take
			// focus.
			showPanelAndSelectNode( (int) page );
			txtBox.Focus();
			return false;
		}

		//------------------------------------------------
		private void setStartupOptionEnabled( bool enabled ) {
			// The scope choice, current user or all users, only matters while run at start-up is
			// checked.
			rdbCurrUserStartup.Enabled = enabled;
			rdbAllUsersStartup.Enabled = enabled;
		}

		//------------------------------------------------
		private void updateProxyGUIFields() {
			// Disabling keeps the typed text, so switching the proxy off and on again brings the
			// same values back.
			txtProxyUrl.Enabled  = chkUseProxy.Checked;
			txtProxyUser.Enabled = chkUseProxy.Checked;
			txtProxyPass.Enabled = chkUseProxy.Checked;
		}

		private void chkUseProxy_CheckedChanged( object sender, EventArgs e ) {
			updateProxyGUIFields();
		}

		private void chkSWShowTime_CheckedChanged( object sender, EventArgs e ) {
			// Milliseconds are part of the time display.
			chkSWShowMillis.Enabled = chkSWShowTime.Checked;
		}

		private void lnkGraphScale_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			// These links on the graph page jump to its three child pages.
			showPanelAndSelectNode( (int) SettingsNodes.GRAPH_SCALE );
		}

		private void lnkOptions_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			showPanelAndSelectNode( (int) SettingsNodes.GRAPH_OPTIONS );
		}

		private void lnkInfoPane_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			showPanelAndSelectNode( (int) SettingsNodes.GRAPH_INFOPANE );
		}

		private void tvwMain_AfterSelect( object sender, TreeViewEventArgs e ) {
			// A Tag that is not a Panel throws InvalidCastException, which is shown as a message
			// instead of escaping the event.
			try {
				// Each node carries its panel in Tag (initNodes).
				showPanel( (Panel) e.Node.Tag );
			}
			catch( Exception ex ) {
				Helper.ShowErrMsg( ex );
			}
		}

		private void tvwMain_BeforeSelect( object sender, TreeViewCancelEventArgs e ) {
			// Every page may be left at any time: the fields are checked together on OK or Apply.
		}

		private void chkShowIntervalBars_CheckedChanged( object sender, EventArgs e ) {
			// The interval box is usable only while the bars are switched on, which matches the
			// check in doValidation.
			numIntervalBars.Enabled = chkShowIntervalBars.Checked;
		}

		private void btnSWSelectNone_Click( object sender, EventArgs e ) {
			setStopwatchFields( false );
		}

		private void btnSWSelectAll_Click( object sender, EventArgs e ) {
			setStopwatchFields( true );
		}

		//------------------------------------------------
		private void setStopwatchFields( bool show ) {
			// All eleven boxes are set, milliseconds included, so "none" also unchecks it even
			// where the time box disables it.
			chkSWShowTime.Checked      = show;
			chkSWShowMillis.Checked    = show;
			chkSWShowDLTotal.Checked   = show;
			chkSWShowULTotal.Checked   = show;
			chkSWShowCombTotal.Checked = show;
			chkSWShowDLAvg.Checked     = show;
			chkSWShowULAvg.Checked     = show;
			chkSWShowDLMax.Checked     = show;
			chkSWShowDLMin.Checked     = show;
			chkSWShowULMax.Checked     = show;
			chkSWShowULMin.Checked     = show;
		}

		// The stopwatch page and the startup page each have an "always run" box for the same
		// setting; each keeps the other equal (setting an equal value raises no second event).
		private void chkSWAlwaysRun_CheckedChanged( object sender, EventArgs e ) {
			// Setting Checked to the value it already has raises no event, so the two handlers do
			// not loop.
			chkAlwaysRunStopwatch.Checked = chkSWAlwaysRun.Checked;
		}

		private void chkAlwaysRunStopwatch_CheckedChanged( object sender, EventArgs e ) {
			chkSWAlwaysRun.Checked = chkAlwaysRunStopwatch.Checked;
		}

		private void lnkAppearTrayIcon_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			showPanelAndSelectNode( (int) SettingsNodes.TRAY_ICON );
		}

		private void lnkAppearTrans_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			showPanelAndSelectNode( (int) SettingsNodes.APPEARANCE_TRANS );
		}

		private void lnlAppearColours_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			showPanelAndSelectNode( (int) SettingsNodes.APPEARANCE_COLOURS );
		}

		private void chkRunAtStartUp_CheckedChanged( object sender, EventArgs e ) {
			setStartupOptionEnabled( chkRunAtStartUp.Checked );
		}

		// The three audio handlers pass the state the controls now ask for to
		// applyAudioTickerStatusToGUI; its re-entry guard ignores the events it raises itself.
		private void rdbAudioByVolume_CheckedChanged( object sender, EventArgs e ) {
			// Changing the choice raises CheckedChanged on both radios, one losing and one gaining
			// the check; the test makes only the newly checked one act.
			if ( rdbAudioByVolume.Checked ) {
				applyAudioTickerStatusToGUI( AppSettings.AudioTickerTypeEnum.Volume );
			}
		}

		private void rdbAudioByTime_CheckedChanged( object sender, EventArgs e ) {
			if ( rdbAudioByTime.Checked ) {
				applyAudioTickerStatusToGUI( AppSettings.AudioTickerTypeEnum.Time );
			}
		}

		private void chkEnableAudioTicker_CheckedChanged( object sender, EventArgs e ) {
			// Switching the ticker on starts with notifications by time unless by volume was
			// chosen.
			if ( !chkEnableAudioTicker.Checked ) {
				// For example, ticking the box with the volume radio checked gives Volume; with
				// neither radio checked it gives Time.
				applyAudioTickerStatusToGUI( AppSettings.AudioTickerTypeEnum.None );
			}
			else if ( rdbAudioByVolume.Checked ) {
				applyAudioTickerStatusToGUI( AppSettings.AudioTickerTypeEnum.Volume );
			}
			else {
				applyAudioTickerStatusToGUI( AppSettings.AudioTickerTypeEnum.Time );
			}
		}

		//------------------------------------------------
		private void refreshBackupGUI() {
			// The mode decides which backup set is examined: manual copies when manual is checked,
			// automatic ones otherwise.
			bool manual      = rdbBackupManual.Checked;
			// One lookup for each data file kind; the results feed both the indicators and the
			// restore links.
			bool gotHistory  = Helper.gotBackups( Helper.DataFileFlags.History, manual );
			bool gotSettings = Helper.gotBackups( Helper.DataFileFlags.Settings, manual );
			bool gotAlerts   = Helper.gotBackups( Helper.DataFileFlags.Alerts, manual );

			// Green where the backup file exists, red where it does not.
			picGotHistory.BackColor  = gotHistory ? System.Drawing.Color.LimeGreen : System.Drawing.Color.Red;
			picGotSettings.BackColor = gotSettings ? System.Drawing.Color.LimeGreen : System.Drawing.Color.Red;
			picGotAlerts.BackColor   = gotAlerts ? System.Drawing.Color.LimeGreen : System.Drawing.Color.Red;

			// Backing up by hand is offered for both kinds of backup. Restoring is offered for
			// manual backups only: those are the copies AppSettings.getSettings(true) and
			// Alert.getAlerts(true) read back, and an automatic backup is rewritten on every save.
			bool canBackup = !rdbBackupNone.Checked;
			// For example, with automatic backups chosen the four backup links are on and every
			// restore link is off, whatever files exist.
			lnkHistoryBackup.Enabled  = canBackup;
			lnkSettingsBackup.Enabled = canBackup;
			lnkAlertsBackup.Enabled   = canBackup;
			lnkBackupAll.Enabled      = canBackup;

			lnkHistoryRestore.Enabled  = manual && gotHistory;
			lnkSettingsRestore.Enabled = manual && gotSettings;
			lnkAlertsRestore.Enabled   = manual && gotAlerts;
			// Restore all needs all three manual backups; if any one is missing only the
			// single-file links for the present ones are on.
			lnkRestoreAll.Enabled      = manual && gotHistory && gotSettings && gotAlerts;

			// The label also gives the path that a click on picBackupFolder opens, so it follows
			// the mode.
			lblBackupFolder.Text = manual ? Helper.BackUpDirManual : Helper.BackUpDir;
		}

		//------------------------------------------------
		private void backup( Helper.DataFileFlags files ) {
			// files may combine several flags; the mode passed along decides whether manual or
			// automatic copies are written.
			try {
				Helper.doBackups( files, rdbBackupManual.Checked );
				// Refreshing afterwards turns the indicators for the new files green; after an
				// exception the page is left unrefreshed.
				refreshBackupGUI();
			}
			catch( Exception ex ) {
				Helper.ShowErrMsg( ex );
			}
		}

		//------------------------------------------------
		private void restore( Helper.DataFileFlags files ) {
			try {
				// Files are restored first and each kind is then read again, so the reload sees
				// the restored data.
				Helper.restoreBackups( files, true );
				// Each flag is tested on its own, so a combined mask such as restore all runs
				// every matching step.
				if ( ( files & Helper.DataFileFlags.Alerts ) != 0 ) {
					Alert.getAlerts( true );
				}
				if ( ( files & Helper.DataFileFlags.History ) != 0 ) {
					DataHistory.getHistory( true );
					// The main window reloads its history once the data is read again.
					parentForm.reloadHistory();
				}
				if ( ( files & Helper.DataFileFlags.Settings ) != 0 ) {
					AppSettings.getSettings( true );
					// The main window takes the reloaded settings before this window reads them
					// into its fields.
					parentForm.applySettings( true );
					// Load reads every field again from the restored settings (wiring its
					// handlers once more, which only repeats what they already do); the
					// backups page stays in front.
					frmSettings_Load( this, EventArgs.Empty );
					showPanelAndSelectNode( (int) SettingsNodes.BACKUP );
				}
				// After an exception the steps already done stay done and the page is not
				// refreshed.
				refreshBackupGUI();
			}
			catch( Exception ex ) {
				Helper.ShowErrMsg( ex );
			}
		}

		//------------------------------------------------
		private void setServerFieldStatus( bool runServer ) {
			// These six controls follow the run server box; the box itself and the log link stay
			// usable.
			txtServerPort.Enabled      = runServer;
			txtServerIPFilter.Enabled  = runServer;
			chkServerLogging.Enabled   = runServer;
			numWebGraphRefresh.Enabled = runServer;
			numWebStatsRefresh.Enabled = runServer;
			numWebTimeout.Enabled      = runServer;
		}

		//------------------------------------------------
		private void refreshOpenBrowserLink() {
			// Follows the server's actual running state, not the run server box, so an unapplied
			// change does not show or hide it.
			lnkOpenBrowser.Visible = WebServer.getServer().IsRunning;
		}

		private void btnClearHistory_Click( object sender, EventArgs e ) {
			// Only the fields are emptied; the stored proxy details change on OK or Apply.
			txtProxyUrl.Text  = "";
			txtProxyUser.Text = "";
			txtProxyPass.Text = "";
		}

		private void picBackupFolder_Click( object sender, EventArgs e ) {
			try {
				// Opens the folder shown in the label through the shell; a missing folder raises
				// an exception, reported as a message.
				System.Diagnostics.Process.Start( lblBackupFolder.Text );
			}
			catch( Exception ex ) {
				Helper.ShowErrMsg( ex );
			}
		}

		private void rdbBackupManual_CheckedChanged( object sender, EventArgs e ) {
			// Each of the three mode radios refreshes the page on any change, including losing its
			// check.
			refreshBackupGUI();
		}

		private void rdbBackupAuto_CheckedChanged( object sender, EventArgs e ) {
			refreshBackupGUI();
		}

		private void rdbBackupNone_CheckedChanged( object sender, EventArgs e ) {
			refreshBackupGUI();
		}

		private void lnkRestoreAll_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			// All three kinds at once: history, settings and alerts, reloaded in that order by
			// restore.
			restore( Helper.DataFileFlags.History | Helper.DataFileFlags.Settings | Helper.DataFileFlags.Alerts );
		}

		private void lnkBackupAll_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			// Backs up all three kinds in one call, in the folder for the current mode.
			backup( Helper.DataFileFlags.History | Helper.DataFileFlags.Settings | Helper.DataFileFlags.Alerts );
		}

		private void lnkAlertsRestore_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			// Single-kind links pass one flag each to the shared restore or backup method.
			restore( Helper.DataFileFlags.Alerts );
		}

		private void lnkAlertsBackup_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			backup( Helper.DataFileFlags.Alerts );
		}

		private void lnkSettingsRestore_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			restore( Helper.DataFileFlags.Settings );
		}

		private void lnkSettingsBackup_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			backup( Helper.DataFileFlags.Settings );
		}

		private void lnkHistoryRestore_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			restore( Helper.DataFileFlags.History );
		}

		private void lnkHistoryBackup_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			backup( Helper.DataFileFlags.History );
		}

		private void lnkOpenBrowser_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			try {
				System.Diagnostics.Process.Start( "http://localhost:" + WebServer.getServer().Port + "/" );
			}
			catch( Exception ex ) {
				Helper.ShowErrMsg( ex );
			}
		}

		private void lnkServerLog_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
			try {
				// Opens the log file with the program the shell associates with it; failures are
				// shown as a message.
				System.Diagnostics.Process.Start( Helper.WebServerLogFile );
			}
			catch( Exception ex ) {
				Helper.ShowErrMsg( ex );
			}
		}

		private void chkRunServer_CheckedChanged( object sender, EventArgs e ) {
			// Only enables or disables the server fields; the server itself is not started or
			// stopped here.
			setServerFieldStatus( chkRunServer.Checked );
		}

		/// <summary>
		/// Checks web access with the proxy fields as they stand on the page, through the version
		/// check, and shows the outcome.
		/// </summary>
		private void btnTest_Click(object sender, EventArgs e)
		{
			try
			{
				// The proxy values are passed straight from the fields and are not saved; an
				// exception while starting the check is shown here, later failures come back
				// through the callback.
				VersionChecker.checkForNewVersion(new VersionChecker.VersionInfo(proxyTestCallback), txtProxyUser.Text, txtProxyPass.Text, txtProxyUrl.Text, chkUseProxy.Checked);
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		/// <summary>
		/// Called on the checker's thread: hands the outcome to the form's thread.
		/// </summary>
		private void proxyTestCallback(bool gotVersion, VersionChecker.VersionQueryResults info)
		{
			try
			{
				// BeginInvoke does not wait, so the checker's thread is not held while the message
				// box is open; once the window's handle is gone it throws
				// InvalidOperationException.
				BeginInvoke(new VersionChecker.VersionInfo(showProxyTestResult), new object[] { gotVersion, info });
			}
			catch (InvalidOperationException)
			{
				// the settings window was closed before the answer came
			}
		}

		private void showProxyTestResult(bool gotVersion, VersionChecker.VersionQueryResults info)
		{
			// On success the text key is filled with the version that was found; on failure the
			// checker's own description is shown.
			string msg = gotVersion ? Helper.getString("frmSettings.proxytestok", info.version) : info.description;
			// Information icon for success, exclamation for failure, owned by this window.
			MessageBox.Show(this, msg, Helper.getString("frmSettings.webproxy"), MessageBoxButtons.OK, gotVersion ? MessageBoxIcon.Information : MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// The request needs a scheme before host:port, so "proxy:8080" becomes "http://proxy:8080".
		/// </summary>
		private void txtProxyUrl_Validated(object sender, EventArgs e)
		{
			// Trimming is used only for the tests and the prefix; if no prefix is needed the field
			// keeps its original text, spaces included.
			string url = txtProxyUrl.Text.Trim();
			if (url.Length > 0 && url.IndexOf("://") < 0)
			{
				txtProxyUrl.Text = "http://" + url;
			}
		}
	}
}
