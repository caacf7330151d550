using System.Windows.Forms;

namespace BitMeter2
{
	public class frmCheckForNew : Form
	{
	}
}
