using System.Windows.Forms;

namespace BitMeter2
{
	public class frmAbout : Form
	{
		public bool IsRegistered;
	}
}
