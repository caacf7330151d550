using System.Windows.Forms;

namespace BitMeter2
{
	public class frmConnSpeedHelp : Form
	{
		public string CurrentSettingsSpeed;
		public DataHistory History;
		public long Speed { get { return 0; } }
	}
}
