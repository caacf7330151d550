using System;
using System.Text;
using System.Net;
using System.IO;

namespace BitMeter2 {
	/**
	 * This classs handles doing the version checker thread to check against the version file hosted online
	 */
	public class VersionChecker {
		
		/**
		 * The method that responds to the successful processing of the version check thread
		 */
		public VersionInfo versInfoCallback;
		/**
		 * A delegate to handle callbacks to the main UI to display version results
		 */
		public delegate void VersionInfo(bool gotVersion, VersionQueryResults info);

		// web proxy variables for the web proxy we may use on the internet

		private string userName;
		private string password;
		private string proxyUrl;
		private bool useProxy;

		/**
		 * A simple data structure to hold the updated version and description
		 */
		public struct VersionQueryResults {
			public string version;
			public string description;
			public bool isNewVersion;
			public VersionQueryResults(string version, string description, bool isNewVersion) {
				this.version = version;
				this.description = description;
				this.isNewVersion = isNewVersion;
			}

			/**
			 * @return (string) the startup notification holding the found version
			 */
			public string StartupNotification {
				get {
					return Helper.getString("versioncheck.versinfo", version);
				}
			}
		}

		/**
		 * @return (string) userName
		 */
		public  string UserName {
			get {return userName;}
			set {this.userName = value;}
		}
		/**
		 * @return (string) password
		 */

		public string Password {
			get {return password;}
			set {this.password = value;}
		}
		/**
		 * @return (string) ProxyUrl
		 */
		public string ProxyUrl {
			get {return proxyUrl;}
			set {this.proxyUrl = value;}
		}
		/**
		 * @return (bool) UseProxy
		 */
		public bool UseProxy {
			get {return useProxy;}
			set {useProxy = value;}
		}

		/**
		 * Fire up the version checker using the proxy settings from the app settings
		 * @param callback (VersionInfo) the method to call after the version is retrieved from the edge
		 */
		public static void checkForNewVersion(VersionInfo callback) {
			// The stored proxy password is decrypted here before it is handed to the worker
			// thread.
			checkForNewVersion(callback, AppSettings.getSettings().ProxyUsername, Helper.Decrypt(AppSettings.getSettings().ProxyPassword), AppSettings.getSettings().ProxyUrl, AppSettings.getSettings().UseWebProxy);
		}

		/**
		 * Fire up the version checker
		 * @param callback (VersionInfo) the method to call after the version is retrieved from the edge
		 * @param user (string) the username/password combo for the web proxy user
		 * @param password (string) used along with user to connect to the web proxy
		 * @param proxyUrl (string) used for a proxy version check.  Null if not needed
		 * @param useProxy (bool) flag to handle whether the firing thread should use a web proxy
		 */
		public static void checkForNewVersion(VersionInfo callback, string user, string password, string proxyUrl, bool useProxy) {
			VersionChecker vc = new VersionChecker();
			vc.UserName = user;
			vc.Password = password;
			vc.ProxyUrl = proxyUrl;
			vc.UseProxy = useProxy;
			vc.versInfoCallback = callback;
			// Runs on a separate thread so the network request does not block the UI. The callback
			// is invoked on that thread.
			System.Threading.Thread t = new System.Threading.Thread(vc.ThreadStart);
			t.Start();
		}

		/**
		 * This method takes in the version text from the version-check file on the edge, and processes the results into a structure.
		 * The found version and description are also stored in the app settings.
		 * The expected format for the incoming version string is: VER[,VERSION-DESCRIPTION]
		 * @param results (string) expected in the syntax VER[,VERSION-DESCRIPTION]
		 * @return (VersionQueryResults) the processed results
		 */
		private static VersionQueryResults processResults(string results) {
			// split the string on comma: first arg is version, second is description
			string version = "?";
			string description = "";
			if (results != null){ 
				int comma = results.IndexOf(",");
				// A comma at position 0 is not treated as a separator, so the whole string becomes
				// the version. For example, "2.6.0,Fixes" gives version "2.6.0" and description
				// "Fixes".
				if (comma > 0) {
					version = results.Substring(0, comma);
					description = results.Substring(comma+1);
				} else {
					version = results;
				}
			}

			// update the app settings with the found version and description
			AppSettings.getSettings().LatestKnownVersion = version;
			AppSettings.getSettings().LatestKnownVersionDescription = description;

			// decide whether this is newer than the app version
			return new VersionQueryResults(version, description, isNewerVersion(version));
		}

		/**
		 * Returns true if the given version is newer than the local app version
		 * @param latestVersion (string) the version to check against the running app's version
		 */
		public static bool isNewerVersion(string latestVersion) {
			// Compared part by part as numbers, so 1.10 is newer than 1.9; a version that is not
			// numbers is not newer.
			Version latest;
			return Version.TryParse(latestVersion, out latest) && latest > new Version(Helper.getAppVersion());
		}

		/**
		 * This is where the magic happens - connect to the version check URL and compare versions
		 */
		public void ThreadStart() {
			HttpWebResponse webres = null;
			try {
				HttpWebRequest webreq = (HttpWebRequest)System.Net.WebRequest.Create(AppSettings.VersionURL);
				AppSettings settings = AppSettings.getSettings();
				// check for an online proxy
				if (UseProxy) {
					WebProxy proxy = new WebProxy();
					// Credentials and proxy are applied only when UseProxy is set; otherwise the
					// request uses the default settings.
					proxy.Address = new System.Uri(this.ProxyUrl);
					proxy.Credentials = new System.Net.NetworkCredential(this.UserName, this.Password);
					webreq.Proxy = proxy;
				}

				// 30 seconds, set before the request so that it applies to it
				webreq.Timeout = 30 * 1000;
				webres = (HttpWebResponse) webreq.GetResponse();

				Stream responseStream = webres.GetResponseStream();
				string buff = null;
				int bytesRead = 0;
				// Buffer for incoming data. 
				byte[] readBuff = new byte[1024];
				StringBuilder returnData = new StringBuilder();
				// read the version back in; it is expected to read back something like "2.5.5"
				do {
					// Reads until the stream returns 0 bytes. Each chunk is decoded as ASCII on
					// its own.
					bytesRead = responseStream.Read(readBuff, 0, readBuff.Length);
					if (bytesRead != 0) {
						buff = System.Text.Encoding.ASCII.GetString(readBuff, 0, bytesRead);
						returnData.Append(buff);
					}
				} while (bytesRead > 0);
				// go tell the callback method what the version data is
				if (versInfoCallback != null) {
					versInfoCallback(true, processResults(returnData.ToString()));
				}
			} catch (Exception e) {
				// call the UI callback with the exception message
				if (versInfoCallback != null) {
					// Any failure, including a bad proxy URL, is reported through the same
					// callback with gotVersion false and the "?.?.?" placeholder version.
					VersionQueryResults results;
					results.isNewVersion = false;
					results.version = "?.?.?";
					results.description = Helper.getString("versioncheck.err")+ "\r\n"+e.Message;
					versInfoCallback(false, results);
				}
			} finally {
				// give the connection back, or later checks wait for one
				if (webres != null) {
					webres.Close();
				}
			}
		}
	}
}
