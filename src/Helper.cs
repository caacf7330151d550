using System;
using System.IO;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using NetAdapters;
using System.Threading;
using System.Management;

namespace BitMeter2
{
    /// <summary>
    /// Static helpers shared across the application. The alert, message and graph methods go
    /// through mainForm, which must be set before they are called.
    /// </summary>
    public class Helper
    {
        public static bool PlaySound(byte[] wfname, int fuSound)
        {
            return PlaySound(wfname, IntPtr.Zero, fuSound);
        }
        [DllImport("Winmm.dll")]
        static extern bool PlaySound(byte[] data, IntPtr hMod, int dwFlags);
        public static int SND_ASYNC = 0x0001; // play asynchronously
        public static int SND_NODEFAULT = 0x0002; // silence (!default) if sound not found
        public static int SND_MEMORY = 0x0004; // pszSound points to a memory file
        public static int SND_LOOP = 0x0008; // loop the sound until next sndPlaySound
        public static int SND_NOSTOP = 0x0010; // don't stop any currently playing sound
        public static int SND_NOWAIT = 0x00002000; // don't wait if the driver is busy
        /// <summary>
        /// The product is evaluated as int. 1073741824 still fits, but one more factor of 1024
        /// would overflow before the value is widened to Int64.
        /// </summary>
        public static Int64 BYTES_PER_GIGABYTE = 1024 * 1024 * 1024;

        /// <summary>
        /// The numbers are stored in "res:N" sound ids, so existing values must not be renumbered.
        /// </summary>
        public enum AlarmSounds
        {
            TrekRedAlert = 1,
            MagratheaAlarm = 2,
            CloisterBell = 3,
            Holly = 4,
            TickerVol = 5,
            TickerTimeLo = 6,
            TickerTimeMed = 7,
            TickerTimeHi = 8
        }

        public enum FormPosition { PositionCentre, PositionTopLeftIndent }
        public enum ValidationType { GREATER_THAN_ZERO = 1 }

        public const int GWL_EXSTYLE = (-20);
        public const int WS_EX_TOOLWINDOW = 128;
        public const int WS_EX_TRANSPARENT = 32;
        public const int WS_EX_APPWINDOW = 262144;
        public const int WM_GETICON = 127;
        public const int WM_SETICON = 128;
        public const int ICON_SMALL = 0;
        public const int ICON_BIG = 1;
        const UInt32 SWP_NOSIZE = 0x0001;
        const UInt32 SWP_NOMOVE = 0x0002;
        const Int32 HWND_TOPMOST = -1;
        const Int32 HWND_TOP = 0;
        const Int32 HWND_NOTOPMOST = -2;
        static readonly int FORM_INDENT = 100;

        public static frmMain mainForm;

        private static ResourceManager resourceManager;
        private static GCHandle playingSound;
        private static string appVersion;

