using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using System;
using BitMeter2;

namespace NetAdapters {
	/**
	 * This class has code to handle all supported network interface cards that the operating system has identified.
	 */
	public class NetworkAdapters : IEnumerable {

		/// <summary>
		/// Used as the UID when no adapter reports a hardware address, so the UID is never null or
		/// empty.
		/// </summary>
		private const string DEFAULT_UID = "DEFAULT_UID"; // (string) the default UID to use when we can't find MAC addresses
		/// <summary>
		/// The operational-status value that getTotals compares against dwOperStatus; adapters with
		/// any other status are not counted.
		/// </summary>
		uint STATUS_OPERATIONAL = 5; // this is the value within the iphlpapi.dll to indicate that the adapter is operational

		private int adapterCount; // (int) the number of adapters found
		private string uid; // (string) our unique ID, derived from the network adapters found
		private Hashtable adapterInfoTable; // (Hashtable) address => Adapter - used to hold information about each adapter during the current session

		private static NetworkAdapters networkAdapters; // (NetworkAdapters) singleton
		private static ArrayList ignoreList; // (list) adapter descriptions to ignore

		/// <summary>
		/// Ticks of the previous getTotals call. An adapter's delta is only added when its
		/// lastUpdateTime equals this value, i.e. when it was also read on the poll just before.
		/// </summary>
		private long lastAdapterPollTime; // (long) last recorded ticks time - note some adapters (e.g. dial-up modems) only get their numbers updated on demand, so we look for timestamps!

		#region Unmanaged
		/**
		 * This next code block is 'managed' C# code for using iphlpapi.dll provided by the operating system.  I have done this because there
		 * are no Microsoft-supported API calls in the .net framework for network interface enumeration.
		 */
		[DllImport("iphlpapi")]
		public static extern uint GetIfTable(	byte[] pIfTable, ref uint pdwSize, bool bOrder);
		[DllImport("iphlpapi")]
		public static extern uint GetInterfaceInfo(byte[] pIfTable, ref int dwOutBufLen);

		private enum AdapterTypes {
			MIB_IF_TYPE_OTHER = 1,
			MIB_IF_TYPE_ETHERNET = 6,
			MIB_IF_TYPE_TOKENRING = 9,
			MIB_IF_TYPE_FDDI = 15,
			MIB_IF_TYPE_PPP = 23,
			MIB_IF_TYPE_LOOPBACK = 24,
			MIB_IF_TYPE_SLIP = 28
		}
		// NOTE - this class only provides functionality for IPv4

		// the classes below mirror the native iphlpapi structures
		/*
		 * 		typedef struct _MIB_IFTABLE {
			  DWORD dwNumEntries;
			  MIB_IFROW table[ANY_SIZE];
			} MIB_IFTABLE, *PMIB_IFTABLE;
		 * */
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]public class MIB_IFTABLE : CustomMarshaler
		{
			/// <summary>
			/// Number of MIB_IFROW entries that follow; the marshaler uses it to size Table.
			/// </summary>
			public int dwNumEntries;
			/// <summary>
			/// Sized from dwNumEntries when deserialized, not from a constant.
			/// </summary>
			[CustomMarshalAs(SizeField="dwNumEntries")]public MIB_IFROW[] Table;

			public MIB_IFTABLE() {
				data = new byte[this.GetSize()];
			}
			/// <summary>
			/// Wraps a buffer of the exact byte size GetIfTable asked for, so the native call can
			/// fill it directly.
			/// </summary>
			public MIB_IFTABLE(int size) {
				data = new byte[size];
			}
		}

