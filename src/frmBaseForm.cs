using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// The base of the main, settings and statistics windows.
	/// </summary>
	public class frmBaseForm : Form
	{
	}
}
