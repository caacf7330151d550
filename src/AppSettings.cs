using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;

namespace BitMeter2 {
    /// <summary>
    /// Stores all the application settings
    /// </summary>
    [Serializable]
    public class AppSettings {
        public static string LOOPBACK = "loopback";
        public static readonly int MIN_SWFONT = 6;
        public static readonly int MAX_SWFONT = 16;
        public static readonly int MIN_GRAPH_DELIM_INTERVAL = 2;
        public static readonly float FAT_LINE_WIDTH = 2f;
        public static readonly String DL_URL = "http://vendor.example/bitmeter2dl";
        public static readonly String ROB_EMAIL = "mailto:author@vendor.example";
        private const char ADAPTER_DELIMITER = '|';
        private const int DEF_MAX_VALUE = 100000;
        
        private int startPosX;
        private int startPosY;
        private int height;
        private int width;
        private String dlColour;
        private String ulColour;
        private String olColour;
        private String bgColour;
        private String msColour;
        private String fdColour;
        private String rfColour;
        private String rbColour;
        private String roColour;
        private String goColour;
        private String ibColour;
        private Boolean onTop;
        private long maxValue;
        private String transparency;
        private Boolean fadeBGColour;
        private Boolean runAtStartUp;
        private String disabledAdapters;
        private int settingsFormActiveTab;
        private Boolean addBufferToMaxSpeed;
        private Boolean showStatsInColour;
        private int gridFormHeight;
        private int gridFormWidth;
        private String regKey;
        private int calcFormActiveTab;
        private static String versionCheckURL;
        private bool startInTray;
        private bool alwaysStartInTray;
        private bool showBytes = true;
        private bool doLines;
        private bool clickThrough;
        private bool autoVersionCheck;
        private bool dropShadow = true;
        private static AppSettings settings; //this object - their is only a single instance of it.
        private String latestKnownVersion = Helper.getAppVersion();
        private String latestKnownVersionDescription;
        private bool stopwatchRunning;
        private static Boolean shownWriteError = false;
        private static Boolean shownReadError = false;
        private bool showInfoPaneOnMain = false;
        private bool showInfoPaneOnStats = true;
        private bool autoAdjustScale = false;
        private bool firstClickThrough = true;
        private int scrollInterval = 1;
        private bool borderOnReadout = true;
        private bool swShowMillis = true;
        private int swFontSize = 8;
        private bool swShowTimer = true;
        private bool swShowDLTotal = true;
        private bool swShowULTotal = true;
        private bool swShowDLAvgSpeed = false;
        private bool swShowULAvgSpeed = false;
        private bool swShowBothTotal = false;
        private bool alwaysRunStopwatch = false;
        private bool useWebProxy = false;
        private string proxyUrl;
        private string proxyUsername;
        private string proxyPassword;
        private IspRestrictData ispRestrictData = new IspRestrictData();
        private bool doAllUsersStartup = true;
        private string infoPaneTransparency = "30%";
        private string dataFileDir;
        private bool borderOnGraph = true;
        private ReadOutUnitValues readOutUnits = ReadOutUnitValues.kB;
        private bool swShowDLMax = false;
        private bool swShowDLMin = false;
        private bool swShowULMax = false;
        private bool swShowULMin = false;
        private bool useOverlapColour = true;
        private string audioTickVolumeId = "5";
        private string audioTickTimeIdHigh = "8";
        private string audioTickTimeIdMedium = "7";
        private string audioTickTimeIdLow = "6";
        private long audioTickMedValue = 5;
        private long audioTickHiValue = 20;
        private AudioTickerTypeEnum audioTickerType = AudioTickerTypeEnum.None;
        private int audioTickerTimeInterval = 1;
        private long audioTickerVolume = 100;
        private AudioTickerDirectionEnum audioTickerDirection = AudioTickerDirectionEnum.DL;
        private bool showMaxGraphValue = false;
        private int delimiterBarInterval = 0;
        private BackupTypeOptions backupType = BackupTypeOptions.Auto;
        private string csvSaveDir = Application.StartupPath;
        private Boolean runServer = false;
        private int serverPort = 80;
        private String serverIPFilter = "127.0.0.1;192.168.*.*";
        private bool serverDoLogging = false;
        
