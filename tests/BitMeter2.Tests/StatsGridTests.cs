/*
 * Checks how the history's data set groups samples into hour, day and month rows, and that the
 * Statistics window's days button opens the grid on its days tab showing those rows. Each test
 * starts and ends with an empty history, and samples are fed at future times relative to today.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BitMeter2;
using Xunit;

namespace BitMeter2.Tests
{
    public class StatsGridTests : IDisposable
    {
        private readonly DataHistory history;

        public StatsGridTests()
        {
            Assert.NotNull(TestEnv.DataDir);
            history = DataHistory.getHistory();
            history.Reset();
        }

        public void Dispose()
        {
            history.Reset();
        }

        /// <summary>
        /// A row must hold exactly the period start, download, upload and their long sum, in that
        /// column order.
        /// </summary>
        private static void AssertRow(DataTable table, int row, DateTime period, long dl, long ul)
        {
            Assert.Equal(new object[] { period, dl, ul, dl + ul }, table.Rows[row].ItemArray);
        }

        [Fact]
        public void StatisticsDaysButtonShowsTheHistoryTotalsOnTheDaysTab()
        {
            // History fed in the (future) hours around midnight, the history being new.
            DateTime day = DateTime.Today.AddDays(2);
            history.NewData(100, 10, day.AddMinutes(-30));
            history.NewData(200, 20, day.AddMinutes(-10));
            history.NewData(400, 40, day.AddMinutes(10));
            history.NewData(800, 80, day.AddMinutes(70));

            DataSet data = history.createDataSet();
            DataTable hours = data.Tables["Hours"], days = data.Tables["Days"];
            // Hour rows run newest first: the samples at 23:30 and 23:50 of the day before sum to
            // 300 and 30 in the 23:00 row, and the hour two back is an empty row.
            AssertRow(hours, 0, day.AddHours(1), 800, 80);
            AssertRow(hours, 1, day, 400, 40);
            AssertRow(hours, 2, day.AddHours(-1), 300, 30);
            AssertRow(hours, 3, day.AddHours(-2), 0, 0);
            // The day's total is 400 plus 800 download and 40 plus 80 upload.
            AssertRow(days, 0, day, 1200, 120);
            AssertRow(days, 1, day.AddDays(-1), 300, 30);
            Assert.Equal(3, days.Rows.Count);

            frmStats stats = new frmStats();
            stats.Show();
            string tabShown = null, periodShown = null, totalShown = null, hourShown = null;
            // Runs while the grid window opened by the click is visible: it reads the selected tab
            // and the second days row, switches to the first tab to read the newest hour, then
            // closes the grid.
            EventHandler onIdle = delegate
            {
                frmGrid grid = Application.OpenForms.OfType<frmGrid>().FirstOrDefault();
                if (grid == null || !grid.Visible) return;
                TabControl tabs = (TabControl)grid.Controls.Find("tabGrid", true)[0];
                tabShown = tabs.SelectedTab.Name;
                DataGridViewRow row = ((DataGridView)grid.Controls.Find("gridDays", true)[0]).Rows[1];
                periodShown = (string)row.Cells[0].FormattedValue;
                totalShown = (string)row.Cells[3].FormattedValue;
                tabs.SelectedIndex = 0;
                Application.DoEvents();
                hourShown = (string)((DataGridView)grid.Controls.Find("gridHours", true)[0]).Rows[0].Cells[0].FormattedValue;
                grid.Close();
            };
            Application.Idle += onIdle;
            try
            {
                ((Button)stats.Controls.Find("btnDaysGrid", true)[0]).PerformClick();
            }
            finally
            {
                Application.Idle -= onIdle;
                stats.Close();
            }
            Assert.Equal("tabDays", tabShown);
            Assert.Equal(day.AddDays(-1).ToString("ddd dd/MM/yyyy"), periodShown);
            // 330 is the previous day's 300 download plus 30 upload.
            Assert.Equal(Helper.getFriendlyAmount(330, 2), totalShown);
            Assert.Equal(day.AddHours(1).ToString("ddd dd/MM/yyyy HH:mm"), hourShown);
        }

        [Fact]
        public void MonthsSumTheDaysOfEachCalendarMonth()
        {
            DateTime now = DateTime.Now;
            DateTime month = new DateTime(now.Year, now.Month, 1).AddMonths(2);
            // The first two samples fall in the month before (36 hours and 1 hour before its
            // start) and sum to 3000 and 300; the third opens this month.
            history.NewData(1000, 100, month.AddHours(-36));
            history.NewData(2000, 200, month.AddHours(-1));
            history.NewData(4000, 400, month.AddHours(1));

            DataTable months = history.createDataSet().Tables["Months"];
            AssertRow(months, 0, month, 4000, 400);
            AssertRow(months, 1, month.AddMonths(-1), 3000, 300);
            AssertRow(months, 2, month.AddMonths(-2), 0, 0);
            Assert.Equal(3, months.Rows.Count);
        }
    }
}
