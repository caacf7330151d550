/*
 * Runs the colour page of the settings dialog. It fills two lists from a ColourScheme: one list of
 * named colours and one of checkable options. The page's controls write their edits into the
 * shared colourScheme field. setColourScheme subscribes colourScheme_Changed to that scheme, and
 * the handler reloads every entry, the readout swatches and the readout checkbox, then picks the
 * saved scheme in the combo that matches. setUpColourLists has to run before the first refresh,
 * because the refresh reads list entries by fixed position. The graph-type radio buttons and the
 * surge checkbox enable the controls that depend on them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BitMeter2 {
	public partial class frmSettings : frmBaseForm {

		/// <summary>
		/// Localized display texts, looked up once through Helper.getString when the class is
		/// initialized; each colour has a list caption (NAME) and a longer text (DESC) that
		/// onColourSelectionChanged shows for the selected entry.
		/// </summary>
		private static String COL_DL_DESC = Helper.getString("frmSettings.coldl");
		private static String COL_DL_NAME = Helper.getString("main.download");
		private static String COL_OL_DESC = Helper.getString("frmSettings.coloverlap");
		private static String COL_OL_NAME = Helper.getString("frmSettings.overlap");
		private static String COL_UL_DESC = Helper.getString("frmSettings.colul");
		private static String COL_UL_NAME = Helper.getString("main.upload");
		private static String COL_BG_DESC = Helper.getString("frmSettings.colbg");
		private static String COL_BG_NAME = Helper.getString("frmSettings.graphbg");
		private static String COL_MS_DESC = Helper.getString("frmSettings.colinfo");
		private static String COL_MS_NAME = Helper.getString("frmSettings.infotext");
		private static String COL_FD_DESC = Helper.getString("frmSettings.colbgfade");
		private static String COL_FD_NAME = Helper.getString("frmSettings.graphbgfade");
		private static String COL_RF_DESC = Helper.getString("frmSettings.colrdtext");
		private static String COL_RF_NAME = Helper.getString("frmSettings.readouttext");
		private static String COL_RB_DESC = Helper.getString("frmSettings.colrdbg");
		private static String COL_RB_NAME = Helper.getString("main.readout.bg");
		private static String COL_IB_DESC = Helper.getString("frmSettings.colintbars");
		private static String COL_IB_NAME = Helper.getString("frmSettings.intervalbars");		
		/// <summary>
		/// Captions and texts for the web colours, which fill lstColours from index 9 to index 19.
		/// </summary>
		private static String COL_WDLB_NAME = Helper.getString("frmSettings.webdlbg");
		private static String COL_WDLF_NAME = Helper.getString("frmSettings.webdlborder");
		private static String COL_WOLB_NAME = Helper.getString("frmSettings.weboverlapbg");
		private static String COL_WOLF_NAME = Helper.getString("frmSettings.weboverlapborder");
		private static String COL_WULB_NAME = Helper.getString("frmSettings.webulbg");
		private static String COL_WULF_NAME = Helper.getString("frmSettings.webulborder");
		private static String COL_WMB_NAME = Helper.getString("frmSettings.webinfobg");
		private static String COL_WMF_NAME = Helper.getString("frmSettings.webinfoborder");
		private static String COL_WGB_NAME = Helper.getString("frmSettings.webgraphbg");
		private static String COL_WGF_NAME = Helper.getString("frmSettings.webgraphborder");
		private static String COL_WBK_NAME = Helper.getString("frmSettings.webbg");
		private static String COL_WDLB_DESC = Helper.getString("frmSettings.colwebdlbg");
		private static String COL_WDLF_DESC = Helper.getString("frmSettings.colwebdlborder");
		private static String COL_WOLB_DESC = Helper.getString("frmSettings.colweboverlapbg");
		private static String COL_WOLF_DESC = Helper.getString("frmSettings.colweboverlapborder");
		private static String COL_WULB_DESC = Helper.getString("frmSettings.colwebulbg");
		private static String COL_WULF_DESC = Helper.getString("frmSettings.colwebulborder");
		private static String COL_WMB_DESC = Helper.getString("frmSettings.colwebinfobg");
		private static String COL_WMF_DESC = Helper.getString("frmSettings.colwebinfoborder");
		private static String COL_WGB_DESC = Helper.getString("frmSettings.colwebgraphbg");
		private static String COL_WGF_DESC = Helper.getString("frmSettings.colwebgraphborder");
		private static String COL_WBK_DESC = Helper.getString("frmSettings.colwebbg");
		
		/// <summary>
		/// Each COLOPT_*_INDX is a position in lstColourOptions; colourScheme_Changed and
		/// lstColourOptions_ItemCheck find their entries by these values, so a value and its place
		/// in setUpColourLists must change together.
		/// </summary>
		private static String COLOPT_GB_DESC = Helper.getString("frmSettings.graphborderdesc");
		private static String COLOPT_GB_NAME = Helper.getString("frmSettings.graphborder");
		private static int COLOPT_GB_INDX = 0;
		private static String COLOPT_RB_DESC = Helper.getString("frmSettings.rdborderdesc");
		private static String COLOPT_RB_NAME = Helper.getString("main.readout.border");
		private static int COLOPT_RB_INDX = 1;
		private static String COLOPT_FB_DESC = Helper.getString("frmSettings.fadebgdesc");
		private static String COLOPT_FB_NAME = Helper.getString("frmSettings.fadebg");
		private static int COLOPT_FB_INDX = 2;

		private static String GRAPH_INTEVAL_ERR = Helper.getString("frmSettings.badintbarvalue");	
	
		/// <summary>
		/// Values run from 0 (GRAPH) to 15 (READOUT) in declaration order and are passed as ints to
		/// showPanelAndSelectNode, so a member inserted in the middle shifts every later value.
		/// </summary>
		public enum SettingsNodes {	
			GRAPH = 0,
			GRAPH_SCALE,
			GRAPH_OPTIONS,
			GRAPH_INFOPANE,
			STOPWATCH,
			APPEARANCE,
			APPEARANCE_COLOURS,
			APPEARANCE_TRANS,
			STARTUP,
			AUDIO_TICKER,
			WEB_PROXY,
			ADAPTERS,
			BACKUP,
			WEB_SERVER,
			TRAY_ICON,
			READOUT
		}
	
		/// <summary>
		/// One lstColours entry; the list shows ColourName through ToString, and Colour is a Color
		/// struct copied out of the scheme, so it changes only when this class writes it. Every
		/// entry built in this class passes null for handler.
		/// </summary>
		private class ColourItemObject {
			public String Description;
			public String ColourName;
			public System.Drawing.Color Colour;
			public UpdateColourHandler handler;
						
			public ColourItemObject(String colourName, String description, Color colour, UpdateColourHandler handler){
				this.Description = description;
				this.Colour = colour;
				this.ColourName = colourName;
				this.handler = handler;
			}
		
			public override string ToString(){ 
			    return ColourName;  
			}
			
			public delegate void UpdateColourHandler(System.Drawing.Color newColour);
			
		}
		
		/// <summary>
		/// One lstColourOptions entry; Flag mirrors the entry's check and is kept equal to it by
		/// lstColourOptions_ItemCheck and colourScheme_Changed.
		/// </summary>
		private class ColourOptionObject {
			public String Description;
			public String OptionName;
			public bool Flag;			

			public ColourOptionObject(String optionName, String description, bool flag){
				this.Description = description;
				this.Flag = flag;
				this.OptionName = optionName;
			}
		
			public override string ToString(){ 
			    return OptionName;  
			}
		}
		
		
		/// <summary>
		/// Does nothing when no colour is selected; otherwise the dialog opens on the entry's
		/// current colour, and on OK that colour is written to the entry, to the swatch and to the
		/// matching scheme field.
		/// </summary>
		private void btnEditColour_Click(object sender, EventArgs e) {
			ColourItemObject colItem = (ColourItemObject) lstColours.SelectedItem;
			if (colItem!=null){
				colorDialog1.Color = colItem.Colour;
				DialogResult dr = colorDialog1.ShowDialog();
					if (dr == System.Windows.Forms.DialogResult.OK){
						colItem.Colour = colorDialog1.Color;
						onColourSelectionChanged(colItem);
						// update the colour scheme with the new values
						switch (lstColours.SelectedIndex){
							// Case labels follow the add order in setUpColourLists; entries 0 to 8
							// (graph and readout colours) are stored as RGB strings.
							case 0:
								colourScheme.dlColour = AppSettings.getRgbStringFromCol(colorDialog1.Color);
								break;
							case 1:
								colourScheme.olColour = AppSettings.getRgbStringFromCol(colorDialog1.Color);
								break;
							case 2:
								colourScheme.ulColour = AppSettings.getRgbStringFromCol(colorDialog1.Color);
								break;
							case 3:
								colourScheme.bgColour = AppSettings.getRgbStringFromCol(colorDialog1.Color);
								break;
							case 4:
								colourScheme.msColour = AppSettings.getRgbStringFromCol(colorDialog1.Color);
								break;
							case 5:
								colourScheme.fdColour = AppSettings.getRgbStringFromCol(colorDialog1.Color);
								break;
							case 6:
								colourScheme.rfColour = AppSettings.getRgbStringFromCol(colorDialog1.Color);
								break;
							case 7:
								colourScheme.rbColour = AppSettings.getRgbStringFromCol(colorDialog1.Color);
								break;
							case 8:
								colourScheme.ibColour = AppSettings.getRgbStringFromCol(colorDialog1.Color);
								break;
							case 9:
								// From index 9 on, the web colours are stored with
								// getHexStringFromCol, a separate string form; for example,
								// picking the 17th entry (index 16) writes webMainBorderColour.
								colourScheme.webDlBackColour = AppSettings.getHexStringFromCol(colorDialog1.Color);
								break;
							case COL_WDLF_INDX:
								colourScheme.webDlBorderColour = AppSettings.getHexStringFromCol(colorDialog1.Color);
								break;
							case COL_WOLB_INDX:
								colourScheme.webOlBackColour = AppSettings.getHexStringFromCol(colorDialog1.Color);
								break;
							case COL_WOLF_INDX:
								colourScheme.webOlBorderColour = AppSettings.getHexStringFromCol(colorDialog1.Color);
								break;
							case COL_WULB_INDX:
								colourScheme.webUlBackColour = AppSettings.getHexStringFromCol(colorDialog1.Color);
								break;
							case COL_WULF_INDX:
								colourScheme.webUlBorderColour = AppSettings.getHexStringFromCol(colorDialog1.Color);
								break;
							case COL_WMB_INDX:
								colourScheme.webMainBackColour = AppSettings.getHexStringFromCol(colorDialog1.Color);
								break;
							case 16:
								colourScheme.webMainBorderColour = AppSettings.getHexStringFromCol(colorDialog1.Color);
								break;
							case COL_WGB_INDX:
								colourScheme.webGraphBackColour = AppSettings.getHexStringFromCol(colorDialog1.Color);
								break;
							case COL_WGF_INDX:
								colourScheme.webGraphBorderColour = AppSettings.getHexStringFromCol(colorDialog1.Color);
								break;
							case COL_WBK_INDX:
								colourScheme.webBackColour = AppSettings.getHexStringFromCol(colorDialog1.Color);
								break;
						}						
					}
			}
		}

		private void lnkAppearReadout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			// Jumps from the colours page to the readout panel; the enum value is cast to the int
			// node index.
			showPanelAndSelectNode((int) SettingsNodes.READOUT);
		}
		
		private void rdbLine_CheckedChanged(object sender, EventArgs e) {
			applyGraphTypeGUIChanges();
		}
		
		/// <summary>
		/// Fat lines apply only to the line graph and the overlap colour only to the bar graph;
		/// both radio handlers call this, so whichever button changes, the two boxes follow. Only
		/// Enabled changes, never the boxes' checked values.
		/// </summary>
		private void applyGraphTypeGUIChanges(){
			chkDrawFatLines.Enabled = rdbLine.Checked;
			chkUseOverlapColour.Enabled = rdbBar.Checked;
		}

		private void rdbBar_CheckedChanged(object sender, EventArgs e) {
			applyGraphTypeGUIChanges();
		}

		private void chkReadoutBorder_CheckedChanged_1(object sender, EventArgs e) {
			// This checkbox and option entry COLOPT_RB_INDX both edit readoutBorder;
			// colourScheme_Changed sets both from the scheme, so they stay in agreement.
			colourScheme.readoutBorder = chkReadoutBorder.Checked;
		}
		
		
		// object event handlers
		
		private void colourScheme_Changed(){
			// Copies every colour and flag of colourScheme back into the page. Entries are
			// addressed by position, so the lists must already hold setUpColourLists' 20 colours
			// and 3 options; indexing an empty list throws ArgumentOutOfRangeException.
			System.Console.WriteLine("colourScheme_Changed");
			((ColourItemObject)lstColours.Items[0]).Colour = AppSettings.getColFromString(colourScheme.dlColour);
			((ColourItemObject)lstColours.Items[2]).Colour = AppSettings.getColFromString(colourScheme.ulColour);
			((ColourItemObject)lstColours.Items[1]).Colour = AppSettings.getColFromString(colourScheme.olColour);
			((ColourItemObject)lstColours.Items[3]).Colour = AppSettings.getColFromString(colourScheme.bgColour);
			((ColourItemObject)lstColours.Items[4]).Colour = AppSettings.getColFromString(colourScheme.msColour);
			((ColourItemObject)lstColours.Items[5]).Colour = AppSettings.getColFromString(colourScheme.fdColour);
			((ColourItemObject)lstColours.Items[6]).Colour = AppSettings.getColFromString(colourScheme.rfColour);
			((ColourItemObject)lstColours.Items[7]).Colour = AppSettings.getColFromString(colourScheme.rbColour);
			((ColourItemObject)lstColours.Items[8]).Colour = AppSettings.getColFromString(colourScheme.ibColour);
			
			((ColourOptionObject)lstColourOptions.Items[COLOPT_GB_INDX]).Flag = colourScheme.graphBorder;
			// Flag is set before SetItemChecked, and the scheme field already holds this value, so
			// the ItemCheck that SetItemChecked may raise finds nothing to write back.
			lstColourOptions.SetItemChecked(COLOPT_GB_INDX, colourScheme.graphBorder);
			((ColourOptionObject)lstColourOptions.Items[COLOPT_FB_INDX]).Flag = colourScheme.fadeBackground;
			lstColourOptions.SetItemChecked(COLOPT_FB_INDX, colourScheme.fadeBackground);
			((ColourOptionObject)lstColourOptions.Items[COLOPT_RB_INDX]).Flag = colourScheme.readoutBorder;
			lstColourOptions.SetItemChecked(COLOPT_RB_INDX, colourScheme.readoutBorder);
			// The readout page's own checkbox mirrors the same readoutBorder flag as option entry
			// 1.
			chkReadoutBorder.Checked = colourScheme.readoutBorder;

			// The readout page shows its two colours as label backgrounds; they come from the same
			// rf/rb values as entries 6 and 7.
			lblReadoutTextColour.BackColor = AppSettings.getColFromString(colourScheme.rfColour);
			lblReadoutBackColour.BackColor = AppSettings.getColFromString(colourScheme.rbColour);
			
			((ColourItemObject)lstColours.Items[9]).Colour = AppSettings.getColFromString(colourScheme.webDlBackColour);
			((ColourItemObject)lstColours.Items[COL_WDLF_INDX]).Colour = AppSettings.getColFromString(colourScheme.webDlBorderColour);
			((ColourItemObject)lstColours.Items[COL_WOLB_INDX]).Colour = AppSettings.getColFromString(colourScheme.webOlBackColour);
			((ColourItemObject)lstColours.Items[COL_WOLF_INDX]).Colour = AppSettings.getColFromString(colourScheme.webOlBorderColour);
			((ColourItemObject)lstColours.Items[COL_WULB_INDX]).Colour = AppSettings.getColFromString(colourScheme.webUlBackColour);
			((ColourItemObject)lstColours.Items[COL_WULF_INDX]).Colour = AppSettings.getColFromString(colourScheme.webUlBorderColour);
			((ColourItemObject)lstColours.Items[COL_WMB_INDX]).Colour = AppSettings.getColFromString(colourScheme.webMainBackColour);
			((ColourItemObject)lstColours.Items[16]).Colour = AppSettings.getColFromString(colourScheme.webMainBorderColour);
			((ColourItemObject)lstColours.Items[COL_WGB_INDX]).Colour = AppSettings.getColFromString(colourScheme.webGraphBackColour);
			((ColourItemObject)lstColours.Items[COL_WGF_INDX]).Colour = AppSettings.getColFromString(colourScheme.webGraphBorderColour);
			((ColourItemObject)lstColours.Items[COL_WBK_INDX]).Colour = AppSettings.getColFromString(colourScheme.webBackColour);

			// Runs last, once every entry holds the scheme's colours, so the combo match and the
			// selected swatch reflect the new values.
			updateComboValue();
		}
		
		private void updateComboValue(){
			// updatingComboValue turns any nested call made while this one is running into a
			// no-op.
			if (!updatingComboValue){
				updatingComboValue = true;
				// checkForDuplicate gives the name of a saved scheme equal to the current colours;
				// a null result means none matches and the combo shows NO_SCHEME instead.
				String matchingSchemeName = ColourSchemes.getSchemes().checkForDuplicate(colourScheme);
				System.Console.WriteLine("updateComboValue: " + matchingSchemeName);
				if (matchingSchemeName!=null){	
					cmbSchemes.SelectedItem = matchingSchemeName;
				} else {
					cmbSchemes.SelectedItem = NO_SCHEME;
				}
				// With an entry selected, its swatch and description are refreshed to the reloaded
				// colour; with none, setting SelectedIndex to 0 raises SelectedIndexChanged, whose
				// handler shows the first entry.
				ColourItemObject ciObj = (ColourItemObject)lstColours.SelectedItem;
				if (ciObj!=null){
					onColourSelectionChanged(ciObj);
				} else {
					lstColours.SelectedIndex = 0;
				}
				updatingComboValue = false;
			}
		}
		
		/// <summary>
		/// Builds 20 colour entries and 3 option entries from scheme. Each entry stores a Color
		/// value converted from the scheme's string, so later edits to the scheme reach the entries
		/// only through colourScheme_Changed.
		/// </summary>
		private void setUpColourLists(ColourScheme scheme){
			// The designer's placeholder texts are replaced by the entries; their order is the
			// one the indices in this class and in getSchemeFromGUI use.
			lstColours.Items.Clear();
			lstColours.Items.Add(new ColourItemObject(COL_DL_NAME, COL_DL_DESC, AppSettings.getColFromString(scheme.dlColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_OL_NAME, COL_OL_DESC, AppSettings.getColFromString(scheme.olColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_UL_NAME, COL_UL_DESC, AppSettings.getColFromString(scheme.ulColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_BG_NAME, COL_BG_DESC, AppSettings.getColFromString(scheme.bgColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_MS_NAME, COL_MS_DESC, AppSettings.getColFromString(scheme.msColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_FD_NAME, COL_FD_DESC, AppSettings.getColFromString(scheme.fdColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_RF_NAME, COL_RF_DESC, AppSettings.getColFromString(scheme.rfColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_RB_NAME, COL_RB_DESC, AppSettings.getColFromString(scheme.rbColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_IB_NAME, COL_IB_DESC, AppSettings.getColFromString(scheme.ibColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_WDLB_NAME, COL_WDLB_DESC, AppSettings.getColFromString(scheme.webDlBackColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_WDLF_NAME, COL_WDLF_DESC, AppSettings.getColFromString(scheme.webDlBorderColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_WOLB_NAME, COL_WOLB_DESC, AppSettings.getColFromString(scheme.webOlBackColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_WOLF_NAME, COL_WOLF_DESC, AppSettings.getColFromString(scheme.webOlBorderColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_WULB_NAME, COL_WULB_DESC, AppSettings.getColFromString(scheme.webUlBackColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_WULF_NAME, COL_WULF_DESC, AppSettings.getColFromString(scheme.webUlBorderColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_WMB_NAME, COL_WMB_DESC, AppSettings.getColFromString(scheme.webMainBackColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_WMF_NAME, COL_WMF_DESC, AppSettings.getColFromString(scheme.webMainBorderColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_WGB_NAME, COL_WGB_DESC, AppSettings.getColFromString(scheme.webGraphBackColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_WGF_NAME, COL_WGF_DESC, AppSettings.getColFromString(scheme.webGraphBorderColour), null));
			lstColours.Items.Add(new ColourItemObject(COL_WBK_NAME, COL_WBK_DESC, AppSettings.getColFromString(scheme.webBackColour), null));

			// Added in the order of the COLOPT_*_INDX constants.
			lstColourOptions.Items.Clear();
			// The second argument sets the entry's initial check, so Flag and the check start from
			// the same scheme value.
			lstColourOptions.Items.Add(new ColourOptionObject(COLOPT_GB_NAME, COLOPT_GB_DESC, scheme.graphBorder), scheme.graphBorder);
			lstColourOptions.Items.Add(new ColourOptionObject(COLOPT_RB_NAME, COLOPT_RB_DESC, scheme.readoutBorder), scheme.readoutBorder);
			lstColourOptions.Items.Add(new ColourOptionObject(COLOPT_FB_NAME, COLOPT_FB_DESC, scheme.fadeBackground), scheme.fadeBackground);
		}

		/// <summary>
		/// Converts the stored setting strings into a scheme. Here upload precedes overlap, unlike
		/// the list order, and the three flags come in the order fade, readout border, graph
		/// border.
		/// </summary>
		private ColourScheme getSchemeFromSettings(AppSettings s){
			// Unnamed, like getSchemeFromGUI(); the argument order is the ColourScheme constructor's.
			return new ColourScheme("",
				AppSettings.getColFromString(s.DLColour), AppSettings.getColFromString(s.ULColour), AppSettings.getColFromString(s.OLColour),
				AppSettings.getColFromString(s.BGColour), AppSettings.getColFromString(s.MSColour), AppSettings.getColFromString(s.FDColour),
				AppSettings.getColFromString(s.RFColour), AppSettings.getColFromString(s.RBColour), AppSettings.getColFromString(s.IBColour),
				s.FadeBGColour, s.BorderOnReadout, s.BorderOnGraph,
				AppSettings.getColFromString(s.WebDlBackColour), AppSettings.getColFromString(s.WebDlBorderColour),
				AppSettings.getColFromString(s.WebOlBackColour), AppSettings.getColFromString(s.WebOlBorderColour),
				AppSettings.getColFromString(s.WebUlBackColour), AppSettings.getColFromString(s.WebUlBorderColour),
				AppSettings.getColFromString(s.WebMainBackColour), AppSettings.getColFromString(s.WebMainBorderColour),
				AppSettings.getColFromString(s.WebGraphBackColour), AppSettings.getColFromString(s.WebGraphBorderColour),
				AppSettings.getColFromString(s.WebBackColour));
		}

		private void setColourScheme(ColourScheme scheme){
			// The given scheme becomes the one the page edits; the lists follow it from now on.
			colourScheme = scheme;
			// Each call adds one more subscription to the given scheme's Changed event.
			colourScheme.Changed += new ColourScheme.OnChangedHandler(colourScheme_Changed);
			// Called directly once so the page shows the new scheme at once, without waiting for
			// its first change.
			colourScheme_Changed();
		}

		private void onColourSelectionChanged(ColourItemObject item){
			// The selected colour is shown as the background of lblSelectedColour.
			lblSelectedColour.BackColor = item.Colour;
			lblColourDescription.Text = item.Description;
		}

		private void lstColours_SelectedIndexChanged(object sender, EventArgs e) {
			// Errors, such as a failed cast of an entry that is not a ColourItemObject, are shown
			// by Helper.ShowErrMsg and do not escape the event handler.
			try {
				if (lstColours.SelectedItem != null){
					onColourSelectionChanged((ColourItemObject)lstColours.SelectedItem);
				}
			} catch (Exception ex) {
				Helper.ShowErrMsg(ex);
			}
		}

		private void lstColourOptions_SelectedIndexChanged(object sender, EventArgs e) {
			try {
				if (lstColourOptions.SelectedItem != null){
					// Only the description changes on selection; checking and unchecking are
					// handled in lstColourOptions_ItemCheck.
					lblColourOptDescription.Text = ((ColourOptionObject)lstColourOptions.SelectedItem).Description;
				}
			} catch (Exception ex) {
				Helper.ShowErrMsg(ex);
			}
		}

		private void lstColourOptions_ItemCheck(object sender, ItemCheckEventArgs e) {
			try {
				// ItemCheck is raised before the check changes, so the new state comes from
				// e.NewValue; reading the list's check here would give the old state.
				bool flag = (e.NewValue == CheckState.Checked);
				((ColourOptionObject)lstColourOptions.Items[e.Index]).Flag = flag;
				// colourScheme_Changed sets the checks from the scheme, which raises this event
				// again before the check changes; only a real change goes on to the scheme, or the
				// two would call each other without end.
				if (e.Index == COLOPT_GB_INDX && colourScheme.graphBorder != flag){
					// The three indices are distinct, so at most one scheme flag is written per
					// event.
					colourScheme.graphBorder = flag;
				} else if (e.Index == COLOPT_RB_INDX && colourScheme.readoutBorder != flag){
					colourScheme.readoutBorder = flag;
				} else if (e.Index == COLOPT_FB_INDX && colourScheme.fadeBackground != flag){
					colourScheme.fadeBackground = flag;
				}
			} catch (Exception ex) {
				Helper.ShowErrMsg(ex);
			}
		}

		private void btnDelete_Click(object sender, EventArgs e) {
			try {
				// Reaches the confirmation only for a real scheme name, because && stops at a null
				// or NO_SCHEME selection before showing the message box.
				String schemeName = (String)cmbSchemes.SelectedItem;
				// NO_SCHEME stands for the saved settings, not a saved scheme, so there is nothing
				// to delete.
				if (schemeName != null && schemeName != NO_SCHEME
					&& MessageBox.Show(Helper.getString("frmSettings.confirmdelscheme", schemeName), Helper.getString("frmSettings.deletescheme"),
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes){
					ColourSchemes schemes = ColourSchemes.getSchemes();
					// The scheme is removed from the collection, then the collection is written
					// out, so the deletion persists.
					schemes.DeleteScheme(schemeName);
					schemes.saveSchemes();
					// The combo is rebuilt first, so updateComboValue chooses only among the
					// remaining names.
					populateSchemesCombo();
					// The colours stay as they are; the combo shows NO_SCHEME unless another saved
					// scheme matches them.
					updateComboValue();
				}
			} catch (Exception ex) {
				Helper.ShowErrMsg(ex);
			}
		}

		private void btnReadoutTextColour_Click(object sender, EventArgs e) {
			// colorDialog1 is shared with btnEditColour_Click, and its Color is not set here, so
			// it opens on the last colour picked. Only the scheme is written; entry 6 and the
			// label are updated through colourScheme_Changed.
			DialogResult dr = colorDialog1.ShowDialog();
			if (dr == System.Windows.Forms.DialogResult.OK){
				colourScheme.rfColour = AppSettings.getRgbStringFromCol(colorDialog1.Color);
			}
		}

		private void btnReadoutBackColour_Click(object sender, EventArgs e) {
			// Same as the text colour button, for rbColour, which entry 7 and lblReadoutBackColour
			// show.
			DialogResult dr = colorDialog1.ShowDialog();
			if (dr == System.Windows.Forms.DialogResult.OK){
				colourScheme.rbColour = AppSettings.getRgbStringFromCol(colorDialog1.Color);
			}
		}

		private void lblColourDescription_Click(object sender, EventArgs e) {
			return;
		}

		private void chkEnableSurgeProtection_CheckedChanged(object sender, EventArgs e) {
			// The minimum box is editable only while surge protection is checked; its text is left
			// as it is.
			txtSurgeMinimum.Enabled = chkEnableSurgeProtection.Checked;
		}
	}	
}
