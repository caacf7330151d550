using System.Windows.Forms;

namespace BitMeter2
{
	public class frmColourSchemeName : Form
	{
		public string SchemeName;
	}
}
