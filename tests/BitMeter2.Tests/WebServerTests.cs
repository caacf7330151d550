/*
 * Exercises the built-in web server over real loopback sockets. withServer shows a main window,
 * moves the server settings to a free port and applies them, runs a check, then restores and
 * reapplies the old settings before the form is disposed. get sends one HTTP/1.0 request and reads
 * to the close of the connection, and body insists on a 200 answer and strips its headers. The
 * request handler is also called directly with malformed requests.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using BitMeter2;
using Xunit;

namespace BitMeter2.Tests
{
    /// <summary>
    /// The built-in web server, started from the settings as the main window applies them.
    /// </summary>
    public class WebServerTests
    {
        static WebServerTests()
        {
            // Reading TestEnv.DataDir runs its initializer first.
            string dataDir = TestEnv.DataDir;
        }

        // Shows the main window, applies the server settings to it as the Settings screen does,
        // runs the check, then stops the server and puts the settings back.
        private static void withServer(string filter, bool logging, Action<frmMain, int> check)
        {
            AppSettings settings = AppSettings.getSettings();
            bool oldRun = settings.RunServer, oldLogging = settings.ServerDoLogging;
            int oldPort = settings.ServerPort;
            string oldFilter = settings.ServerIPFilter;
            // The previous main form is kept to be restored after the check.
            frmMain oldMain = Helper.mainForm;
            frmMain form = new frmMain();
            Helper.mainForm = form;
            try
            {
                form.Show();
                int port = freePort();
                settings.RunServer = true;
                settings.ServerPort = port;
                settings.ServerIPFilter = filter;
                settings.ServerDoLogging = logging;
                form.applySettings(true);
                check(form, port);
            }
            finally
            {
                settings.RunServer = oldRun;
                settings.ServerPort = oldPort;
                settings.ServerIPFilter = oldFilter;
                settings.ServerDoLogging = oldLogging;
                form.applySettings(true);
                form.Dispose();
                Helper.mainForm = oldMain;
            }
        }

        private static int freePort()
        {
            // Binding port 0 on loopback makes the system choose a free port, which is released
            // again before the server takes it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // Sends one request over a plain socket and reads the whole answer ("" if the server
        // closes the connection without one).
        private static string get(int port, string path)
        {
            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, port);
                // ReadToEnd ends only when the server closes the connection; a reset, or no data
                // for 10 seconds, surfaces as IOException and gives an empty answer.
                client.ReceiveTimeout = 10000;
                NetworkStream stream = client.GetStream();
                byte[] request = Encoding.ASCII.GetBytes("GET " + path + " HTTP/1.0\r\n\r\n");
                stream.Write(request, 0, request.Length);
                try
                {
                    return new StreamReader(stream, Encoding.ASCII).ReadToEnd();
                }
                catch (IOException)
                {
                    return "";
                }
            }
        }

        private static string body(string response)
        {
            Assert.StartsWith("HTTP/1.0 200 OK\r\n", response);
            // The body starts after the first blank line, the 4 characters of CRLF CRLF.
            return response.Substring(response.IndexOf("\r\n\r\n") + 4);
        }

        [Fact]
        public void ServesPageDataAndStatsFromTheHistory()
        {
            withServer("127.0.0.1", true, (form, port) =>
            {
                DataHistory history = DataHistory.getHistory();
                history.Reset();
                DateTime now = Helper.getCurrentTime();
                // 3 MiB (3145728 bytes) down and 1536 up now, then two empty seconds.
                history.NewData(3 * 1048576, 1536, now);
                history.NewData(0, 0, now.AddSeconds(1));
                history.NewData(0, 0, now.AddSeconds(2));

                string page = body(get(port, "/"));
                Assert.Contains("<title>" + Dns.GetHostName() + "</title>", page);
                Assert.DoesNotContain("%", page);
                Assert.Contains("href=\"bitmeter.css\"", page);
                Assert.Contains("src=\"bitmeter.js\"", page);
                string script = body(get(port, "/bitmeter.js"));
                Assert.Contains("var maxValue = " + AppSettings.getSettings().MaxValue + ";", script);
                string css = get(port, "/bitmeter.css");
                Assert.Contains("\r\nContent-Type: text/css;\r\n", css);
                Assert.DoesNotContain("%", body(css));

                // 200 seconds from timestamp 0, the newest last; then only those since the
                // timestamp the server gave.
                string[] data = body(get(port, "/getData?timeStamp=0")).Split('|');
                Assert.EndsWith(",3145728:1536,0:0", data[1]);
                Assert.Equal(200, data[1].Split(',').Length);
                // Asking from two seconds before the server's timestamp must give one pair per
                // second since then, e.g. 2 pairs if the timestamp has not moved.
                long since = long.Parse(data[0]) - 2;
                string[] recent = body(get(port, "/getData?timeStamp=" + since)).Split('|');
                Assert.Equal(long.Parse(recent[0]) - since, recent[1].Split(',').Length);

                // Today, this month and all history each hold the one sample.
                string stats = body(get(port, "/getStats"));
                // Splitting on a cell and subtracting one counts its occurrences, which must be 3.
                Assert.Equal(3, stats.Split(new[] { "<td>" + Helper.getFriendlyAmount(3145728, 2) + "</td>" }, StringSplitOptions.None).Length - 1);
                Assert.Equal(3, stats.Split(new[] { "<td>" + Helper.getFriendlyAmount(1536, 2) + "</td>" }, StringSplitOptions.None).Length - 1);

                // Logging was on, so the getStats request is in the log with status 200; once
                // logging is turned off and applied, a further request must leave the file
                // unchanged.
                string log = File.ReadAllText(Helper.WebServerLogFile);
                Assert.Contains("\"GET /getStats HTTP/1.0\" 200", log);
                AppSettings.getSettings().ServerDoLogging = false;
                form.applySettings(true);
                body(get(port, "/getVersion"));
                Assert.Equal(log, File.ReadAllText(Helper.WebServerLogFile));
            });
        }

        [Fact]
        public void FilterPortAndStopTakeEffectWhileRunning()
        {
            // The filter lists no 127 address, so loopback clients are refused and get no answer.
            withServer("10.0.0.1;192.168.*.*", false, (form, port) =>
            {
                AppSettings settings = AppSettings.getSettings();
                Assert.Equal("", get(port, "/"));
                // refused clients that reset their connection at once leave the server accepting
                for (int i = 0; i < 3; i++)
                {
                    using (TcpClient client = new TcpClient())
                    {
                        // A zero linger time makes Dispose reset the connection instead of closing
                        // it gracefully.
                        client.LingerState = new LingerOption(true, 0);
                        client.Connect(IPAddress.Loopback, port);
                    }
                }

                // The new filter admits loopback through its wildcard and takes effect on
                // reapplying.
                settings.ServerIPFilter = "10.0.0.1;127.*.*.*";
                form.applySettings(true);
                Assert.Contains("<title>", body(get(port, "/")));

                int newPort = freePort();
                settings.ServerPort = newPort;
                form.applySettings(true);
                // After the port change the old port refuses connections, so Connect throws.
                Assert.Throws<SocketException>(() => get(port, "/"));
                Assert.Contains("<title>", body(get(newPort, "/")));

                settings.RunServer = false;
                form.applySettings(true);
                Assert.Throws<SocketException>(() => get(newPort, "/"));
            });
        }

        [Fact]
        public void AnswersBadRequestsWithTheirErrors()
        {
            // process takes raw request text and returns the full response text; a request line
            // without a version, a null request, a method other than GET and an unknown path each
            // get their own error status.
            HTTPRequestHandler handler = new HTTPRequestHandler();
            Assert.StartsWith("HTTP/1.0 400 Bad Request\r\n", handler.process("GET /\r\n\r\n"));
            Assert.StartsWith("HTTP/1.0 400 Bad Request\r\n", handler.process(null));
            Assert.StartsWith("HTTP/1.0 405 Method Not Allowed\r\nAllow: GET\r\n", handler.process("POST / HTTP/1.0\r\n\r\n"));
            Assert.StartsWith("HTTP/1.0 404 Not Found\r\n", handler.process("GET /nothing?timeStamp=1 HTTP/1.0\r\n\r\n"));
        }
    }
}
