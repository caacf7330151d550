using System;
using System.Windows.Forms;

namespace BitMeter2
{
	public class frmInfoPane : Form
	{
		public bool UseUserUnits;
		public int SecondsPerBar;
		public long DL;
		public long UL;

		public void setDateInfo(DateTime date)
		{
		}
	}
}
