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
                Find<TextBox>(form, "txtTimeAmount").Text = "30";
                Find<ComboBox>(form, "cmbTimeAmountUnits").SelectedIndex = 2;
                Find<TextBox>(form, "txtTimeSpeed").Text = "512";
                Find<ComboBox>(form, "cmbTimeSpeedUnits").SelectedIndex = 0;
                Find<Button>(form, "btnCalculate").PerformClick();
                Assert.Equal(Helper.getFriendlyTime(60), Find<Label>(form, "lblTimeResult").Text);

                // 2 Mb/s for 1 hour
                form.SetActiveTab(1);
                Find<TextBox>(form, "txtAmountSpeed").Text = "2";
                Find<ComboBox>(form, "cmbAmountSpeedUnits").SelectedIndex = 3;
                Find<TextBox>(form, "txtAmountTime").Text = "1";
                Find<ComboBox>(form, "cmbAmountTimeUnits").SelectedIndex = 2;
                Find<Button>(form, "btnCalculate").PerformClick();
                Assert.Equal(Helper.getFriendlyAmount(943718400f, 2), Find<Label>(form, "lblAmountResult").Text);

                // an empty field brings up the error window (closed here) and clears the result
                Find<TextBox>(form, "txtAmountTime").Text = "";
                string message = null;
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
                Find<Button>(form, "btnCalculate").PerformClick();
                closer.Stop();
                Assert.Equal(Helper.getString("helper.entervalidnum"), message);
                Assert.Equal("", Find<Label>(form, "lblAmountResult").Text);
            }
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }
    }
}
