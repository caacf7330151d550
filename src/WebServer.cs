namespace BitMeter2
{
	using System;
	using System.Text;
	using System.Net;
	using System.Net.Sockets;
	using System.Windows.Forms;
	using System.Collections;
	using System.IO;

	/// <summary>
	/// Implements a TCP/IP web server
	/// </summary>
	public class WebServer : IDisposable {

		public static readonly int DEFAULT_PORT = 80;

		// Default size of the server back log
		private const int DEFAULT_BACKLOG_SIZE = 4;

		// Private class used for storing data associated with a TCP/IP packet
		private class SocketPacket
		{
			public Socket workerSocket  = null;
			/// <summary>
			/// Must stay the same length as DATA_BUFFER_SIZE, since BeginReceive is told to fill
			/// that many bytes of this array.
			/// </summary>
			public byte[] dataBuffer    = new byte[DATA_BUFFER_SIZE];
		}
		private const int DATA_BUFFER_SIZE = 1024;

		private IPAddress ipAddress;
		private int port;
		private Socket mainListenerSocket;
		private int backLogSize;
		private IRequestHandler handler;
		private IPAddressList permittedClientAddresses;
		private bool listening;
		private bool shuttingDown;
		private bool isLogging;
		private IList activeWorkerSockets;

        public delegate void InfoMessageHandler(string infoMsg);
		public event InfoMessageHandler InfoMessage;
		
		// singleton
		private static WebServer INSTANCE;
		private WebServer()
		{
			port         = DEFAULT_PORT;
			handler      = new HTTPRequestHandler();
			backLogSize  = DEFAULT_BACKLOG_SIZE;
			listening    = false;
		}
		public static WebServer getServer()
		{
			if (INSTANCE == null) INSTANCE = new WebServer();
			return INSTANCE;
		}

		public bool IsRunning
		{
			get { return listening; }
		}
		public int Port
		{
			get { return port; }
			set { port = value; }
		}
		public int BackLogSize
		{
			get { return backLogSize; }
			set { backLogSize = value; }
		}
		public IPAddressList IpAddressFilter
		{
			get { return permittedClientAddresses; }
			set { permittedClientAddresses = value; }
		}
		public bool IsLogging
		{
			get { return (InfoMessage != null); }
		}

		/// <summary>
		/// Starts the server listening on the current port
		/// </summary>
		public void Listen() {
			if (!listening) {
				try {
					shuttingDown = false;
					activeWorkerSockets = new ArrayList();
					// Binds to IPAddress.Any, so the ipAddress field has no effect. Which clients
					// are served is decided only by IpAddressFilter after a connection is
					// accepted.
					mainListenerSocket  = new Socket(AddressFamily.InterNetwork,SocketType.Stream, ProtocolType.Tcp);
					IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Any, port);
					mainListenerSocket.Bind(localEndPoint);
					mainListenerSocket.Listen(BackLogSize);
					mainListenerSocket.BeginAccept(new AsyncCallback(onClientConnect), mainListenerSocket);
					listening = true;
				}
				catch (Exception e) {
					// On failure the new socket is closed, the user sees a warning and listening
					// stays false, so Listen can be called again, for example after changing Port.
					if (mainListenerSocket != null) mainListenerSocket.Close();
					String msg = Helper.getString("webserver.cantstart", port) + "\r\n" + Helper.getString("webserver.checkport") + "\r\n" + 
                        Helper.getString("webserver.origerror", e.Message);
					MessageBox.Show(msg, Helper.getString("webserver.websrverror"), 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Stops the server from listening
		/// </summary>
		public void StopListening() {
			if (mainListenerSocket != null && listening) {
				// Set before closing any socket, so callbacks fired by the close return early
				// instead of re-arming accept or sending data.
				shuttingDown = true;
				try {

					// close all active worker sockets
					lock (activeWorkerSockets) {
						foreach (Socket s in activeWorkerSockets) {
							try {
								s.Shutdown(SocketShutdown.Both);
								s.Close();
							}
							catch {}
						}
					}
					if (mainListenerSocket.Connected) mainListenerSocket.Shutdown(SocketShutdown.Both);
					mainListenerSocket.Close();
					listening = false;
				}
				catch {}
			}
		}

		// Called when a client connects
		private void onClientConnect(IAsyncResult result) {
			try {
				if (!shuttingDown) {
					// complete the connection
					Socket workerSocket = mainListenerSocket.EndAccept(result);
					IPEndPoint remoteEndpoint = (IPEndPoint)workerSocket.RemoteEndPoint;
					lock (activeWorkerSockets) activeWorkerSockets.Add(workerSocket);

					if (remoteEndpointOk(remoteEndpoint)) {
						waitForData(workerSocket);
					}
					else {
						// this client isn't allowed - close the connection
						lock (activeWorkerSockets) activeWorkerSockets.Remove(workerSocket);
						workerSocket.Shutdown(SocketShutdown.Both);
						workerSocket.Close();
					}
				}
			}
			catch {}
			finally {
				// reset the listner, also when this client failed (but not for a listener since replaced)
				try {
					if (!shuttingDown && result.AsyncState == mainListenerSocket) mainListenerSocket.BeginAccept(new AsyncCallback(onClientConnect), mainListenerSocket);
				}
				catch {}
			}
		}

		// Tests whether a connected endpoint is in the list of allowed clients
		private bool remoteEndpointOk(IPEndPoint endPoint)
		{
			// IpAddressFilter must be set before any client connects.
			return IpAddressFilter.isAddressInList(endPoint.Address);
		}

		// Waits for data on a client connection
		private void waitForData(System.Net.Sockets.Socket workerSocket) {
			try {
				SocketPacket packet     = new SocketPacket();
				packet.workerSocket     = workerSocket;
				// One receive only, so the handler sees at most the first 1024 bytes of a request.
				workerSocket.BeginReceive(packet.dataBuffer, 0, DATA_BUFFER_SIZE,
					 SocketFlags.None, new AsyncCallback(onDataReceiveComplete), packet);
			}
			catch {}
		}


		/// <summary>
		/// <p>Invoked when a client has finished sending its data.</p>
		/// 
		/// <p>This method calls the RequestHandler to generate a response,
		/// which it then sends back to the client and closes the connection.</p>
		/// <p/>
		/// </summary>
		/// <param name="result">Interface getting its properties</param>
		private void onDataReceiveComplete(IAsyncResult result) {
			// variable to hold client socket for finally clause
			SocketPacket packet = null;
			try {
				if (!shuttingDown) {
					packet = (SocketPacket) result.AsyncState;

					int bytesReceived = packet.workerSocket.EndReceive(result);

					// convert bytebuffer to a string
					char[] requestChars = new char[bytesReceived+1];
					Decoder d = System.Text.Encoding.UTF8.GetDecoder();
					d.GetChars(packet.dataBuffer, 0, bytesReceived, requestChars, 0);
					string request = new string(requestChars);

					// get the request handler to generate a response
					string response = handler.process(request);

					// log the request and response
					OnInfoMsg(buildLogEntry(((IPEndPoint)packet.workerSocket.RemoteEndPoint).Address,
						request, response));
			
					// send the response
					packet.workerSocket.Send(new System.Text.ASCIIEncoding().GetBytes(response));
	
					// disconnect
					packet.workerSocket.Shutdown(SocketShutdown.Both);
					packet.workerSocket.Close();
				}
			}
			catch (Exception) {}
			finally {
				// remove from active list - we are finished with this socket
				if (packet != null) {
					// Runs even when handling throws, so finished sockets are always closed and
					// leave the list.
					packet.workerSocket.Close();
					lock (activeWorkerSockets) activeWorkerSockets.Remove(packet.workerSocket);
				}
			}

		}

		// Generates a string to represent an entry in the log file
		private string buildLogEntry(IPAddress clientAddress, string request, string response)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(clientAddress.ToString() + " ");
			sb.Append("[" + DateTime.Now.ToUniversalTime() + "] ");
			// Split treats each character of HTTP_EOL as a separator, so element 0 is the
			// request's first line.
			sb.Append("\"" + filterTextForLog(request.Split(HTTPRequestHandler.HTTP_EOL.ToCharArray())[0]) + "\" ");
			sb.Append(getHttpResponseCode(response) + " ");
			sb.Append(response.Length + " ");
			return sb.ToString();
		}
		
		// Makes the request text fit on one log line,
		// replacing quotes, nulls and line feeds
		private string filterTextForLog(string originalRequest)
		{
			return originalRequest.Replace("\"","'")
				.Replace((char)0, ' ').Replace('\n',' ').Replace('\r',' ');
		}

		/// <summary>
		/// Takes the second space-separated field of the first line, so "HTTP/1.1 200 OK" gives
		/// "200". A null response, or a line with one field, gives "-".
		/// </summary>
		private string getHttpResponseCode(string response)
		{
			string code = "-";
			if (response != null) {

                // first get the Http response line
                string[] lines = response.Split(HTTPRequestHandler.HTTP_EOL.ToCharArray());
                string line1 = lines[0];

                // then split off the elements ready to get the code
				string[] fields = line1.Split(' ');
				
				// second element is the response code
				if (fields.Length > 1) code = fields[1];
			}
			return code;
		}

		private void OnInfoMsg(string info)
		{
			if (InfoMessage != null) InfoMessage(info);
		}


		#region IDisposable Members

		/// <summary>
		/// Implementation of IDisposable
		/// </summary>
		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		// Implementation of IDisposable
		private bool disposed = false;
		private void Dispose( bool calledFromCode )
		{
			if ( !disposed )
			{
				// Both the explicit and the finalizer paths close the sockets.
				if (listening) StopListening();
				disposed = true;
			}
		}

		// Destructor
		~WebServer()
		{
			Dispose( false );
		}

		public static void DoDispose()
		{
			if (INSTANCE != null) {
				INSTANCE.Dispose();
				// Cleared so the next getServer call builds a fresh server.
				INSTANCE = null;
			}
		}
		#endregion
	}

	public class WebServerLog : IDisposable
	{
		private static WebServerLog webServerLog;
		private string logPath;
		private TextWriter writer;

		public static WebServerLog getLog()
		{
			if (webServerLog == null) {
				Helper.ensureFolderExistsForFile(Helper.WebServerLogFile);
				webServerLog = new WebServerLog(Helper.WebServerLogFile);
			}
			return webServerLog;
		}

		private WebServerLog(string logPath) 
		{
			this.logPath = logPath;
		}

		private void writeMsg(string msg)
		{
			try {
				// Opened lazily in append mode, so the file accumulates across runs.
				if (writer == null) 
					writer = new StreamWriter(logPath, true);
				writer.WriteLine(msg);
				// Flushed per line so entries reach the file even if the process ends abruptly.
				writer.Flush();
			}
			catch {
				// Dropping the writer makes the next message retry opening the file.
				writer = null;
			}
		}

		public static void logMsg(string msg)
		{
			// Receive callbacks run concurrently, and the lock keeps their lines from
			// interleaving.
			lock (getLog()) {
				getLog().writeMsg(msg);
				Console.WriteLine(msg);
			}
		}

		public static void DoDispose()
		{
			getLog().Dispose();
			webServerLog = null;
		}

		#region IDisposable Members

		private bool disposed = false;
		public void Dispose() 
		{
			if (!disposed) {
				if (writer != null) {
					writer.Close();
					writer = null;
				}
				disposed = true;
			}
			GC.SuppressFinalize(this);
		}
		~WebServerLog() { Dispose(); }
		#endregion
	}

}
