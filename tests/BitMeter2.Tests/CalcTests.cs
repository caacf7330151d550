/*
 * Drives the calculator window through both tabs: time from amount and speed, then amount from
 * speed and time. Each result label is compared with Helper's own formatting of the expected
 * value. A field is then blanked, and a WinForms timer catches and closes the error window that
 * Calculate brings up, checking its message and that the result label is cleared.
 */
using System.Linq;
using System.Windows.Forms;
using BitMeter2;
using Xunit;

namespace BitMeter2.Tests
{
    public class CalcTests
    {
        static CalcTests()
        {
            // Only read so that TestEnv's setup runs before the test; the value is not used.
            string unused = TestEnv.DataDir;
        }

        [Fact]
        public void CalculatorGivesTimeAndAmountAndRefusesAnEmptyField()
        {
            using (frmCalc form = new frmCalc())
            {
                form.SetActiveTab(0);
                form.Show();
                // 30 MB at 512 kB/s
                SettingsDialog.Find<TextBox>(form, "txtTimeAmount").Text = "30";
                // Index 2 here and index 0 below are the unit choices that give 30 MB and 512
                // kB/s, as the comment above says: 30 × 1024 = 30720 kB, and 30720 / 512 = 60
                // seconds.
                SettingsDialog.Find<ComboBox>(form, "cmbTimeAmountUnits").SelectedIndex = 2;
                SettingsDialog.Find<TextBox>(form, "txtTimeSpeed").Text = "512";
                SettingsDialog.Find<ComboBox>(form, "cmbTimeSpeedUnits").SelectedIndex = 0;
                SettingsDialog.Find<Button>(form, "btnCalculate").PerformClick();
                Assert.Equal(Helper.getFriendlyTime(60), SettingsDialog.Find<Label>(form, "lblTimeResult").Text);

                // 2 Mb/s for 1 hour
                form.SetActiveTab(1);
                SettingsDialog.Find<TextBox>(form, "txtAmountSpeed").Text = "2";
                // Index 3 and index 2 of the lower combo are the units that make the 2 and the 1
                // mean 2 Mb/s and 1 hour.
                SettingsDialog.Find<ComboBox>(form, "cmbAmountSpeedUnits").SelectedIndex = 3;
                SettingsDialog.Find<TextBox>(form, "txtAmountTime").Text = "1";
                SettingsDialog.Find<ComboBox>(form, "cmbAmountTimeUnits").SelectedIndex = 2;
                SettingsDialog.Find<Button>(form, "btnCalculate").PerformClick();
                // 2 Mb/s is 2 × 1048576 / 8 = 262144 bytes a second, and over 3600 seconds that is
                // 943718400 bytes, formatted to two places.
                Assert.Equal(Helper.getFriendlyAmount(943718400f, 2), SettingsDialog.Find<Label>(form, "lblAmountResult").Text);

                // an empty field brings up the error window (closed here) and clears the result
                SettingsDialog.Find<TextBox>(form, "txtAmountTime").Text = "";
                string message = null;
                // PerformClick below returns only once the error window is closed. This timer's
                // ticks run inside the loop that keeps that window open, read the message from its
                // first TextBox and close it.
                Timer closer = new Timer();
                closer.Interval = 50;
                closer.Tick += delegate
                {
                    frmError error = frmError.getInstance();
                    if (error.Visible)
                    {
                        message = error.Controls.OfType<TextBox>().First().Text;
                        error.Close();
                    }
                };
                closer.Start();
                SettingsDialog.Find<Button>(form, "btnCalculate").PerformClick();
                // Stopped once the click has returned, so no later tick acts on another window.
                closer.Stop();
                Assert.Equal(Helper.getString("helper.entervalidnum"), message);
                Assert.Equal("", SettingsDialog.Find<Label>(form, "lblAmountResult").Text);
            }
        }
    }
}
