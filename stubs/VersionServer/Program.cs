// Stand-in for the vendor's version service, the address in AppSettings.VersionURL, which cannot
// be reached here. It listens on 127.0.0.1 and is reached through BitMeter2's own web-proxy
// setting (use proxy, proxy URL http://127.0.0.1:<port>), so each request line carries the full
// version URL. It answers that URL with "VER[,DESCRIPTION]", the form
// VersionChecker.processResults reads, and anything else with 404.
//   mono VersionServer.exe <port> <version> [description]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace VersionServer
{
	public static class Program
	{
		private const string VERSION_URL = "http://updates.vendor.example/version/bitmeter2/version";

		public static void Main(string[] args)
		{
			Start(int.Parse(args[0]), args[1] + (args.Length > 2 ? "," + args[2] : ""));
			Console.WriteLine("Version stand-in on 127.0.0.1:" + args[0] + ", Ctrl+C stops it");
			Thread.Sleep(Timeout.Infinite);
		}

		/// <summary>
		/// Starts answering on the port (0 picks a free one) until the returned listener is stopped.
		/// </summary>
		public static TcpListener Start(int port, string answer)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Thread thread = new Thread(() => serve(listener, answer));
			thread.IsBackground = true;
			thread.Start();
			return listener;
		}

		private static void serve(TcpListener listener, string answer)
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return; // stopped
				}
				try
				{
					using (client)
					{
						NetworkStream stream = client.GetStream();
						StreamReader reader = new StreamReader(stream, Encoding.ASCII);
						string[] request = (reader.ReadLine() ?? "").Split(' ');
						while (!string.IsNullOrEmpty(reader.ReadLine())) { }
						bool isVersionUrl = request.Length > 1 && request[1].Split('?')[0] == VERSION_URL;
						byte[] body = Encoding.ASCII.GetBytes(isVersionUrl ? answer : "not found");
						byte[] head = Encoding.ASCII.GetBytes((isVersionUrl ? "HTTP/1.0 200 OK" : "HTTP/1.0 404 Not Found")
							+ "\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
						stream.Write(head, 0, head.Length);
						stream.Write(body, 0, body.Length);
					}
				}
				catch (IOException)
				{
					// the client went away; serve the next one
				}
			}
		}
	}
}
