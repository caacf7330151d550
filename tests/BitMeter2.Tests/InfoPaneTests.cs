/*
 * Tests the info pane a Graph shows while the mouse is over a bar, and the registration window.
 * The pane registers for the main window's HeartBeat event, so the tests create a frmMain when
 * Helper.mainForm is null and dispose it afterwards. Mouse movement is raised by calling Control's
 * protected OnMouseMove and OnMouseLeave through reflection. BarTime works out the date and time
 * span the pane should show, and it is taken just before and just after the move, so a bar
 * boundary crossed in between still passes.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BitMeter2;
using Xunit;

namespace BitMeter2.Tests
{
    public class InfoPaneTests
    {
        static InfoPaneTests()
        {
            // Only read so that TestEnv's setup runs before the tests; the value is not used.
            string unused = TestEnv.DataDir;
        }

        [Fact]
        public void PaneShowsTheBarUnderTheCursor()
        {
            frmMain oldMain = Helper.mainForm;
            AppSettings settings = AppSettings.getSettings();
            AppSettings.ReadOutUnitValues oldUnits = settings.ReadOutUnits;
            // the pane registers for the main window's heartbeat
            frmMain created = null;
            if (oldMain == null) Helper.mainForm = created = new frmMain();
            // Fixed units make the expected user-unit text predictable; the old value is put back
            // in finally.
            settings.ReadOutUnits = AppSettings.ReadOutUnitValues.kb;
            try
            {
                // Runs once with the pane in user units and once in friendly amounts.
                foreach (bool userUnits in new[] { true, false })
                {
                    // 3 MB down and 512 kB up in the bar 48 before the current one
                    DataBuffer dl = new DataBuffer(100);
                    DataBuffer ul = new DataBuffer(100);
                    // 3145728 is 3 × 1048576 and 524288 is 512 × 1024. After 48 calls to next,
                    // these amounts sit 48 slots behind the current one.
                    dl.update(3145728);
                    ul.update(524288);
                    for (int i = 0; i < 48; i++) { dl.next(); ul.next(); }
                    Graph graph = new Graph();
                    graph.Width = 200;
                    graph.Height = 100;
                    // At 60 seconds a bar, bar 48 covers the minute that began about 48 minutes
                    // ago.
                    graph.SecondsPerBar = 60;
                    graph.ShowUserUnitsOnInfoPane = userUnits;
                    graph.ShowInfoPane = true;
                    graph.LoadBuffers(dl, ul);

                    // x 150 is slot 200 - 150 - 2 = 48
                    Control picGraph = graph.Controls["picGraph"];
                    string before = BarTime(48, 60);
                    Raise(picGraph, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 150, 20, 0));
                    string after = BarTime(48, 60);

                    frmInfoPane pane = Application.OpenForms.OfType<frmInfoPane>().Single();
                    // In user units the amount is converted, printed to one decimal place and
                    // followed by the unit name; otherwise the friendly form with one decimal is
                    // used.
                    string dlText = userUnits ? Helper.convertAmountToUserUnits(3145728).ToString("0.0") + " " + Helper.getUserUnits() : Helper.getFriendlyAmount(3145728, 1);
                    string ulText = userUnits ? Helper.convertAmountToUserUnits(524288).ToString("0.0") + " " + Helper.getUserUnits() : Helper.getFriendlyAmount(524288, 1);
                    Assert.EndsWith(": " + dlText, pane.Controls["lblDL"].Text);
                    Assert.EndsWith(": " + ulText, pane.Controls["lblUL"].Text);
                    // The pane's date and time, joined by a space, must equal one of the two
                    // BarTime results.
                    Assert.Contains(pane.Controls["lblDate"].Text + " " + pane.Controls["lblTime"].Text, new[] { before, after });

                    Raise(picGraph, "OnMouseLeave", EventArgs.Empty);
                    // Leaving the picture box closes the pane again.
                    Assert.Empty(Application.OpenForms.OfType<frmInfoPane>());
                }
            }
            finally
            {
                settings.ReadOutUnits = oldUnits;
                Helper.mainForm = oldMain;
                if (created != null) created.Dispose();   // its timer would go on taking the adapters' counters
            }
        }

        [Fact]
        public void PaneShownAgainHasOneHeartbeatHandler()
        {
            frmMain oldMain = Helper.mainForm;
            frmMain created = null;
            if (oldMain == null) Helper.mainForm = created = new frmMain();
            try
            {
                Graph graph = new Graph();
                graph.ShowInfoPane = true;
                graph.LoadBuffers(new DataBuffer(100), new DataBuffer(100));
                Control picGraph = graph.Controls["picGraph"];
                // HeartBeat is a private event field on frmMain, read through reflection to list
                // its handlers.
                FieldInfo heartBeat = typeof(frmMain).GetField("HeartBeat", BindingFlags.NonPublic | BindingFlags.Instance);
                for (int i = 0; i < 3; i++)
                {
                    Raise(picGraph, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 150, 20, 0));
                    // Counts the handlers whose target is this graph while the pane is up. It must
                    // be 1 on each of the three passes, so showing the pane again does not add
                    // another handler.
                    int handlers = ((Delegate)heartBeat.GetValue(Helper.mainForm)).GetInvocationList().Count(d => d.Target == graph);
                    Raise(picGraph, "OnMouseLeave", EventArgs.Empty);
                    Assert.Equal(1, handlers);
                }
            }
            finally
            {
                Helper.mainForm = oldMain;
                if (created != null) created.Dispose();
            }
        }

        // the date and span of the bar that many bars back
        private static string BarTime(int bar, int secondsPerBar)
        {
            // For bar 48 at 60 s a bar, the time is 2880 s back. Taking off the remainder of its
            // ticks over 60 s rounds it down to the start of that minute, so 10:07:42 gives
            // 10:07:00 - 10:08:00.
            DateTime date = DateTime.Now.AddSeconds(-bar * secondsPerBar);
            DateTime start = new DateTime(date.Ticks - date.Ticks % (secondsPerBar * TimeSpan.TicksPerSecond));
            return start.ToShortDateString() + " " + start.ToLongTimeString() + " - " + start.AddSeconds(secondsPerBar).ToLongTimeString();
        }

        // there is no public way to move the mouse over a control
        private static void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up on Control; invoking it through reflection still runs any
            // override the target control has.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        [Fact]
        public void RegisterRefusesAWrongKey()
        {
            AppSettings settings = AppSettings.getSettings();
            string oldKey = settings.RegKey;
            using (frmRegister form = new frmRegister())
            {
                form.Show();
                // A made-up key is typed and OK clicked. The stored RegKey must stay as it was,
                // the dialog result must not be OK, and the status label must show the invalid-key
                // text.
                form.Controls["txtKey"].Text = "0123-4567-89AB-CDEF";
                ((Button)form.Controls["btnOK"]).PerformClick();

                Assert.Equal(oldKey, settings.RegKey);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal(Helper.getString("frmRegister.invalidkey"), form.Controls["lblStatus"].Text);
            }
        }
    }
}
