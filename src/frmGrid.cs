using System.Data;
using System.Windows.Forms;

namespace BitMeter2
{
	public class frmGrid : Form
	{
		public enum TabID { Hours, Days, Months }

		public AppSettings Settings;
		public DataSet data;

		public void SetActiveTab(TabID tab)
		{
		}
	}
}
