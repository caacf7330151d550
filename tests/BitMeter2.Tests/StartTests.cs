/*
 * Checks that one tick of the main window carries a rise in the interface counters into the day
 * history and the stats label, pumping messages until download slot 0 of the day buffer moves or
 * five seconds pass.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

namespace BitMeter2.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Reading TestEnv.DataDir first redirects the data folders.
        /// </summary>
        static StartTests() { Assert.NotNull(TestEnv.DataDir); }

        [Fact]
        public void OneTickCarriesTheInterfaceCountersToTheHistoryAndTheReadout()
        {
            NetworkAdaptersTests.WriteCounters(7000, 7000, 10000, 20000);
            DataHistory history = DataHistory.getHistory();
            history.Reset();
            frmMain form = new frmMain();
            Helper.mainForm = form;
            try
            {
                form.Show();    // its Load applies the settings and takes the counters as the baseline
                Application.DoEvents();
                long dl = history.DLDayBuffer[0], ul = history.ULDayBuffer[0];

                // Only the last two counters grow, by 2048 and 1024, which the asserts read back
                // as the download and upload deltas and show as 2.0 and 1.0.
                NetworkAdaptersTests.WriteCounters(9000, 9000, 10000 + 2048, 20000 + 1024);
                Stopwatch wait = Stopwatch.StartNew();
                while (history.DLDayBuffer[0] == dl && wait.ElapsedMilliseconds < 5000)
                {
                    Application.DoEvents();
                }

                Assert.Equal(2048, history.DLDayBuffer[0] - dl);
                Assert.Equal(1024, history.ULDayBuffer[0] - ul);
                Assert.Equal(Helper.getString("main.download.abbrev") + ": 2.0 " + Helper.getString("main.upload.abbrev") + ": 1.0",
                    form.Controls["lblStats"].Text);
            }
            finally
            {
                form.Close();
            }
        }
    }
}