        private String iconSetID = "";
        private bool showTrayCaptionSpeeds = true;
        private bool showTrayCaptionTodaysTotals = true;
        private int webGraphRefresh = 5;
        private int webStatsRefresh = 60;
        private int webTimeout = 30;
        private bool trayIconClickToggle = true;
        private ReadoutFontSizeEnum readoutFontSize = ReadoutFontSizeEnum.Small;
        private bool showReadoutArea = true;
        private bool ensureOnScreen = false;
        private float lineGraphThickness = 1f;
        private bool showTextInReadout = true;
        
        private String webDlBackColour = "#FFDDDD";
        private String webDlBorderColour = "#FF0000";
        private String webOlBackColour = "#FFFFE5";
        private String webOlBorderColour = "#DDDD00";
        private String webUlBackColour = "#DDFFDD";
        private String webUlBorderColour = "#00DD00";
        private String webMainBackColour = "#F3FBFD";
        private String webMainBorderColour = "#6699FF";
        private String webGraphBackColour = "#FAFAFA";
        private String webGraphBorderColour = "#CCCCCC";
        private String webBackColour = "#FFFFFF";
        
        private long surgeMinimum = 1000000;
        private bool surgeProtection = false;
        
        public static String VersionURL {
            get {
                return versionCheckURL;
            }
        }
        
        /// <summary>
        /// Saves settings to file
        /// </summary>
        public void saveSettings() {
            try {
                Helper.ensureFolderExistsForFile(Helper.SettingsFile);

                // XmlSerializer writes every public read/write property, so each property added to
                // this class becomes part of the settings file and is read back on load.
                XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
                // FileMode.Create truncates an existing file, so a failure during Serialize can
                // leave a partial file; getSettings then falls back to the backup copy.
                using (Stream fileStream = new FileStream(Helper.SettingsFile, FileMode.Create)) {
                    serializer.Serialize(fileStream, this);
                }

                //so that the next time we try, if the file is locked we will show again
                shownWriteError = false;

                //do backup
                if (this.BackupType == BackupTypeOptions.Auto) {
                    // The backup is taken only after the main file has been written, so it copies
                    // the settings just saved.
                    Helper.doBackups(Helper.DataFileFlags.Settings);
                }
            }
            catch (UnauthorizedAccessException) {
                Helper.showAccessExceptionMsg(Helper.SettingsFile);
            }
            catch (Exception e) {
                // Only the first failure is logged per run of failures, so a file that stays
                // locked does not raise an error on every save.
                if (!shownWriteError) {
                    shownWriteError = true;
                    Helper.logErrorDetails(Helper.getString("appset.save.err") + e.Message, false);
                }
            }
        }

        /// <summary>
        /// Retrieves settings from file or returns object with default values if
        /// file not available or corrupt
        /// </summary>
        /// <returns></returns>
        public static AppSettings getSettings(bool forceRestoreFromBackup) {
            // A forced restore replaces the cached instance even if one is already loaded; if the
            // manual backup cannot be read, the previous instance is kept rather than left null.
            if (forceRestoreFromBackup) {
                AppSettings tmpSettings = settings;
                settings = getSettingsFromFile(Helper.SettingsFileBackupManual);
                if (settings == null) {
                    settings = tmpSettings;
                }
            }
            else if (settings == null) {
                //not yet loaded
                settings = getSettingsFromFile(Helper.SettingsFile);

                //if that fails then see if the backup is there and load that instead
                if (settings == null) {
                    // Fallback order is the main file, then the automatic backup, then defaults,
                    // so this method never returns null.
                    settings = getSettingsFromFile(Helper.SettingsFileBackup);

                    // see if that failed too. in which case load defaults
                    if (settings == null) {
                        settings = new AppSettings();
                    }
                }
            }

            return settings;
        }

        /// <summary>
        /// Retrieves settings from file or returns object with default values if
        /// file not available or corrupt
        /// </summary>
        /// <returns></returns>
        public static AppSettings getSettings() {
            return getSettings(false);
        }
        
