using System.Windows.Forms;

namespace BitMeter2
{
	public class frmRegister : Form
	{
	}
}
