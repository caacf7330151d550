using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BitMeter2 {
	public class IPAddressList {
		private const char ITEM_DELIMITER = ';';
		private const char OCTET_DELIMITER = '.';

		private const int OCTET_WILDCARD = -1;
		private const int OCTETS_PER_ADDRESS = 4;
		private const int OCTET_MAX = 255;
		private const int OCTET_MIN = 0;

		public static IPAddressList getIPAddressList(String candidateList, bool fussy) {
			// Remove leading and trailing delimiters
			if (candidateList.StartsWith(ITEM_DELIMITER.ToString()))
				candidateList = candidateList.Substring(1);
			if (candidateList.EndsWith(ITEM_DELIMITER.ToString()))
				candidateList = candidateList.Substring(0, candidateList.Length-1);

			// Split the string
			string[] candidates = candidateList.Split(ITEM_DELIMITER);

			IList ipAddressList = new ArrayList();
			bool isFirst=true;

			bool errorFlag = false;

			StringBuilder stringRep = new StringBuilder();
			foreach (string candidate in candidates) {
				IPAddressListItem item = IPAddressListItem.getIPAddressListItem(candidate);
				if (item != null) {
					// The stored text joins entries with ',', not ';', so ToString output cannot
					// be passed back in as a list.
					stringRep.Append(isFirst?"":",");
					stringRep.Append(item.ToString());
					ipAddressList.Add(item);
					isFirst = false;
				} else {
					if (fussy) {
						errorFlag = true;
						break;
					} // End if should treat error fussily
				} // End if candidate is null
			} // End candidate loop

			IPAddressList result;
			if (errorFlag) {
				result = null;
			} else {
				result = new IPAddressList(ipAddressList, stringRep.ToString());
			}
			return result;
		} // End function getIPAddressList

		private string stringRepresentation = "";
		
		private IList ipAddressList;

		private IPAddressList(IList ipAddressList, string stringRepresentation) {
			this.ipAddressList = ipAddressList;
			this.stringRepresentation = stringRepresentation;
		}

		/// <summary>
		/// True if any entry matches; an empty list matches nothing.
		/// </summary>
		public bool isAddressInList(System.Net.IPAddress address) {
			bool isInList = false;
			foreach (IPAddressListItem item in ipAddressList) {
				if (item.isMatch(address)) {
					isInList = true;
					break;
				}
			}
			return isInList;
		}

		public override String ToString() {
			return stringRepresentation;
		}

		/// <summary>
		/// One dotted-quad pattern in which each octet is 0-255 or '*', stored as OCTET_WILDCARD.
		/// </summary>
		private class IPAddressListItem {
			private int [] octets;
			private string stringRepresentation;

			public static IPAddressListItem getIPAddressListItem(string item) {
				IPAddressListItem result=null;;

				if (item != null) {
					string[] octetStrings = item.Split(OCTET_DELIMITER);

					// Exactly four parts are needed, so "10.0.*" is rejected rather than treated
					// as a prefix.
					if (octetStrings.Length == OCTETS_PER_ADDRESS) {
						int[] tempOctets = new int[OCTETS_PER_ADDRESS];

						bool errorFlag=false;
						for (int i = 0; i < OCTETS_PER_ADDRESS; i++) {
							string octet = octetStrings[i];
							if (octet == "*")
								tempOctets[i] = OCTET_WILDCARD;
							else {
								try {
									// int.Parse allows surrounding whitespace and a sign, so " 1"
									// and "+1" are accepted as 1.
									int intOctet = int.Parse(octet);
									if ((intOctet<=OCTET_MAX) && (intOctet>= OCTET_MIN)) {
										tempOctets[i] = intOctet;
									} else {
										errorFlag = true;
										break;
									} // End if it is in range
								} catch (Exception) {
									errorFlag = true;
									break;
								} // End if it is a number
							} // End if it is the wildcard
						} // End octet loop

						if (!errorFlag) {
							// Construct a new item
							result = new IPAddressListItem(tempOctets[0], tempOctets[1], tempOctets[2], tempOctets[3], item);
						} // End if no errors
					} // End if the correct number of octets
				} // End if not null

				return result;
			} // End static function getIPAddressListItem

			private IPAddressListItem(int octet1, int octet2, int octet3, int octet4, string stringRepresentation) {
				this.octets = new int[OCTETS_PER_ADDRESS] {octet1, octet2, octet3 , octet4};
				this.stringRepresentation = stringRepresentation;
			} // End function IPAddressListItem

			/// <summary>
			/// Reads bytes 0-3 of the address, so it is meant for IPv4; an IPv6 address is compared
			/// on its first four bytes only.
			/// </summary>
			public bool isMatch(System.Net.IPAddress address) {
				// Get the equivalent address bytes
				byte [] addressBytes = address.GetAddressBytes();

				// Check for a match
				bool isMatch = ((octets[0] == OCTET_WILDCARD) || (octets[0] == addressBytes[0]));
				isMatch &= ((octets[1] == OCTET_WILDCARD) || (octets[1] == addressBytes[1]));
				isMatch &= ((octets[2] == OCTET_WILDCARD) || (octets[2] == addressBytes[2]));
				isMatch &= ((octets[3] == OCTET_WILDCARD) || (octets[3]  == addressBytes[3]));

				return isMatch;
			} // End function isMatch

			public override String ToString() {
				return stringRepresentation;
			}
		} // End class IPAddressListItem
	} // End class IPAddressList
} // End package