		/*
		 * typedef struct _MIB_IFROW {
  			#define MAX_INTERFACE_NAME_LEN 256
  			#define MAXLEN_PHYSADDR 8
  			#define MAXLEN_IFDESCR 256
			  WCHAR wszName[MAX_INTERFACE_NAME_LEN];
			  DWORD dwIndex;
			  DWORD dwType;
			  DWORD dwMtu;
			  DWORD dwSpeed;
			  DWORD dwPhysAddrLen;
			  BYTE bPhysAddr[MAXLEN_PHYSADDR];
			  DWORD dwAdminStatus;
			  DWORD dwOperStatus;
			  DWORD dwLastChange;
			  DWORD dwInOctets;
			  DWORD dwInUcastPkts;
			  DWORD dwInNUcastPkts;
			  DWORD dwInDiscards;
			  DWORD dwInErrors;
			  DWORD dwInUnknownProtos;
			  DWORD dwOutOctets;
			  DWORD dwOutUcastPkts;
			  DWORD dwOutNUcastPkts;
			  DWORD dwOutDiscards;
			  DWORD dwOutErrors;
			  DWORD dwOutQLen;
			  DWORD dwDescrLen;
			  BYTE bDescr[MAXLEN_IFDESCR];
			} MIB_IFROW, *PMIB_IFROW;
		 * */
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]public class MIB_IFROW : CustomMarshaler
		{
			private const int MAX_INTERFACE_NAME_LEN = 256;
			private const int MAXLEN_PHYSADDR = 8;
			private const int MAXLEN_IFDESCR = 256;
			private const int MAX_ADAPTER_NAME = 128;
			/// <summary>
			/// Fixed-size fields must keep these lengths and this field order to match the native
			/// row layout byte for byte.
			/// </summary>
			[CustomMarshalAs(SizeConst = MAX_INTERFACE_NAME_LEN)]public string wszName;
			public uint dwIndex;
			public uint dwType;
			public uint dwMtu;
			public uint dwSpeed;
			public uint dwPhysAddrLen;
			/// <summary>
			/// Only the first dwPhysAddrLen bytes of this 8-byte field are meaningful.
			/// </summary>
			[CustomMarshalAs(SizeConst = MAXLEN_PHYSADDR)]public byte[] bPhysAddr;
			public uint dwAdminStatus;
			public uint dwOperStatus;
			public uint dwLastChange;
			/// <summary>
			/// 32-bit counters; they can wrap or reset, which getTotals has to handle.
			/// </summary>
			public uint dwInOctets;
			public uint dwInUcastPkts;
			public uint dwInNUcastPkts;
			public uint dwInDiscards;
			public uint dwInErrors;
			public uint dwInUnknownProtos;
			public uint dwOutOctets;
			public uint dwOutUcastPkts;
			public uint dwOutNUcastPkts;
			public uint dwOutDiscards;
			public uint dwOutErrors;
			public uint dwOutQLen;
			public uint dwDescrLen;
			/// <summary>
			/// Only the first dwDescrLen bytes hold the description; the rest is padding.
			/// </summary>
			[CustomMarshalAs(SizeConst = MAXLEN_IFDESCR)]public byte[] bDescr;
		}

		#endregion

		/// <summary>
		/// Holds the adapters that share a MAC address.
		/// </summary>
		private IList duplicateMACs = new ArrayList();

		/**
		 * private constructor forces singleton
		 */
		private NetworkAdapters() {
			this.adapterInfoTable = new Hashtable();
		}

		/**
		 * @return (NetworkAdapters) the singleton holding information about all network interfaces on the system
		 */
		public static NetworkAdapters getNetworkAdapters() {
			// Lazily created on the first call and returned thereafter, so all callers share one
			// adapterInfoTable and one lastAdapterPollTime.
			if (NetworkAdapters.networkAdapters == null) {
				NetworkAdapters.networkAdapters = new NetworkAdapters();
			}
			return NetworkAdapters.networkAdapters;
		}

		/**
		 * Returns a list of details, each holding relevant attributes about a network interface.
		 * @return (IList of AdapterDetails) the adapter details
		 */
		public IList getAdapterDetails() {
			IList adapterList = new ArrayList();
			// Reads the live interface table on every call, so the details reflect adapters
			// present right now.
			IList rowList = networkAdapters.getAdapterRows();
			for (int i = 0, imax = rowList.Count; i < imax; i++) {
				AdapterDetails adapterDetails = new AdapterDetails((MIB_IFROW)rowList[i]);
				adapterList.Add(adapterDetails);
			}
			return adapterList;
		}

		/**
		 * Handles the set of to-ignore-alert adapter descriptions
		 */
		public ArrayList IgnoreList {
			get {
				return ignoreList;
			}
			set {
				// Stored in a static field, so the ignore list is shared by all users of the
				// class.
				NetworkAdapters.ignoreList = value;
			}
		}

		/**
		 * Sets the ignore status accordingly - note that if the supplied name is a loopback adapter,
		 * the name will be updated to the more general loopback string.
		 * @param adapterDescription (string)
		 * @param ignore (bool)
		 */
		public void setIgnoreStatus(string adapterDescription, bool ignore) {
			// note that if the adapter is a loopback description, forward to the main loopback description
			if (isLoopback(adapterDescription) && !AppSettings.LOOPBACK.Equals(adapterDescription)) {
				// Any description containing the loopback text is stored under the single LOOPBACK
				// entry. This recursion runs once, because the forwarded call passes LOOPBACK
				// itself and takes the other branch.
				setIgnoreStatus(AppSettings.LOOPBACK, ignore);
			} else {
				// look to see if the description is already in the ignore list
				if (ignore) {
					// The Contains checks keep the list free of duplicates, so a single Remove
					// fully un-ignores a description.
					if (!ignoreList.Contains(adapterDescription)) {
						ignoreList.Add(adapterDescription);
					}
				} else {
					if (ignoreList.Contains(adapterDescription)) {
						ignoreList.Remove(adapterDescription);
					}
				}
			}
		}




		/**
		 * This method is used internally to categorize adapters with the same MAC address
		 * @param adapterList (IList) the list of MIB_IFROW adapters from which to merge MAC address duplicates
		 * @return (IDictionary) a Dictionary indexed by MAC address -> merged adapter
		 */
		private IDictionary mergeAdapters(IList adapterList) {
			// Keyed by the MAC string. Adapters with no physical address all produce the empty
			// string and so merge under one key.
			IDictionary map = new Hashtable();
			foreach (MIB_IFROW thisAdapter in adapterList) {
				// get the mac address of this adapter
				string macAddress = getMacAddress(thisAdapter);
				// if we already have a row for this in the map, add this description to it
				if (map.Contains(macAddress)) {
					// The first row seen for a MAC supplies the counters for the whole group.
					// Later rows only add their descriptions, which matters for the ignore check.
					MergedAdapter origRow = (MergedAdapter) map[macAddress];
					origRow.descriptionList.Add(getName(thisAdapter));
				} else {
					// if we aren't already got this mac address in our list, add/update it!
					MergedAdapter newRow = new MergedAdapter();
					newRow.row = thisAdapter;
					newRow.descriptionList.Add(getName(thisAdapter));
					map[macAddress] = newRow;
				}
			}
			return map;
		}

		/**
		 * @return (Totals) the current totals (in and out) for all active network traffic
		 */
		public Totals getTotals() {
			// Calls made before the first getTotals only set baselines; every adapter's first
			// sighting contributes no traffic.
			IList adapterList = getAdapterRows();

			// categorize adapters according to their mac address; we do this because adapters bound with multiple protocols will show once per instance, and we really
			// only want to report one bound adapter per hardware device
			IDictionary adapterMap = mergeAdapters(adapterList);

			// sum the bandwidth between all active adapters
			MIB_IFROW adapterInfo;
			// Merging by MAC stops one device from being counted once per bound protocol instance.
			MergedAdapter mergedAdapterInfo;
			AdapterInfo info;
			string address;
			IList descriptionList;
			// Taken once and stamped on every adapter updated in this pass, so the next pass can
			// match lastUpdateTime against lastAdapterPollTime exactly.
			long currentTime = System.DateTime.Now.Ticks; // the time right now
			long newTraffic = 0; //(long) how much new data for download has transferred since last poll
			long newTrafficOut = 0; //(long) how much new data for upload has transferred since last poll
			Totals totals = new Totals();
			// One entry per MAC address. An ignored group is skipped entirely and its baseline is
			// not refreshed.
			foreach (DictionaryEntry entry in adapterMap) {
				mergedAdapterInfo = (MergedAdapter)entry.Value;
				address = (string) entry.Key;
				adapterInfo = mergedAdapterInfo.row;
				descriptionList = mergedAdapterInfo.descriptionList;
				// if this combination of adapters is being ignored, skip it
				if (!areAnyIgnored(descriptionList)) {
					// if this is the first time we've seen this adapter, add it to our memory and treat this call
					// as an initialization
					if (!this.adapterInfoTable.ContainsKey(address)) {
						// The first sighting records the current counters as a baseline and adds
						// nothing to the totals. Otherwise the whole counter since boot would
						// appear as one burst.
						this.adapterInfoTable.Add(
							address,
							new AdapterInfo(address, adapterInfo.dwInOctets, adapterInfo.dwOutOctets, currentTime));
					} else {
						// is this a valid adapter?  If not, ignore it until it goes active
						if (adapterInfo.dwOperStatus == STATUS_OPERATIONAL) {
							// this adapter should be active; get its last known values
							info = (AdapterInfo) this.adapterInfoTable[address];
							// if the data was updated on the last round, add it
							if (info.lastUpdateTime == lastAdapterPollTime) {
								// find the delta between the last known reading and now
								newTraffic = adapterInfo.dwInOctets - info.lastDLTotal;
								// A drop below the last reading means the 32-bit counter wrapped
								// or was reset, and the delta is then counted as zero. Example:
								// last 4294967000, now 200 gives a negative delta, so 0 is added.
								// Last 1000, now 1500 adds 500.
								if (newTraffic < 0) {
									newTraffic = 0;
								}
								newTrafficOut = adapterInfo.dwOutOctets - info.lastULTotal;
								if (newTrafficOut < 0) {
									newTrafficOut = 0;
								}
								// add this to the summary results
								totals.DL += newTraffic;
								// Totals are only this poll's deltas, not running totals across
								// calls.
								totals.UL += newTrafficOut;
							}
							// update last known counters
							info.lastDLTotal = adapterInfo.dwInOctets;
							// Baselines move on even when the delta was not counted, so the next
							// poll measures from here.
							info.lastULTotal = adapterInfo.dwOutOctets;
							// A non-operational adapter keeps its old lastUpdateTime. When it
							// comes back, its first poll only refreshes the baseline, which skips
							// whatever traffic built up while it was down.
							info.lastUpdateTime = currentTime;
						}
					}
				}
			}

			// Must be set after the loop: during the loop the old value identifies which adapters
			// were read on the previous poll.
			lastAdapterPollTime = currentTime;

			// return the running total
			return totals;
		}

		/**
		 * This method returns true if any of the names in the given array are contained in the ignoreList
		 */
		private static bool areAnyIgnored(IList adapterDescriptionList) {
			// Only one ignored description is needed to drop the whole merged group of adapters.
			bool ignored = false;
			foreach (string adapterDescription in adapterDescriptionList) {
				if (isIgnored(adapterDescription)) {
					ignored = true;
					break;
				}
			}
			return ignored;
		}

		/**
		 * This method returns true if the adapter with the given description is already in the ignore list
		 * @param adapterDescription (string) the adapter to check
		 * @return (bool) handles whether the given adapter is already there
		 */
		private static bool isIgnored(string adapterDescription) {
			bool ignore = false;
			// With no list set, nothing is ignored.
			if (ignoreList != null) {
				// A stored LOOPBACK entry covers every description that isLoopback matches,
				// matching how setIgnoreStatus stores loopback names.
				ignore = ignoreList.Contains(adapterDescription) || (ignoreList.Contains(AppSettings.LOOPBACK) && isLoopback(adapterDescription));
			}			return ignore;
		}

		/**
		 * This method returns true if the given adapter name is a loopback adapter
		 * @param adapterName (string) the adapter description name
		 * @return (bool) handles whether the given adapter is loopback or not
		 */
		private static bool isLoopback(string adapterName) {
			// Lower-cases the name before searching, so a match is a case-insensitive substring
			// test on the adapter name.
			return ((adapterName.ToLower()).IndexOf(AppSettings.LOOPBACK) >= 0);
		}


		/**
		 * This method extracts the hardware Mac address (ala 00-88-ff-22-23-32) from the given adapter row
		 * @param thisAdapterRow (MIB_IFROW) the iftable row containing the adapter data
		 * @return (string) the MAC address as dash-separated hexadecimal pairs
		 */
		private static string getMacAddress(MIB_IFROW thisAdapterRow) {
			// physical address info
			byte[] arrPhysAddr = thisAdapterRow.bPhysAddr;
			// A length of zero yields an empty string.
			int PhysAddrLen = (int) thisAdapterRow.dwPhysAddrLen;

			/* basically what these next lines do is extract the Mac address from the raw bytes, and phrase it in
			 * more user-friendly hexadecimal pairs (e.g. 00-02-2B-B0-B1-79)
			 */
			string mac = "";
			for (int i = 0; i < PhysAddrLen; i++) {
				string hex = arrPhysAddr[i].ToString("X");
				// if this is a single number, prepend it with 0 for 2-digit formatting
				if (hex.Length == 1) {
					// Pads to two hex digits. For example, byte 0x0A gives "0A", not "A", so every
					// MAC string has a fixed width per octet.
					hex = "0" + hex;
				}
				// append the dash if this is not the first octet, then append the hex extracted from the byte
				mac += ((i == 0) ? "" : "-") + hex;
			}

			return mac;

		}

		/**
		 * This method extracts the hardware Name from the given adapter row
		 * @param thisAdapterRow (MIB_IFROW) the iftable row containing the adapter data
		 * @return (string) the human-readable adapter description, or "?" if there is none
		 */
		private static string getName(MIB_IFROW row) {
			// "?" is used when the row has no description bytes.
			string name = "?";
			if (row.dwDescrLen > 0) {
				// Leaves out the last counted byte, which is expected to be the terminator, and
				// strips any other null characters.
				name = ASCIIEncoding.ASCII.GetString(row.bDescr, 0, (int) row.dwDescrLen - 1).Replace("\0", "");
			}
			return name;
		}


		/**
		 * This method gets all available information for a specific adapter
		 * @param index (int) the adapter index to return
		 */
		public MIB_IFROW getAdapterInfo(int index) {
			// An out-of-range index returns an empty row instead of throwing. Note that each call
			// here reads the interface table again.
			if ((index < 0) || (index >= this.getIFTable().Table.Length)) {
				return new MIB_IFROW();
			} else {
				return this.getIFTable().Table[index];
			}

		}

		/**
		 * Returns the UID for these adapters, which is the concatenated String value holding all of the interface MAC address's
		 * @return (string) UID (unique identifier for this network user)
		 */
		public string UID {
			get {
				// Computed once and cached. Adapters added later do not change the UID.
				if (this.uid == null) {
					// loop through the adapters to hold all the MAC address combinations
					foreach (MIB_IFROW thisAdapter in getAdapterRows()) {
						// the acceptable MAC address is needed
						uid += getMacAddress(thisAdapter);
					}
					// if we didn't find any MAC addresses to use, jam in some 'locked' default entry
					if (uid == null || uid.Length == 0) {
						// Only reached when no adapter supplied any address bytes.
						uid = DEFAULT_UID;
					}
				}
				return this.uid;
			}
		}

		/**
		 * Returns a structure containing all network interface information.
		 * @return (MIB_IFTABLE) the interface table (array of iftables)
		 */
		private MIB_IFTABLE getIFTable() {
			uint size=0;

			// The first call passes no buffer so the API reports the required size in size. The
			// second call then fills a buffer of exactly that size.
			uint res = GetIfTable(null, ref size, false);

			MIB_IFTABLE ifTable = new MIB_IFTABLE((int)size);

			res = GetIfTable(ifTable.ByteArray, ref size, false);

			// Zero is success. Only then are rows deserialized; adapterCount follows every read.
			if (res == 0) {
				ifTable.Deserialize();
				this.adapterCount = ifTable.Table.Length;
				return ifTable;
			} else {
				Helper.logErrorDetails("Unable to retrieve IFTABLE - return code was " + res, false);
				// On failure an empty default table is returned, counted as no adapters, and the
				// error is logged, so callers never receive null.
				this.adapterCount = 0;
				return new MIB_IFTABLE();
			}
		}

		/**
		 * Extract a list of all adapters found in the interface table.
		 * @return (IList) response list (array of MIB_IFROW objects)
		 */
		private IList getAdapterRows() {
			ArrayList adapterRows = new ArrayList();
			MIB_IFTABLE rowTable = getIFTable();
			// Bounded by adapterCount, which getIFTable sets for the table it returns.
			for (int i = 0; i < this.adapterCount; i++) {
				MIB_IFROW row = rowTable.Table[i];
				// add this to the result list
				adapterRows.Add(row);
			}
			return adapterRows;
		}

		public IEnumerator GetEnumerator() {
			return null;
		}

		/**
		 * This class is used to associate an existing adapter's MAC address with descriptions we get from the system
		 */
		public class AdapterDetails {
			private string description;
			private string macAddress;
			private bool ignoredFlag;
			private string speed;
			private string type;

			/**
			 * Creates a new AdapterDetails instance bound to the MIB_IFROW given in the method call
			 * @param thisAdapterRow (MIB_IFROW) the row to extract information from
			 */
			public AdapterDetails(MIB_IFROW thisAdapterRow) {
				// The ignore flag is fixed when the details are built; later ignore-list changes
				// are not reflected.
				description = getName(thisAdapterRow);
				macAddress = getMacAddress(thisAdapterRow);
				ignoredFlag = isIgnored(description);
				// convert the type based on known constants in the DLL
				switch (thisAdapterRow.dwType) {
					case (uint) AdapterTypes.MIB_IF_TYPE_OTHER: type = Helper.getString("adapter.other"); break;
					case (uint) AdapterTypes.MIB_IF_TYPE_ETHERNET: type = "Ethernet"; break;
					case (uint) AdapterTypes.MIB_IF_TYPE_TOKENRING: type = "Token Ring"; break;
					case (uint) AdapterTypes.MIB_IF_TYPE_FDDI: type = "FDDI"; break;
					case (uint) AdapterTypes.MIB_IF_TYPE_PPP: type = "PPP"; break;
					case (uint) AdapterTypes.MIB_IF_TYPE_LOOPBACK: type = "Loopback"; break;
					case (uint) AdapterTypes.MIB_IF_TYPE_SLIP: type = "SLIP"; break;
					default: type = Helper.getString("adapter.unknown"); break;
				}
				// create a human-readable speed
				speed = Helper.getFriendlyAmount(thisAdapterRow.dwSpeed, 0, false) + "ps";
			}

			/**
			 * @return (string) description
			 */
			public string Description {
				get {return description;}
			}
			/**
			 * @return (string) speed - the value the system reports, in human-readable form
			 */
			public string Speed {
				get { return speed; }
			}

			/**
			 * @return (string) AdapterMac
			 */
			public string MACAddress {
				get {return macAddress;}
			}
			/**
			 * @return (string) Type
			 */
			public string Type {
				get {return type;}
			}
			/**
			 * @return (bool) handles whether this adapter is ignored or not
			 */
			public bool IgnoredFlag {
				get {return ignoredFlag;}
			}
			
		}


		/**
		* This class holds the MIB_IFROW object and the list of descriptions grouped under one MAC address
		*/
		private class MergedAdapter {
			public MIB_IFROW row;
			public IList descriptionList = new ArrayList();
		}

		/**
		 * This class holds a single adapter's last known traffic numbers, along with completely unique information about the adapter
		 * based on its network address.
		 */
		private class AdapterInfo {
			public long lastDLTotal;
			public long lastULTotal;
			public long lastUpdateTime;
			public string address;
			/// <summary>
			/// dl and ul are the counters at first sighting; updateTime is the poll ticks used to
			/// match lastAdapterPollTime.
			/// </summary>
			public AdapterInfo(	string address, long dl, long ul, long updateTime) {
				this.address = address;
				this.lastDLTotal = dl;
				this.lastULTotal = ul;
				this.lastUpdateTime = updateTime;
			}
		}
		
		/// <summary>
		/// Byte deltas for one poll, summed over all counted adapters.
		/// </summary>
		public struct Totals {
			public long DL;
			public long UL;
		}
}
}