        /// <summary>
        /// These values define the stored encrypted data. Changing any of them means data written
        /// earlier can no longer be decrypted.
        /// </summary>
        private static readonly string PASS_PHRASE = "PASS_PHRASE_PLACEHOLDER"; // can be any string
        private static readonly string SALT_VALUE = "SALT_PLACEHOLDER";         // can be any string
        private static readonly string ALGORITHM = "SHA1";              // can be any string
        private static readonly string INIT_VECTOR = "IV_PLACEHOLDER16"; // must be 16 bytes
        private static readonly int KEY_SIZE = 256;                     // can be 192 or 128
        private static readonly int PWORD_ITERS = 2;                    // number of iterations for the password
        private static string ERRLOG_DELIMITER = "===============================================";

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "LoadIcon")]
        public static extern int LoadIconA(int hInstance, string lpIconName);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(int hWnd, int hWndInsertAfter,
                                 int X, int Y, int cx, int cy, UInt32 uFlags);

        public static void WindowOnTop(Form frm, bool onTop)
        {
            // NOMOVE | NOSIZE means only the z-order changes. HWND_NOTOPMOST removes the
            // always-on-top state.
            SetWindowPos(frm.Handle.ToInt32(), (onTop ? HWND_TOPMOST : HWND_NOTOPMOST), 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE);
        }

        public static void WindowOnTop(Form frm, Form insertAfter)
        {
            SetWindowPos(frm.Handle.ToInt32(), insertAfter.Handle.ToInt32(), 0, 0, 0, 0, SWP_NOMOVE | SWP_NOSIZE);
        }

        public static DateTime getCurrentTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Midnight at the start of the current local date.
        /// </summary>
        public static DateTime getToday()
        {
            DateTime dt = getCurrentTime();
            dt = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
            return dt;
        }

        /// <summary>
        /// Splits into whole days, hours, minutes and seconds, truncating any fraction. Example:
        /// 90061 gives 1 day 1 hour 1 minute 1 second. Zero units are left out, so an interval
        /// under one second gives "". The abbreviated form uses the same letter for singular and
        /// plural.
        /// </summary>
        public static string getFriendlyTime(float intervalInSeconds, bool abrev)
        {
            const int SECONDS_PER_DAY = 86400;
            const int SECONDS_PER_HOUR = 3600;
            const int SECONDS_PER_MINUTE = 60;

            float period = intervalInSeconds;
            int days = 0;
            int hours = 0;
            int minutes = 0;
            int seconds = 0;
            string s = "";

            if (period >= SECONDS_PER_DAY)
            {
                days = (int)(period / SECONDS_PER_DAY);
                period %= SECONDS_PER_DAY;
            }
            if (period >= SECONDS_PER_HOUR)
            {
                hours = (int)(period / SECONDS_PER_HOUR);
                period %= SECONDS_PER_HOUR;
            }
            if (period >= SECONDS_PER_MINUTE)
            {
                minutes = (int)(period / SECONDS_PER_MINUTE);
                period %= SECONDS_PER_MINUTE;
            }
            seconds = (int)period;

            if (days > 0)
            {
                if (abrev)
                {
                    s = days + " " + getString("units.day.abbrev.letter");
                }
                else if (days == 1)
                {
                    s = days + " " + getString("units.day");
                }
                else
                {
                    s = days + " " + getString("units.day.plural");
                }
            }
            if (hours > 0)
            {
                s += (s.Length > 0 ? " " : "");
                if (abrev)
                {
                    s = s + hours + " " + getString("units.hour.abbrev.letter");
                }
                else if (hours == 1)
                {
                    s = s + hours + " " + getString("units.hour");
                }
                else
                {
                    s = s + hours + " " + getString("units.hour.plural");
                }
            }

            if (minutes > 0)
            {
                s += (s.Length > 0 ? " " : "");
                if (abrev)
                {
                    s = s + minutes + " " + getString("units.minute.abbrev.letter");
                }
                else if (minutes == 1)
                {
                    s = s + minutes + " " + getString("units.minute");
                }
                else
                {
                    s = s + minutes + " " + getString("units.minute.plural");
                }
            }
            if (seconds > 0)
            {
                s += (s.Length > 0 ? " " : "");
                if (abrev)
                {
                    s = s + seconds + " " + getString("units.second.abbrev.letter");
                }
                else if (seconds == 1)
                {
                    s = s + seconds + " " + getString("units.second");
                }
                else
                {
                    s = s + seconds + " " + getString("units.second.plural");
                }
            }
            return s;
        }

        public static string getFriendlyTime(float intervalInSeconds)
        {
            return getFriendlyTime(intervalInSeconds, false);
        }

        /// <summary>
        /// True for "1", for anything starting "1.", and for "1" followed by a non-digit. So "1 kB"
        /// and "1.5 MB" count as single, while "10 kB" does not. Empty gives false.
        /// </summary>
        public static bool isSingleUnit(string desc)
        {
            if (desc.Length == 0) return false;
            if (desc.Length == 1) return desc == "1";
            return (
                desc.Substring(0, 2) == "1." ||
                (desc.Substring(0, 1) == "1" && (desc.ToCharArray()[1] > '9' || desc.ToCharArray()[1] < '0'))
                );
        }

        public static void KeyPressNumOnly(object sender, KeyPressEventArgs e)
        {
            bool ok = false;
            // allow numeric chars to be entered
            if ((e.KeyChar >= '0' && e.KeyChar <= '9')) ok = true;
            // allow a backspace character
            if (e.KeyChar == 8) ok = true;
            // otherwise prevent the char from being entered
            e.Handled = (!ok);
        }

        public static void KeyPressIPFilter(object sender, KeyPressEventArgs e)
        {
            bool ok = false;
            // allow numeric chars to be entered
            if ((e.KeyChar >= '0' && e.KeyChar <= '9')) ok = true;
            // allow a backspace character
            if (e.KeyChar == 8) ok = true;
            // allow the filter separator chars to be entered
            if (e.KeyChar == '.' || e.KeyChar == ';' || e.KeyChar == '*') ok = true;
            // otherwise prevent the char from being entered
            e.Handled = (!ok);
        }

        public static string getFriendlyAmount(float amount, int dp)
        {
            return getFriendlyAmount(amount, dp, true);
        }

        /// <summary>
        /// Scales by powers of 1024. Example: 1536 with dp 1 gives "1.5" plus the kilo unit. Values
        /// below 1024 are always shown with no decimals whatever dp is, and exactly 1 takes the
        /// singular unit. Zero returns "0" with no unit. Negative amounts are scaled on their
        /// magnitude and the "-" is put back.
        /// </summary>
        public static string getFriendlyAmount(float amount, int dp, bool isBytes)
        {
            string dpStr, unitStr;
            double d;
            Boolean isNeg = false;
            if (amount < 0)
            {
                amount = amount * -1;
                isNeg = true;
            }

            if (dp <= 0)
            {
                dpStr = "0";
            }
            else
            {
                dpStr = "0.";
                // dp 2 builds the format "0.00".
                for (int i = 0; i < dp; i++)
                {
                    dpStr = dpStr + "0";
                }
            }
            if (amount < 1024f)
            {
                if (amount == 1)
                {
                    unitStr = (isBytes ? getString("units.byte") : getString("units.bit"));
                }
                else
                {
                    unitStr = (isBytes ? getString("units.byte.plural") : getString("units.bit.plural"));
                }
                dpStr = "0";
                d = amount;
            }
            else if (amount < 1048576f)
            {
                unitStr = (isBytes ? getString("units.kilobyte.abbrev") : getString("units.kilobit.abbrev"));
                d = amount / 1024d;
            }
            else if (amount < 1073741824f)
            {
                unitStr = (isBytes ? getString("units.megabyte.abbrev") : getString("units.megabit.abbrev"));
                d = amount / 1048576d;
            }
            else if (amount < 1099511627776f)
            {
                unitStr = (isBytes ? getString("units.gigabyte.abbrev") : getString("units.gigabit.abbrev"));
                d = amount / 1073741824d;
            }
            else
            {
                unitStr = (isBytes ? getString("units.terabyte.abbrev") : getString("units.terabit.abbrev"));
                d = amount / 1099511627776d;
            }

            if (d == 0)
            {
                return "0";
            }
            else
            {
                return (isNeg ? "-" : "") + d.ToString(dpStr) + " " + unitStr;
            }
        }

        public static string getAppVersion()
        {
            if (appVersion == null)
            {
                appVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            return appVersion;
        }

        /// <summary>
        /// Created on first use and then reused for the rest of the process.
        /// </summary>
        public static ResourceManager getResourceManager()
        {
            if (resourceManager == null)
            {
                resourceManager = new ResourceManager("BitMeter2.BitMeterResources", Assembly.GetExecutingAssembly());
            }
            return resourceManager;
        }

        /// <summary>
        /// "res:N" picks an embedded sound by AlarmSounds number, and anything else is taken as a
        /// file path. An N that does not parse falls back to MagratheaAlarm. A number outside the
        /// enum reaches the default case of PlaySoundFromResource, which plays the same sound.
        /// </summary>
        public static void PlaySound(string id, bool loop)
        {
            if (id.StartsWith("res:"))
            {
                int resID;
                try
                {
                    resID = int.Parse(id.Substring("res:".Length));
                }
                catch
                {
                    resID = (int)AlarmSounds.MagratheaAlarm;
                }
                PlaySoundFromResource((AlarmSounds)resID, loop);
            }
            else
            {
                PlaySoundFromFile(id, loop);
            }
        }

        public static void PlaySoundFromResource(AlarmSounds resID, bool loop)
        {
            string resName;
            switch (resID)
            {
                case AlarmSounds.CloisterBell:
                    resName = "CloisterBell.wav";
                    break;
                case AlarmSounds.Holly:
                    resName = "AbandonShip.wav";
                    break;
                case AlarmSounds.MagratheaAlarm:
                    resName = "MagratheaAlarm.wav";
                    break;
                case AlarmSounds.TrekRedAlert:
                    resName = "RedAlert.wav";
                    break;
                case AlarmSounds.TickerTimeHi:
                    resName = "tone-hi.wav";
                    break;
                case AlarmSounds.TickerTimeMed:
                    resName = "tone-med.wav";
                    break;
                case AlarmSounds.TickerTimeLo:
                    resName = "tone-lo.wav";
                    break;
                case AlarmSounds.TickerVol:
                    resName = "beep.wav";
                    break;
                default:
                    resName = "MagratheaAlarm.wav";
                    break;
            }

            string assemblyName = Assembly.GetExecutingAssembly().GetName().Name.ToString();
            byte[] sound = (byte[])getResourceManager().GetObject(resName);
            // the asynchronous player goes on reading the sound after the call returns, so it is
            // pinned until the next sound replaces it
            GCHandle previousSound = playingSound;
            playingSound = GCHandle.Alloc(sound, GCHandleType.Pinned);
            if (loop)
            {
                // SND_MEMORY makes the byte array the sound image itself, not a file name. That is
                // why the array has to stay pinned while asynchronous playback continues.
                PlaySound(sound, IntPtr.Zero, Helper.SND_ASYNC | Helper.SND_MEMORY | Helper.SND_LOOP | Helper.SND_NOWAIT);
            }
            else
            {
                PlaySound(sound, IntPtr.Zero, Helper.SND_ASYNC | Helper.SND_MEMORY);
            }
            // The previous handle is freed only after the new sound has been started. The player
            // may still be reading the old buffer until the new PlaySound call replaces it, so
            // freeing it first could leave the player reading memory the GC has moved.
            if (previousSound.IsAllocated) previousSound.Free();
        }

        public static void PlaySoundFromFile(string fileName, bool loop)
        {
            if (File.Exists(fileName))
            {
                byte[] bFileName = new byte[256];
                // The byte overload passes raw bytes to the native call, so the path is encoded in
                // the default ANSI code page and ends with a '\0' terminator.
                bFileName = Encoding.Default.GetBytes(fileName + "\0");
                if (loop)
                {
                    PlaySound(bFileName, SND_ASYNC | SND_LOOP | SND_NOWAIT);
                }
                else
                {
                    PlaySound(bFileName, SND_ASYNC);
                }
            }
            else
            {
                // A missing sound file falls back to an embedded sound, so an alert is never
                // silent because its file is gone.
                PlaySoundFromResource(AlarmSounds.TrekRedAlert, loop);
            }
        }

        public static void StopSounds()
        {
            // A null sound stops whatever is playing. The last resource buffer stays pinned after
            // this and is released only when the next resource sound is started.
            PlaySound(null, SND_NODEFAULT);
        }

        public static void ClearAlertMsgs()
        {
            Helper.mainForm.ClearAlertMsgs();
        }

        /// <summary>
        /// The message is passed only when the alert is set to show one. A null sound path plays
        /// nothing.
        /// </summary>
        public static void TriggerAlert(Alert alert)
        {
            TriggerAlert(alert.ShowMessage ? alert.TriggeredMsg : null, alert.SoundPath);
        }

        public static void TriggerAlert(String msg, String soundPath)
        {
            // AlertActive is set even when there is neither a message nor a sound.
            Helper.mainForm.AlertActive = true;
            if (msg != null && msg.Length > 0)
            {
                ShowAlert(msg);
            }
            if (soundPath != null)
            {
                PlaySound(soundPath, false);
            }
        }

        public static void CancelAlert()
        {
            Helper.ClearAlertMsgs();
            Helper.StopSounds();
            Helper.mainForm.AlertActive = false;
        }

        public static void ShowAlert(String message)
        {
            Helper.mainForm.DisplayAlert(message);
        }

        public static void ShowErrMsg(string message)
        {
            ShowErrMsg(message, null, false);
        }
        public static void ShowErrMsg(Exception e)
        {
            ShowErrMsg(getString("helper.followingerr", e.Message), e, false);
        }

        public static void ShowErrMsg(string message, bool isCritical)
        {
            ShowErrMsg(message, null, isCritical);
        }

        public static void ShowErrMsg(string message, Exception e)
        {
            ShowErrMsg(message, e, false);
        }

        /// <summary>
        /// The error form is one shared instance and each call adds to its details. The dialog is
        /// opened only when it is not already visible, so errors raised while it is open are added
        /// to the same dialog.
        /// </summary>
        public static void ShowErrMsg(string message, Exception e, bool isCritical)
        {
            frmError form = frmError.getInstance();
            form.addErrorDetails(message, e, isCritical);
            if (!(form.Visible))
            {
                PositionForm(form, FormPosition.PositionCentre);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// amount is written only when validation passes, so the caller's value is unchanged on
        /// failure. On failure the text is selected and focused so the user can retype it.
        /// GREATER_THAN_ZERO rejects 0 and negative numbers.
        /// </summary>
        public static bool IsValidField(TextBox txtBox, ValidationType validType, ref Int64 amount)
        {
            Int64 val = 0;
            string errMsg = "";
            try
            {
                val = Int64.Parse(txtBox.Text);
            }
            catch
            {
                errMsg = getString("helper.entervalidnum");
            }
            if (errMsg == "")
            {
                switch (validType)
                {
                    case ValidationType.GREATER_THAN_ZERO:
                        if (val <= 0)
                        {
                            errMsg = getString("helper.entervalidnumgt0");
                        }
                        break;
                }
            }
            if (errMsg != "")
            {
                txtBox.SelectAll();
                txtBox.Focus();
                Helper.ShowErrMsg(errMsg);
            }
            else
            {
                amount = val;
            }
            return (errMsg == "");
        }

        public static void setClickThrough(Form form, Boolean doClickThrough)
        {
            applyStyleToWindow(form, WS_EX_TRANSPARENT, doClickThrough);
        }

        /// <summary>
        /// A read-modify-write of the extended style, so only the given bits change and all other
        /// style bits are kept.
        /// </summary>
        public static void applyStyleToWindow(Form form, int style, Boolean add)
        {
            IntPtr Handle = form.Handle;
            int winStyle = GetWindowLong(Handle, GWL_EXSTYLE);

            if (add)
            {
                winStyle |= style;
            }
            else
            {
                winStyle &= ~(style);
            }
            SetWindowLong(Handle, GWL_EXSTYLE, winStyle);
        }

        /// <summary>
        /// SHA-1 of the UTF-8 bytes, as 40 uppercase hex digits. Each byte is padded to two digits,
        /// so 0x0A becomes "0A" and not "A".
        /// </summary>
        public static string GetHash(string data)
        {
            byte[] dataBytes = UTF8Encoding.UTF8.GetBytes(data);
            byte[] hashBytes;
            string hexString;

            StringBuilder sb = new StringBuilder("");
#pragma warning disable SYSLIB0021
            HashAlgorithm algorithm = new SHA1CryptoServiceProvider();
#pragma warning restore SYSLIB0021
            hashBytes = algorithm.ComputeHash(dataBytes);
            for (int i = 0; i < hashBytes.Length; i++)
            {
                hexString = hashBytes[i].ToString("X");
                if (hexString.Length == 1)
                {
                    hexString = "0" + hexString;
                }
                sb.Append(hexString);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Uppercase 40-digit hex, compared with ==, so GetHash must keep producing uppercase
        /// digits or no key will match.
        /// </summary>
        const string TARGET_HASH = @"27BC5A8EAB8010731A9AFA78E1BB8A55DB8BA0C2";
        const string SUB_TOKEN = "*";
        static string cpuId, appUID1, appUID2;
        static string userDataFileDir;
        static string machineDataFileDir;
        static Mutex mutex;

        public static string getAppUID()
        {
            if (appUID1 == null)
            {
                // Only the first 16 hex digits are kept. Changing the length or the source string
                // changes the UID and so invalidates keys bound to it.
                appUID1 = GetHash(NetworkAdapters.getNetworkAdapters().UID).Substring(0, 16);
            }
            return appUID1;
        }

        public static string getAppUID2()
        {
            if (appUID2 == null)
            {
                appUID2 = GetHash(getCPUID()).Substring(0, 16);
            }
            return appUID2;
        }

        public static string getCPUID()
        {
            if (cpuId == null)
            {
                // Cached for the life of the process, so the disk and processor are queried only
                // once. getDiagnosticInfo queries them again directly.
                cpuId = getDiskID() + ", " + getProcessorID();
            }
            return cpuId;
        }

        private static string getDiskID()
        {
            return identifier("Win32_PhysicalMedia", "SerialNumber");
        }

        private static string getProcessorID()
        {
            return identifier("Win32_Processor", "Name");
        }

        /// <summary>
        /// Returns the property of the first instance whose value is readable and non-null. A null
        /// value throws inside the inner try and the next instance is tried. If no instance has a
        /// value the result is "". If the WMI query itself fails, the class and property names are
        /// returned, so the ID is still the same on every run.
        /// </summary>
        private static string identifier(string wmiClass, string wmiProperty)
        {
            string result = "";
            try
            {
#pragma warning disable CA1416 // Validate platform compatibility
                ManagementClass mc = new ManagementClass(wmiClass);
#pragma warning restore CA1416 // Validate platform compatibility
#pragma warning disable CA1416 // Validate platform compatibility
                ManagementObjectCollection moc = mc.GetInstances();
#pragma warning restore CA1416 // Validate platform compatibility
                foreach (ManagementObject mo in moc)
                {
                    if (result == "")
                    {
                        try
                        {
#pragma warning disable CA1416 // Validate platform compatibility
                            result = mo[wmiProperty].ToString();
#pragma warning restore CA1416 // Validate platform compatibility
                            break;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
                result = wmiClass + wmiProperty;
            }
            return result;
        }

        public static void PositionForm(Form thisForm, FormPosition posn)
        {
            int x, y;
            if (posn == FormPosition.PositionCentre)
            {
                // Centres on the primary screen only. A form larger than the screen gets negative
                // coordinates.
                x = (Screen.PrimaryScreen.Bounds.Width - thisForm.Width) / 2;
                y = (Screen.PrimaryScreen.Bounds.Height - thisForm.Height) / 2;
            }
            else
            {
                x = y = FORM_INDENT;
            }
            MoveForm(thisForm, x, y);
        }

        public static void PositionForm(Form thisForm, Form parentForm)
        {
            int x, y;
            x = parentForm.Location.X + Helper.FORM_INDENT;
            y = parentForm.Location.Y + Helper.FORM_INDENT;
            MoveForm(thisForm, x, y);
        }

        private static void MoveForm(Form thisForm, int x, int y)
        {
            thisForm.Location = new System.Drawing.Point(x, y);
        }

        /// <summary>
        /// XOR of the two strings position by position. The shorter one is padded with '\0', and x
        /// ^ 0 == x, so the extra tail of the longer string passes through unchanged. Example: "AB"
        /// with "A" gives "\0B".
        /// </summary>
        private static string MergeStrings(string a, string b)
        {
            char[] aN = a.ToCharArray();
            char[] aP = b.ToCharArray();
            // strings may not be the same length, ensure that all chars are included (in combination with '\0')
            int len = aN.Length > aP.Length ? aN.Length : aP.Length;
            char[] merge = new char[len];
            char aX, bX;
            for (int i = 0; i < len; i++)
            {
                aX = ((i < aN.Length) ? aN[i] : '\0');
                bX = ((i < aP.Length) ? aP[i] : '\0');
                merge[i] = (char)(aX ^ bX);
            }
            return new String(merge);
        }

        /// <summary>
        /// Reads two hex digits per character, so "0A41" gives char 10 then 'A'. A trailing odd
        /// digit is ignored, and a pair that does not parse becomes "X".
        /// </summary>
        private static string DeHexString(string hexedString)
        {
            System.Text.StringBuilder sb = new StringBuilder();
            string s;
            for (int i = 0; (i + 1) < hexedString.Length; i += 2)
            {
                try
                {
                    s = new string((char)Convert.ToInt32(hexedString.Substring(i, 2), 16), 1);
                }
                catch
                {
                    s = "X";
                }
                sb.Append(s);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each character is cast to byte, so only its low 8 bits are written. Every character
        /// gives exactly two hex digits.
        /// </summary>
        private static string HexString(string deHexedString)
        {
            string b;
            char[] cs = deHexedString.ToCharArray();
            System.Text.StringBuilder sb = new StringBuilder("");
            for (int i = 0; i < cs.Length; i++)
            {
                try
                {
                    b = ((byte)cs[i]).ToString("X");
                    if (b.Length == 1)
                    {
                        b = "0" + b;
                    }
                }
                catch
                {
                    b = "00";
                }
                sb.Append(b);
            }
            return sb.ToString();
        }

        public static int HexToInt(string hexNumber)
        {
            return Int32.Parse(hexNumber, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Padded to an even number of digits so it splits into whole bytes: 255 gives "FF" and 256
        /// gives "0100".
        /// </summary>
        public static string IntToHex(int num)
        {
            string s = num.ToString("X");
            if (s.Length % 2 == 1) s = "0" + s;
            return s;
        }

        /// <summary>
        /// regKey may hold several keys separated by commas. It is valid if any one of them passes.
        /// A null or empty list gives false.
        /// </summary>
        public static bool RegKeyValid(string regKey)
        {
            bool ret = false;
            if (regKey != null)
            {
                string[] keys = regKey.Split(',');
                foreach (string rk in keys)
                {
                    ret = IsRegKeyValid(rk);
                    if (ret)
                    {
                        break;
                    }
                }
            }
            return ret;
        }

        private static bool IsRegKeyValid(string regKey)
        {
            // Dashes are only grouping characters in the key and are dropped before the hex is
            // read.
            regKey = regKey.Replace("-", "");
            string cByte;
            bool ret;
            string rk = getAppUID();
            // Both the UID and the key are read as hex pairs, combined character by character with
            // XOR, and written back as hex. The result is hashed and compared with TARGET_HASH.
            // Any change to DeHexString, MergeStrings, HexString or GetHash changes which keys
            // pass.
            cByte = HexString(MergeStrings(DeHexString(rk), DeHexString(regKey)));
            ret = (Helper.GetHash(cByte) == TARGET_HASH);
            // A key bound to the network adapter UID is tried first. If that does not match, the
            // disk/processor UID is tried, so keys issued against either identity are accepted.
            if (!ret)
            {
                rk = getAppUID2();
                cByte = HexString(MergeStrings(DeHexString(rk), DeHexString(regKey)));
                ret = (Helper.GetHash(cByte) == TARGET_HASH);
            }
            return ret;
        }

        public static Int64 getMainGraphMaxValue()
        {
            return Helper.mainForm.MaxGraphValue;
        }

        public static string Encrypt(string plainText)
        {
            // Null or empty input gives "" and is never encrypted, so Decrypt("") round-trips to
            // "".
            if ((plainText == null) || (plainText.Length == 0))
            {
                return "";
            }
            return Encrypt(plainText, PASS_PHRASE, SALT_VALUE, ALGORITHM, PWORD_ITERS, INIT_VECTOR, KEY_SIZE);
        }

        private static string Encrypt(string plainText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);
            // 256 / 8 = 32 key bytes. The IV is taken as ASCII and has to match the 16-byte cipher
            // block.
            byte[] keyBytes = password.GetBytes(keySize / 8);
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;
            ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);
            MemoryStream memStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memStream, encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
            cryptoStream.FlushFinalBlock();
            byte[] cipherTextBytes = memStream.ToArray();
            memStream.Close();
            cryptoStream.Close();
            string cipherText = Convert.ToBase64String(cipherTextBytes);
            return cipherText;
        }

        public static string Decrypt(string cipherText)
        {
            if ((cipherText == null) || (cipherText.Length == 0))
            {
                return "";
            }
            return Decrypt(cipherText, PASS_PHRASE, SALT_VALUE, ALGORITHM, PWORD_ITERS, INIT_VECTOR, KEY_SIZE);

        }

        /// <summary>
        /// Must use exactly the same pass phrase, salt, hash name, iteration count, IV and key size
        /// as Encrypt. Changing any of them makes every value encrypted earlier undecryptable. Text
        /// that is not Base64 throws FormatException.
        /// </summary>
        private static string Decrypt(string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);
            byte[] keyBytes = password.GetBytes(keySize / 8);
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;
            ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);
            MemoryStream memStream = new MemoryStream(cipherTextBytes);
            CryptoStream cryptoStream = new CryptoStream(memStream, decryptor, CryptoStreamMode.Read);
            // Padded CBC output is never longer than its input, so a buffer the size of the cipher
            // text always holds the plain text.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];
            int decryptedByteCount = 0, bytesRead;
            // Read may return fewer bytes than asked for, so reading continues until it returns 0.
            // decryptedByteCount then trims off the unused tail of the buffer.
            while ((bytesRead = cryptoStream.Read(plainTextBytes, decryptedByteCount, plainTextBytes.Length - decryptedByteCount)) > 0)
            {
                decryptedByteCount += bytesRead;
            }
            memStream.Close();
            cryptoStream.Close();
            string plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
            return plainText;
        }

        /// <summary>
        /// Failures are swallowed so that logging during error handling can never raise a second
        /// error. The folder is created first because the machine data directory may not exist yet.
        /// </summary>
        public static void logErrorDetails(string data, bool dialogShowToUser)
        {
            try
            {
                ensureFolderExistsForFile(ErrorLogFile);
                TextWriter tw = new StreamWriter(ErrorLogFile, true);
                tw.WriteLine(ERRLOG_DELIMITER);
                if (!dialogShowToUser)
                {
                    tw.WriteLine("[Not Displayed]");
                }
                tw.WriteLine(DateTime.Now);
                tw.WriteLine(data);
                tw.Close();
            }
            catch (Exception)
            {
                //ignore exception
            }
        }

        public static void logErrorDetails(string data)
        {
            logErrorDetails(data, true);
        }


        public static string getDiagnosticInfo()
        {
            string s = "";

            s = s + "Bitmeter version: " + getAppVersion() + "\r\n";
            s = s + "OS version:       " + Environment.OSVersion + "\r\n";
            s = s + ".NET Version:     " + System.Runtime.InteropServices.RuntimeEnvironment.GetSystemVersion() + "\r\n";
            s = s + "Disk ID:          " + getDiskID() + "\r\n";
            s = s + "Processor ID:     " + getProcessorID() + "\r\n";
            s = s + "App UID [old]:    " + getAppUID() + "\r\n";
            s = s + "App UID [new]:    " + getAppUID2() + "\r\n";
            s = s + "User Data File Dir:  " + UserDataFileDir + "\r\n";
            s = s + "Machine Data File Dir:  " + MachineDataFileDir + "\r\n";

            return s;
        }

        private class ShellObj
        {
            [DllImport("Shell32.dll")]
            public static extern int SHGetFolderPath(IntPtr owner, int nFolder, IntPtr accessToken, int dwFlags, System.Text.StringBuilder path);
            [DllImport("Shell32.dll")]
            public static extern bool SHGetSpecialFolderPath(IntPtr owner, System.Text.StringBuilder path, int folder, bool create);
        }

        static int CSIDL_COMMON_STARTUP = 0x18;

        /// <summary>
        /// The all-users folder comes from the shell into a 256-character buffer. The per-user
        /// folder comes from Environment.
        /// </summary>
        public static string getStartUpFolderPath(bool allUsers)
        {
            string startupFolder;
            if (allUsers)
            {
                StringBuilder buffer = new StringBuilder(256);
                ShellObj.SHGetFolderPath(IntPtr.Zero, CSIDL_COMMON_STARTUP, IntPtr.Zero, 0, buffer);
                startupFolder = buffer.ToString();
            }
            else
            {
                startupFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Startup);
            }
            return startupFolder;
        }

        /// <summary>
        /// The text is a transparency percentage and opacity is 1 minus it, so "30%" gives 0.7.
        /// Unrecognised text gives fully opaque.
        /// </summary>
        public static double TransToOpacity(string trans)
        {
            double op = 1;
            if (trans == getString("main.opaque"))
            {
                op = 1;
            }
            else
            {
                switch (trans)
                {
                    case "10%": op = 0.9; break;
                    case "20%": op = 0.8; break;
                    case "30%": op = 0.7; break;
                    case "40%": op = 0.6; break;
                    case "50%": op = 0.5; break;
                    case "60%": op = 0.4; break;
                    case "70%": op = 0.3; break;
                    case "80%": op = 0.2; break;
                    case "90%": op = 0.1; break;
                    case "100%": op = 0; break;
                    default: op = 1; break;
                }
            }
            return op;
        }

        /// <summary>
        /// File names are appended to this path directly, so it always ends with a backslash. A
        /// setter value naming a directory that does not exist is ignored and the previous value is
        /// kept. An unset value falls back to the per-user application data folder.
        /// </summary>
        public static string UserDataFileDir
        {
            // The fallback path is rebuilt on every read and never stored, so the default follows
            // the current user's application data folder.
            get
            {
                if (userDataFileDir == null || userDataFileDir.Length == 0)
                {
                    return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\BitMeter2\";
                }
                return userDataFileDir;
            }
            set
            {
                if (!value.EndsWith(@"\"))
                {
                    value = value + @"\";
                }
                if (Directory.Exists(value))
                {
                    userDataFileDir = value;
                }
            }
        }

        /// <summary>
        /// Same rules as UserDataFileDir, but the fallback is the all-users data folder. History
        /// and the logs live here, while alerts, settings and colour schemes are per user.
        /// </summary>
        public static string MachineDataFileDir
        {
            get
            {
                if (machineDataFileDir == null || machineDataFileDir.Length == 0)
                {
                    return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\BitMeter2\";
                }
                return machineDataFileDir;
            }
            set
            {
                if (!value.EndsWith(@"\"))
                {
                    value = value + @"\";
                }
                if (Directory.Exists(value))
                {
                    machineDataFileDir = value;
                }
            }
        }

        static string ALERTS_FILE = "BitmeterAlerts.dat";
        static string HISTORY_FILE = "BitmeterHistory.xml";
        static string SETTINGS_FILE = "BitmeterSettings.xml";
        static string COLOURS_FILE = "ColourSchemes.xml";
        static string ERROR_FILE = "Error.log";

        static string WEB_SERVER_LOG_FILE = "WebServer.txt";


        public static string BackUpDir
        {
            get { return UserDataFileDir + "backup" + @"\"; }
        }
        public static string BackUpDirManual
        {
            get { return UserDataFileDir + "backup.manualrestore" + @"\"; }
        }
        public static string AlertsFile
        {
            get { return UserDataFileDir + ALERTS_FILE; }
        }
        public static string HistoryFile
        {
            get { return MachineDataFileDir + HISTORY_FILE; }
        }
        public static string SettingsFile
        {
            get { return UserDataFileDir + SETTINGS_FILE; }
        }
        public static string ColourSchemesFile
        {
            get { return UserDataFileDir + COLOURS_FILE; }
        }
        public static string ErrorLogFile
        {
            get { return MachineDataFileDir + ERROR_FILE; }
        }
        public static string WebServerLogFile
        {
            get { return MachineDataFileDir + WEB_SERVER_LOG_FILE; }
        }
        public static string AlertsFileBackup
        {
            get { return BackUpDir + ALERTS_FILE; }
        }
        public static string HistoryFileBackup
        {
            get { return BackUpDir + HISTORY_FILE; }
        }
        public static string SettingsFileBackup
        {
            get { return BackUpDir + SETTINGS_FILE; }
        }
        public static string ColourSchemesFileBackup
        {
            get { return BackUpDir + COLOURS_FILE; }
        }
        public static string ErrorLogFileBackup
        {
            get { return BackUpDir + ERROR_FILE; }
        }
        public static string AlertsFileBackupManual
        {
            get { return BackUpDirManual + ALERTS_FILE; }
        }
        public static string HistoryFileBackupManual
        {
            get { return BackUpDirManual + HISTORY_FILE; }
        }
        public static string SettingsFileBackupManual
        {
            get { return BackUpDirManual + SETTINGS_FILE; }
        }
        public static string ColourSchemesFileBackupManual
        {
            get { return BackUpDirManual + COLOURS_FILE; }
        }
        public static string ErrorLogFileBackupManual
        {
            get { return BackUpDirManual + ERROR_FILE; }
        }


        /// <summary>
        /// Each value is a separate bit so that several files can be combined in one call.
        /// </summary>
        [Flags]
        public enum DataFileFlags
        {
            None = 0,
            Alerts = 1,
            History = 2,
            Settings = 4,
            ColourSchemes = 8,
            ErrorLog = 16
        }

        /// <summary>
        /// Flags of None give false. Otherwise the result is true only if the backup of every
        /// flagged file exists.
        /// </summary>
        public static Boolean gotBackups(DataFileFlags fileFlags, bool manual)
        {
            Boolean ret = (fileFlags != 0);
            if ((fileFlags & DataFileFlags.Alerts) != 0)
            {
                ret &= File.Exists(manual ? AlertsFileBackupManual : AlertsFileBackup);
            }
            if ((fileFlags & DataFileFlags.ColourSchemes) != 0)
            {
                ret &= File.Exists(manual ? ColourSchemesFileBackupManual : ColourSchemesFileBackup);
            }
            if ((fileFlags & DataFileFlags.ErrorLog) != 0)
            {
                ret &= File.Exists(manual ? ErrorLogFileBackupManual : ErrorLogFileBackup);
            }
            if ((fileFlags & DataFileFlags.History) != 0)
            {
                ret &= File.Exists(manual ? HistoryFileBackupManual : HistoryFileBackup);
            }
            if ((fileFlags & DataFileFlags.Settings) != 0)
            {
                ret &= File.Exists(manual ? SettingsFileBackupManual : SettingsFileBackup);
            }
            return ret;
        }

        public static Boolean gotBackups(DataFileFlags fileFlags)
        {
            return gotBackups(fileFlags, false);
        }

        public static void doBackups(DataFileFlags fileFlags, bool manual)
        {
            if ((fileFlags & DataFileFlags.Alerts) != 0)
            {
                copyFile(AlertsFile, manual ? AlertsFileBackupManual : AlertsFileBackup);
            }
            if ((fileFlags & DataFileFlags.History) != 0)
            {
                copyFile(HistoryFile, manual ? HistoryFileBackupManual : HistoryFileBackup);
            }
            if ((fileFlags & DataFileFlags.Settings) != 0)
            {
                copyFile(SettingsFile, manual ? SettingsFileBackupManual : SettingsFileBackup);
            }
            if ((fileFlags & DataFileFlags.ColourSchemes) != 0)
            {
                copyFile(ColourSchemesFile, manual ? ColourSchemesFileBackupManual : ColourSchemesFileBackup);
            }
            if ((fileFlags & DataFileFlags.ErrorLog) != 0)
            {
                copyFile(ErrorLogFile, manual ? ErrorLogFileBackupManual : ErrorLogFileBackup);
            }
        }

        public static void doBackups(DataFileFlags fileFlags)
        {
            doBackups(fileFlags, false);
        }

        public static void restoreBackups(DataFileFlags fileFlags, bool manual)
        {
            if ((fileFlags & DataFileFlags.Alerts) != 0)
            {
                copyFile(manual ? AlertsFileBackupManual : AlertsFileBackup, AlertsFile);
            }
            if ((fileFlags & DataFileFlags.History) != 0)
            {
                copyFile(manual ? HistoryFileBackupManual : HistoryFileBackup, HistoryFile);
            }
            if ((fileFlags & DataFileFlags.Settings) != 0)
            {
                copyFile(manual ? SettingsFileBackupManual : SettingsFileBackup, SettingsFile);
            }
            if ((fileFlags & DataFileFlags.ColourSchemes) != 0)
            {
                copyFile(manual ? ColourSchemesFileBackupManual : ColourSchemesFileBackup, ColourSchemesFile);
            }
            if ((fileFlags & DataFileFlags.ErrorLog) != 0)
            {
                copyFile(manual ? ErrorLogFileBackupManual : ErrorLogFileBackup, ErrorLogFile);
            }
        }

        public static void restoreBackups(DataFileFlags fileFlags)
        {
            restoreBackups(fileFlags, false);
        }
        /// <summary>
        /// A missing source is skipped and the destination is left as it is. An existing
        /// destination is overwritten, and errors are written to the console and not rethrown.
        /// </summary>
        private static void copyFile(string fromFile, string toFile)
        {
            try
            {
                if (System.IO.File.Exists(fromFile))
                {
                    string toPath = System.IO.Path.GetDirectoryName(toFile);
                    if (!System.IO.Directory.Exists(toPath))
                    {
                        System.IO.Directory.CreateDirectory(toPath);
                    }
                    System.IO.File.Copy(fromFile, toFile, true);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        public static void ensureFolderExistsForFile(string filePath)
        {
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(filePath)))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(filePath));
            }
        }
        public static DateTime CalcCurrentPeriodStart(int periodStartDay)
        {
            DateTime ret;

            int day = DateTime.Now.Day;
            // A start day later than today means the current period began last month. If last
            // month has no such day, for example day 31 after a 28-day February, the period began
            // on the 1st of this month. Example: start 20 on 15 May gives 20 April. Start 31 on 15
            // March gives 1 March. Results are at midnight, and a start day of 0 or less throws
            // from the DateTime constructor.
            if (periodStartDay > day)
            {
                DateTime lastMonth = DateTime.Now.AddMonths(-1);
                int daysInLastMonth = DateTime.DaysInMonth(lastMonth.Year, lastMonth.Month);
                if (daysInLastMonth < periodStartDay)
                {
                    ret = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                }
                else
                {
                    ret = new DateTime(lastMonth.Year, lastMonth.Month, periodStartDay);
                }
            }
            else
            {
                ret = new DateTime(DateTime.Now.Year, DateTime.Now.Month, periodStartDay);
            }
            return ret;
        }

        public static DateTime CalcNextPeriodStart(int periodStartDay)
        {
            DateTime ret;

            int day = DateTime.Now.Day;
            if (periodStartDay > day)
            {
                int daysInMonth = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month);
                // If this month is too short for the start day, the next period starts on the 1st
                // of next month. Example: start 31 on 15 April gives 1 May.
                if (periodStartDay > daysInMonth)
                {
                    DateTime nextMonth = DateTime.Now.AddMonths(1);
                    ret = new DateTime(nextMonth.Year, nextMonth.Month, 1);
                }
                else
                {
                    ret = new DateTime(DateTime.Now.Year, DateTime.Now.Month, periodStartDay);
                }
            }
            else
            {
                DateTime nextMonth = DateTime.Now.AddMonths(1);
                int daysInNextMonth = DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month);
                // If next month is too short, the following period starts on the 1st of the month
                // after. Example: start 31 on 31 January gives 1 March, because February has no
                // day 31.
                if (daysInNextMonth < periodStartDay)
                {
                    DateTime monthAfterNext = DateTime.Now.AddMonths(2);
                    ret = new DateTime(monthAfterNext.Year, monthAfterNext.Month, 1);
                }
                else
                {
                    ret = new DateTime(nextMonth.Year, nextMonth.Month, periodStartDay);
                }
            }
            return ret;
        }

        public static bool HelpFileAvailable()
        {
            return File.Exists(GetHelpFilePath());
        }

        public static string GetHelpFilePath()
        {
            return Application.StartupPath + "/BitMeter.chm";
        }

        public static bool AlreadyRunning()
        {
            bool firstInstance;
            // The mutex is kept in a static field so it stays held for the life of the process; a
            // local could be collected and released early. The Local\ prefix limits the check to
            // the current session.
            mutex = new Mutex(false, @"Local\BitMeter2", out firstInstance);
            return !firstInstance;
        }

        public static void FlashControl(Control control, int flashCount)
        {
            control.Visible = true;
        }

        public static float convertAmountToUserUnits(long amount)
        {
            float divisor;
            switch (AppSettings.getSettings().ReadOutUnits)
            {
                // Amounts are in bytes. Kilobits divide by 128 because bytes * 8 / 1024 = bytes /
                // 128. Example: 2048 bytes is 2 kB or 16 kb.
                case AppSettings.ReadOutUnitValues.kB: divisor = KILOBYTES_DIVISOR; break;
                case AppSettings.ReadOutUnitValues.kb: divisor = KILOBITS_DIVISOR; break;
                case AppSettings.ReadOutUnitValues.MB: divisor = MEGABYTES_DIVISOR; break;
                case AppSettings.ReadOutUnitValues.Mb: divisor = MEGABITS_DIVISOR; break;
                default: divisor = KILOBYTES_DIVISOR; break;
            }
            return amount / divisor;
        }

        private static readonly int KILOBITS_DIVISOR = 128;
        private static readonly int KILOBYTES_DIVISOR = 1024;
        private static readonly int MEGABITS_DIVISOR = 128 * 1024;
        private static readonly int MEGABYTES_DIVISOR = 1024 * 1024;

        public static string getUserUnits()
        {
            string unit;
            switch (AppSettings.getSettings().ReadOutUnits)
            {
                case AppSettings.ReadOutUnitValues.kB:
                    unit = Helper.getString("units.kilobyte.abbrev");
                    break;

                case AppSettings.ReadOutUnitValues.kb:
                    unit = Helper.getString("units.kilobit.abbrev");
                    break;

                case AppSettings.ReadOutUnitValues.MB:
                    unit = Helper.getString("units.megabyte.abbrev");
                    break;

                case AppSettings.ReadOutUnitValues.Mb:
                    unit = Helper.getString("units.megabit.abbrev");
                    break;

                default:
                    unit = "";
                    break;
            }
            return unit;
        }

        public static bool haveShownAccessExceptionMsg = false;

        /// <summary>
        /// Shown at most once per process, so repeated access failures do not stack up message
        /// boxes.
        /// </summary>
        public static void showAccessExceptionMsg(string filePath)
        {
            if (!haveShownAccessExceptionMsg)
            {
                haveShownAccessExceptionMsg = true;
                string msg = Helper.getString("helper.accessdeniedmsg", filePath);
                MessageBox.Show(msg, Helper.getString("helper.accessdenied"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private static int MAX_LINE_LENGTH = 120;
        public static string addLinebreaks(string unbrokenMsg)
        {
            return addLinebreaks(unbrokenMsg, MAX_LINE_LENGTH);
        }

        public static string addLinebreaks(string unbrokenMsg, int maxLineLength)
        {
            // Existing newlines become spaces first, so they act as ordinary break candidates.
            // Example with maxLineLength 10: "aaaa bbbb cccc" (14 chars) has its space at index 9
            // replaced, giving "aaaa bbbb\ncccc". The next window would start at 9, and 9 + 10 >
            // 14, so the loop stops.
            string msg = unbrokenMsg.Replace("\n", " ");
            int length = 0;
            int index = 0;
            int i;
            while (length + maxLineLength <= msg.Length)
            {
                // Scans backwards from the end of the window for a space. Offset 0 of the window
                // is never tested. If no space is found, index ends at length + 1, so the next
                // window starts one character further on.
                for (i = maxLineLength - 1; i > 0; i--)
                {
                    index = i + length;
                    if (msg.Length > index && msg[index] == ' ')
                    {
                        msg = msg.Remove(index, 1);
                        msg = msg.Insert(index, "\n");
                        break;
                    }
                }
                length = index;
            }
            return msg;
        }


        static ResourceManager stringResourceManager = new ResourceManager("BitMeter2.strings", Assembly.GetExecutingAssembly());

        static System.Collections.IDictionary userSuppliedValues = null;

        public static void setUserSuppliedStrings(System.Collections.IDictionary values)
        {
            userSuppliedValues = values;
        }

        /// <summary>
        /// Values supplied through setUserSuppliedStrings override the built-in resources key by
        /// key. Each replacement fills the next "*" in order. If the text has fewer "*" than
        /// replacements, replaceFirst throws ArgumentException. A name found in neither source
        /// returns null when no replacements are given.
        /// </summary>
        public static string getString(string name, params object[] tokenReplacements)
        {
            string ret = null;
            if (userSuppliedValues != null)
            {
                ret = (string)userSuppliedValues[name];
            }
            if (ret == null)
            {
                ret = stringResourceManager.GetString(name);
            }
            foreach (object o in tokenReplacements)
            {
                ret = replaceFirst(ret, SUB_TOKEN, o.ToString());
            }
            return ret;
        }

        public static string subStrings(string text, params string[] resourceNames)
        {
            for (int i = 0; i < resourceNames.Length; i++)
            {
                text = replaceFirst(text, SUB_TOKEN, getString(resourceNames[i]));
            }
            return text;
        }

        /// <summary>
        /// Replaces only the first occurrence, so repeated calls fill tokens from left to right.
        /// </summary>
        private static string replaceFirst(string text, string textToRemove, string textToAdd)
        {
            int index = text.IndexOf(textToRemove);
            if (index < 0)
            {
                throw new System.ArgumentException("No instance of '" + textToRemove + "' was found in the string '" + text + "'");
            }
            string ret = "";
            if (index > 0)
            {
                ret += text.Substring(0, index);
            }
            ret += textToAdd;
            ret += text.Substring(index + textToRemove.Length);
            return ret;
        }

        public enum TextCase { UPPER, LOWER, PROPER }
        /// <summary>
        /// PROPER upper-cases the first character and lower-cases the rest. An empty msg throws
        /// from Substring in that case.
        /// </summary>
        public static string setCase(string msg, TextCase textCase)
        {
            switch (textCase)
            {
                case TextCase.LOWER:
                    return msg.ToLower();
                case TextCase.UPPER:
                    return msg.ToUpper();
                case TextCase.PROPER:
                    return msg.Substring(0, 1).ToUpper() + msg.Substring(1).ToLower();
                default:
                    return msg;
            }
        }


    }
}
