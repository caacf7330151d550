/*
 * Loads the saved application settings into the settings window's controls, and writes them back
 * when the user clicks OK or Apply. frmSettings_Load builds the panel array and the navigation
 * tree first, attaches event handlers, and then copies each setting into its control.
 * updateSettings runs doValidation, copies the controls back into the shared settings object,
 * applies the settings to the parent form and saves them. The settings field, the panels and nodes
 * arrays, and selectedNodeIndex are shared across these methods. Adapter ignore flags and named
 * colour schemes are stored through their own objects as the user acts on them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using NetAdapters;

namespace BitMeter2 {
	//=========================================================
	public partial class frmSettings : frmBaseForm {

		//------------------------------------------------
		private void describeAdapter( NetworkAdapters.AdapterDetails details ) {
			// Fills the adapter detail labels from one adapter's details; lvwAdapters_SelChanged
			// passes it the item's Tag.
			lblDescription.Text = details.Description;
			lblType.Text        = details.Type;
			lblSpeed.Text       = details.Speed;
			lblMACAddress.Text  = details.MACAddress;
		}

		//------------------------------------------------
		private void btnOK_Click( object sender, EventArgs e ) {
			try {
				// updateSettings returns false when validation fails, so the form stays open and
				// the user can correct the input.
				if ( updateSettings() ) {
					Close();
				}
			} catch( Exception ex ) {
				// Errors thrown while saving, such as a failed Int64.Parse, are shown here and the
				// form stays open.
				Helper.ShowErrMsg( ex );
			}
		}

		//------------------------------------------------
		private void btnCancel_Click( object sender, EventArgs e ) {
			Close();
		}

		//------------------------------------------------
		private void frmSettings_Load( object sender, EventArgs e ) {
			try {
				// Fixes the window at screen position 100,100 on every load, whatever position it
				// had before.
				Location = new Point( 100, 100 );

				// Must run before showPanel further down, which indexes panels with the saved tab
				// number.
				initPanels();
				initNodes();

				// These handlers are attached before any values are loaded, so loading the adapter
				// grid and the checkboxes below raises them, for example to fill the adapter
				// labels.
				lvwAdapters.SelectedIndexChanged += new EventHandler( lvwAdapters_SelChanged );
				lvwAdapters.ItemCheck            += new ItemCheckEventHandler( lvwAdapters_Check );

				// Restricts key presses in the numeric boxes so that the Int64.Parse and int.Parse
				// calls in updateSettings usually receive digits.
				txtMaxValue.KeyPress         += new KeyPressEventHandler( Helper.KeyPressNumOnly );
				txtSurgeMinimum.KeyPress     += new KeyPressEventHandler( Helper.KeyPressNumOnly );

				txtAudioTimeFastBeepLimit.KeyPress += new KeyPressEventHandler( Helper.KeyPressNumOnly );
				txtAudioTimeSlowBeepLimit.KeyPress += new KeyPressEventHandler( Helper.KeyPressNumOnly );
				txtAudioVolumeSize.KeyPress        += new KeyPressEventHandler( Helper.KeyPressNumOnly );

				txtServerIPFilter.KeyPress += new KeyPressEventHandler( Helper.KeyPressIPFilter );
				txtServerPort.KeyPress     += new KeyPressEventHandler( Helper.KeyPressNumOnly );

				chkUseProxy.CheckedChanged += new EventHandler( chkUseProxy_CheckedChanged );
				chkSWShowTime.CheckedChanged += new EventHandler( chkSWShowTime_CheckedChanged );

				lnkGraphScale.LinkClicked += new LinkLabelLinkClickedEventHandler ( lnkGraphScale_LinkClicked );
				lnkOptions.LinkClicked    += new LinkLabelLinkClickedEventHandler ( lnkOptions_LinkClicked );
				lnkInfoPane.LinkClicked   += new LinkLabelLinkClickedEventHandler ( lnkInfoPane_LinkClicked );

				// Both audio sub-panels share one position; applyAudioTickerStatusToGUI shows at
				// most one of them at a time.
				pnlAudioTime.Location   = new Point( 8, 112 );
				pnlAudioVolume.Location = new Point( 8, 112 );

				// Every control below is filled from this object, and updateSettings writes back
				// into the same field.
				settings = AppSettings.getSettings();

				populateAdapterGrid();

				chkAddBuffer.Checked = settings.AddBufferToMaxSpeed;
				txtMaxValue.Text     = settings.MaxValue.ToString();

				chkRunAtStartUp.Checked = settings.RunAtStartUp;
				setStartupOptionEnabled( settings.RunAtStartUp );

				if ( settings.DoAllUsersStartup ) {
					rdbAllUsersStartup.Checked = true;
				}
				else {
					rdbCurrUserStartup.Checked = true;
				}

				chkEnsureOnScreen.Checked = settings.EnsureOnScreen;

				// If the saved tab number lies outside the panels array, this throws, and the
				// catch skips every remaining load step.
				showPanel( panels[ settings.SettingsFormActiveTab ] );

				int pos;
				// IndexOf returns -1 for an unknown value, and a result of 0 already means the
				// first entry, so only a positive index needs to be applied; both other cases fall
				// back to index 0.
				if ( ( pos = cmbTransparency.Items.IndexOf( settings.Transparency ) ) > 0 ) {
					cmbTransparency.SelectedIndex = pos;
				}
				else {
					cmbTransparency.SelectedIndex = 0;
				}

				if ( ( pos = cmbInfoPaneTrans.Items.IndexOf( settings.InfoPaneTransparency ) ) > 0 ) {
					cmbInfoPaneTrans.SelectedIndex = pos;
				}
				else {
					cmbInfoPaneTrans.SelectedIndex = 0;
				}

				// If the saved unit matches none of the four values, no unit radio button is
				// checked.
				if ( settings.ReadOutUnits == AppSettings.ReadOutUnitValues.kB ) {
					rdbBytes.Checked = true;
				}
				else if ( settings.ReadOutUnits == AppSettings.ReadOutUnitValues.kb ) {
					rdbBits.Checked = true;
				}
				else if ( settings.ReadOutUnits == AppSettings.ReadOutUnitValues.MB ) {
					rdbMBytes.Checked = true;
				}
				else if ( settings.ReadOutUnits == AppSettings.ReadOutUnitValues.Mb ) {
					rdbMBits.Checked = true;
				}

				rdbLine.Checked = settings.DoLines;
				rdbBar.Checked  = !settings.DoLines;

				// Any saved thickness above 1 counts as fat lines; on save this becomes either
				// FAT_LINE_WIDTH or exactly 1.0.
				chkDrawFatLines.Checked = ( settings.LineGraphThickness > 1.0F );

				applyGraphTypeGUIChanges();

				chkUseOverlapColour.Checked = settings.UseOverlapColour;
				chkAutoVersionCheck.Checked = settings.AutoVersionCheck;

				chkInfoPane.Checked        = settings.ShowInfoPaneOnMain;
				chkInfoPaneStats.Checked   = settings.ShowInfoPaneOnStats;

				chkAutoAdjustScale.Checked = settings.AutoAdjustScale;
				chkStartInTray.Checked     = settings.AlwaysStartInTray;

				// NumericUpDown throws if Value lies outside its Minimum and Maximum, and the
				// catch below would then skip the remaining fields.
				numScrollInterval.Value    = settings.ScrollInterval;

				chkSWShowMillis.Checked = settings.StopWatchShowMillis;
				chkSWShowMillis.Enabled = settings.SwShowTimer;

				// The limits are set before Value so that a saved size inside the new range is
				// accepted.
				udSWFontSize.Minimum = AppSettings.MIN_SWFONT;
				udSWFontSize.Maximum = AppSettings.MAX_SWFONT;
				udSWFontSize.Value   = settings.StopWatchFontSize;

				// The CheckedChanged handler attached above runs when this value changes.
				chkSWShowTime.Checked   = settings.SwShowTimer;
				chkSWShowMillis.Checked = settings.StopWatchShowMillis;
				chkSWShowDLTotal.Checked= settings.SwShowDLTotal;
				chkSWShowULTotal.Checked= settings.SwShowULTotal;
				chkSWShowCombTotal.Checked= settings.SwShowBothTotal;
				chkSWShowDLAvg.Checked  = settings.SwShowDLAvgSpeed;
				chkSWShowULAvg.Checked  = settings.SwShowULAvgSpeed;
				// Both stopwatch checkboxes are given the same value, but updateSettings reads
				// back only chkSWAlwaysRun.
				chkAlwaysRunStopwatch.Checked = chkSWAlwaysRun.Checked = settings.AlwaysRunStopwatch;

				chkSWShowDLMax.Checked  = settings.SwShowDLMax;
				chkSWShowDLMin.Checked  = settings.SwShowDLMin;
				chkSWShowULMax.Checked  = settings.SwShowULMax;
				chkSWShowULMin.Checked  = settings.SwShowULMin;

				// Setting Checked here raises chkUseProxy_CheckedChanged, which was attached
				// earlier.
				chkUseProxy.Checked  = settings.UseWebProxy;
				updateProxyGUIFields();
				populateProxyFields();

				if ( settings.ReadoutFontSize == AppSettings.ReadoutFontSizeEnum.Small ) {
					rdbFontSmall.Checked = true;
				}
				else if ( settings.ReadoutFontSize == AppSettings.ReadoutFontSizeEnum.Medium ) {
					rdbFontMedium.Checked = true;
				}
				else if ( settings.ReadoutFontSize == AppSettings.ReadoutFontSizeEnum.Large ) {
					rdbFontLarge.Checked = true;
				}
				chkShowReadout.Checked       = settings.ShowReadoutArea;
				chkTextInReadout.Checked     = settings.ShowTextInReadout;

				numAudioTimeSeconds.Value    = settings.AudioTickerTimeInterval;
				// Both direction combos take the enum's integer value as their index, so for
				// example direction value 1 selects the second entry in each combo.
				cmbAudioTimeDirection.SelectedIndex   = (int) settings.AudioTickerDirection;
				cmbAudioVolumeDirection.SelectedIndex = (int) settings.AudioTickerDirection;

				txtAudioTimeFastBeepLimit.Text = settings.AudioTickHiValue.ToString();
				txtAudioTimeSlowBeepLimit.Text = settings.AudioTickMedValue.ToString();
				txtAudioVolumeSize.Text        = settings.AudioTickerVolume.ToString();

				// Sets the enable checkbox, the by-time or by-volume choice and the sub-panel
				// visibility from the single stored ticker type.
				applyAudioTickerStatusToGUI( settings.AudioTickerType );

				chkGraphScaleShowMax.Checked = settings.ShowMaxGraphValue;

				// A stored interval of zero or less means the interval bars are switched off;
				// updateSettings stores 0 when the box is unchecked.
				if ( settings.DelimiterBarInterval <= 0 ) {
					chkShowIntervalBars.Checked = false;
					numIntervalBars.Enabled = false;
				}
				else {
					chkShowIntervalBars.Checked = true;
					numIntervalBars.Enabled = true;
					numIntervalBars.Value = settings.DelimiterBarInterval;
				}

				if ( settings.BackupType == AppSettings.BackupTypeOptions.None ) {
					rdbBackupNone.Checked = true;
				}
				else if ( settings.BackupType == AppSettings.BackupTypeOptions.Auto ) {
					rdbBackupAuto.Checked = true;
				}
				else {
					rdbBackupManual.Checked = true;
				}
				refreshBackupGUI();

				chkRunServer.Checked     = settings.RunServer;
				txtServerPort.Text       = settings.ServerPort.ToString();
				txtServerIPFilter.Text   = settings.ServerIPFilter;
				chkServerLogging.Checked = settings.ServerDoLogging;

				// The log link is enabled only if the log file exists when the form loads.
				lnkServerLog.Enabled     = File.Exists( Helper.WebServerLogFile );

				setServerFieldStatus( settings.RunServer );

				numWebGraphRefresh.Value   = settings.WebGraphRefresh;
				numWebStatsRefresh.Value   = settings.WebStatsRefresh;
				numWebTimeout.Value        = settings.WebTimeout;

				refreshOpenBrowserLink();

				// An empty IconSetID selects the first icon set and any non-empty value selects
				// the second; updateSettings writes back either "" or "v2".
				rdbIconSet1.Checked         = ( settings.IconSetID.Length == 0 );
				rdbIconSet2.Checked         = ( settings.IconSetID.Length > 0 );
				chkIconCurrentSpeed.Checked = settings.ShowTrayCaptionSpeeds;
				chkIconShowTodaysTotals.Checked = settings.ShowTrayCaptionTodaysTotals;
				rdbIconClickBringToFront.Checked = !settings.TrayIconClickToggle;
				rdbIconClickToggle.Checked       = settings.TrayIconClickToggle;

				chkEnableSurgeProtection.Checked = settings.SurgeProtection;
				txtSurgeMinimum.Enabled          = settings.SurgeProtection;
				txtSurgeMinimum.Text             = settings.SurgeMinimum.ToString();

				// The colour lists are built from the scheme first, then the scheme names are
				// loaded, and only then is the scheme applied to the controls.
				colourScheme = getSchemeFromSettings( settings );

				setUpColourLists( colourScheme );

				populateSchemesCombo();
				setColourScheme( colourScheme );

				tvwMain.ExpandAll();

				// The tree nodes exist only after initNodes, so the saved tab can be selected in
				// the tree only now.
				showPanelAndSelectNode( settings.SettingsFormActiveTab );
			}
			catch( Exception ex ) {
				Helper.ShowErrMsg( ex );
			}
		}

		//------------------------------------------------
		private void applyAudioTickerStatusToGUI( AppSettings.AudioTickerTypeEnum status ) {
			// A call made while this method is still running, such as one from a CheckedChanged
			// event raised by the assignments below, returns without doing anything.
			if ( !inApplyAudioTickerStatusToGUI ) {
				inApplyAudioTickerStatusToGUI = true;

				// The ticker type None unchecks the box, and both Time and Volume check it.
				chkEnableAudioTicker.Checked = !( status == AppSettings.AudioTickerTypeEnum.None );

				bool byTimeStatus = ( status == AppSettings.AudioTickerTypeEnum.Time );
				bool byVolStatus  = ( status == AppSettings.AudioTickerTypeEnum.Volume );

				pnlAudioTime.Visible = byTimeStatus;
				pnlAudioVolume.Visible = byVolStatus;
				rdbAudioByTime.Checked = byTimeStatus;
				rdbAudioByVolume.Checked = byVolStatus;

				// With the ticker off, both type radio buttons are disabled and neither sub-panel
				// is shown.
				rdbAudioByTime.Enabled = !( status == AppSettings.AudioTickerTypeEnum.None );
				rdbAudioByVolume.Enabled = !( status == AppSettings.AudioTickerTypeEnum.None );

				inApplyAudioTickerStatusToGUI = false;
			}

		} // applyAudioTickerStatusToGUI

		//------------------------------------------------
		private void initNodes() {
			// Rebuilds the tree from scratch; each node's Tag holds the panel it opens, and the
			// nodes array lets a stored index find its node.
			tvwMain.Nodes.Clear();

			// graph
			TreeNode node = new TreeNode( Helper.getString( "frmSettings.graph" ) );
			node.Tag = pnlGraph;
			nodes[ (int) SettingsNodes.GRAPH ] = node;
			tvwMain.Nodes.Add( node );
			
			// ... scale 
			node = new TreeNode( Helper.getString( "frmSettings.scale" ) );
			node.Tag = pnlGraphScale;
			nodes[ (int) SettingsNodes.GRAPH_SCALE ] = node;
			// Index 0 refers to the graph node, because it was the first top-level node added.
			tvwMain.Nodes[ 0 ].Nodes.Add( node );

			// ... options 
			node = new TreeNode( Helper.getString( "frmSettings.options" ) );
			node.Tag = pnlGraphOptions;
			nodes[ (int) SettingsNodes.GRAPH_OPTIONS ] = node;
			tvwMain.Nodes[ 0 ].Nodes.Add( node );

			// ... infpane 
			node = new TreeNode( Helper.getString( "frmSettings.infopane" ) );
			node.Tag = pnlGraphInfoPane;
			nodes[ (int) SettingsNodes.GRAPH_INFOPANE ] = node;
			tvwMain.Nodes[ 0 ].Nodes.Add( node );

			// stopwatch
			node = new TreeNode( Helper.getString( "frmSettings.stopwatch" ) );
			node.Tag = pnlStopwatch;
			nodes[ (int) SettingsNodes.STOPWATCH ] = node;
			tvwMain.Nodes.Add( node );

			// appearance
			node = new TreeNode( Helper.getString( "frmSettings.appearance" ) );
			node.Tag = pnlAppearance;
			nodes[ (int) SettingsNodes.APPEARANCE ] = node;
			tvwMain.Nodes.Add( node );

			// ... colours
			node = new TreeNode( Helper.getString( "frmSettings.colours" ) );
			node.Tag = pnlAppearColours;
			nodes[ (int) SettingsNodes.APPEARANCE_COLOURS ] = node;
			// Index 2 refers to the appearance node, because it is the third top-level node after
			// graph and stopwatch; changing the order of the top-level nodes would attach these
			// children to the wrong parent.
			tvwMain.Nodes[ 2 ].Nodes.Add( node );

			// ... trans 
			node = new TreeNode( Helper.getString( "main.transparency" ) );
			node.Tag = pnlAppearTrans;
			nodes[ (int) SettingsNodes.APPEARANCE_TRANS ] = node;
			tvwMain.Nodes[ 2 ].Nodes.Add( node );

			// ... icon 
			node = new TreeNode( Helper.getString( "frmSettings.trayicon" ) );
			node.Tag = pnlTrayIcon;
			nodes[ (int) SettingsNodes.TRAY_ICON ] = node;
			tvwMain.Nodes[ 2 ].Nodes.Add( node );

			// ... readout area
			node = new TreeNode( Helper.getString( "main.readout.area" ) );
			node.Tag = pnlReadout;
			nodes[ (int) SettingsNodes.READOUT ] = node;
			tvwMain.Nodes[ 2 ].Nodes.Add( node );

			// startup
			node = new TreeNode( Helper.getString( "frmSettings.startup" ) );
			node.Tag = pnlStartUp;
			nodes[ (int) SettingsNodes.STARTUP ] = node;
			tvwMain.Nodes.Add( node );

			// audio ticker
			node = new TreeNode( Helper.getString( "frmSettings.audionotifications" ) );
			node.Tag = pnlAudioTicker;
			nodes[ (int) SettingsNodes.AUDIO_TICKER ] = node;
			tvwMain.Nodes.Add( node );

			// webproxy
			node = new TreeNode( Helper.getString( "frmSettings.webproxy" ) );
			node.Tag = pnlWebProxy;
			nodes[ (int) SettingsNodes.WEB_PROXY ] = node;
			tvwMain.Nodes.Add( node );

			// adapters
			node = new TreeNode( Helper.getString( "frmSettings.adapters" ) );
			node.Tag = pnlAdapters;
			nodes[ (int) SettingsNodes.ADAPTERS ] = node;
			tvwMain.Nodes.Add( node );

			// backups
			node = new TreeNode( Helper.getString( "frmSettings.backups" ) );
			node.Tag = pnlBackups;
			nodes[ (int) SettingsNodes.BACKUP ] = node;
			tvwMain.Nodes.Add( node );

			// server
			node = new TreeNode( Helper.getString( "frmSettings.webserver" ) );
			node.Tag = pnlServer;
			nodes[ (int) SettingsNodes.WEB_SERVER ] = node;
			tvwMain.Nodes.Add( node );
		}

		//------------------------------------------------
		private void initPanels() {
			// Maps each SettingsNodes value to its panel, so a saved tab index and a node index
			// refer to the same panel.
			panels[ (int) SettingsNodes.GRAPH ] = pnlGraph;
			panels[ (int) SettingsNodes.GRAPH_SCALE ] = pnlGraphScale;
			panels[ (int) SettingsNodes.GRAPH_OPTIONS ] = pnlGraphOptions;
			panels[ (int) SettingsNodes.GRAPH_INFOPANE ] = pnlGraphInfoPane;
			panels[ (int) SettingsNodes.STOPWATCH ] = pnlStopwatch;
			panels[ (int) SettingsNodes.APPEARANCE ] = pnlAppearance;
			panels[ (int) SettingsNodes.APPEARANCE_COLOURS ] = pnlAppearColours;
			panels[ (int) SettingsNodes.APPEARANCE_TRANS ] = pnlAppearTrans;
			panels[ (int) SettingsNodes.STARTUP ] = pnlStartUp;
			panels[ (int) SettingsNodes.AUDIO_TICKER ] = pnlAudioTicker;
			panels[ (int) SettingsNodes.WEB_PROXY ] = pnlWebProxy;
			panels[ (int) SettingsNodes.ADAPTERS ] = pnlAdapters;
			panels[ (int) SettingsNodes.BACKUP ] = pnlBackups;
			panels[ (int) SettingsNodes.WEB_SERVER ] = pnlServer;
			panels[ (int) SettingsNodes.TRAY_ICON ] = pnlTrayIcon;
			panels[ (int) SettingsNodes.READOUT ] = pnlReadout;

			// The loop visits every slot in panels, so each slot must have been filled above or
			// this throws a NullReferenceException.
			foreach ( Panel p in panels ) {
				// Places each panel 8 pixels to the right of the tree; for example, a tree with
				// Left 4 and Width 150 puts every panel at X 162, Y 4.
				p.Location = new Point( tvwMain.Width + tvwMain.Left + 8, 4 );
				p.Visible = false;
			}
		}

		//------------------------------------------------
		private void showPanel( Panel panelToDisplay ) {
			// Hides every panel except the requested one and records its index, which
			// updateSettings saves as SettingsFormActiveTab; if no panel matches, all are hidden
			// and the index keeps its old value.
			for ( int i = 0; i < panels.Length; i++ ) {
				Panel p = panels[ i ];
				if ( p == panelToDisplay ) {
					p.Visible = true;
					selectedNodeIndex = i;
				}
				else {
					p.Visible = false;
				}
			}
		}

		//------------------------------------------------
		private void populateProxyFields() {
			txtProxyUrl.Text      = settings.ProxyUrl;
			txtProxyUser.Text     = settings.ProxyUsername;
			// The password is stored through Helper.Encrypt and shown decrypted; updateSettings
			// encrypts the box's text again on save.
			txtProxyPass.Text     = Helper.Decrypt( settings.ProxyPassword );
		}

		//------------------------------------------------
		private void populateAdapterGrid() {
			lvwAdapters.Items.Clear();

			ListViewItem item;
			// Each row's first column is left blank, so the check box carries the include state
			// and the description goes in the second column.
			var adapters = NetworkAdapters.getNetworkAdapters().getAdapterDetails();

			for ( int i = 0, max = adapters.Count; i < max; i++ ) {
				var ad = ( NetworkAdapters.AdapterDetails ) adapters[ i ];
				item = new ListViewItem();
				// A ticked row means the adapter is counted; lvwAdapters_Check turns an untick
				// into setting the ignore flag.
				item.Checked = !ad.IgnoredFlag;
				item.SubItems.Add( ad.Description );
				// The Tag holds the adapter details that the selection and check handlers cast
				// back.
				item.Tag = ad;
				lvwAdapters.Items.Add( item );
			}

			if ( lvwAdapters.Items.Count > 0 ) {
				// Selecting the first row raises SelectedIndexChanged, which fills the detail
				// labels straight away.
				lvwAdapters.Items[ 0 ].Selected = true;
			}
		}

		//------------------------------------------------
		private bool updateSettings() {
			// Nothing is written unless validation passes; the return value tells btnOK_Click
			// whether to close.
			bool validated = doValidation();
			
			if ( validated ) {
				settings.AddBufferToMaxSpeed = chkAddBuffer.Checked;
				// Int64.Parse throws on text it cannot read; the caller's catch shows the error.
				settings.MaxValue            = Int64.Parse( txtMaxValue.Text );
				settings.Transparency        = cmbTransparency.Text;

				settings.RunAtStartUp        = chkRunAtStartUp.Checked;
				settings.DoAllUsersStartup   = rdbAllUsersStartup.Checked;

				if ( rdbBytes.Checked ) {
					settings.ReadOutUnits = AppSettings.ReadOutUnitValues.kB;
				}
				else if ( rdbBits.Checked ) {
					settings.ReadOutUnits = AppSettings.ReadOutUnitValues.kb;
				}
				else if ( rdbMBytes.Checked ) {
					settings.ReadOutUnits = AppSettings.ReadOutUnitValues.MB;
				}
				else if ( rdbMBits.Checked ) {
					settings.ReadOutUnits = AppSettings.ReadOutUnitValues.Mb;
				}

				settings.UseOverlapColour   = chkUseOverlapColour.Checked;
				settings.DoLines            = rdbLine.Checked;
				settings.AutoVersionCheck   = chkAutoVersionCheck.Checked;

				settings.ShowInfoPaneOnMain = chkInfoPane.Checked;
				settings.ShowInfoPaneOnStats= chkInfoPaneStats.Checked;
				settings.InfoPaneTransparency = cmbInfoPaneTrans.Text;

				settings.AutoAdjustScale    = chkAutoAdjustScale.Checked;
				settings.AlwaysStartInTray  = chkStartInTray.Checked;
				settings.ScrollInterval     = (int) numScrollInterval.Value;
				settings.EnsureOnScreen     = chkEnsureOnScreen.Checked;

				// Maps the fat lines checkbox to one of two fixed widths.
				settings.LineGraphThickness = chkDrawFatLines.Checked ? AppSettings.FAT_LINE_WIDTH : 1.0F;

				// The scheme is rebuilt from the colour lists without a name, and each of its
				// fields is then copied into the matching setting.
				ColourScheme scheme = getSchemeFromGUI();
				settings.DLColour         = scheme.dlColour;
				settings.OLColour         = scheme.olColour;
				settings.ULColour         = scheme.ulColour;
				settings.BGColour         = scheme.bgColour;
				settings.MSColour         = scheme.msColour;
				settings.FDColour         = scheme.fdColour;
				settings.RFColour         = scheme.rfColour;
				settings.RBColour         = scheme.rbColour;
				settings.IBColour         = scheme.ibColour;
				settings.BorderOnGraph    = scheme.graphBorder;
				settings.BorderOnReadout  = scheme.readoutBorder;
				settings.FadeBGColour     = scheme.fadeBackground;
				settings.WebDlBackColour  = scheme.webDlBackColour;
				settings.WebDlBorderColour= scheme.webDlBorderColour;
				settings.WebOlBackColour  = scheme.webOlBackColour;
				settings.WebOlBorderColour= scheme.webOlBorderColour;
				settings.WebUlBackColour  = scheme.webUlBackColour;
				settings.WebUlBorderColour= scheme.webUlBorderColour;
				settings.WebMainBackColour= scheme.webMainBackColour;
				settings.WebMainBorderColour = scheme.webMainBorderColour;
				settings.WebGraphBackColour   = scheme.webGraphBackColour;
				settings.WebGraphBorderColour = scheme.webGraphBorderColour;
				settings.WebBackColour    = scheme.webBackColour;

				settings.StopWatchFontSize= (int)udSWFontSize.Value;
				settings.SwShowTimer      = chkSWShowTime.Checked;
				settings.StopWatchShowMillis = chkSWShowMillis.Checked;
				settings.SwShowDLTotal    = chkSWShowDLTotal.Checked;
				settings.SwShowULTotal    = chkSWShowULTotal.Checked;
				settings.SwShowBothTotal  = chkSWShowCombTotal.Checked;
				settings.SwShowDLAvgSpeed = chkSWShowDLAvg.Checked;
				settings.SwShowULAvgSpeed = chkSWShowULAvg.Checked;
				settings.AlwaysRunStopwatch= chkSWAlwaysRun.Checked;
				settings.SwShowDLMax      = chkSWShowDLMax.Checked;
				settings.SwShowDLMin      = chkSWShowDLMin.Checked;
				settings.SwShowULMax      = chkSWShowULMax.Checked;
				settings.SwShowULMin      = chkSWShowULMin.Checked;

				settings.UseWebProxy      = chkUseProxy.Checked;
				settings.ProxyUrl         = txtProxyUrl.Text;
				settings.ProxyUsername    = txtProxyUser.Text;
				settings.ProxyPassword    = Helper.Encrypt( txtProxyPass.Text );
				// Saves the panel shown last so that the next load opens on it.
				settings.SettingsFormActiveTab = selectedNodeIndex;

				// Large is checked first, then Medium; any other state is saved as Small.
				if ( rdbFontLarge.Checked ) {	
					settings.ReadoutFontSize = AppSettings.ReadoutFontSizeEnum.Large;
				}
				else if ( rdbFontMedium.Checked ) {	
					settings.ReadoutFontSize = AppSettings.ReadoutFontSizeEnum.Medium;
				}
				else {
					settings.ReadoutFontSize = AppSettings.ReadoutFontSizeEnum.Small;
				}
				settings.ShowReadoutArea  = chkShowReadout.Checked;
				settings.ShowTextInReadout= chkTextInReadout.Checked;
				// This assignment comes after the scheme copy above, so the readout border
				// checkbox sets the final BorderOnReadout value.
				settings.BorderOnReadout  = chkReadoutBorder.Checked;

				settings.AudioTickerTimeInterval = (int)numAudioTimeSeconds.Value; 

				// An empty box leaves the stored value as it was instead of parsing empty text.
				if ( txtAudioVolumeSize.Text.Length > 0 ) {
					settings.AudioTickerVolume = int.Parse( txtAudioVolumeSize.Text );
				}

				if ( txtAudioTimeFastBeepLimit.Text.Length > 0 ) {
					settings.AudioTickHiValue  = int.Parse( txtAudioTimeFastBeepLimit.Text );
				}

				if ( txtAudioTimeSlowBeepLimit.Text.Length > 0 ) {
					settings.AudioTickMedValue = int.Parse( txtAudioTimeSlowBeepLimit.Text );
				}

				if ( chkEnableAudioTicker.Checked ) {
					if ( rdbAudioByTime.Checked ) {
						settings.AudioTickerType = AppSettings.AudioTickerTypeEnum.Time;
						// The selected index is turned into a string and parsed as the enum, so
						// index 2 gives "2" and then the enum value 2; the value comes from the
						// combo on the visible sub-panel.
						settings.AudioTickerDirection = (AppSettings.AudioTickerDirectionEnum) Enum.Parse( typeof( AppSettings.AudioTickerDirectionEnum ), cmbAudioTimeDirection.SelectedIndex.ToString() );
					}
					else {
						settings.AudioTickerType = AppSettings.AudioTickerTypeEnum.Volume;
						settings.AudioTickerDirection = (AppSettings.AudioTickerDirectionEnum) Enum.Parse( typeof( AppSettings.AudioTickerDirectionEnum ), cmbAudioVolumeDirection.SelectedIndex.ToString() );
					}
				}
				else {
					// The stored direction is left unchanged when the ticker is off.
					settings.AudioTickerType = AppSettings.AudioTickerTypeEnum.None;
				}

				settings.ShowMaxGraphValue = chkGraphScaleShowMax.Checked;

				if ( chkShowIntervalBars.Checked ) {
					settings.DelimiterBarInterval = (int)numIntervalBars.Value;
				}
				else {
					settings.DelimiterBarInterval = 0;
				}

				if ( rdbBackupNone.Checked ) {
					settings.BackupType = AppSettings.BackupTypeOptions.None;
				}
				else if ( rdbBackupAuto.Checked ) {
					settings.BackupType = AppSettings.BackupTypeOptions.Auto;
				}
				else {
					settings.BackupType = AppSettings.BackupTypeOptions.Manual;
				}

				settings.RunServer        = chkRunServer.Checked;
				// Unlike the audio fields, these boxes are parsed without an empty check, so empty
				// text throws here.
				settings.ServerPort       = int.Parse( txtServerPort.Text );
				settings.ServerIPFilter   = txtServerIPFilter.Text;
				settings.ServerDoLogging  = chkServerLogging.Checked;

				settings.WebGraphRefresh  = (int)numWebGraphRefresh.Value;
				settings.WebStatsRefresh  = (int)numWebStatsRefresh.Value;
				settings.WebTimeout       = (int)numWebTimeout.Value;

				settings.IconSetID        = ( rdbIconSet2.Checked ? "v2" : "" );
				settings.ShowTrayCaptionSpeeds = chkIconCurrentSpeed.Checked;
				settings.ShowTrayCaptionTodaysTotals = chkIconShowTodaysTotals.Checked;
				settings.TrayIconClickToggle   = rdbIconClickToggle.Checked;

				settings.SurgeProtection       = chkEnableSurgeProtection.Checked;
				settings.SurgeMinimum          = Int64.Parse( txtSurgeMinimum.Text );

				// The new settings are applied to the main form before they are saved.
				parentForm.applySettings( true );
				AppSettings.getSettings().saveSettings();

				// The browser link depends on the server settings just saved, and the backup
				// pictures on the backup folder that applySettings may have renamed.
				refreshOpenBrowserLink();
				refreshBackupGUI();
			}

			return validated;
		}

		//------------------------------------------------
		private void lvwAdapters_SelChanged( object sender, EventArgs e ) {
			// If several rows are selected, each one is described in turn and the last one stays
			// on screen.
			try {
				foreach ( ListViewItem item in lvwAdapters.Items ) {
					if ( item.Selected ) {
						describeAdapter( ( NetAdapters.NetworkAdapters.AdapterDetails ) item.Tag );
					}
				}
			}
			catch( Exception ex ) {
				Helper.ShowErrMsg( ex );
			}
		}

		//------------------------------------------------
		private void lvwAdapters_Check( object sender, ItemCheckEventArgs e ) {
			try {
				// e.NewValue is the state after the click; the change is passed at once to
				// setIgnoreStatus, separately from updateSettings, and is keyed by the adapter's
				// description.
				var ad = (NetAdapters.NetworkAdapters.AdapterDetails) lvwAdapters.Items[ e.Index ].Tag;
				NetAdapters.NetworkAdapters.getNetworkAdapters().setIgnoreStatus( ad.Description, ( e.NewValue == CheckState.Unchecked ) );
			}
			catch( Exception ex ) {
				Helper.ShowErrMsg( ex );
			}
		}

		//------------------------------------------------
		private void btnApply_Click( object sender, EventArgs e ) {
			try {
				// Unlike OK, Apply keeps the form open whether or not validation passes.
				updateSettings();
			}
			catch( Exception ex ) {
				Helper.ShowErrMsg( ex );
			}
		}

		//------------------------------------------------
		private void btnConnHelp_Click( object sender, EventArgs e ) {
			try {
				var helpDlg = new frmConnSpeedHelp();
				Helper.PositionForm( helpDlg, this );
				
				// Passes the current max speed text and the traffic history in so the helper can
				// suggest a speed.
				helpDlg.CurrentSettingsSpeed = txtMaxValue.Text;
				helpDlg.History = DataHistory.getHistory();

				Helper.WindowOnTop( helpDlg, settings.OnTop );
				
				// The suggestion is used only if the dialog ends with OK and gives a positive
				// speed; otherwise the box keeps its text.
				if ( helpDlg.ShowDialog() == DialogResult.OK && helpDlg.Speed > 0 ) {
					txtMaxValue.Text = helpDlg.Speed.ToString();
				}
				// Forms shown with ShowDialog are not disposed when they close, so the dialog is
				// disposed here after use.
				helpDlg.Dispose();
			}
			catch( Exception ex ) {
				Helper.ShowErrMsg( ex );
			}
		}

		//------------------------------------------------
		private void chkAutoAdjustScale_CheckedChanged( object sender, EventArgs e ) {
			try {
				// When the scale adjusts itself, the fixed maximum and its helper button are
				// disabled.
				txtMaxValue.Enabled = !chkAutoAdjustScale.Checked;
				btnConnHelp.Enabled = !chkAutoAdjustScale.Checked;
			}
			catch( Exception ex ) {
				Helper.ShowErrMsg( ex );
			}
		}

		//------------------------------------------------
		private void btnSave_Click( object sender, EventArgs e ) {
			try {
				var schemes = ColourSchemes.getSchemes();
				var scheme  = getSchemeFromGUI();
				// Compares the current colours with the saved schemes; a null result means no
				// match, otherwise it gives the name of the matching scheme.
				string nameOfOldScheme = schemes.checkForDuplicate( scheme );

				if ( nameOfOldScheme == null ) {
					// no duplicate

					var frm = new frmColourSchemeName();
					Helper.PositionForm( frm, this );

					if ( frm.ShowDialog() == DialogResult.OK ) {
						string schemeName = frm.SchemeName;
						// The scheme is built again from the lists, this time with the name the
						// user entered.
						schemes.AddNewScheme( getSchemeFromGUI( schemeName ) );
						schemes.saveSchemes();
						populateSchemesCombo();
						cmbSchemes.SelectedText = schemeName;
					}
					frm.Dispose();

					// reset text
					updateComboValue();
				}
				else {

					// duplicate
					MessageBox.Show( Helper.getString( "frmSettings.duplicatescheme", nameOfOldScheme ), Helper.getString( "frmSettings.duplicatedetected" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}

			}
			catch( Exception ex ) {
				Helper.ShowErrMsg( ex );
			}
		}

		//------------------------------------------------
		private ColourScheme getSchemeFromGUI( string schemeName ) {
			// Builds a scheme from the colour lists by fixed positions; the second argument comes
			// from item 2 and the third from item 1, so for those two the list order differs from
			// the argument order.
			return new ColourScheme(
				schemeName,
				((ColourItemObject)lstColours.Items[0]).Colour,
				((ColourItemObject)lstColours.Items[2]).Colour,
				((ColourItemObject)lstColours.Items[1]).Colour,
				((ColourItemObject)lstColours.Items[3]).Colour,
				((ColourItemObject)lstColours.Items[4]).Colour,
				((ColourItemObject)lstColours.Items[5]).Colour,
				((ColourItemObject)lstColours.Items[6]).Colour,
				((ColourItemObject)lstColours.Items[7]).Colour,
				((ColourItemObject)lstColours.Items[8]).Colour,
				((ColourOptionObject)lstColourOptions.Items[COLOPT_FB_INDX]).Flag,
				((ColourOptionObject)lstColourOptions.Items[COLOPT_RB_INDX]).Flag,
				((ColourOptionObject)lstColourOptions.Items[COLOPT_GB_INDX]).Flag,
				((ColourItemObject)lstColours.Items[9]).Colour,
				((ColourItemObject)lstColours.Items[COL_WDLF_INDX]).Colour,
				((ColourItemObject)lstColours.Items[COL_WOLB_INDX]).Colour,
				((ColourItemObject)lstColours.Items[COL_WOLF_INDX]).Colour,
				((ColourItemObject)lstColours.Items[COL_WULB_INDX]).Colour,
				((ColourItemObject)lstColours.Items[COL_WULF_INDX]).Colour,
				((ColourItemObject)lstColours.Items[COL_WMB_INDX]).Colour,
				((ColourItemObject)lstColours.Items[16]).Colour,
				((ColourItemObject)lstColours.Items[COL_WGB_INDX]).Colour,
				((ColourItemObject)lstColours.Items[COL_WGF_INDX]).Colour,
				((ColourItemObject)lstColours.Items[COL_WBK_INDX]).Colour
			);
		}

		//------------------------------------------------
		private ColourScheme getSchemeFromGUI() {
			// Builds an unnamed scheme, used when comparing colours and when copying them into the
			// settings.
			return getSchemeFromGUI( "" );
		}

		//------------------------------------------------
		private void populateSchemesCombo() {
			cmbSchemes.Items.Clear();

			// The NO_SCHEME entry always sits at index 0, followed by the saved schemes in list
			// order.
			cmbSchemes.Items.Add( NO_SCHEME );
			foreach( ColourScheme scheme in ColourSchemes.getSchemes().getSchemeList() ) {
				cmbSchemes.Items.Add( scheme.name );
			}
		}

		//------------------------------------------------
		private void cmbSchemes_SelectedIndexChanged( object sender, EventArgs e ) {
			try {
				// While updatingComboValue is set, selection changes leave the colours alone.
				if ( !updatingComboValue ) {
					string curSchemeName = (string)cmbSchemes.SelectedItem;
					if ( NO_SCHEME == curSchemeName ) {
						// Choosing NO_SCHEME restores the colours from the saved settings rather
						// than from the colours now shown in the form.
						setColourScheme( getSchemeFromSettings( AppSettings.getSettings() ) );
					}
					else {
						// The scheme is found by its display name and passed through
						// ColourScheme.copyScheme before it is applied.
						setColourScheme( ColourScheme.copyScheme( ColourSchemes.getSchemes().getSchemeFromName( curSchemeName ) ) );
					}
				}
			}
			catch( Exception ex ) {
				Helper.ShowErrMsg( ex );
			}
		}

	} // class frmSettings
} // namespace BitMeter2
