/*
 * Checks that a manual settings backup taken in the settings dialog can be restored. The test
 * applies one maximum value, backs it up, applies another, then clicks restore and expects the
 * first value back in AppSettings, in the settings file, in the main window's graph and in the
 * text box. KeepSettings and PutBack surround the run so the settings in use end as they began,
 * and the manual backup folder is deleted at the end.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BitMeter2.Tests
{
    public class BackupTests
    {
        /// <summary>
        /// Reads TestEnv.DataDir before any test in the class runs, so whatever it prepares is in
        /// place first.
        /// </summary>
        static BackupTests() { Assert.NotNull(TestEnv.DataDir); }

        [Fact]
        public void SettingsBackedUpByHandAreInUseAgainAfterTheRestore()
        {
            string before = SettingsDialog.KeepSettings();
            frmMain main = SettingsDialog.OpenMain();
            frmSettings form = SettingsDialog.Open(main);
            try
            {
                TextBox max = SettingsDialog.Find<TextBox>(form, "txtMaxValue");
                LinkLabel restore = SettingsDialog.Find<LinkLabel>(form, "lnkSettingsRestore");
                // Manual backup mode is chosen and applied with 111111 before the backup link is
                // clicked, so the backup holds that value.
                SettingsDialog.Find<RadioButton>(form, "rdbBackupManual").Checked = true;
                max.Text = "111111";
                SettingsDialog.Find<Button>(form, "btnApply").PerformClick();

                SettingsDialog.ClickLink(form, "lnkSettingsBackup");
                // The restore link is expected to be enabled once a backup exists.
                Assert.True(restore.Enabled);
                max.Text = "222222";
                SettingsDialog.Find<Button>(form, "btnApply").PerformClick();
                Assert.Equal(222222, main.MaxGraphValue);

                // After the restore, all four places must show 111111 again, and the backups panel
                // must be the visible page.
                SettingsDialog.ClickLink(form, "lnkSettingsRestore");
                Assert.Equal(111111, AppSettings.getSettings().MaxValue);
                Assert.Contains("<MaxValue>111111</MaxValue>", File.ReadAllText(Helper.SettingsFile));
                Assert.Equal(111111, main.MaxGraphValue);
                Assert.Equal("111111", max.Text);
                Assert.True(SettingsDialog.Find<Panel>(form, "pnlBackups").Visible);
            }
            finally
            {
                form.Close();
                main.Close();
                SettingsDialog.PutBack(before);
                // Deleted recursively so the next run starts with no manual backup.
                Directory.Delete(Helper.BackUpDirManual, true);
            }
        }
    }
}