        /// <summary>
        /// Returns null when the file is missing, access is denied, or the content cannot be
        /// deserialized, and the caller treats null as "try the next source".
        /// </summary>
        private static AppSettings getSettingsFromFile(String filePath) {
            AppSettings settings = null;
            Stream fileStream = null;

            try {
                // A missing file is not an error: no message is shown and null is returned.
                if (File.Exists(filePath)) {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
                    fileStream = new FileStream(filePath, FileMode.Open);
                    settings = (AppSettings)serializer.Deserialize(fileStream);
                }
            }
            catch (UnauthorizedAccessException) {
                Helper.showAccessExceptionMsg(filePath);
            }
            catch (Exception e) {
                // if there were no backup files found then kick up a stink - if we did have backups then we cannot be
                // sure that they would work since they are identical to the file that is broken
                if (!shownReadError && !Helper.gotBackups(Helper.DataFileFlags.Settings)) {
                    shownReadError = true;
                    String errorMsg = Helper.getString("appset.retrieve.err") + e.Message;
                    Helper.logErrorDetails(errorMsg, false);                    
                }
            }
            finally {
                // Closed in finally so the file is released even when Deserialize throws, letting
                // the backup logic or a later save open it.
                if (fileStream != null) fileStream.Close();
            }

            return settings;
        }


        /// <summary>
        /// accepts a string which represents a Color object in a format that can be serialized.
        /// </summary>
        /// <param name="colData"></param>
        /// <returns></returns>
        public static Color getColFromString(String colData) {
            // Strings with a leading '#' are hex (the web colours); everything else is taken as
            // "r,g,b" (the window colours).
            if (colData.Trim().StartsWith("#")) {
                // Substring(1) drops only the first character, so leading whitespace that passed
                // the Trim test stays in and the hex parse lands in the Black fallback.
                return getColFromHexString(colData.Substring(1));
            }

            return getColFromRGBString(colData);
        }

        
        /// <summary>
        /// This method accepts a value in HEX format, so 6 characters which represent the
        /// standard HTML colours.
        /// </summary>
        /// <param name="colData"></param>
        /// <returns></returns>
        private static Color getColFromHexString(String colData) {
            Color col;
            try {
                String r = colData.Substring(0, 2);
                String g = colData.Substring(2, 2);
                String b = colData.Substring(4, 2);

                col = Color.FromArgb(Helper.HexToInt(r), Helper.HexToInt(g), Helper.HexToInt(b));
            }
            catch (Exception) {
                col = Color.Black;
            }

            return col;
        }
        
        
        /// <summary>
        /// accepts a string which represents a Color object in a format that can be serialized.
        /// </summary>
        /// <param name="colData"></param>
        /// <returns></returns>
        private static Color getColFromRGBString(String colData) {
            String[] col = colData.Split(',');
            Color theCol;

            try {
                theCol = Color.FromArgb(int.Parse(col[0]), int.Parse(col[1]), int.Parse(col[2]));
            }
            catch (Exception) {
                theCol = Color.Black;
            }

            return theCol;
        }

        /// <summary>
        /// Provides a way in which colours can be serialized, by passing in a Color object it returns
        /// a string version of it.
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public static String getRgbStringFromCol(Color col) {
            // Output is the "r,g,b" form that getColFromRGBString reads back; alpha is not stored.
            return col.R + "," + col.G + "," + col.B;
        }
        
        
        /// <summary>
        /// Provides a way in which colours can be serialized, by passing in a Color object it returns
        /// a string version of it. This enables XML compatible documents to contain the serialized object
        /// but not any special characters. In this case a Hex value (as used by the web) #FFDD66
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public static String getHexStringFromCol(Color col) {
            // Output is "#RRGGBB", the form that getColFromHexString reads back; alpha is dropped.
            return "#" + Helper.IntToHex(col.R) + Helper.IntToHex(col.G) + Helper.IntToHex(col.B);
        }

