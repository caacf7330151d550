using System.Windows.Forms;

namespace BitMeter2
{
	public class frmCalc : Form
	{
		public void SetActiveTab(int tab)
		{
		}

		public int GetActiveTab()
		{
			return 0;
		}
	}
}
