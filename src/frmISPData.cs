using System.Windows.Forms;

namespace BitMeter2
{
	public class frmISPData : Form
	{
	}
}
