using System;
using System.Linq;
using System.Text;
using System.Net;

namespace BitMeter2 {
	public class HTTPRequestHandler : IRequestHandler {
		/// <summary>
		/// Used as the line separator for the status line and every header; an empty line of it
		/// ends the header block, so the body must follow directly.
		/// </summary>
		public static string HTTP_EOL = "\r\n";
		private static readonly string HTTP_VERSION = "HTTP/1.0";
		private static readonly string HTTP_SERVER = "Server: BitMeter/"+Helper.getAppVersion();
		private static readonly string HTTP_RESP_OK = "200 OK";
		private static readonly string HTTP_RESP_BAD_REQ = "400 Bad Request";
		/// <summary>
		/// The Allow header is appended here so it lands on its own line straight after the 405
		/// status.
		/// </summary>
		private static readonly string HTTP_RESP_BAD_METHOD = "405 Method Not Allowed"+HTTP_EOL+"Allow: GET";
		private static readonly string HTTP_RESP_NOT_FOUND = "404 Not Found";
		private static readonly string HTTP_CONTENT_TYPE = "Content-Type: text/html;";
		private static readonly string HTTP_CONTENT_TYPE_CSS = "Content-Type: text/css;";
		private static readonly string HTTP_NO_CACHE = "Cache-Control: max-age=1, must-revalidate";
		
		/// <summary>
		/// Upper bound on how many one-second samples getData returns, whatever timestamp the
		/// client sends.
		/// </summary>
		private static readonly int MAX_SECONDS_DATA_TO_RETURN = 200;
		private static readonly string TS_PARAM = "timeStamp=";
		/// <summary>
		/// Ticks from 0001-01-01 to 1970-01-01, so subtracting it turns DateTime ticks into ticks
		/// since the Unix epoch.
		/// </summary>
		private static readonly long TICKS_DELTA = 621355968000000000L;

		#region parameter substitution strings
		private static readonly string PARAM_HOST = "%host%";
		
		private static readonly string PARAM_MAX_VAL = "%maxscalevalue%";
		
		private static readonly string PARAM_GRAPH_REFRESH = "%graphRefresh%";
		
		private static readonly string PARAM_STATS_REFRESH = "%statsRefresh%";
		
		private static readonly string PARAM_TIMEOUT = "%timeout%";

		private static readonly string PARAM_DL_BACK_COLOUR = "%webDlBackColour%";
		
		private static readonly string PARAM_DL_BORDER_COLOUR = "%webDlBorderColour%";
		
		private static readonly string PARAM_OL_BACK_COLOUR = "%webOlBackColour%";
		
		private static readonly string PARAM_OL_BORDER_COLOUR = "%webOlBorderColour%";
		
		private static readonly string PARAM_UL_BACK_COLOUR = "%webUlBackColour%";
		
		private static readonly string PARAM_UL_BORDER_COLOUR = "%webUlBorderColour%";
		
		private static readonly string PARAM_MAIN_BACK_COLOUR = "%webMainBackColour%";
		
		private static readonly string PARAM_MAIN_BORDER_COLOUR = "%webMainBorderColour%";
				
		private static readonly string PARAM_GRAPH_BACK_COLOUR = "%webGraphBackColour%";
		
		private static readonly string PARAM_GRAPH_BORDER_COLOUR = "%webGraphBorderColour%";
		
		private static readonly string PARAM_BACK_COLOUR = "%webBackColour%";

		
		#endregion
		
		/// <summary>
		/// Takes the raw request text and returns a full response, headers included; null or a
		/// first line without exactly three words gives 400, any method but GET gives 405.
		/// </summary>
		public string process(String request) {
			string response;

			// If we're given null to process, then go straight to a bad request
			if (request == null)
				response = getBadRequestError();
			else {
				// Convert all the different line seps to standard \n
				request = request.Replace("\r\n", "\n").Replace("\r", "\n");

				// Split the request into lines, and then the first line into words
				string[] lines = request.Split('\n');
				// Split with '\n' always yields at least one element, so lines[0] exists even for
				// an empty request.
				string wordLine = lines[0];
				// Split() with no arguments splits on any whitespace, so two spaces in a row make
				// an empty word and the request fails the three-word check.
				string[] words = wordLine.Split();

				// If we don't have three words, this is a bad request
				if (words.Length != 3)
					response = getBadRequestError();
				else {
					// First word is the HTTP method
					string method = words[0];

					// Only handling GET
					if (method == "GET")
						response = handleGet(words[1]);
					else
						response = getBadMethodError();
				} // End request has 3 words

			}
			return response;
		} // End process

