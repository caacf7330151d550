/*
 * Drives frmSettings together with a live frmMain through the SettingsDialog helpers. The tests
 * cover OK saving several pages into AppSettings, the settings file and the graph, the opacity
 * fade after a transparency change, refusal of bad numbers, the startup shortcut, and the
 * connection-speed helper. Tests that change settings call KeepSettings first and PutBack in
 * finally, which reloads the kept XML through the manual backup file. Windows a click opens
 * modally are answered by WhenShown, whose timer ticks inside their modal loop and is disposed
 * when its using block ends.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

namespace BitMeter2.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Reads TestEnv.DataDir before any test in the class runs, so its setup comes first.
        /// </summary>
        static SettingsTests() { Assert.NotNull(TestEnv.DataDir); }

        [Fact]
        public void OkWritesThePagesIntoTheSettingsTheFileAndTheMainWindow()
        {
            string before = SettingsDialog.KeepSettings();
            frmMain main = SettingsDialog.OpenMain();
            frmSettings form = SettingsDialog.Open(main);
            try
            {
                // The opposite of the current graph style is chosen, so that saving it shows up as
                // a change.
                bool lines = !AppSettings.getSettings().DoLines;
                SettingsDialog.ClickLink(form, "lnkOptions");
                Assert.True(SettingsDialog.Find<Panel>(form, "pnlGraphOptions").Visible);
                // Each tree node carries its page panel in Tag, and clicking the link must select
                // the graph options node as well as show the panel.
                Assert.Equal("pnlGraphOptions", ((Control)SettingsDialog.Find<TreeView>(form, "tvwMain").SelectedNode.Tag).Name);
                SettingsDialog.Find<RadioButton>(form, lines ? "rdbLine" : "rdbBar").Checked = true;
                SettingsDialog.Find<CheckBox>(form, "chkShowIntervalBars").Checked = true;
                SettingsDialog.Find<NumericUpDown>(form, "numIntervalBars").Value = 30;
                SettingsDialog.Find<RadioButton>(form, "rdbMBytes").Checked = true;
                SettingsDialog.Find<TextBox>(form, "txtMaxValue").Text = "123456";
                // The assertions below expect index 3 of the transparency list to be stored as
                // "30%".
                SettingsDialog.Find<ComboBox>(form, "cmbTransparency").SelectedIndex = 3;
                SettingsDialog.Find<Button>(form, "btnOK").PerformClick();

                // OK hides the dialog once the values are accepted.
                Assert.False(form.Visible);
                AppSettings saved;
                using (Stream file = File.OpenRead(Helper.SettingsFile))
                {
                    // The file is read back with XmlSerializer so the new values are checked in
                    // the saved file as well as in the object in memory.
                    saved = (AppSettings)new XmlSerializer(typeof(AppSettings)).Deserialize(file);
                }
                foreach (AppSettings s in new[] { AppSettings.getSettings(), saved })
                {
                    Assert.Equal(123456, s.MaxValue);
                    Assert.Equal(lines, s.DoLines);
                    Assert.Equal(30, s.DelimiterBarInterval);
                    Assert.Equal(AppSettings.ReadOutUnitValues.MB, s.ReadOutUnits);
                    Assert.Equal("30%", s.Transparency);
                    // The page shown last, graph options here, is stored too.
                    Assert.Equal((int)frmSettings.SettingsNodes.GRAPH_OPTIONS, s.SettingsFormActiveTab);
                }
                Graph graph = SettingsDialog.Find<Graph>(main, "graph1");
                Assert.Equal(123456, graph.MaxValue);
                Assert.Equal(lines, graph.DoLines);
                Assert.Equal(30, graph.DelimiterInterval);
            }
            finally
            {
                form.Close();
                main.Close();
                SettingsDialog.PutBack(before);
            }
        }

        [Fact]
        public void ANewTransparencyFadesInOnTheWindowsThread()
        {
            string before = SettingsDialog.KeepSettings();
            frmMain main = SettingsDialog.OpenMain();
            frmSettings form = SettingsDialog.Open(main);
            try
            {
                ComboBox box = SettingsDialog.Find<ComboBox>(form, "cmbTransparency");
                // Picks index 4 when 3 is already chosen, so the transparency always changes.
                box.SelectedIndex = box.SelectedIndex == 3 ? 4 : 3;
                double from = main.Opacity, to = Helper.TransToOpacity((string)box.SelectedItem);
                SettingsDialog.Find<Button>(form, "btnOK").PerformClick();
                System.Threading.Thread.Sleep(1500);     // longer than the fade, but its steps wait for this thread
                // While this thread slept, the fade has not moved the opacity, which shows that
                // its steps run only when this thread handles messages.
                Assert.Equal(from, main.Opacity);
                Stopwatch wait = Stopwatch.StartNew();
                while (main.Opacity != to && wait.ElapsedMilliseconds < 5000) Application.DoEvents();
                Assert.Equal(to, main.Opacity);
            }
            finally
            {
                form.Close();
                main.Close();
                SettingsDialog.PutBack(before);
            }
        }

        [Fact]
        public void AMissingOrNonPositiveNumberIsRefusedOnItsPageAndNothingIsSaved()
        {
            string before = SettingsDialog.KeepSettings();
            frmMain main = SettingsDialog.OpenMain();
            frmSettings form = SettingsDialog.Open(main);
            try
            {
                string saved = File.ReadAllText(Helper.SettingsFile);
                // Each case gives the field name, the text to type into it and the resource key of
                // the message expected. Zero for the maximum value gets the greater-than-zero
                // message, and the two empty fields get the plain valid-number message.
                string[][] cases = {
                    new[] { "txtMaxValue", "0", "helper.entervalidnumgt0" },
                    new[] { "txtSurgeMinimum", "", "helper.entervalidnum" },
                    new[] { "txtServerPort", "", "helper.entervalidnum" } };
                foreach (string[] c in cases)
                {
                    TextBox box = SettingsDialog.Find<TextBox>(form, c[0]);
                    string good = box.Text;
                    box.Text = c[1];
                    string message = null;
                    // The error window is read and closed from inside its modal loop by
                    // WhenShown's timer; leaving the using block disposes that timer.
                    using (SettingsDialog.WhenShown<frmError>(error =>
                    {
                        message = error.Controls.OfType<TextBox>().First().Text;
                        error.Close();
                    }))
                    {
                        SettingsDialog.Find<Button>(form, "btnOK").PerformClick();
                    }

                    // After each refused OK, the dialog stays open and the settings file text is
                    // unchanged.
                    Assert.Equal(Helper.getString(c[2]), message);
                    Assert.True(form.Visible);
                    Assert.True(box.Parent.Visible);    // the page holding the field is shown
                    Assert.Equal(saved, File.ReadAllText(Helper.SettingsFile));
                    // The good value is put back so the next case fails only on its own field.
                    box.Text = good;
                }
            }
            finally
            {
                form.Close();
                main.Close();
                SettingsDialog.PutBack(before);
            }
        }

        [Fact]
        public void TheStartupShortcutIsKeptInTheChosenFolderOnly()
        {
            string before = SettingsDialog.KeepSettings();
            // Both possible shortcut paths, for all users and for this user, are checked after
            // each Apply.
            string allUsers = Helper.getStartUpFolderPath(true) + @"\Bitmeter2.lnk";
            string thisUser = Helper.getStartUpFolderPath(false) + @"\Bitmeter2.lnk";
            frmMain main = SettingsDialog.OpenMain();
            frmSettings form = SettingsDialog.Open(main);
            try
            {
                CheckBox run = SettingsDialog.Find<CheckBox>(form, "chkRunAtStartUp");
                RadioButton forAll = SettingsDialog.Find<RadioButton>(form, "rdbAllUsersStartup");
                run.Checked = true;
                // Ticking run at startup enables the choice of folder, and unticking it disables
                // the choice again.
                Assert.True(forAll.Enabled);
                SettingsDialog.Find<RadioButton>(form, "rdbCurrUserStartup").Checked = true;
                SettingsDialog.Find<Button>(form, "btnApply").PerformClick();
                Assert.True(File.Exists(thisUser));
                Assert.False(File.Exists(allUsers));

                // Switching to all users moves the shortcut: the one for this user must be gone.
                forAll.Checked = true;
                SettingsDialog.Find<Button>(form, "btnApply").PerformClick();
                Assert.False(File.Exists(thisUser));
                Assert.True(File.Exists(allUsers));

                run.Checked = false;
                Assert.False(forAll.Enabled);
                SettingsDialog.Find<Button>(form, "btnApply").PerformClick();
                Assert.False(File.Exists(thisUser));
                // With run at startup off, neither shortcut exists and the setting is false.
                Assert.False(File.Exists(allUsers));
                Assert.False(AppSettings.getSettings().RunAtStartUp);
            }
            finally
            {
                form.Close();
                main.Close();
                // Both shortcuts are deleted in finally, so a failed assert leaves neither startup
                // folder with a shortcut.
                File.Delete(thisUser);
                File.Delete(allUsers);
                SettingsDialog.PutBack(before);
            }
        }

        [Fact]
        public void TheConnectionHelperSuggestsTheHighestSpeedOfOneSecondAndCancelKeepsTheValue()
        {
            // The history is reset and fed three one-second samples. The highest single value is
            // the upload of 7000, so the helper is expected to pick upload and suggest 7000.
            DataHistory history = DataHistory.getHistory();
            history.Reset();
            DateTime t = Helper.getCurrentTime().AddMinutes(1);
            history.NewData(5000, 300, t);
            history.NewData(2000, 7000, t.AddSeconds(1));
            history.NewData(1000, 200, t.AddSeconds(2));
            frmSettings form = new frmSettings();
            form.Show();
            try
            {
                SettingsDialog.ClickLink(form, "lnkGraphScale");
                // Auto-adjust is turned off and the maximum set to 100, so the 7000 the helper
                // suggests shows up as a change in the text box.
                SettingsDialog.Find<CheckBox>(form, "chkAutoAdjustScale").Checked = false;
                TextBox max = SettingsDialog.Find<TextBox>(form, "txtMaxValue");
                max.Text = "100";
                bool uploadSuggested = false;
                using (SettingsDialog.WhenShown<frmConnSpeedHelp>(helper =>
                {
                    uploadSuggested = SettingsDialog.Find<RadioButton>(helper, "rdbUpload").Checked;
                    SettingsDialog.Find<Button>(helper, "btnOK").PerformClick();
                }))
                {
                    // The helper opens modally, and the timer reads which direction it chose
                    // before clicking its OK.
                    SettingsDialog.Find<Button>(form, "btnConnHelp").PerformClick();
                }
                Assert.True(uploadSuggested);
                Assert.Equal("7000", max.Text);

                using (SettingsDialog.WhenShown<frmConnSpeedHelp>(helper =>
                {
                    SettingsDialog.Find<RadioButton>(helper, "rdbDownload").Checked = true;
                    // Choosing download and then Cancel must leave the text box at 7000.
                    SettingsDialog.Find<Button>(helper, "btnCancel").PerformClick();
                }))
                {
                    SettingsDialog.Find<Button>(form, "btnConnHelp").PerformClick();
                }
                Assert.Equal("7000", max.Text);
            }
            finally
            {
                form.Close();
                // Reset again so later tests do not see these samples.
                history.Reset();
            }
        }
    }

    /// <summary>
    /// Opens the settings dialog as the main window does, finds and clicks its controls, and keeps
    /// the settings in use so that a test can put them back.
    /// </summary>
    internal static class SettingsDialog
    {
        /// <summary>
        /// Creates the main window, makes it Helper.mainForm and pumps messages once, so it is
        /// fully shown before the dialog opens.
        /// </summary>
        public static frmMain OpenMain()
        {
            frmMain main = new frmMain();
            Helper.mainForm = main;
            main.Show();
            Application.DoEvents();
            return main;
        }

        public static frmSettings Open(frmMain main)
        {
            frmSettings form = new frmSettings();
            // internal, set by frmMain.mniSettings_Click
            typeof(frmSettings).GetField("parentForm", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, main);
            // Shown modeless so that the test thread keeps running; DoEvents lets the dialog
            // finish loading.
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Single throws when the name matches no control or more than one, so a renamed or
            // repeated control fails the test straight away.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>A link has no public click; this raises it as a mouse click does.</summary>
        public static void ClickLink(Control parent, string name)
        {
            LinkLabel link = Find<LinkLabel>(parent, name);
            // OnLinkClicked is protected; invoking it with the link's first entry raises
            // LinkClicked as a real click would.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        /// <summary>Does act on the dialog of type T once it is shown (from within its modal loop).</summary>
        public static IDisposable WhenShown<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Only a visible form of type T counts, so one that exists but is not yet shown is
                // passed over.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    // Stopped before act so that act runs only once; the caller disposes the
                    // returned timer.
                    timer.Stop();
                    act(dialog);
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Saves the settings in use and returns the file's text.</summary>
        public static string KeepSettings()
        {
            // Saves first so that the file matches the settings in memory before its text is kept.
            AppSettings.getSettings().saveSettings();
            return File.ReadAllText(Helper.SettingsFile);
        }

        /// <summary>Puts the kept settings back in use and in the settings file.</summary>
        public static void PutBack(string settingsXml)
        {
            // The kept text is put in the manual backup file, from which getSettings(true) is
            // expected to reload the settings. These are saved back to the main file, and the
            // temporary backup file is then removed.
            Helper.ensureFolderExistsForFile(Helper.SettingsFileBackupManual);
            File.WriteAllText(Helper.SettingsFileBackupManual, settingsXml);
            AppSettings.getSettings(true).saveSettings();
            File.Delete(Helper.SettingsFileBackupManual);
        }
    }
}
