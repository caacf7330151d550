/*
 * Exercises the alert features through the real windows: controls are found by name, buttons are
 * pressed with PerformClick, and private fields are read by reflection. Each test changes shared
 * state, such as the alert list, the ISP settings, Helper.mainForm and the WINMM_STUB_LOG variable
 * that names the log of played sounds. It restores that state in a finally block so later tests
 * start from the same point. Waits call Application.DoEvents until a deadline, so timer ticks and
 * windows are processed on the test thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BitMeter2;
using Xunit;

namespace BitMeter2.Tests
{
    public class AlertTests
    {
        private const long MB = 1024 * 1024;

        static AlertTests()
        {
            // Reading TestEnv.DataDir here makes every test in the class fail at once when it is
            // null; the tests write their files there.
            Assert.NotNull(TestEnv.DataDir);
        }

        private static Control Find(Control parent, string name)
        {
            // The search covers all nested controls. If no control has that name, the [0] throws,
            // and the test fails at the lookup.
            return parent.Controls.Find(name, true)[0];
        }

        private static void Click(Control parent, string name)
        {
            ((Button)Find(parent, name)).PerformClick();
        }

        private static object Field(object o, string name)
        {
            // Reads public or private instance fields of the object's runtime type, so tests can
            // reach controls and data that the forms keep private.
            return o.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>The text scrolling on the main window's graph.</summary>
        private static string GraphMessage(frmMain main)
        {
            return (string)Field(Field(Find(main, "graph1"), "msgData"), "message");
        }

        [Fact]
        public void VolumeAlertMadeInTheAlertsWindowTriggersOnTheTickAndIsCancelled()
        {
            string soundLog = Path.Combine(TestEnv.DataDir, "winmm.log"), oldSoundLog = Environment.GetEnvironmentVariable("WINMM_STUB_LOG");
            NetworkAdaptersTests.WriteCounters(0, 0, 0, 0);
            Environment.SetEnvironmentVariable("WINMM_STUB_LOG", soundLog);
            frmMain main = new frmMain();
            Helper.mainForm = main;
            VolumeAlert alert = null;
            try
            {
                main.Show();
                frmAlerts alertsForm = new frmAlerts();
                alertsForm.Show();
                // The editor is filled from Application.Idle because the click below returns only
                // after the editor has been dealt with. Idle calls that come before the editor is
                // visible are ignored.
                EventHandler fillEditor = delegate
                {
                    frmAlertEdit editor = Application.OpenForms.OfType<frmAlertEdit>().FirstOrDefault();
                    if (editor == null || !editor.Visible) return;
                    // An amount of 1 with unit index 2 must give a target of MB, 1048576 bytes, as
                    // asserted below.
                    Find(editor, "txtAmount").Text = "1";
                    ((ComboBox)Find(editor, "cmbAmountUnit")).SelectedIndex = 2;
                    Click(editor, "btnOK");
                };
                Application.Idle += fillEditor;
                Click(alertsForm, "btnNewVolume");
                Application.Idle -= fillEditor;
                alertsForm.Close();
                alert = (VolumeAlert)Alert.getAlerts()[Alert.getAlerts().Count - 1];
                Assert.Equal(MB, alert.TargetVolume);
                Assert.Equal(Alert.AlertStatus.Enabled, alert.Status);

                // Raising a counter by 2 * MB takes the traffic past the 1 MB target. The loop
                // then pumps messages for up to 10 seconds, until the graph shows the alert's
                // message.
                NetworkAdaptersTests.WriteCounters(0, 0, 2 * MB, 0);
                DateTime deadline = DateTime.Now.AddSeconds(10);
                while (DateTime.Now < deadline && (GraphMessage(main) == null || !GraphMessage(main).Contains(alert.TriggeredMsg)))
                {
                    Application.DoEvents();
                }
                Assert.Contains(alert.TriggeredMsg, GraphMessage(main));
                Assert.True(main.AlertActive);
                Assert.Equal(Alert.AlertStatus.Triggered, alert.Status);
                Assert.Contains("PlaySound: memory WAV", File.ReadAllText(soundLog));

                MenuItem cancelAlert = (MenuItem)Field(main, "mniCancelAlert");
                Assert.True(cancelAlert.Enabled);
                cancelAlert.PerformClick();
                Assert.False(main.AlertActive || cancelAlert.Enabled);
                Assert.Null(GraphMessage(main));

                // the alerts window, opened from the menu and closed, then opened again to delete
                // the alert: no error follows on the next ticks
                MenuItem alertsItem = (MenuItem)Field(main, "mniAlerts");
                string error = null;
                // Any error window shown while the alerts window is opened twice, or during the
                // ticks after the delete, is caught here. Its text is kept and the window is
                // closed, so the loop below can end early and the assert reports the text.
                using (SettingsDialog.WhenShown<frmError>(form => { error = form.Controls.OfType<TextBox>().First().Text; form.Close(); }))
                {
                    using (SettingsDialog.WhenShown<frmAlerts>(form => form.Close()))
                    {
                        alertsItem.PerformClick();
                    }
                    // The test takes the list rows to follow the order of Alert.getAlerts(), so
                    // the alert's index there selects its row.
                    using (SettingsDialog.WhenShown<frmAlerts>(form =>
                    {
                        ((ListView)Find(form, "lvwAlerts")).Items[Alert.getAlerts().IndexOf(alert)].Selected = true;
                        Click(form, "btnDelete");
                        form.Close();
                    }))
                    {
                        alertsItem.PerformClick();
                    }
                    // Two and a half seconds of pumped messages give the timer a few ticks to run
                    // with the alert gone.
                    for (deadline = DateTime.Now.AddSeconds(2.5); DateTime.Now < deadline && error == null; )
                    {
                        Application.DoEvents();
                    }
                }
                Assert.Null(error);
                Assert.False(Alert.getAlerts().Contains(alert));
            }
            finally
            {
                // Removing the alert again covers a test that stopped before the delete.
                // Helper.mainForm and the sound-log variable are put back for later tests.
                Alert.getAlerts().Remove(alert);
                main.Close();
                Helper.mainForm = null;
                Environment.SetEnvironmentVariable("WINMM_STUB_LOG", oldSoundLog);
            }
        }

        [Fact]
        public void SpeedAlertCountsFromItsNewIntervalAndPlaysItsSoundFile()
        {
            string soundFile = Path.Combine(TestEnv.DataDir, "alarm \u00e9.wav"), soundLog = Path.Combine(TestEnv.DataDir, "winmm-speed.log");
            string oldSoundLog = Environment.GetEnvironmentVariable("WINMM_STUB_LOG");
            // An empty file is enough for the path to exist. The é in its name checks that a
            // non-ASCII path reaches the log unchanged.
            File.WriteAllBytes(soundFile, new byte[0]);
            Environment.SetEnvironmentVariable("WINMM_STUB_LOG", soundLog);
            frmMain main = new frmMain();
            Helper.mainForm = main;
            try
            {
                SpeedAlert alert = new SpeedAlert(Alert.AlertDirection.DL, soundFile, false, SpeedAlert.SpeedAlertType.MoreThan, 1000, 10);
                alert.Enable();
                alert.NewData(900, 0);
                // The test expects the alert to stay enabled after the 200 and to trigger on the
                // next 900. So the 900 sent before the interval changed to 5 must not count
                // towards the 1000 limit.
                alert.Interval = 5;
                alert.NewData(200, 0);
                Assert.Equal(Alert.AlertStatus.Enabled, alert.Status);
                alert.NewData(900, 0);
                Assert.Equal(Alert.AlertStatus.Triggered, alert.Status);
                Assert.Contains("PlaySound: file " + soundFile + ", flags 0x1\n", File.ReadAllText(soundLog));
            }
            finally
            {
                main.Dispose();
                Helper.mainForm = null;
                Environment.SetEnvironmentVariable("WINMM_STUB_LOG", oldSoundLog);
            }
        }

        private static void SetIspData(bool active, bool dlOnly, int percentage)
        {
            // Shows the ISP window, sets a 2 GB limit with alerting on, and presses OK, which
            // stores the values and updates the ISP alert.
            frmISPData form = new frmISPData();
            form.Show();
            try
            {
                ((CheckBox)Find(form, "chkActive")).Checked = active;
                ((NumericUpDown)Find(form, "numLimit")).Value = 2;
                ((CheckBox)Find(form, "chkDLOnly")).Checked = dlOnly;
                ((CheckBox)Find(form, "chkAlert")).Checked = true;
                ((NumericUpDown)Find(form, "numPercentage")).Value = percentage;
                Click(form, "btnOK");
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void IspLimitKeepsTheOneIspAlertInStepAndSwitchingItOffRemovesIt()
        {
            AppSettings settings = AppSettings.getSettings();
            // A copy of the restriction is kept and put back in the finally block, because
            // pressing OK changes and saves the shared settings.
            IspRestrictData saved = new IspRestrictData(settings.IspRestriction);
            try
            {
                SetIspData(true, false, 50);
                ISPAlert alert = Alert.getISPAlert();
                // 2 GB at 50 percent gives a target of 1 GB. With download-only off, the alert
                // watches both directions.
                Assert.Equal(Helper.BYTES_PER_GIGABYTE, alert.TargetVolume);
                Assert.Equal(Alert.AlertDirection.Both, alert.Direction);
                Assert.Equal(Alert.AlertStatus.Enabled, alert.Status);

                SetIspData(true, true, 75);
                // The second OK must update the same alert object rather than add another: 2 GB at
                // 75 percent is 1.5 GB, download only.
                Assert.Same(alert, Alert.getISPAlert());
                Assert.Single(Alert.getAlerts().OfType<ISPAlert>());
                Assert.Equal(3 * Helper.BYTES_PER_GIGABYTE / 2, alert.TargetVolume);
                Assert.Equal(Alert.AlertDirection.DL, alert.Direction);
                Assert.Equal(75, settings.IspRestriction.AlertPercentage);

                SetIspData(false, true, 75);
                Assert.Null(Alert.getISPAlert());
            }
            finally
            {
                Alert.getAlerts().Remove(Alert.getISPAlert());
                settings.IspRestriction = saved;
            }
        }

        [Fact]
        public void EditorShowsWhyItCannotSave()
        {
            VolumeAlert alert = new VolumeAlert();
            frmAlertEdit editor = new frmAlertEdit(alert);
            editor.Show();
            try
            {
                Find(editor, "txtAmount").Text = "-5";
                Click(editor, "btnOK");
                // The expected text shows that the default unit is gigabytes, so -5 is reported as
                // -5 times BYTES_PER_GIGABYTE bytes. The editor neither replaces the alert nor
                // closes.
                Assert.Equal("Invalid volume: " + (-5 * Helper.BYTES_PER_GIGABYTE), Find(editor, "lblError").Text);
                Assert.Same(alert, editor.EditedAlert);
                Assert.NotEqual(DialogResult.OK, editor.DialogResult);

                ((CheckBox)Find(editor, "chkShowMessage")).Checked = false;
                ((CheckBox)Find(editor, "chkPlaySound")).Checked = false;
                // With neither a message nor a sound chosen, OK is disabled and the error line
                // shows the alnp.select string.
                Assert.False(Find(editor, "btnOK").Enabled);
                Assert.Equal(Helper.getString("alnp.select"), Find(editor, "lblError").Text);
            }
            finally
            {
                editor.Close();
            }
        }
    }
}