        /// <summary>
        /// Converts an ArrayList full of Strings to a single String using a delimiter and returns it
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static String getStringFromList(ArrayList list) {
            String all = "";
            foreach (String itemName in list) {
                // The delimiter is added only when something is already in the string, so an empty
                // first item adds no delimiter and that entry is lost.
                all += ((all.Length > 0) ? ADAPTER_DELIMITER.ToString() : "") + itemName;
            }
            return all;
        }

        /// <summary>
        /// Takes a string and turns it into a list by splitting it up on the join
        /// character.
        /// </summary>
        /// <param name="adapters"></param>
        /// <returns></returns>
        public static ArrayList getListFromString(String adapters) {
            ArrayList list = new ArrayList();
            // Names that contain '|' cannot round-trip, because the same character splits them.
            foreach (String name in adapters.Split(ADAPTER_DELIMITER)) {
                list.Add(name);
            }
            return list;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AppSettings() {
            this.startPosX = 100;
            this.startPosY = 100;
            this.height = 75;
            this.width = 150;

            this.dlColour = "255,0,0";
            this.ulColour = "0,255,0";
            this.olColour = "255,255,0";
            this.bgColour = "0,128,192";
            this.msColour = "255,255,0";
            this.fdColour = "255,255,255";
            this.rfColour = "0,0,0";
            this.rbColour = "255,255,255";
            this.roColour = "0,0,0";
            this.goColour = "0,0,0";
            this.ibColour = "255,255,255";
            
            this.maxValue = DEF_MAX_VALUE;
            this.transparency = "20%";
            this.onTop = true;
            this.fadeBGColour = true;
            this.runAtStartUp = true;
            this.disabledAdapters = LOOPBACK;
            this.settingsFormActiveTab = 0;
            this.calcFormActiveTab = 0;
            this.addBufferToMaxSpeed = true;
            this.showStatsInColour = true;
            this.gridFormHeight = 448;
            this.gridFormWidth = 408;
            this.regKey = "";
            // Static, but set on every construction, including each deserialization, so VersionURL
            // stays null until the first instance has been created.
            versionCheckURL = "http://updates.vendor.example/version/bitmeter2/version?v=" + Helper.getAppVersion();
        }

        /// <summary>
        /// This is the tab in the calculator form window which should be active
        /// when it is opened
        /// </summary>
        public int CalcFormActiveTab {
            get { return calcFormActiveTab; }
            set { this.calcFormActiveTab = value; }
        }

        /// <summary>
        /// This is the tab in the settings form window which should be active
        /// when it is opened
        /// </summary>
        public int SettingsFormActiveTab {
            get { return settingsFormActiveTab; }
            set { this.settingsFormActiveTab = value; }
        }

        /// <summary>
        /// This is a flag which indicates if the Application should start automatically
        /// when Windows loads. This achieved using a Registry entry.
        /// </summary>
        public Boolean RunAtStartUp {
            get { return runAtStartUp; }
            set { this.runAtStartUp = value; }
        }


        /// <summary>
        /// Changes the startup for all or just the current user
        /// </summary>
        public Boolean DoAllUsersStartup {
            get { return doAllUsersStartup; }
            set { this.doAllUsersStartup = value; }
        }

        /// <summary>
        /// This flag indicates if the background colour should fade to black
        /// as traffic increases.
        /// </summary>
        public Boolean FadeBGColour {
            get { return this.fadeBGColour; }
            set { this.fadeBGColour = value; }
        }

        /// <summary>
        /// This is a flag which indicates that BitMeter should always be on
        /// top whilst it is running
        /// </summary>
        public Boolean OnTop {
            get { return onTop; }
            set { this.onTop = value; }
        }

        /// <summary>
        /// used to provide a height for both the float window and the main window
        /// </summary>
        public int Height {
            get { return this.height; }
            set { this.height = value; }
        }

        /// <summary>
        /// Width of float window and main window
        /// </summary>
        public int Width {
            get { return this.width; }
            set { this.width = value; }
        }

        /// <summary>
        /// The initial X position for the top left corner of the main window
        /// </summary>
        public int StartPosX {
            get { return this.startPosX; }
            set { this.startPosX = value; }
        }


        /// <summary>
        /// The initial Y position for the top left corner of the main window
        /// </summary>
        public int StartPosY {
            get { return this.startPosY; }
            set { this.startPosY = value; }
        }

        public String DLColour {
            get { return dlColour; }
            set { this.dlColour = value; }
        }

        public String ULColour {
            get { return ulColour; }
            set { this.ulColour = value; }
        }

        public String OLColour {
            get { return olColour; }
            set { this.olColour = value; }
        }

        public String BGColour {
            get { return bgColour; }
            set { this.bgColour = value; }
        }

        public String MSColour {
            get { return msColour; }
            set { this.msColour = value; }
        }

        public String FDColour {
            get { return fdColour; }
            set { this.fdColour = value; }
        }

        public String RFColour {
            get { return rfColour; }
            set { this.rfColour = value; }
        }

        public String RBColour {
            get { return rbColour; }
            set { this.rbColour = value; }
        }

        public String ROColour {
            get { return roColour; }
            set { this.roColour = value; }
        }

        public String GOColour {
            get { return goColour; }
            set { this.goColour = value; }
        }


        public String IBColour {
            get { return ibColour; }
            set { this.ibColour = value; }
        }

        /// <summary>
        /// This is the MAX value we use for the scale on the Float window (in bytes)
        /// </summary>
        public long MaxValue {
            get { return this.maxValue; }
            set {
                this.maxValue = value;
                // Zero or negative values are replaced by the default, so the scale's maximum is
                // always positive.
                if (this.maxValue <= 0) {
                    this.maxValue = DEF_MAX_VALUE;
                }
            }
        }

        /// <summary>
        /// This percentage value is used to calculate the level of transparency for the
        /// Float 
        /// </summary>
        public String Transparency {
            get { return this.transparency; }
            set { this.transparency = value; }
        }

        /// <summary>
        /// The adapters which should be ignored
        /// </summary>
        public string DisabledAdapters {
            get { return this.disabledAdapters; }
            set { this.disabledAdapters = value; }
        }

        /// <summary>
        /// This flag indicates if we should store the largest DL/UL value we have ever seen
        /// and if we should make this bigger by 'buffer' amount.
        /// </summary>
        public bool AddBufferToMaxSpeed {
            get { return this.addBufferToMaxSpeed; }
            set { this.addBufferToMaxSpeed = value; }
        }

        /// <summary>
        /// This flag indicates that we are allowed to show the values and totals in colour
        /// on the main window
        /// </summary>
        public bool ShowStatsInColour {
            get { return showStatsInColour; }
            set { showStatsInColour = value; }
        }

        /// <summary>
        /// This is the height for the Aggregate Speeds Grid popup window
        /// </summary>
        public int GridFormHeight {
            get { return this.gridFormHeight; }
            set { this.gridFormHeight = value; }
        }

        
        /// <summary>
        /// This is the width for the Aggregate Speeds Grid popup window
        /// </summary>
        public int GridFormWidth {
            get { return this.gridFormWidth; }
            set { this.gridFormWidth = value; }
        }
        
        /// <summary>
        /// This property is a fudge that makes sure registrationless BitMeter will 
        /// always return true even if there is an existing registration file.
        /// </summary>
        public Boolean IsRegistered {
            // Always true; the stored RegKey is not consulted.
            get { return true; }
        }

        /// <summary>
        /// Holds the registration key
        /// </summary>
        public string RegKey {
            get { return regKey; }
            set { regKey = value; }
        }

        
        /// <summary>
        /// This flag indicates if the application should at startup go straight to the
        /// Tray area
        /// </summary>
        public Boolean StartInTray {
            get { return startInTray; }
            set { startInTray = value; }
        }

        /// <summary>
        /// This flag indicates if the application should always at startup go straight to the
        /// Tray area (not just the first time)
        /// </summary>
        public Boolean AlwaysStartInTray {
            get { return alwaysStartInTray; }
            set { alwaysStartInTray = value; }
        }

        /// <summary>
        /// Indicates if we should use kB or KB representations
        /// </summary>
        public Boolean ShowBytes {
            get { return showBytes; }
            set { showBytes = value; }
        }

        /// <summary>
        /// Indicates if we should draw lines on the float window and the grid
        /// </summary>
        /// <value></value>
        public Boolean DoLines {
            get { return doLines; }
            set { doLines = value; }
        }

        /// <summary>
        /// Indicates if we should enable click through (overlay mode) on the float window
        /// </summary>
        /// <value></value>
        public Boolean ClickThrough {
            get { return clickThrough; }
            set { clickThrough = value; }
        }

        /// <summary>
        /// Indicates if we should automatically check for new updates at the corret interval
        /// </summary>
        /// <value></value>
        public Boolean AutoVersionCheck {
            get { return autoVersionCheck; }
            set { autoVersionCheck = value; }
        }

        /// <summary>
        /// Returns true if the flag is set, but is overidden by the OS so always returns
        /// false on non XP (as it is not supported).
        /// </summary>
        public Boolean DropShadow {
            // The stored flag is kept as set, but the getter reports false on any OS below Windows
            // NT 5.1, so a save on such a system writes false.
            get { return dropShadow && IsWindowsXPOrAbove; }
            set { dropShadow = value; }
        }

        /// <summary>
        /// The last known version of BitMeter (this version if the check found nothing)
        /// </summary>
        public String LatestKnownVersion {
            get { return latestKnownVersion; }
            set { latestKnownVersion = value; }
        }

        /// <summary>
        /// The description text for the latest known version of BitMeter (this version if the check found nothing)
        /// </summary>
        public String LatestKnownVersionDescription {
            get { return latestKnownVersionDescription; }
            set { latestKnownVersionDescription = value; }
        }

        /// <summary>
        /// Indicates if the tray icon 'stopwatch' is running
        /// </summary>
        /// <value></value>
        public Boolean StopwatchRunning {
            get { return stopwatchRunning; }
            set { stopwatchRunning = value; }
        }

        /// <summary>
        /// Indicates if we should always run the stopwatch
        /// </summary>
        public Boolean AlwaysRunStopwatch {
            get { return alwaysRunStopwatch; }
            set { alwaysRunStopwatch = value; }
        }

        /// <summary>
        /// Determines the OS in which BitMeter is running (if not XP or above Drop Shadows are not supported)
        /// </summary>
        public static Boolean IsWindowsXPOrAbove {
            get {
                OperatingSystem os = Environment.OSVersion;
                Boolean isWindows = (os.Platform == PlatformID.Win32NT);
                // Version 5.1 is the NT version number of Windows XP; later versions compare as
                // greater.
                Boolean isXPOrLater = (os.Version.CompareTo(new Version(5, 1, 0, 0)) >= 0);

                return isWindows && isXPOrLater;
            }
        }

        public Boolean ShowInfoPaneOnMain {
            get { return showInfoPaneOnMain; }
            set { showInfoPaneOnMain = value; }
        }

        public Boolean ShowInfoPaneOnStats {
            get { return showInfoPaneOnStats; }
            set { showInfoPaneOnStats = value; }
        }

        public bool AutoAdjustScale {
            get { return autoAdjustScale; }
            set { autoAdjustScale = value; }
        }

        public bool FirstClickThrough {
            get { return firstClickThrough; }
            set { firstClickThrough = value; }
        }

        public int ScrollInterval {
            get { return scrollInterval; }
            set { scrollInterval = value; }
        }

        public bool BorderOnReadout {
            get { return borderOnReadout; }
            set { borderOnReadout = value; }
        }

        public bool StopWatchShowMillis {
            get { return swShowMillis; }
            set { swShowMillis = value; }
        }

        public int StopWatchFontSize {
            get { 
                // Clamped when read rather than when set, so an out-of-range value from the file
                // is corrected the first time it is read, for example 20 reads as 16.
                if (swFontSize < MIN_SWFONT) swFontSize = MIN_SWFONT;
                if (swFontSize > MAX_SWFONT) swFontSize = MAX_SWFONT;
                return swFontSize; 
            }
            set { swFontSize = value; }
        }

        public bool SwShowTimer {
            get { return swShowTimer; }
            set { swShowTimer = value; }
        }

        public bool SwShowDLTotal {
            get { return swShowDLTotal; }
            set { swShowDLTotal = value; }
        }

        public bool SwShowULTotal {
            get { return swShowULTotal; }
            set { swShowULTotal = value; }
        }

        public bool SwShowDLAvgSpeed {
            get { return swShowDLAvgSpeed; }
            set { swShowDLAvgSpeed = value; }
        }

        public bool SwShowULAvgSpeed {
            get { return swShowULAvgSpeed; }
            set { swShowULAvgSpeed = value; }
        }

        public bool SwShowBothTotal {
            get { return swShowBothTotal; }
            set { swShowBothTotal = value; }
        }

        public Boolean UseWebProxy {
            get { return useWebProxy; }
            set { useWebProxy = value; }
        }

        public String ProxyUrl {
            get { return proxyUrl; }
            set { proxyUrl = value; }
        }
        
        public String ProxyUsername {
           get { return proxyUsername; }
           set { proxyUsername = value; }
       }
        
       public String ProxyPassword {
           get { return proxyPassword; }
           set { proxyPassword = value; }
       }

       public IspRestrictData IspRestriction {
           get {
               return ispRestrictData; 
           }
           set { ispRestrictData = value; }
       }

       public String InfoPaneTransparency {
           get { return infoPaneTransparency; }
           set { infoPaneTransparency = value; }
       }

       public bool BorderOnGraph {
           get { return borderOnGraph; }
           set { borderOnGraph = value; }
       }

       public ReadOutUnitValues ReadOutUnits {
           get { return readOutUnits; }
           set { readOutUnits = value; }
       }

       public bool SwShowDLMax {
           get { return swShowDLMax; }
           set { swShowDLMax = value; }
       }

       public bool SwShowDLMin {
           get { return swShowDLMin; }
           set { swShowDLMin = value; }
       }

       public bool SwShowULMax {
           get { return swShowULMax; }
           set { swShowULMax = value; }
       }

       public bool SwShowULMin {
           get { return swShowULMin; }
           set { swShowULMin = value; }
       }

       public bool UseOverlapColour {
           get { return useOverlapColour; }
           set { useOverlapColour = value; }
       }

       public string AudioTickVolumeId {
           get { return audioTickVolumeId; }
           set { audioTickVolumeId = value; }
       }

       public string AudioTickTimeIdHigh {
           get { return audioTickTimeIdHigh; }
           set { audioTickTimeIdHigh = value; }
       }

       public string AudioTickTimeIdMedium {
           get { return audioTickTimeIdMedium; }
           set { audioTickTimeIdMedium = value; }
       }

       public string AudioTickTimeIdLow {
           get { return audioTickTimeIdLow; }
           set { audioTickTimeIdLow = value; }
       }

       public long AudioTickMedValue {
           get { return audioTickMedValue; }
           set { audioTickMedValue = value; }
       }

       public long AudioTickHiValue {
           get { return audioTickHiValue; }
           set { audioTickHiValue = value; }
       }

       public AudioTickerTypeEnum AudioTickerType {
           get { return audioTickerType; }
           set { audioTickerType = value; }
       }

       public int AudioTickerTimeInterval {
           get { return audioTickerTimeInterval; }
           set { audioTickerTimeInterval = value; }
       }

       public long AudioTickerVolume {
           get { return audioTickerVolume; }
           set { audioTickerVolume = value; }
       }

       public AudioTickerDirectionEnum AudioTickerDirection {
           get { return audioTickerDirection; }
           set { audioTickerDirection = value; }
       }

       public bool ShowMaxGraphValue {
           get { return showMaxGraphValue; }
           set { showMaxGraphValue = value; }
       }

       public int DelimiterBarInterval {
           get { return delimiterBarInterval; }
           set { delimiterBarInterval = value; }
       }

       public BackupTypeOptions BackupType {
           get { return backupType; }
           set { backupType = value; }
       }

       public String CsvSaveDir {
           get { 
               // Appends a trailing backslash on read so callers can concatenate a file name
               // directly; this getter changes the stored field.
               if (!csvSaveDir.EndsWith("\\")) csvSaveDir += "\\";
               return csvSaveDir; 
           }
           set { csvSaveDir = value; }
       }

       public Boolean RunServer {
           get { return runServer; }
           set { runServer = value; }
       }

       public int ServerPort {
           get { return serverPort; }
           set { serverPort = value; }
       }

       public String ServerIPFilter {
           get { return serverIPFilter; }
           set { serverIPFilter = value; }
       }

       public bool ServerDoLogging {
           get { return serverDoLogging; }
           set { serverDoLogging = value; }
       }

       public String IconSetID {
           get { return iconSetID; }
           set { iconSetID = value; }
       }

       public bool ShowTrayCaptionSpeeds {
           get { return showTrayCaptionSpeeds; }
           set { showTrayCaptionSpeeds = value; }
       }

       public bool ShowTrayCaptionTodaysTotals {
           get { return showTrayCaptionTodaysTotals; }
           set { showTrayCaptionTodaysTotals = value; }
       }

       public int WebGraphRefresh {
           get { return webGraphRefresh; }
           set { webGraphRefresh = value; }
       }

       public int WebStatsRefresh {
           get { return webStatsRefresh; }
           set { webStatsRefresh = value; }
       }

       public int WebTimeout {
           get { return webTimeout; }
           set { webTimeout = value; }
       }

       public bool TrayIconClickToggle {
           get { return trayIconClickToggle; }
           set { trayIconClickToggle = value; }
       }

       public ReadoutFontSizeEnum ReadoutFontSize { 
           get { return readoutFontSize ; }
           set { readoutFontSize = value; }
       }

       public bool ShowReadoutArea {
           get { return showReadoutArea; }
           set { showReadoutArea = value; }
       }

       public bool EnsureOnScreen {
           get { return ensureOnScreen; }
           set { ensureOnScreen = value; }
       }

       public float LineGraphThickness {
           get { return lineGraphThickness; }
           set { lineGraphThickness = value; }
       }

       public bool ShowTextInReadout {
           get { return showTextInReadout; }
           set { showTextInReadout = value; }
       }

       public long SurgeMinimum {
            get { return surgeMinimum; }
            set { surgeMinimum = value; }
       }

       public bool SurgeProtection {
           get { return surgeProtection; }
           set { surgeProtection = value; }
       }


       public String WebDlBackColour {
           get { return webDlBackColour; }
           set { webDlBackColour = value; }
       }

       public String WebDlBorderColour {
           get { return webDlBorderColour; }
           set { webDlBorderColour = value; }
       }

       public String WebOlBackColour {
           get { return webOlBackColour; }
           set { webOlBackColour = value; }
       }

       public String WebOlBorderColour {
           get { return webOlBorderColour; }
           set { webOlBorderColour = value; }
       }

       public String WebUlBackColour {
           get { return webUlBackColour; }
           set { webUlBackColour = value; }
       }

       public String WebUlBorderColour {
           get { return webUlBorderColour; }
           set { webUlBorderColour = value; }
       }

       public String WebMainBackColour {
           get { return webMainBackColour; }
           set { webMainBackColour = value; }
       }

       public String WebMainBorderColour {
           get { return webMainBorderColour; }
           set { webMainBorderColour = value; }
       }

       public String WebGraphBackColour {
           get { return webGraphBackColour; }
           set { webGraphBackColour = value; }
       }

       public String WebGraphBorderColour {
           get { return webGraphBorderColour; }
           set { webGraphBorderColour = value; }
       }

        public String WebBackColour {
            get { return webBackColour; }
            set { webBackColour = value; }
        }
        
        public enum AudioTickerDirectionEnum {
            DL, UL, Both
        }

        public enum AudioTickerTypeEnum {
            None, Time, Volume
        }

        public enum BackupTypeOptions {
            None, Auto, Manual
        }

        public enum ReadOutUnitValues {
            kB, kb, MB, Mb
        }

        public enum ReadoutFontSizeEnum {
            /// <summary>
            /// The numeric values are used as point sizes, so a cast to int gives the font size
            /// directly.
            /// </summary>
            Small = 8, Medium = 10, Large = 12
        }
       
    }
}
