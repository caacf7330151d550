/*
 * Hosts the program's entry point and its main window, which shows download and upload rates. The
 * window is borderless and can be translucent, with a scrolling graph over a one-line readout, and
 * a tray icon shares one context menu with the graph. Main checks for a running copy, reads
 * command-line switches and an optional strings file, then runs the form; the Load handler applies
 * the stored settings and wires events. Each timer tick reads adapter totals and feeds the graph,
 * the readout, the tray icon, the data history, the alerts, an optional audio ticker and HeartBeat
 * subscribers. On closing, history, settings and alerts are saved and the web server is disposed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.IO;
using System.Management;
using System.Text;
using System.Threading;

namespace BitMeter2
{
    /// <summary>
    /// With FormBorderStyle set to None there is no title bar or frame, so moving and resizing are
    /// done by the non-client hit-test messages sent below.
    /// </summary>
    public class frmMain : BitMeter2.frmBaseForm
    {
        /// <summary>
        /// SendMessage starts a drag or resize by sending a synthetic non-client mouse-down, and it
        /// also sets the owner window's icon in setFormIcon.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        /// <summary>
        /// ReleaseCapture has to come first, so the mouse capture held by the pressed control does
        /// not keep the synthetic WM_NCLBUTTONDOWN from taking effect.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// GDI region handles are carried as int here; Glassify builds the window's visible shape
        /// from these rectangles.
        /// </summary>
        [DllImport("gdi32")]
        public static extern int CreateRectRgn(int X1,int Y1,int X2,int Y2);
        [DllImport("user32")]
        public static extern int SetWindowRgn(int hwnd,int hRgn,bool bRedraw);
        [DllImport("gdi32")]
        public static extern int CombineRgn(int hDestRgn,int hSrcRgn1,int hSrcRgn2,int nCombineMode);
        /// <summary>
        /// DeleteObject frees the temporary regions. The region passed to SetWindowRgn is left
        /// alone, because the system owns it after that call.
        /// </summary>
        [DllImport("gdi32")]
        public static extern bool DeleteObject(int hObject);

        /// <summary>
        /// Sent with HTCAPTION it makes Windows move the window as if its caption were dragged;
        /// with HTBOTTOMRIGHT it starts a resize from the bottom-right corner.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HTCAPTION = 0x2;
        public const int HTBOTTOMRIGHT = 17;

        const int MSG_SCROLL_SPEED = 8;
        const int REG_REMINDER_INTERVAL = 300;
        /// <summary>
        /// Gap in pixels that ensureOnScreen leaves between a pulled-back window and the edge of
        /// the primary screen.
        /// </summary>
        const int SCREEN_EDGE_INDENT = 2;
        /// <summary>
        /// Height in pixels of the band at the graph's bottom edge that acts as a resize grip when
        /// the readout is hidden.
        /// </summary>
        const int RESIZE_REGION_HEIGHT = 10;

        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Last transparency setting that converted successfully. It stays null until the first
        /// one, and ChangeTransparency uses that null to apply the first value at once instead of
        /// fading to it.
        /// </summary>
        private string transparency;
        private System.Windows.Forms.ContextMenu mnuMain;
        private System.Windows.Forms.MenuItem mniFloat;
        private System.Windows.Forms.MenuItem mniSettings;
        private System.Windows.Forms.MenuItem mniSendToTray;
        private Graph graph1;
        private System.Windows.Forms.Label lblStats;
        private System.Windows.Forms.Timer transTimer;
        private int transTimerTicks;
        private double transTimerIncr;
        private System.Windows.Forms.NotifyIcon trayIcon;
        private string finalTransValue;
        private System.Windows.Forms.MenuItem mniStats;
        private System.Windows.Forms.MenuItem mniAbout;
        private Random rnd = new Random(123);
        /// <summary>
        /// These two captions are swapped into mniSendToTray as the form goes to and returns from
        /// the tray. As field initializers they run during construction, so any strings.txt
        /// override must already be loaded by then.
        /// </summary>
        private string MENU_SENDTOTRAY_TXT = Helper.getString("frmMain.sendtotray");
        private string MENU_BACKTODESK_TXT = Helper.getString("frmMain.restore");
        /// <summary>
        /// True while the form is hidden in the tray. recordSettings stores it as StartInTray on
        /// close, and the first timer tick of the next run reads it back.
        /// </summary>
        private bool inSystemTray = false;
        private System.Windows.Forms.MenuItem mniAlerts;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private bool alertActive = false;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem mniHelp;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.MenuItem mniMainClickThrough;
        private System.Windows.Forms.MenuItem mniToggleInfoPane;
        private System.Windows.Forms.MenuItem mniCalculator;
        private System.Windows.Forms.MenuItem mniCancelAlert;
        private System.Windows.Forms.MenuItem mniStopWatchButton;
        private System.Windows.Forms.MenuItem mniStopwatchReset;
        private System.Windows.Forms.MenuItem mniStopWatchClear;
        private System.Windows.Forms.MenuItem mniCheckForNew;
        private System.Windows.Forms.MenuItem mniExit;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem mniStatsGrid;
        private System.Windows.Forms.MenuItem mniISPRestrictions;
        private AudioTicker audioTicker;

        public delegate void HeartBeatHandler();

        public event HeartBeatHandler HeartBeat;

        /// <summary>
        /// Subscribes through Helper.mainForm, so it only works after Main has set that field.
        /// Handlers run on the UI thread at the end of each successful tickProcessing, after
        /// history and alerts have received the new values.
        /// </summary>
        public static void registerForHeartbeat(HeartBeatHandler handler)
        {
            Helper.mainForm.HeartBeat += handler;
        }

        /// <summary>
        /// Localized captions replace the texts InitializeComponent set, and the form starts
        /// hidden. frmMain_Load and applySettings then give it its position, size and look.
        /// </summary>
        public frmMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.mniFloat.Text = Helper.getString("frmMain.float");
            this.mniMainClickThrough.Text = Helper.getString("frmMain.clickthru");
            this.mniToggleInfoPane.Text = Helper.getString("frmMain.toggleinfopane");
            this.mniSettings.Text = Helper.getString("frmMain.settings");
            this.mniSendToTray.Text = Helper.getString("frmMain.sendtotray");
            this.mniCalculator.Text = Helper.getString("main.calculator") + "...";
            this.mniStats.Text = Helper.getString("frmMain.stats");
            this.mniStatsGrid.Text = Helper.getString("frmMain.statsgrid");
            this.mniAlerts.Text = Helper.getString("frmMain.alerts");
            this.mniCancelAlert.Text = Helper.getString("frmMain.cancelalert");
            this.mniISPRestrictions.Text = Helper.getString("main.isprestrict");
            this.mniStopWatchButton.Text = Helper.getString("frmMain.startsw");
            this.mniStopwatchReset.Text = Helper.getString("frmMain.resetsw");
            this.mniStopWatchClear.Text = Helper.getString("frmMain.clearsw");
            this.mniCheckForNew.Text = Helper.getString("frmMain.checkfornew");
            this.mniAbout.Text = Helper.getString("frmMain.about");
            this.mniHelp.Text = Helper.getString("frmMain.help");
            this.mniExit.Text = Helper.getString("frmMain.exit");


            this.Hide();
        }

        private bool onTop;
        /// <summary>
        /// Set while tickProcessing runs and read or written only under inTickProcessingSyncObject.
        /// A call that arrives during a tick therefore returns at once instead of running a second
        /// sample on top of the first.
        /// </summary>
        bool inTickProcessing;
        /// <summary>
        /// Cleared by the first timer tick. The call from frmMain_Load does not count, because it
        /// passes fromTimerEvent false.
        /// </summary>
        private bool firstTick = true;
        object inTickProcessingSyncObject = new object();
        /// <summary>
        /// Setting OnTop keeps the field, the Float menu check and the real window z-order in step.
        /// It does not touch the stored settings.
        /// </summary>
        private bool OnTop
        {
            set
            {
                onTop = value;
                this.mniFloat.Checked = this.onTop;
                Helper.WindowOnTop(this, this.onTop);
            }
            get
            {
                return this.onTop;
            }
        }

        /// <summary>
        /// Turning an alert on brings the form back from the tray, so the message on the graph can
        /// be seen. The Cancel Alert item is enabled only while an alert is active.
        /// </summary>
        public bool AlertActive
        {
            set
            {
                this.alertActive = value;
                if (this.alertActive) RestoreFromTray();
                this.mniCancelAlert.Enabled = value;
            }
            get
            {
                return this.alertActive;
            }
        }

        /// <summary>
        /// TransToOpacity turns the setting string into an Opacity value. If it throws, the
        /// exception is swallowed and both Opacity and the stored string keep their previous
        /// values.
        /// </summary>
        public string Transparency
        {
            set
            {
                try
                {
                    this.Opacity = Helper.TransToOpacity(value);
                    this.transparency = value;
                }
                catch
                {
                }
            }
            get
            {
                return this.transparency;
            }
        }

        /// <summary>
        /// Returns the graph's configured scale maximum; chooseIcon uses the graph's
        /// DisplayMaxValue instead.
        /// </summary>
        public long MaxGraphValue
        {
            get
            {
                return this.graph1.MaxValue;
            }
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.mnuMain = new System.Windows.Forms.ContextMenu();
            this.mniFloat = new System.Windows.Forms.MenuItem();
            this.mniMainClickThrough = new System.Windows.Forms.MenuItem();
            this.mniToggleInfoPane = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mniSettings = new System.Windows.Forms.MenuItem();
            this.mniSendToTray = new System.Windows.Forms.MenuItem();
            this.mniCalculator = new System.Windows.Forms.MenuItem();
            this.mniStats = new System.Windows.Forms.MenuItem();
            this.mniStatsGrid = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mniAlerts = new System.Windows.Forms.MenuItem();
            this.mniCancelAlert = new System.Windows.Forms.MenuItem();
            this.mniISPRestrictions = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mniStopWatchButton = new System.Windows.Forms.MenuItem();
            this.mniStopwatchReset = new System.Windows.Forms.MenuItem();
            this.mniStopWatchClear = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.mniCheckForNew = new System.Windows.Forms.MenuItem();
            this.mniAbout = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mniHelp = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.mniExit = new System.Windows.Forms.MenuItem();
            this.lblStats = new System.Windows.Forms.Label();
            this.graph1 = new Graph();
            this.transTimer = new System.Windows.Forms.Timer(this.components);
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // mnuMain
            // 
            this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mniFloat,
            this.mniMainClickThrough,
            this.mniToggleInfoPane,
            this.menuItem4,
            this.mniSettings,
            this.mniSendToTray,
            this.mniCalculator,
            this.mniStats,
            this.mniStatsGrid,
            this.menuItem1,
            this.mniAlerts,
            this.mniCancelAlert,
            this.mniISPRestrictions,
            this.menuItem3,
            this.mniStopWatchButton,
            this.mniStopwatchReset,
            this.mniStopWatchClear,
            this.menuItem6,
            this.mniCheckForNew,
            this.mniAbout,
            this.menuItem2,
            this.mniHelp,
            this.menuItem5,
            this.mniExit});
            this.mnuMain.Popup += new System.EventHandler(this.mnuMain_Popup);
            // 
            // mniFloat
            // 
            this.mniFloat.Index = 0;
            this.mniFloat.Text = "&Float";
            // 
            // mniMainClickThrough
            // 
            this.mniMainClickThrough.Index = 1;
            this.mniMainClickThrough.Text = "Click Through";
            this.mniMainClickThrough.Click += new System.EventHandler(this.mniMainClickThrough_Click);
            // 
            // mniToggleInfoPane
            // 
            this.mniToggleInfoPane.Index = 2;
            this.mniToggleInfoPane.Text = "Toggle InfoPane";
            this.mniToggleInfoPane.Click += new System.EventHandler(this.mniToggleInfoPane_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 3;
            this.menuItem4.Text = "-";
            // 
            // mniSettings
            // 
            this.mniSettings.Index = 4;
            this.mniSettings.Text = "&Settings...";
            // 
            // mniSendToTray
            // 
            this.mniSendToTray.Index = 5;
            this.mniSendToTray.Text = "Send to &Tray";
            // 
            // mniCalculator
            // 
            this.mniCalculator.Index = 6;
            this.mniCalculator.Text = "Calculator...";
            this.mniCalculator.Click += new System.EventHandler(this.mniCalculator_Click);
            // 
            // mniStats
            // 
            this.mniStats.Index = 7;
            this.mniStats.Text = "Stat&istics...";
            this.mniStats.Click += new System.EventHandler(this.mniStats_Click);
            // 
            // mniStatsGrid
            // 
            this.mniStatsGrid.Index = 8;
            this.mniStatsGrid.Text = "Statistics Grid...";
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 9;
            this.menuItem1.Text = "-";
            // 
            // mniAlerts
            // 
            this.mniAlerts.Index = 10;
            this.mniAlerts.Text = "Alerts...";
            this.mniAlerts.Click += new System.EventHandler(this.mniAlerts_Click);
            // 
            // mniCancelAlert
            // 
            this.mniCancelAlert.Enabled = false;
            this.mniCancelAlert.Index = 11;
            this.mniCancelAlert.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.mniCancelAlert.Text = "Cancel Alert";
            this.mniCancelAlert.Click += new System.EventHandler(this.mniCancelAlert_Click);
            // 
            // mniISPRestrictions
            // 
            this.mniISPRestrictions.Index = 12;
            this.mniISPRestrictions.Text = "ISP Restrictions";
            this.mniISPRestrictions.Click += new System.EventHandler(this.mniISPRestrictions_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 13;
            this.menuItem3.Text = "-";
            // 
            // mniStopWatchButton
            // 
            this.mniStopWatchButton.Index = 14;
            this.mniStopWatchButton.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.mniStopWatchButton.Text = "Start Stopwatch";
            this.mniStopWatchButton.Click += new System.EventHandler(this.mniStopWatchButton_Click);
            // 
            // mniStopwatchReset
            // 
            this.mniStopwatchReset.Enabled = false;
            this.mniStopwatchReset.Index = 15;
            this.mniStopwatchReset.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            this.mniStopwatchReset.Text = "Reset Stopwatch";
            this.mniStopwatchReset.Click += new System.EventHandler(this.mniStopwatchReset_Click);
            // 
            // mniStopWatchClear
            // 
            this.mniStopWatchClear.Enabled = false;
            this.mniStopWatchClear.Index = 16;
            this.mniStopWatchClear.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
            this.mniStopWatchClear.Text = "Clear Stopwatch";
            this.mniStopWatchClear.Click += new System.EventHandler(this.mniStopWatchClear_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 17;
            this.menuItem6.Text = "-";
            // 
            // mniCheckForNew
            // 
            this.mniCheckForNew.Index = 18;
            this.mniCheckForNew.Text = "Check for new version...";
            this.mniCheckForNew.Click += new System.EventHandler(this.mniCheckForNew_Click);
            // 
            // mniAbout
            // 
            this.mniAbout.Index = 19;
            this.mniAbout.Text = "&About";
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 20;
            this.menuItem2.Text = "-";
            // 
            // mniHelp
            // 
            this.mniHelp.Index = 21;
            this.mniHelp.Text = "&Help";
            this.mniHelp.Click += new System.EventHandler(this.mniHelp_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 22;
            this.menuItem5.Text = "-";
            // 
            // mniExit
            // 
            this.mniExit.Index = 23;
            this.mniExit.Text = "E&xit";
            // 
            // lblStats
            // 
            this.lblStats.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblStats.BackColor = System.Drawing.Color.White;
            this.lblStats.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStats.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.lblStats.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStats.Location = new System.Drawing.Point(0, 110);
            this.lblStats.Name = "lblStats";
            this.lblStats.Size = new System.Drawing.Size(274, 12);
            this.lblStats.TabIndex = 1;
            this.lblStats.Text = "123";
            this.lblStats.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // graph1
            // 
            this.graph1.AddBufferToMaxValue = false;
            this.graph1.AllowResizeArrow = true;
            this.graph1.AutoAdjustScale = false;
            this.graph1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.graph1.backGroundColor = System.Drawing.Color.Empty;
            this.graph1.Border = System.Windows.Forms.BorderStyle.FixedSingle;
            this.graph1.ContextMenu = this.mnuMain;
            this.graph1.Cursor = System.Windows.Forms.Cursors.Default;
            this.graph1.DelimiterColor = System.Drawing.Color.AliceBlue;
            this.graph1.DelimiterInterval = 0;
            this.graph1.DoLines = false;
            this.graph1.DownloadColor = System.Drawing.Color.AliceBlue;
            this.graph1.FadeBackColor = false;
            this.graph1.FadeColor = System.Drawing.Color.Empty;
            this.graph1.InfoPaneOffset = 0;
            this.graph1.InfoPaneTransparency = 0D;
            this.graph1.LineThickness = 1F;
            this.graph1.Location = new System.Drawing.Point(0, 0);
            this.graph1.MaxValue = ((long)(100));
            this.graph1.MessageColor = System.Drawing.Color.AliceBlue;
            this.graph1.Name = "graph1";
            this.graph1.OverlapColor = System.Drawing.Color.AliceBlue;
            this.graph1.ScrollInterval = 1;
            this.graph1.SecondsPerBar = 1;
            this.graph1.ShowInfoPane = false;
            this.graph1.ShowMaxValue = false;
            this.graph1.ShowUserUnitsOnInfoPane = false;
            this.graph1.Size = new System.Drawing.Size(276, 104);
            this.graph1.StopWatchFontSize = 8;
            this.graph1.TabIndex = 2;
            this.graph1.UploadColor = System.Drawing.Color.AliceBlue;
            this.graph1.UseOverlapColour = false;
            this.graph1.MouseEnter += new System.EventHandler(this.graph1_MouseEnter);
            this.graph1.MouseLeave += new System.EventHandler(this.graph1_MouseLeave);
            // 
            // transTimer
            // 
            this.transTimer.Interval = 10;
            this.transTimer.Tick += new System.EventHandler(this.transTimer_Tick);
            // 
            // trayIcon
            // 
            this.trayIcon.ContextMenu = this.mnuMain;
            this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
            this.trayIcon.Text = "";
            this.trayIcon.Visible = true;
            this.trayIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDown);
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = "C:\\Program Files\\Microsoft Visual Studio .NET 2003\\Common7\\IDE\\BitMeter.chm";
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(274, 124);
            this.Controls.Add(this.graph1);
            this.Controls.Add(this.lblStats);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(1000, 700);
            this.MinimumSize = new System.Drawing.Size(110, 40);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "BitMeter";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Windows Forms needs a single-threaded apartment, and so do COM objects such as the shell
        /// object used in createShortcut.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // A second copy shows a stop message and exits without creating a form.
                if (!Helper.AlreadyRunning())
                {
                    // The order matters. The data-directory switch must be known before anything
                    // reads settings, and user strings must be loaded before new frmMain, whose
                    // field initializers and constructor call Helper.getString.
                    processCommandLine(args);
                    checkForUserSuppliedStrings();
                    frmMain mainForm = new frmMain();
                    // Set before Run, so registerForHeartbeat and other code that reaches the form
                    // through Helper can find it.
                    Helper.mainForm = mainForm;
                    Application.Run(mainForm);
                }
                else
                {
                    MessageBox.Show(Helper.getString("frmMain.alreadyrunning"), Helper.getString("frmMain.multicopies"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            catch (Exception ex)
            {
                // An exception thrown during startup or out of Application.Run is reported here,
                // and the program then ends.
                Helper.ShowErrMsg(ex);
            }
        }

        /* ***** Command Line Parameters *****
         *  -Dhomedir     use homedir for BitMeter's user files
         */
        const char ARG_USEDIR = 'D';
        /// <summary>
        /// Means that no switch is waiting for its value.
        /// </summary>
        const char NO_SWITCH = '\0';
        /// <summary>
        /// A two-character argument that starts with '-' selects a switch, and the next argument is
        /// its value. For example, "-D" followed by "mydir" sets UserDataFileDir to "mydir".
        /// "-Dmydir" is longer than two characters, so it is taken as a value with no switch and
        /// ignored. An unknown switch consumes its value silently. An empty argument makes
        /// Substring throw, which Main reports.
        /// </summary>
        private static void processCommandLine(string[] args)
        {
            bool isSwitchStart;
            char currentSwitch = NO_SWITCH;
            foreach (string arg in args)
            {
                isSwitchStart = (arg.Substring(0, 1) == "-");
                if (isSwitchStart && arg.Length == 2)
                {
                    currentSwitch = arg[1];
                    continue;
                }
                switch (currentSwitch)
                {
                    case ARG_USEDIR:
                        Helper.UserDataFileDir = arg;
                        break;
                }
                // Reset after each value, so a switch applies only to the one argument that
                // follows it.
                currentSwitch = NO_SWITCH;
            }
        }


        /// <summary>
        /// With fromSettingsScreen false, it also restores window position, size, float state, the
        /// adapter ignore list and the stopwatch; with true that block is skipped, so the window is
        /// not moved or resized. Everything after the block runs in both cases: graph and readout
        /// looks, the startup shortcut, transparency, the audio ticker, layout, window shape, the
        /// web server and the backup folder.
        /// </summary>
        public void applySettings(bool fromSettingsScreen)
        {
            AppSettings settings = AppSettings.getSettings();

            int frmLeft = settings.StartPosX;
            int frmTop = settings.StartPosY;
            int newWidth = settings.Width;
            int newHeight = settings.Height;

            if (!fromSettingsScreen)
            {
                this.Top = frmTop;
                this.Left = frmLeft;
                this.Height = settings.Height;
                this.Width = settings.Width;

                this.OnTop = settings.OnTop;

                NetAdapters.NetworkAdapters.getNetworkAdapters().IgnoreList = AppSettings.getListFromString(settings.DisabledAdapters);

                // The stopwatch starts if it was running at the last close (recordSettings stores
                // that) or if it is set to always run.
                if (settings.StopwatchRunning || settings.AlwaysRunStopwatch) startStopWatch();
            }
            this.graph1.DownloadColor = AppSettings.getColFromString(settings.DLColour);
            this.graph1.UploadColor = AppSettings.getColFromString(settings.ULColour);
            this.graph1.OverlapColor = AppSettings.getColFromString(settings.OLColour);
            this.graph1.backGroundColor = AppSettings.getColFromString(settings.BGColour);
            this.graph1.MessageColor = AppSettings.getColFromString(settings.MSColour);
            this.graph1.FadeColor = AppSettings.getColFromString(settings.FDColour);
            this.graph1.AddBufferToMaxValue = settings.AddBufferToMaxSpeed;
            this.graph1.FadeBackColor = settings.FadeBGColour;
            this.graph1.DoLines = settings.DoLines;
            this.graph1.ShowInfoPane = settings.ShowInfoPaneOnMain;
            this.graph1.ScrollInterval = settings.ScrollInterval;
            this.graph1.LineThickness = settings.LineGraphThickness;
            this.graph1.AutoAdjustScale = settings.AutoAdjustScale;
            this.graph1.MaxValue = settings.MaxValue;
            // ScrollInterval and SecondsPerBar on the graph both take the one ScrollInterval
            // setting.
            this.graph1.SecondsPerBar = settings.ScrollInterval;
            this.graph1.StopWatchFontSize = settings.StopWatchFontSize;
            this.graph1.InfoPaneTransparency = Helper.TransToOpacity(settings.InfoPaneTransparency);
            this.graph1.Border = settings.BorderOnGraph ? BorderStyle.FixedSingle : BorderStyle.None;
            this.graph1.UseOverlapColour = settings.UseOverlapColour;
            this.graph1.ShowMaxValue = settings.ShowMaxGraphValue;
            this.graph1.DelimiterInterval = settings.DelimiterBarInterval;
            this.graph1.DelimiterColor = AppSettings.getColFromString(settings.IBColour); 
            this.mniToggleInfoPane.Checked = settings.ShowInfoPaneOnMain;
            this.lblStats.ForeColor = AppSettings.getColFromString(settings.RFColour);
            this.lblStats.BackColor = AppSettings.getColFromString(settings.RBColour);
            this.lblStats.BorderStyle = settings.BorderOnReadout ? BorderStyle.FixedSingle : BorderStyle.None;

            setStartupShortcut(settings);

            // Fades from the current opacity when a transparency was already set and differs from
            // the new one; otherwise it applies the new one directly.
            this.ChangeTransparency(settings.Transparency);
            // Each call replaces the ticker with a new object, so its state starts fresh whenever
            // settings are applied. None leaves tickProcessing with no ticker to feed.
            if (settings.AudioTickerType == AppSettings.AudioTickerTypeEnum.None)
            {
                audioTicker = null;
            }
            else if (settings.AudioTickerType == AppSettings.AudioTickerTypeEnum.Time)
            {
                audioTicker = new AudioTickerTime((AudioTicker.TickerDataType)settings.AudioTickerDirection, settings.AudioTickerTimeInterval, settings.AudioTickMedValue, settings.AudioTickHiValue, settings.AudioTickTimeIdLow, settings.AudioTickTimeIdMedium, settings.AudioTickTimeIdHigh);
            }
            else if (settings.AudioTickerType == AppSettings.AudioTickerTypeEnum.Volume)
            {
                audioTicker = new AudioTickerVolume(settings.AudioTickerVolume, (AudioTicker.TickerDataType)settings.AudioTickerDirection, settings.AudioTickVolumeId);
            }

            // Each size sets a label height to fit its font: Small is 10 px at 8 pt, Medium is 12
            // px at 10 pt, and Large is 15 px at 12 pt bold. Any other value keeps the current
            // height and font.
            switch (settings.ReadoutFontSize)
            {
                case AppSettings.ReadoutFontSizeEnum.Small:
                    lblStats.Height = 10;
                    lblStats.Font = new Font("Tahoma", 8F, FontStyle.Regular);
                    break;
                case AppSettings.ReadoutFontSizeEnum.Medium:
                    lblStats.Height = 12;
                    lblStats.Font = new Font("Tahoma", 10F, FontStyle.Regular);
                    break;
                case AppSettings.ReadoutFontSizeEnum.Large:
                    lblStats.Height = 15;
                    lblStats.Font = new Font("Tahoma", 12F, FontStyle.Bold);
                    break;
            }
            // A hidden readout becomes a zero-height label. adjustGraphSize and Glassify then
            // leave it no room, and frmMain_MouseDown uses the graph's bottom edge as the resize
            // grip instead.
            if (!settings.ShowReadoutArea)
            {
                lblStats.Height = 0;
            }
            // The order matters: the graph is sized from the final label height, the label is
            // placed 2 px below the graph, and only then is the window shape rebuilt. For example,
            // a form 124 high with a Medium readout gives a graph 110 high and a label top of 112.
            adjustGraphSize();
            lblStats.Top = this.graph1.Height + 2;
            Glassify();

            WebServer webServer = WebServer.getServer();
            if (settings.RunServer)
            {
                // The listener is restarted only when it is stopped or the port has changed. If it
                // runs on port 8080 and settings say 8080, the listener is kept and only its
                // address filter is replaced; a change to 8081 stops it, sets the port and listens
                // again.
                bool restart = webServer.IsRunning ? webServer.Port != settings.ServerPort : true;
                if (restart)
                {
                    if (webServer.IsRunning) webServer.StopListening();
                    webServer.Port = settings.ServerPort;
                }
                webServer.IpAddressFilter = IPAddressList.getIPAddressList(settings.ServerIPFilter, false);
                // Listen runs after the filter is set, so a restarted listener starts with the
                // current filter.
                if (restart) webServer.Listen();

                // The log handler is added or removed only when IsLogging and ServerDoLogging
                // disagree; when they match, the subscription is left as it is.
                if (!webServer.IsLogging && settings.ServerDoLogging)
                {
                    webServer.InfoMessage += new WebServer.InfoMessageHandler(WebServerLog.logMsg);
                }
                else if (webServer.IsLogging && !settings.ServerDoLogging)
                {
                    webServer.InfoMessage -= new WebServer.InfoMessageHandler(WebServerLog.logMsg);
                }
            }
            else
            {
                if (webServer.IsRunning) webServer.StopListening();
            }


            // Keeps the backup folder that matches the backup mode. In Auto mode the manual folder
            // is renamed to the automatic folder, or deleted if an automatic folder already
            // exists; Manual mode does the reverse. When the source folder is absent, nothing
            // happens.
            try
            {
                if (settings.BackupType == AppSettings.BackupTypeOptions.Auto)
                {
                    if (Directory.Exists(Helper.BackUpDirManual))
                    {
                        if (Directory.Exists(Helper.BackUpDir))
                        {
                            Directory.Delete(Helper.BackUpDirManual, true);
                        }
                        else
                        {
                            Directory.Move(Helper.BackUpDirManual, Helper.BackUpDir);
                        }
                    }
                }
                else if (settings.BackupType == AppSettings.BackupTypeOptions.Manual)
                {
                    if (Directory.Exists(Helper.BackUpDir))
                    {
                        if (Directory.Exists(Helper.BackUpDirManual))
                        {
                            Directory.Delete(Helper.BackUpDir, true);
                        }
                        else
                        {
                            Directory.Move(Helper.BackUpDir, Helper.BackUpDirManual);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are shown only when the user has just changed settings. At startup they
                // are ignored, so the window still opens.
                if (fromSettingsScreen)
                {
                    Helper.ShowErrMsg(ex);
                }
            }
        }

        /// <summary>
        /// Points the graph at the history's second buffers: on load, and again after the history
        /// has been read anew from its file (a restore from the Settings screen).
        /// </summary>
        public void reloadHistory()
        {
            graph1.LoadBuffers(DataHistory.getHistory().DLSecondBuffer, DataHistory.getHistory().ULSecondBuffer);
        }

        /// <summary>
        /// Copies the window state the user can change without the settings screen into the shared
        /// AppSettings object. The caller is responsible for saving it.
        /// </summary>
        private void recordSettings()
        {
            AppSettings settings = AppSettings.getSettings();
            settings.StartPosY = this.Top;
            settings.StartPosX = this.Left;
            settings.Height = this.Height;
            settings.Width = this.Width;
            settings.OnTop = this.OnTop;

            // The adapter ignore list is copied into an ArrayList because getStringFromList takes
            // that type.
            ArrayList ignoreList = new ArrayList();
            foreach (string friendlyName in NetAdapters.NetworkAdapters.getNetworkAdapters().IgnoreList)
            {
                ignoreList.Add(friendlyName);
            }
            settings.DisabledAdapters = AppSettings.getStringFromList(ignoreList);
            settings.StartInTray = this.inSystemTray;
            settings.StopwatchRunning = this.graph1.StopWatchRunning;
        }

        /// <summary>
        /// Sets the big icon on the window returned as this form's owner (GWL_HWNDPARENT), not on
        /// the form itself.
        /// </summary>
        private void setFormIcon()
        {
            const int GWL_HWNDPARENT = -8;
            const int WM_SETICON = 0x80;
            Icon iconFromRes = (Icon)Helper.getResourceManager().GetObject("d4u2.ico");
            long ownerHandle = Helper.GetWindowLong(this.Handle, GWL_HWNDPARENT);
            SendMessage(new IntPtr(ownerHandle), WM_SETICON, Helper.ICON_BIG, (int)iconFromRes.Handle);
        }

        /// <summary>
        /// Settings are applied first (position, size, colours), then the history buffers are
        /// loaded into the graph, then events are wired, followed by layout, window shape and
        /// click-through. One immediate tick at the end fills the readout and tray icon before the
        /// timer's first interval has passed.
        /// </summary>
        private void frmMain_Load(object sender, System.EventArgs e)
        {
            try
            {
                setFormIcon();
                // Points the help provider at the help file beside the executable, replacing the
                // path set in InitializeComponent.
                helpProvider.HelpNamespace = Application.StartupPath + @"\BitMeter.chm";
                AppSettings settings = AppSettings.getSettings();
                this.applySettings(false);
                reloadHistory();
                graph1.InfoPaneOffset = -1;
                graph1.Enabled = true;
                graph1.ShowUserUnitsOnInfoPane = true;

                // The graph raises StartCap on a mouse press, and frmMain_MouseDown turns that
                // press into a drag or a resize of the form.
                graph1.StartCap += new StartCapHandler(this.frmMain_MouseDown);
                this.lblStats.MouseDown += new MouseEventHandler(this.lbl_MouseDown);
                this.mniStatsGrid.Click += new EventHandler(mniStatsGrid_Click);
                this.lblStats.MouseEnter += new EventHandler(lblStats_MouseEnter);
                this.lblStats.MouseLeave += new EventHandler(lblStats_MouseLeave);
                this.graph1.MouseHover += new EventHandler(graph1_MouseHover);
                this.graph1.MouseMove += new MouseEventHandler(graph1_MouseMove);


                this.MouseMove += new MouseEventHandler(frmMain_MouseMove);

                this.mniFloat.Click +=new EventHandler(this.mniFloat_Click);
                this.mniSendToTray.Click +=new EventHandler(this.mniSendToTray_Click);
                this.mniAbout.Click +=new EventHandler(this.mniAbout_Click);

                this.mniFloat.Checked = settings.OnTop;
                this.mniMainClickThrough.Checked = settings.ClickThrough;

                CheckForHelpAvailability();

                this.mniExit.Click += new EventHandler(this.mniExit_Click);
                this.mniSettings.Click += new EventHandler(this.mniSettings_Click);

                this.Closing += new CancelEventHandler(this.frmMain_Closing);
                this.Resize += new EventHandler(this.frmMain_Resize);

                adjustGraphSize();

                if (settings.EnsureOnScreen) ensureOnScreen();
                Glassify();
                this.setClickThrough(settings.ClickThrough);
                // Passing false keeps firstTick set, so the start-in-tray check waits for the
                // timer's first real tick.
                tickProcessing(false);
                // The result of the check comes back through newVersionCallback.
                if (settings.AutoVersionCheck)
                {
                    VersionChecker.checkForNewVersion(new VersionChecker.VersionInfo(this.newVersionCallback));
                }
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// Reads key=value lines from strings.txt beside the executable and hands them to Helper as
        /// text overrides. The split stops at the first '=', so "a=b=c" gives key "a" and value
        /// "b=c"; lines without '=' are skipped. A repeated key makes Hashtable.Add throw, which
        /// Main reports, and the form is not created.
        /// </summary>
        private static void checkForUserSuppliedStrings()
        {

            string filePath = Application.StartupPath + @"\strings.txt";
            if (File.Exists(filePath))
            {
                IDictionary strings = new Hashtable();
                using (StreamReader sr = new StreamReader(filePath))
                {
                    while (sr.Peek() != -1)
                    {
                        string[] tokens = sr.ReadLine().Split(new char[] { '=' }, 2);
                        if (tokens.Length > 1)
                        {
                            strings.Add(tokens[0], tokens[1]);
                        }
                    }
                }
                Helper.setUserSuppliedStrings(strings);
            }
        }

        /// <summary>
        /// Pulls the window back onto the primary screen only, leaving SCREEN_EDGE_INDENT pixels of
        /// gap. On a 1024-wide screen, a 274-wide form at Left 900 ends at 1174, so it moves to
        /// 1024 - 274 - 2 = 748. A form wider or taller than the screen ends at the indent on the
        /// left or top, because those checks run last.
        /// </summary>
        private void ensureOnScreen()
        {
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            if (this.Left + this.Width > screen.Width) this.Left = screen.Width - this.Width - SCREEN_EDGE_INDENT;
            if (this.Left < 0) this.Left = SCREEN_EDGE_INDENT;
            if (this.Top + this.Height > screen.Height) this.Top = screen.Height - this.Height - SCREEN_EDGE_INDENT;
            if (this.Top < 0) this.Top = SCREEN_EDGE_INDENT;
        }

        /// <summary>
        /// A notification is added to the graph only when the check succeeded and reports a newer
        /// version; other outcomes show nothing.
        /// </summary>
        private void newVersionCallback(bool checkOK, VersionChecker.VersionQueryResults info)
        {
            try
            {
                if (checkOK)
                {
                    if (info.isNewVersion)
                    {
                        graph1.AddMessage(info.StartupNotification, 1, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// The first time click-through is switched on, a one-off explanation is shown and
        /// FirstClickThrough is cleared in memory. That change persists only when settings are
        /// saved later.
        /// </summary>
        private void setClickThrough(bool doClickThrough)
        {
            if (doClickThrough && AppSettings.getSettings().FirstClickThrough)
            {
                AppSettings.getSettings().FirstClickThrough = false;
                MessageBox.Show(Helper.addLinebreaks(Helper.getString("frmMain.clickthruon")), Helper.getString("frmMain.clickthrufeature"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            Helper.setClickThrough(this, doClickThrough);
        }

        /// <summary>
        /// Runs when the form loads and whenever the menu pops up, so the Help item follows the
        /// help file appearing or disappearing.
        /// </summary>
        private void CheckForHelpAvailability()
        {
            this.mniHelp.Enabled = Helper.HelpFileAvailable();
        }

        /// <summary>
        /// Saves history, copies window state into settings, saves settings, saves alerts, then
        /// shuts down the web server and its log. An error in one step skips the steps after it but
        /// does not cancel the close.
        /// </summary>
        private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                DataHistory.SaveHistory();
                recordSettings();
                AppSettings.getSettings().saveSettings();
                Alert.saveAlerts();
                WebServer.DoDispose();
                WebServerLog.DoDispose();
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// Handles the graph's StartCap. With the readout shown, a press anywhere on the graph
        /// drags the window. With it hidden, the band RESIZE_REGION_HEIGHT pixels tall at the
        /// graph's bottom becomes a resize grip. For example, with the form at screen Y 200, a
        /// graph 100 high and the cursor at Y 295, 200 + 100 - 295 = 5 is within 10, so a
        /// bottom-right resize starts instead.
        /// </summary>
        private void frmMain_MouseDown()
        {
            try
            {
                if (!AppSettings.getSettings().ShowReadoutArea)
                {
                    if (this.Location.Y + this.graph1.Height - Cursor.Position.Y <= RESIZE_REGION_HEIGHT)
                    {
                        ReleaseCapture();
                        SendMessage(this.Handle, WM_NCLBUTTONDOWN, HTBOTTOMRIGHT, 0);
                        return;
                    }
                }
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// Layout and window shape are not rebuilt while the form is minimized.
        /// </summary>
        private void frmMain_Resize(object sender, System.EventArgs e)
        {
            try
            {
                if (this.WindowState != FormWindowState.Minimized)
                {
                    this.adjustGraphSize();
                    // Glassify must follow every size change, because the window region is fixed
                    // in pixels and would otherwise keep the old shape.
                    Glassify();
                }
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// Pressing on the readout always starts a bottom-right resize, which matches the SizeNWSE
        /// cursor set on the label.
        /// </summary>
        public  void lbl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HTBOTTOMRIGHT, 0);
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            this.tickProcessing(true);
        }

        /// <summary>
        /// Runs one sample: it reads totals, then updates the graph, history, readout, tray, audio
        /// ticker and alerts, saves history when due, and raises HeartBeat. fromTimerEvent is true
        /// only when called from timer1.
        /// </summary>
        private void tickProcessing(bool fromTimerEvent)
        {
            bool lockTaken = false;
            try
            {
                // The flag is tested and set under the lock, the lock is released before the real
                // work, and the flag is cleared under the lock in finally. An exception during the
                // sample therefore does not leave the guard set.
                Monitor.Enter(inTickProcessingSyncObject, ref lockTaken);
                if (inTickProcessing) return;
                inTickProcessing = true;
            }
            finally
            {
                if (lockTaken) Monitor.Exit(inTickProcessingSyncObject);
            }
            try
            {
                if (fromTimerEvent)
                {
                    if (firstTick)
                    {
                        firstTick = false;
                        // Either setting makes the first timer tick hide the form in the tray.
                        // StartInTray holds the tray state recorded at the last close.
                        if (AppSettings.getSettings().AlwaysStartInTray || AppSettings.getSettings().StartInTray) sendToTray();
                    }
                }
                NetAdapters.NetworkAdapters.Totals totals = NetAdapters.NetworkAdapters.getNetworkAdapters().getTotals();
                long dlval = totals.DL;
                long ulval = totals.UL;

                long surgeMin = AppSettings.getSettings().SurgeMinimum;
                // Example: with SurgeProtection on and SurgeMinimum 1000000, a sample of 1200000
                // downloaded counts as a surge. The graph still gets the real values together with
                // the flag, while history and alerts get zeros for that sample.
                bool surgeProtectionActive = ((AppSettings.getSettings().SurgeProtection) && ((dlval >= surgeMin) || (ulval >= surgeMin)));

                graph1.SurgeProtectionActive = surgeProtectionActive;
                graph1.newValues(dlval, ulval);

                if (surgeProtectionActive)
                {
                    DataHistory.getHistory().NewData(0, 0);
                }
                else
                {
                    DataHistory.getHistory().NewData(dlval, ulval);
                }

                updateFigures(dlval, ulval);

                if (audioTicker != null) audioTicker.NewData(dlval, ulval);

                // History is saved once SecondsSinceLastHistorySave reaches 60, in addition to the
                // save at close.
                const int HISTORY_SAVE_INTERVAL = 60;
                DataHistory.getHistory().SecondsSinceLastHistorySave++;

                // A null alert list means there are no alerts to feed.
                IList alerts = Alert.getAlerts();
                if (alerts != null)
                {
                    foreach (Alert alert in alerts)
                    {
                        if (surgeProtectionActive)
                        {
                            alert.NewData(0, 0);
                        }
                        else
                        {
                            alert.NewData(dlval, ulval);
                        }
                    }
                }
                if (DataHistory.getHistory().SecondsSinceLastHistorySave >= HISTORY_SAVE_INTERVAL)
                {
                    DataHistory.SaveHistory();
                }

                if (HeartBeat != null) HeartBeat();
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
            finally
            {
                bool resetLockTaken = false;
                try
                {
                    Monitor.Enter(inTickProcessingSyncObject, ref resetLockTaken);
                    inTickProcessing = false;
                }
                finally
                {
                    if (resetLockTaken) Monitor.Exit(inTickProcessingSyncObject);
                }
            }
        }

        /// <summary>
        /// Reapplies the stored float setting after another form has been shown, because opening a
        /// window can change this form's z-order.
        /// </summary>
        private void ensureOnTopStatus()
        {
            Helper.WindowOnTop(this, AppSettings.getSettings().OnTop);
        }

        private void mniAbout_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmAbout aboutForm = new frmAbout();
                aboutForm.IsRegistered = AppSettings.getSettings().IsRegistered;
                Helper.PositionForm(aboutForm, Helper.FormPosition.PositionCentre);
                aboutForm.Show();
                ensureOnTopStatus();
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// Toggles the check, applies it to the window and saves settings at once. Most other state
        /// is saved only at close.
        /// </summary>
        private void mniFloat_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.mniFloat.Checked = !this.mniFloat.Checked;
                this.OnTop = this.mniFloat.Checked;
                AppSettings.getSettings().OnTop = this.mniFloat.Checked;
                AppSettings.getSettings().saveSettings();
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        public void DisplayAlert(string message)
        {
            graph1.AddMessage(message, 0, true);
        }

        public void ClearAlertMsgs()
        {
            graph1.ClearAlerts();
        }

        /// <summary>
        /// Errors from closing are swallowed here; mniTrayExit_Click reports them instead.
        /// </summary>
        private void mniExit_Click(object sender, System.EventArgs e)
        {
            try
            {
                exitApp();
            }
            catch
            {
            }
        }

        private void exitApp()
        {
            this.Close();
        }

        /// <summary>
        /// Opens the settings dialog modally, with parentForm giving it a reference back to this
        /// window.
        /// </summary>
        public void mniSettings_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmSettings fSettings = new frmSettings();
                fSettings.parentForm = this;
                Helper.PositionForm(fSettings, Helper.FormPosition.PositionTopLeftIndent);
                fSettings.ShowDialog();
                ensureOnTopStatus();
            }
            catch (Exception ex)
            { Helper.ShowErrMsg(ex); }
        }

        /// <summary>
        /// Each tick counts transTimerTicks down and adds transTimerIncr to Opacity. At zero the
        /// timer stops and Transparency is set to finalTransValue, so the end value is exact and
        /// stored.
        /// </summary>
        private void transTimer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                transTimerTicks--;
                if (transTimerTicks <= 0)
                {
                    transTimer.Enabled = false;
                    this.Transparency = finalTransValue;
                }
                else
                {
                    this.Opacity += transTimerIncr;
                }
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        private void mniSendToTray_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (inSystemTray)
                {
                    RestoreFromTray();
                }
                else
                {
                    sendToTray();
                }
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// Only hides the form; the tray icon stays visible, and the menu caption flips so the same
        /// item can restore the form.
        /// </summary>
        private void sendToTray()
        {
            inSystemTray = true;
            mniSendToTray.Text = MENU_BACKTODESK_TXT;
            this.Hide();
        }

        /// <summary>
        /// Activate brings the restored form to the front and gives it focus.
        /// </summary>
        private void RestoreFromTray()
        {
            inSystemTray = false;
            mniSendToTray.Text = MENU_SENDTOTRAY_TXT;
            this.Show();
            this.Activate();
        }

        [DllImport("USER32.DLL", SetLastError = true)]
        static extern uint SetForegroundWindow(int hwnd);

        /// <summary>
        /// A left click restores the form from the tray. When the form is on the desktop, the click
        /// hides it to the tray if TrayIconClickToggle is set; otherwise it brings the window to
        /// the foreground. Other buttons are left to the icon's shared context menu.
        /// </summary>
        private void notifyIcon1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (inSystemTray)
                    {
                        RestoreFromTray();
                    }
                    else
                    {
                        if (AppSettings.getSettings().TrayIconClickToggle)
                        {
                            sendToTray();
                        }
                        else
                        {
                            SetForegroundWindow((int)this.Handle);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        private void mniStats_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmStats stats = new frmStats();
                Helper.PositionForm(stats, Helper.FormPosition.PositionTopLeftIndent);
                stats.ShowDialog();
                ensureOnTopStatus();
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// Alerts are saved as soon as the dialog closes, rather than only at close.
        /// </summary>
        private void mniAlerts_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmAlerts alertsForm = new frmAlerts();
                Helper.PositionForm(alertsForm, Helper.FormPosition.PositionTopLeftIndent);
                alertsForm.ShowDialog();
                Alert.saveAlerts();
                ensureOnTopStatus();
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// Sets the window's shape to the union (CombineRgn mode 2, RGN_OR) of the readout and
        /// graph rectangles. The 2-pixel gap between them and any area outside both are then not
        /// part of the window. With a zero-height readout, the shape is just the graph.
        /// </summary>
        private void Glassify()
        {
            int hWindow = CreateRectRgn(0, 0, this.Width, this.Height);
            int hReadout = CreateRectRgn(this.lblStats.Left, this.lblStats.Top, this.lblStats.Left + this.lblStats.Width, this.lblStats.Top + this.lblStats.Height);
            int hGraph = CreateRectRgn(this.graph1.Left, this.graph1.Top, this.graph1.Left + this.graph1.Width, this.graph1.Top + this.graph1.Height);
            int hRegionCombined = CreateRectRgn(0, 0, 0, 0);
            int hRegionVisibleElements = CreateRectRgn(0, 0, 0, 0);
            CombineRgn(hRegionVisibleElements, hReadout, hGraph, 2);
            CombineRgn(hRegionCombined, hRegionCombined, hRegionVisibleElements, 2);
            // After SetWindowRgn the system owns hRegionCombined, which is why it is not deleted
            // below.
            SetWindowRgn((int)this.Handle, hRegionCombined, true);
            DeleteObject(hWindow);
            DeleteObject(hReadout);
            DeleteObject(hGraph);
            DeleteObject(hRegionVisibleElements);
        }

        /// <summary>
        /// The graph fills the form's width and its height minus the readout and a 2-pixel gap.
        /// With a hidden readout, only the gap is taken.
        /// </summary>
        private void adjustGraphSize()
        {
            this.graph1.Height = this.Height - this.lblStats.Height - 2;
            this.graph1.Width = this.Width;
        }

        /// <summary>
        /// Converts both rates to the user's units with one decimal. For example, 12.34 and 4.0
        /// become "12.3 / 4.0", or the same numbers each preceded by a localized abbreviation when
        /// ShowTextInReadout is set. The tray text and icon are then refreshed from the same
        /// sample.
        /// </summary>
        private void updateFigures(long dlval, long ulval)
        {
            float val;
            string dlstr, ulstr, fig;

            val = Helper.convertAmountToUserUnits(dlval);
            dlstr = val.ToString("0.0");

            val = Helper.convertAmountToUserUnits(ulval);
            ulstr = val.ToString("0.0");

            if (AppSettings.getSettings().ShowTextInReadout)
            {
                fig = Helper.getString("main.download.abbrev") + ": " + dlstr + " " + Helper.getString("main.upload.abbrev") + ": " + ulstr;
            }
            else
            {
                fig = dlstr + " / " + ulstr;
            }


            this.lblStats.Text = fig;
            trayIcon.Text = getTrayIconText();
            trayIcon.Icon = (Icon)Helper.getResourceManager().GetObject(chooseIcon(this.graph1.DisplayMaxValue, dlval, ulval));
        }

        /// <summary>
        /// Builds "BitMeter" followed by optional lines: one for the current readout, and one for
        /// the first entries of the day download and upload buffers. With neither option on, the
        /// version is appended instead.
        /// </summary>
        private string getTrayIconText()
        {
            const int MAX_TRAY_TEXT_LENGTH = 60;
            StringBuilder sb = new StringBuilder("BitMeter");
            bool anyAdded = false;

            if (AppSettings.getSettings().ShowTrayCaptionSpeeds)
            {
                anyAdded = true;
                sb.Append("\r\n");
                sb.Append(this.lblStats.Text);
            }

            if (AppSettings.getSettings().ShowTrayCaptionTodaysTotals)
            {
                anyAdded = true;
                sb.Append("\r\n" + Helper.getString("main.download.abbrev") + ": ");
                sb.Append(Helper.getFriendlyAmount((float)DataHistory.getHistory().DLDayBuffer[0], 2));
                sb.Append(" " + Helper.getString("main.upload.abbrev") + ": ");
                sb.Append(Helper.getFriendlyAmount((float)DataHistory.getHistory().ULDayBuffer[0], 2));
            }

            if (!anyAdded) sb.Append(" v" + Helper.getAppVersion());

            string fstr = sb.ToString();
            // Text of 64 characters or more is cut to 60 plus "...", 63 in all, which stays within
            // the length NotifyIcon.Text accepts.
            if (fstr.Length >= 64)
            {
                fstr = fstr.Substring(0, MAX_TRAY_TEXT_LENGTH) + "...";

            }
            return fstr;
        }

        /// <summary>
        /// Maps each rate to a level from 0 to 5 with rate * 6 / maxVal in integer division, then
        /// clamps it. With maxVal 600, a download of 250 gives 1500 / 600 = 2 and an upload of 700
        /// gives 4200 / 600 = 7, clamped to 5. That yields "d2u5.ico", or "d2u5.&lt;set&gt;.ico"
        /// when an icon set ID is configured. A zero maximum gives "d0u0" without dividing.
        /// </summary>
        private string chooseIcon(long maxVal, long dVal, long uVal)
        {
            long dIcon, uIcon;
            if (maxVal == 0)
            {
                dIcon = 0;
                uIcon = 0;
            }
            else
            {
                dIcon = (dVal * 6 / maxVal);
                if (dIcon > 5) dIcon = 5;
                if (dIcon < 0) dIcon = 0;
                uIcon = (uVal * 6 / maxVal);
                if (uIcon > 5) uIcon = 5;
                if (uIcon < 0) uIcon = 0;
            }

            string iconref = "d" + dIcon + "u" + uIcon;
            if (AppSettings.getSettings().IconSetID.Length > 0)
            {
                iconref += "." + AppSettings.getSettings().IconSetID;
            }
            return iconref + ".ico";
        }

        /// <summary>
        /// Keeps at most one startup shortcut: in the all-users or the current user's startup
        /// folder, as the settings ask, and none when RunAtStartUp is off. Whether each shortcut
        /// exists is checked once, before any change.
        /// </summary>
        private void setStartupShortcut(AppSettings appSettings)
        {
            bool doStartup = appSettings.RunAtStartUp;
            bool doAllUsers = appSettings.DoAllUsersStartup;

            string allUsersShortcut = Helper.getStartUpFolderPath(true) + @"\Bitmeter2.lnk";
            string thisUserShortcut = Helper.getStartUpFolderPath(false) + @"\Bitmeter2.lnk";

            bool allUsersShortcutExists = File.Exists(allUsersShortcut);
            bool thisUserShortcutExists = File.Exists(thisUserShortcut);

            bool errorOccured = false;
            bool clearSettings = false;

            try
            {
                if (!doStartup)
                {
                    if (allUsersShortcutExists) File.Delete(allUsersShortcut);
                    if (thisUserShortcutExists) File.Delete(thisUserShortcut);
                }

                if (doStartup)
                {
                    if (doAllUsers)
                    {
                        if (thisUserShortcutExists) File.Delete(thisUserShortcut);
                        if (!allUsersShortcutExists) createShortcut(allUsersShortcut);
                    }
                    else
                    {
                        if (allUsersShortcutExists) File.Delete(allUsersShortcut);
                        if (!thisUserShortcutExists) createShortcut(thisUserShortcut);
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show(Helper.getString("frmMain.noprivs"), Helper.getString("frmMain.permerr"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                errorOccured = true;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                // A COM error and a missing file are both treated as a missing component; the
                // settings are rolled back and the missing-component message is shown.
                errorOccured = true;
                clearSettings = true;
            }
            catch (System.IO.FileNotFoundException)
            {
                errorOccured = true;
                clearSettings = true;
            }

            if (clearSettings)
            {
                MessageBox.Show(Helper.getString("frmMain.nowsh", "http://meter-help.example/wsh"), Helper.getString("frmMain.missingcomp"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            // After any error, the two settings are rewritten from which shortcut existed before
            // the attempt, with all-users taking precedence. The settings then describe the
            // shortcut that was in place before.
            if (errorOccured)
            {
                if (allUsersShortcutExists)
                {
                    appSettings.DoAllUsersStartup = true;
                    appSettings.RunAtStartUp = true;
                }
                else if (thisUserShortcutExists)
                {
                    appSettings.DoAllUsersStartup = false;
                    appSettings.RunAtStartUp = true;
                }
                else
                {
                    appSettings.DoAllUsersStartup = false;
                    appSettings.RunAtStartUp = false;
                }
            }
        }

        /// <summary>
        /// Creates a .lnk through the WshShell COM object, targeting this executable with its
        /// folder as the working directory.
        /// </summary>
        private void createShortcut(string path)
        {
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShellClass();
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(path);
            shortcut.WorkingDirectory = Application.StartupPath;
            shortcut.TargetPath = Application.ExecutablePath;
            shortcut.Save();
        }

        /// <summary>
        /// Every fade lasts 1000 ms and goes through the single FadeManager, so a new change stops
        /// any fade still running. While Transparency is still null, the new value is applied
        /// directly.
        /// </summary>
        private void ChangeTransparency(string newTrans, int timeToDoFade)
        {
            if (this.Transparency != null && newTrans != this.Transparency)
            {
                FadeManager.getFadeManager(this, newTrans, 1000).Go();
            }
            else
            {
                this.Transparency = newTrans;
            }
        }

        private void ChangeTransparency(string newTrans)
        {
            ChangeTransparency(newTrans, 1000);
        }

        /// <summary>
        /// Fades a form's opacity in 25 steps on a Windows Forms timer, so on the form's thread. For
        /// example, 1000 ms / 25 gives a 40 ms period. Only one fade runs at a time: starting a new
        /// one stops the previous one.
        /// </summary>
        class FadeManager
        {
            const int NUM_OF_STEPS = 25;
            System.Windows.Forms.Form form;
            double toOpacity;
            int timeToDoFade;
            /// <summary>
            /// Holds the latest manager, so getFadeManager can stop it before creating another.
            /// </summary>
            static FadeManager fadeManager;


            System.Windows.Forms.Timer timer;
            bool isRunning;
            int callCounter;
            double currentOpacity;

            /// <summary>
            /// Stopping the old manager first disposes its timer, so two timers do not change the
            /// same form's opacity at once.
            /// </summary>
            public static FadeManager getFadeManager(Form form, string toTransparency, int time)
            {
                if(fadeManager != null) fadeManager.Stop();
                return fadeManager = new FadeManager(form, toTransparency, time);
            }

            private FadeManager(Form form, string toTransparency, int time)
            {
                this.form = form;
                this.toOpacity = Helper.TransToOpacity(toTransparency);
                this.timeToDoFade = time;
            }

            /// <summary>
            /// Starts the timer only once; calling Go on a running manager does nothing.
            /// </summary>
            public void Go()
            {
                lock (this)
                {
                    if (!IsRunning)
                    {
                        timer = new System.Windows.Forms.Timer();
                        timer.Interval = timeToDoFade / NUM_OF_STEPS;
                        timer.Tick += new EventHandler(TimerCall);
                        timer.Start();
                        callCounter = 0;
                        isRunning = true;
                    }
                }
            }

            /// <summary>
            /// After the timer is gone, further calls do nothing.
            /// </summary>
            public void Stop()
            {
                lock (this)
                {
                    if (timer != null)
                    {
                        timer.Dispose();
                        timer = null;
                        isRunning = false;
                    }
                }
            }

            /// <summary>
            /// Each tick moves opacity by the remaining distance divided by the ticks left, and the
            /// last tick sets the target exactly. From 1.0 to 0.5, the first tick adds (0.5 - 1.0)
            /// / 25 = -0.02, giving 0.98; tick 25 sets 0.5 and stops.
            /// </summary>
            private void TimerCall(object sender, EventArgs e)
            {
                lock (this)
                {
                    callCounter += 1;
                    if (callCounter == NUM_OF_STEPS)
                    {
                        currentOpacity = form.Opacity = toOpacity;
                        Stop();
                    }
                    else
                    {
                        double opacityIncrement = (toOpacity - form.Opacity) / (NUM_OF_STEPS - callCounter + 1);
                        form.Opacity += opacityIncrement;
                    }
                }
            }

            public bool IsRunning
            {
                get { return isRunning; }
            }



        }

        /// <summary>
        /// Clears graph messages and sounds through Helper; setting AlertActive to false then
        /// disables this item again.
        /// </summary>
        private void mniCancelAlert_Click(object sender, System.EventArgs e)
        {
            try
            {
                Helper.ClearAlertMsgs();
                Helper.StopSounds();
                this.AlertActive = false;
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// Stopping leaves Reset and Clear enabled; only Clear disables them.
        /// </summary>
        private void mniStopWatchButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.graph1.StopWatchRunning)
                {
                    this.graph1.StopStopWatch();
                    this.mniStopWatchButton.Text = Helper.getString("frmMain.startsw");
                }
                else
                {
                    startStopWatch();
                }
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// Also called from applySettings at startup, so the menu state matches a stopwatch
        /// restored from settings.
        /// </summary>
        private void startStopWatch()
        {
            this.graph1.StartStopWatch();
            this.mniStopWatchClear.Enabled = true;
            this.mniStopwatchReset.Enabled = true;
            this.mniStopWatchButton.Text = Helper.getString("frmMain.stopsw");
        }

        private void mniStopWatchClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.graph1.ClearStopWatch();
                this.mniStopWatchButton.Text = Helper.getString("frmMain.startsw");
                this.mniStopWatchClear.Enabled = false;
                this.mniStopwatchReset.Enabled = false;
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        private void mniStopwatchReset_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.graph1.ResetStopWatch();
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// Settings are saved only when the registration dialog returns OK.
        /// </summary>
        private void mniRegister_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmRegister regForm = new frmRegister();
                Helper.PositionForm(regForm, Helper.FormPosition.PositionCentre);
                if (regForm.ShowDialog() == DialogResult.OK)
                {
                    AppSettings.getSettings().saveSettings();
                }
                ensureOnTopStatus();
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        private void mniHelp_Click(object sender, System.EventArgs e)
        {
            try
            {
                Help.ShowHelp(this, helpProvider.HelpNamespace);
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// The calculator's last active tab is stored in settings and restored the next time it
        /// opens.
        /// </summary>
        private void mniCalculator_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmCalc calcForm = new frmCalc();
                calcForm.SetActiveTab(AppSettings.getSettings().CalcFormActiveTab);
                Helper.PositionForm(calcForm, Helper.FormPosition.PositionTopLeftIndent);
                calcForm.ShowDialog();
                AppSettings.getSettings().CalcFormActiveTab = calcForm.GetActiveTab();
                ensureOnTopStatus();
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        private void mniCheckForNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmCheckForNew checkForNewForm = new frmCheckForNew();
                Helper.PositionForm(checkForNewForm, Helper.FormPosition.PositionCentre);
                checkForNewForm.ShowDialog();
                ensureOnTopStatus();
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// The menu check is read back from the setting after the toggle.
        /// </summary>
        private void mniMainClickThrough_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.toggleClickThrough();
                this.mniMainClickThrough.Checked = AppSettings.getSettings().ClickThrough;
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// Flips the stored setting first and then applies it, so setClickThrough sees the new
        /// value. The setting is not saved here.
        /// </summary>
        private void toggleClickThrough()
        {
            try
            {
                AppSettings.getSettings().ClickThrough = !AppSettings.getSettings().ClickThrough;
                this.setClickThrough(AppSettings.getSettings().ClickThrough);
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        private void mniTrayExit_Click(object sender, System.EventArgs e)
        {
            try
            {
                exitApp();
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// The info pane change goes into the settings in memory and is saved with the rest at
        /// close.
        /// </summary>
        private void mniToggleInfoPane_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.mniToggleInfoPane.Checked = !this.mniToggleInfoPane.Checked;
                AppSettings.getSettings().ShowInfoPaneOnMain = this.mniToggleInfoPane.Checked;
                this.graph1.ShowInfoPane = this.mniToggleInfoPane.Checked;
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        private void mniISPRestrictions_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmISPData ispFrm = new frmISPData();
                Helper.PositionForm(ispFrm, Helper.FormPosition.PositionTopLeftIndent);
                ispFrm.ShowDialog();
                ensureOnTopStatus();
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        /// <summary>
        /// Each time it opens, the grid gets the shared settings object and a data set newly built
        /// from the history.
        /// </summary>
        private void mniStatsGrid_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmGrid gridFrm = new frmGrid();
                gridFrm.Settings = AppSettings.getSettings();
                gridFrm.data = DataHistory.getHistory().createDataSet();
                Helper.PositionForm(gridFrm, Helper.FormPosition.PositionTopLeftIndent);
                gridFrm.ShowDialog();
                ensureOnTopStatus();
            }
            catch (Exception ex)
            {
                Helper.ShowErrMsg(ex);
            }
        }

        private void mnuMain_Popup(object sender, EventArgs e)
        {
            this.CheckForHelpAvailability();
        }  

        private void lblStats_MouseEnter(object sender, EventArgs e)
        {
        }
        private void frmMain_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void graph1_MouseEnter(object sender, System.EventArgs e)
        {
        }

        private void graph1_MouseLeave(object sender, System.EventArgs e)
        {
        }

        private void lblStats_MouseLeave(object sender, EventArgs e)
        {
        }
        private void graph1_MouseHover(object sender, EventArgs e)
        {
        }

        private void graph1_MouseMove(object sender, MouseEventArgs e)
        {
        }
    }
}
