/*
 * Checks the new-version window against a local version server: the proxy settings are pointed at
 * the server's port, the window is opened, and the test waits for its result label to change. A
 * newer version must be shown with its description and download link and stored in the settings,
 * an older one must report up to date, and a closed port must report the error and leave the
 * stored version alone. Touched settings are put back afterwards.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BitMeter2;
using Xunit;

namespace BitMeter2.Tests
{
    public class VersionCheckTests
    {
        static VersionCheckTests()
        {
            // Reading TestEnv.DataDir runs its initializer, which redirects the data folders.
            string unused = TestEnv.DataDir;
        }

        [Fact]
        public void CheckReportsTheStandInVersion()
        {
            AppSettings settings = AppSettings.getSettings();
            string oldVersion = settings.LatestKnownVersion;
            string oldDescription = settings.LatestKnownVersionDescription;
            // Port 0 lets the system pick a free port, read back from LocalEndpoint; the reply
            // gives the version and, after the comma, its description.
            TcpListener server = VersionServer.Program.Start(0, "99.0,Faster graphs");
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            try
            {
                // three checks in a row through the same proxy, more than it keeps connections for
                for (int i = 0; i < 3; i++)
                {
                    using (frmCheckForNew form = Check(port))
                    {
                        string result = form.Controls["lblResult"].Text;
                        Assert.Contains("99.0", result);
                        Assert.Contains("Faster graphs", result);
                        Assert.Contains(Helper.getString("frmCheckForNew.newer"), result);
                        Assert.True(form.Controls["lnkDownload"].Visible);
                        Assert.Equal("99.0", settings.LatestKnownVersion);
                        Assert.Equal("Faster graphs", settings.LatestKnownVersionDescription);
                    }
                }
                server.Stop();
                // A reply of 0.9 with no description must produce the up-to-date message and no
                // download link.
                server = VersionServer.Program.Start(0, "0.9");
                using (frmCheckForNew form = Check(((IPEndPoint)server.LocalEndpoint).Port))
                {
                    Assert.Contains(Helper.getString("frmCheckForNew.uptodate"), form.Controls["lblResult"].Text);
                    Assert.False(form.Controls["lnkDownload"].Visible);
                }
            }
            finally
            {
                server.Stop();
                settings.LatestKnownVersion = oldVersion;
                settings.LatestKnownVersionDescription = oldDescription;
            }
        }

        [Fact]
        public void CheckReportsAFailedConnection()
        {
            string oldVersion = AppSettings.getSettings().LatestKnownVersion;
            // Starting and at once stopping the server yields a port that nothing listens on, so
            // the check's connection fails.
            TcpListener server = VersionServer.Program.Start(0, null);
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            server.Stop();
            using (frmCheckForNew form = Check(port))
            {
                Assert.StartsWith(Helper.getString("versioncheck.err") + "\r\n", form.Controls["lblResult"].Text);
                Assert.False(form.Controls["lnkDownload"].Visible);
                Assert.Equal(oldVersion, AppSettings.getSettings().LatestKnownVersion);
            }
        }

        // Opens the window with the proxy set to the stand-in's port (closed once it is stopped)
        // and waits for the result.
        private static frmCheckForNew Check(int port)
        {
            AppSettings settings = AppSettings.getSettings();
            bool oldUseProxy = settings.UseWebProxy;
            string oldProxyUrl = settings.ProxyUrl;
            // The proxy is set before the form is built, and restored only after the result has
            // arrived.
            settings.UseWebProxy = true;
            settings.ProxyUrl = "http://127.0.0.1:" + port;
            try
            {
                frmCheckForNew form = new frmCheckForNew();
                // The label's text before showing is the in-progress text; the loop waits until it
                // changes, for at most 30 seconds, and then returns the form either way for the
                // caller to dispose.
                string checking = form.Controls["lblResult"].Text;
                form.Show();
                DateTime until = DateTime.Now.AddSeconds(30);
                while (form.Controls["lblResult"].Text == checking && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                return form;
            }
            finally
            {
                settings.UseWebProxy = oldUseProxy;
                settings.ProxyUrl = oldProxyUrl;
            }
        }
    }
}