		/// <summary>
		/// Anything after the first '?' is kept as the query string; only the path picks the
		/// resource, and an unknown path gives 404.
		/// </summary>
		private string handleGet(string requestUri) {
			// Work out which resource was requested
			string response=null;
			string contentType = HTTP_CONTENT_TYPE;

			// Split based on the paramaters
			string[] urlAndParams = requestUri.Split(new char[] { '?' }, 2);
			string url = urlAndParams[0];
			string parameters = (urlAndParams.Length > 1) ? urlAndParams[1] : "";

			// Respond appropriately
			switch (url) {
				case "/" : response = getMainHTML();break;
				case "/bitmeter.js" : response = getJavascript();break;
				case "/bitmeter.css" : response = getCSS(); contentType = HTTP_CONTENT_TYPE_CSS; break;
				case "/getData" : response = getData(parameters);break;
				case "/getVersion" : response = Helper.getAppVersion();break;
				case "/getStats" : response = DataHistory.getHistory().createSummaryText();break;
			} // End switch
			
			// No response means a 404
			if (response != null)
				response = addHeaders(HTTP_VERSION+" "+HTTP_RESP_OK, contentType)+response;
			else
				response = getNotFoundError();
			
			return response;
		}

		/// <summary>
		/// Returns "now|values", with each value as "dl:ul" for one second, separated by commas,
		/// and the newest second last.
		/// </summary>
		private string getData(string parameters) {
			string clientTimeStampText=null;
			
			// Cycle round paramaters
			foreach (string parameter in parameters.Split('&')) {
				// Only the first timeStamp parameter is used; a missing or non-numeric value falls
				// back to the maximum window.
				if (parameter.StartsWith(TS_PARAM)) {
					clientTimeStampText = parameter.Substring(TS_PARAM.Length);
					break;
				} // End if it's the timestamp
			} // End parameter loop
			
			long currentTimeStamp = getCurrentTimeStamp();
			long numSecs = MAX_SECONDS_DATA_TO_RETURN;
			long clientTimeStamp;
			// Example: the client sent 1000 and now is 1003, so three seconds are returned; a gap
			// over 200 is capped at 200, and a client clock ahead of ours gets none.
			if (clientTimeStampText != null && long.TryParse(clientTimeStampText, out clientTimeStamp)) {
				// Work out how many seconds have passed since the client's timestamp
				if (clientTimeStamp > currentTimeStamp)
					numSecs = 0;
				else if (currentTimeStamp - clientTimeStamp > MAX_SECONDS_DATA_TO_RETURN || currentTimeStamp - clientTimeStamp < 0)
					numSecs = MAX_SECONDS_DATA_TO_RETURN;
				else
					numSecs = currentTimeStamp - clientTimeStamp;
			}

			// Add any new intermediate values
			DataBuffer dlBuffer = DataHistory.getHistory().DLSecondBuffer;
			DataBuffer ulBuffer = DataHistory.getHistory().ULSecondBuffer;

			// Add the new values
			StringBuilder newValues = new StringBuilder();
			// Index numSecs-i runs from the oldest requested second down to 1, so the output is in
			// time order.
			for (int i = 0; i < numSecs; i++) {
				// Add the values
				newValues.Append((i>0?",":"")+dlBuffer[numSecs-i]+":"+ulBuffer[numSecs-i]);
			}
			
			// Add the required number of intermediate values
			return currentTimeStamp+"|"+newValues.ToString();
		}

		/// <summary>
		/// Seconds since the Unix epoch, taken from local time, not UTC; the client must send back
		/// the same scale.
		/// </summary>
		private long getCurrentTimeStamp() {
			long ticks = DateTime.Now.Ticks;
			long baseTicks = ticks - TICKS_DELTA;
			long milliseconds = baseTicks / TimeSpan.TicksPerMillisecond;
			return( milliseconds / 1000);
		}
		

