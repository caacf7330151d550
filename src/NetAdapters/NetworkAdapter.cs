/*
 * Wraps one interface-table row (MIB_IFROW) from the parent NetworkAdapters. At construction it
 * caches a description, a type label, speed text and a dash-separated hex MAC. DLValue and ULValue
 * re-read the row by index from the parent on every get. Each returns the increase in its octet
 * counter since the previous get of that same property, so every read moves that property's
 * baseline forward. The two directions keep separate state. Adapters sort by MAC string.
 */
using System;
using System.Text;
using System.CodeDom.Compiler;
using BitMeter2;
namespace NetAdapters
{
	public class NetworkAdapter : IComparable 
	{
		enum AdapterTypes : int 
		{ 
			MIB_IF_TYPE_OTHER=1, 
			MIB_IF_TYPE_ETHERNET=6, 
			MIB_IF_TYPE_TOKENRING=9, 
			MIB_IF_TYPE_FDDI=15, 
			MIB_IF_TYPE_PPP=23, 
			MIB_IF_TYPE_LOOPBACK=24, 
			MIB_IF_TYPE_SLIP=28
		}

		private string name;
		private int index;
		private NetworkAdapters parent;
		private long dlTotal;
		private long dlPrev;
		private long dlCurrent;
		private long ulTotal;
		private long ulPrev;
		private long ulCurrent;
		private string type;
		private string speed;
		private string address;
		/// <summary>
		/// Each byte becomes two uppercase hex digits joined by '-', e.g. bytes 0x0A,0xFF give
		/// "0A-FF"; a size of 0 gives "".
		/// </summary>
		private string getMAC(byte[] data, int size){
			string ret="";
			for (int i=0;i<size;i++){
				string s=data[i].ToString("X");
				if (s.Length==1) s="0"+s;
				ret+=((i==0)?"":"-")+s;
			}
			return ret;
		}
		private bool dlFirstPoll=true;
		private bool ulFirstPoll=true;
		private bool enabled=true;

		public NetworkAdapter(NetworkAdapters.MIB_IFROW row,NetworkAdapters parent,int index)
		{
			this.index=index;
			this.parent=parent;
			address=getMAC(row.bPhysAddr, (int)row.dwPhysAddrLen);
			// Decodes dwDescrLen-1 bytes, so the last byte of the reported length is left out of
			// the name.
			name=System.Text.Encoding.ASCII.GetString(row.bDescr,0,(int)row.dwDescrLen-1);
			// Type codes not listed in AdapterTypes fall through to the localized
			// "adapter.unknown" text.
			switch (row.dwType) 
			{
				case (uint)AdapterTypes.MIB_IF_TYPE_OTHER:
					type=Helper.getString("adapter.other");
					break;
				case (uint)AdapterTypes.MIB_IF_TYPE_ETHERNET:
					type="Ethernet";
					break;
				case (uint)AdapterTypes.MIB_IF_TYPE_TOKENRING:
					type="Token Ring";
					break;
				case (uint)AdapterTypes.MIB_IF_TYPE_FDDI:
					type="FDDI";
					break;
				case (uint)AdapterTypes.MIB_IF_TYPE_PPP:
					type="PPP";
					break;
				case (uint)AdapterTypes.MIB_IF_TYPE_LOOPBACK:
					type="Loopback";
					break;
				case (uint)AdapterTypes.MIB_IF_TYPE_SLIP:
					type="SLIP";
					break;
				default:
					type=Helper.getString("adapter.unknown");
					break;
			}
			speed=Helper.getFriendlyAmount(row.dwSpeed,0,false)+"ps";

			

		}

		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled=value;
			}
		}

		public override string ToString()
		{
			return name;
		}
		
		public string Description
		{
			get
			{
				return name;
			}
		}

		public string Type
		{
			get
			{
				return type;
			}
		}

		public string Speed
		{
			get
			{
				return speed;
			}

		}

		public string Address
		{
			get
			{
				return address;
			}

		}

		public long DLValue
		{
			get
			{
				// There is no earlier reading on the first get, so it only records the baseline
				// and reports 0.
				if (dlFirstPoll)
				{
					dlCurrent=parent.getAdapterInfo(index).dwInOctets;
					dlFirstPoll=false;
					return 0;
				}
				else
				{
					dlPrev=dlCurrent;
					dlCurrent=parent.getAdapterInfo(index).dwInOctets;
					// A counter that went down, e.g. after wrapping or resetting, reports 0
					// instead of a negative value; going from 1000 to 1500 reports 500.
					if (dlCurrent>=dlPrev)
					{
						return dlCurrent-dlPrev;
					}
					else
					{
						return 0;
					}
				}
			}
		}

		public long ULValue
		{
			get
			{
				// Same baseline logic as DLValue, applied to dwOutOctets.
				if (ulFirstPoll)
				{
					ulCurrent=parent.getAdapterInfo(index).dwOutOctets;
					ulFirstPoll=false;
					return 0;
				}
				else
				{
					ulPrev=ulCurrent;
					ulCurrent=parent.getAdapterInfo(index).dwOutOctets;
					if (ulCurrent>=ulPrev)
					{
						return ulCurrent-ulPrev;
					}
					else
					{
						return 0;
					}
				}
			}
		}

		#region IComparable Members

		public int CompareTo(object obj)
		{
			if (obj is NetworkAdapter)
			{
				// Equal MAC strings compare as 0; any argument that is not a NetworkAdapter,
				// including null, throws ArgumentException.
				return String.Compare(this.address,((NetworkAdapter)obj).address);

			}
			else
			{
				throw new ArgumentException();
			}
		}

		#endregion


	}
}