		private string getMainHTML() {
			string html = Helper.getResourceManager().GetString("html");

			// Substitute our values
			return doParameterSubs(html);
		}
		
		private string getJavascript() {
			return doParameterSubs(Helper.getResourceManager().GetString("javascript"));
		}
		
		private string getCSS() {
			return doParameterSubs(Helper.getResourceManager().GetString("css"));
		}

		private string getBadRequestError() {
			return addHeaders(HTTP_VERSION+" "+HTTP_RESP_BAD_REQ, HTTP_CONTENT_TYPE);
		}

		private string getNotFoundError() {
			return addHeaders(HTTP_VERSION+" "+HTTP_RESP_NOT_FOUND, HTTP_CONTENT_TYPE);
		}

		private string getBadMethodError() {
			return addHeaders(HTTP_VERSION+' '+HTTP_RESP_BAD_METHOD, HTTP_CONTENT_TYPE);
		}

		private string addHeaders(string response, string contentType) {
			// Example of output: "HTTP/1.0 200
			// OK\r\nCache-Control...\r\nContent-Type...\r\nServer...\r\n\r\n".
			return response+HTTP_EOL+HTTP_NO_CACHE+HTTP_EOL+contentType+HTTP_EOL+HTTP_SERVER+HTTP_EOL+HTTP_EOL;
		}
		
		/// <summary>
		/// Plain text replacement of each %name% marker in the resource template; a marker missing
		/// from the template is left alone, and an unknown one stays in the output.
		/// </summary>
		private string doParameterSubs(string before) {
			string after = before;
			
			// Sub in the host name of this machine
			after = after.Replace(PARAM_HOST,Dns.GetHostName());
			
			// Sub in the maximum scale value
			after = after.Replace(PARAM_MAX_VAL, AppSettings.getSettings().MaxValue.ToString());
			
			// Sub in the graph refresh value
			after = after.Replace(PARAM_GRAPH_REFRESH, AppSettings.getSettings().WebGraphRefresh.ToString());
			
			// Sub in the stats refresh value
			after = after.Replace(PARAM_STATS_REFRESH, AppSettings.getSettings().WebStatsRefresh.ToString());
			
			// Sub in the timeout value
			after = after.Replace(PARAM_TIMEOUT, AppSettings.getSettings().WebTimeout.ToString());

			#region Colour parameters
			// The DL back colour
			after = after.Replace(PARAM_DL_BACK_COLOUR, AppSettings.getSettings().WebDlBackColour);
			
			// The DL border colour
			after = after.Replace(PARAM_DL_BORDER_COLOUR, AppSettings.getSettings().WebDlBorderColour);
			
			// The OL back colour
			after = after.Replace(PARAM_OL_BACK_COLOUR, AppSettings.getSettings().WebOlBackColour);
			
			// The OL border colour
			after = after.Replace(PARAM_OL_BORDER_COLOUR, AppSettings.getSettings().WebOlBorderColour);

			// The UL back colour
			after = after.Replace(PARAM_UL_BACK_COLOUR, AppSettings.getSettings().WebUlBackColour);
			
			// The UL border colour
			after = after.Replace(PARAM_UL_BORDER_COLOUR, AppSettings.getSettings().WebUlBorderColour);
			
			// The main back colour
			after = after.Replace(PARAM_MAIN_BACK_COLOUR, AppSettings.getSettings().WebMainBackColour);
			
			// The main border colour
			after = after.Replace(PARAM_MAIN_BORDER_COLOUR, AppSettings.getSettings().WebMainBorderColour);
			
			// The graph back colour
			after = after.Replace(PARAM_GRAPH_BACK_COLOUR, AppSettings.getSettings().WebGraphBackColour);
			
			// The graph border colour
			after = after.Replace(PARAM_GRAPH_BORDER_COLOUR, AppSettings.getSettings().WebGraphBorderColour);
			
			// The page background colour
			after = after.Replace(PARAM_BACK_COLOUR, AppSettings.getSettings().WebBackColour);
			#endregion

			// Done
			return after;
		}
	} // End class
} // End package
