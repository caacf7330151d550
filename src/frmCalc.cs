/*
 * Works out the missing one of amount, speed and time. Each tab reads two whole numbers, each with
 * a unit list, and scales them by the multiplier tables to bytes, bytes per second and seconds.
 * The result appears as friendly text. The controls are built in code through newUnitList, addRow
 * and addResult. SetActiveTab and GetActiveTab let the owner pick or read the open tab.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BitMeter2
{
	/// <summary>
	/// The calculator: the "time" tab gives the time an amount takes at a speed, the "amount"
	/// tab the amount a speed moves in a time.
	/// </summary>
	public class frmCalc : Form
	{
		// Bytes per unit, in the order of the unit lists: bytes, kB, MB, GB; kB/s, kb/s, MB/s, Mb/s;
		// seconds, minutes, hours, days.
		private static readonly double[] AMOUNT_MULTIPLIERS = { 1, 1024, 1048576, 1073741824 };
		/// <summary>
		/// Bit speeds are the byte speed divided by 8: 1024/8 = 128 for kb/s and 1048576/8 = 131072
		/// for Mb/s.
		/// </summary>
		private static readonly double[] SPEED_MULTIPLIERS = { 1024, 128, 1048576, 131072 };
		/// <summary>
		/// Seconds per unit.
		/// </summary>
		private static readonly double[] TIME_MULTIPLIERS = { 1, 60, 3600, 86400 };

		private TabControl tabCalc;
		private TabPage tabTime;
		private TabPage tabAmount;
		private TextBox txtTimeAmount;
		private ComboBox cmbTimeAmountUnits;
		private TextBox txtTimeSpeed;
		private ComboBox cmbTimeSpeedUnits;
		private Label lblTimeResult;
		private TextBox txtAmountSpeed;
		private ComboBox cmbAmountSpeedUnits;
		private TextBox txtAmountTime;
		private ComboBox cmbAmountTimeUnits;
		private Label lblAmountResult;
		private Button btnCalculate;
		private Button btnClose;

		public frmCalc()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			string[] amountUnits = { Helper.getString("units.byte.plural"), Helper.getString("units.kilobyte.abbrev"), Helper.getString("units.megabyte.abbrev"), Helper.getString("units.gigabyte.abbrev") };
			string[] speedUnits = { Helper.subStrings("*/*", "units.kilobyte.abbrev", "units.second.abbrev"), Helper.subStrings("*/*", "units.kilobit.abbrev", "units.second.abbrev"),
				Helper.subStrings("*/*", "units.megabyte.abbrev", "units.second.abbrev"), Helper.subStrings("*/*", "units.megabit.abbrev", "units.second.abbrev") };
			string[] timeUnits = { Helper.getString("units.second.plural"), Helper.getString("units.minute.plural"), Helper.getString("units.hour.plural"), Helper.getString("units.day.plural") };
			tabCalc = new TabControl();
			tabTime = new TabPage(Helper.getString("frmCalc.time"));
			tabAmount = new TabPage(Helper.getString("frmCalc.amount"));
			txtTimeAmount = addRow(tabTime, 0, "frmCalc.amount", "txtTimeAmount", cmbTimeAmountUnits = newUnitList("cmbTimeAmountUnits", amountUnits));
			txtTimeSpeed = addRow(tabTime, 1, "frmCalc.speed", "txtTimeSpeed", cmbTimeSpeedUnits = newUnitList("cmbTimeSpeedUnits", speedUnits));
			lblTimeResult = addResult(tabTime, "frmCalc.time", "lblTimeResult");
			txtAmountSpeed = addRow(tabAmount, 0, "frmCalc.speed", "txtAmountSpeed", cmbAmountSpeedUnits = newUnitList("cmbAmountSpeedUnits", speedUnits));
			txtAmountTime = addRow(tabAmount, 1, "frmCalc.time", "txtAmountTime", cmbAmountTimeUnits = newUnitList("cmbAmountTimeUnits", timeUnits));
			lblAmountResult = addResult(tabAmount, "frmCalc.amount", "lblAmountResult");
			btnCalculate = new Button();
			btnClose = new Button();
			SuspendLayout();
			tabCalc.Name = "tabCalc";
			tabCalc.Location = new Point(8, 8);
			tabCalc.Size = new Size(304, 124);
			tabCalc.Controls.Add(tabTime);
			tabCalc.Controls.Add(tabAmount);
			btnCalculate.Name = "btnCalculate";
			btnCalculate.Text = Helper.getString("frmCalc.calculate");
			btnCalculate.Location = new Point(156, 140);
			btnCalculate.Size = new Size(75, 26);
			btnCalculate.Click += new EventHandler(btnCalculate_Click);
			btnClose.Name = "btnClose";
			btnClose.Text = Helper.getString("main.ok");
			btnClose.DialogResult = DialogResult.OK;
			btnClose.Location = new Point(237, 140);
			btnClose.Size = new Size(75, 26);
			AcceptButton = btnCalculate;
			CancelButton = btnClose;
			ClientSize = new Size(320, 174);
			Controls.Add(tabCalc);
			Controls.Add(btnCalculate);
			Controls.Add(btnClose);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			Text = Helper.getString("main.calculator");
			ResumeLayout(false);
		}

		private static ComboBox newUnitList(string name, string[] units)
		{
			ComboBox cmb = new ComboBox();
			cmb.Name = name;
			cmb.DropDownStyle = ComboBoxStyle.DropDownList;
			cmb.Items.AddRange(units);
			// Every list starts on its second entry: kB for amounts, kb/s for speeds, minutes for
			// times.
			cmb.SelectedIndex = 1;
			return cmb;
		}

		private static TextBox addRow(TabPage page, int row, string captionKey, string name, ComboBox units)
		{
			Label caption = new Label();
			caption.Text = Helper.getString(captionKey);
			// Rows are 28 pixels apart, so row 0's caption is at y=12 and row 1's at y=40. The
			// text box and list sit 2 pixels higher to line up.
			caption.Location = new Point(8, 12 + row * 28);
			caption.Size = new Size(80, 20);
			TextBox txt = new TextBox();
			txt.Name = name;
			txt.Location = new Point(88, 10 + row * 28);
			txt.Size = new Size(96, 20);
			units.Location = new Point(190, 10 + row * 28);
			units.Size = new Size(96, 21);
			page.Controls.Add(caption);
			page.Controls.Add(txt);
			page.Controls.Add(units);
			return txt;
		}

		private static Label addResult(TabPage page, string captionKey, string name)
		{
			Label caption = new Label();
			caption.Text = Helper.getString(captionKey);
			// The result sits at a fixed y=68, below both input rows.
			caption.Location = new Point(8, 68);
			caption.Size = new Size(80, 20);
			Label result = new Label();
			result.Name = name;
			result.Font = new Font(page.Font, FontStyle.Bold);
			result.Location = new Point(88, 68);
			result.Size = new Size(198, 31);
			page.Controls.Add(caption);
			page.Controls.Add(result);
			return result;
		}

		public void SetActiveTab(int tab)
		{
			tabCalc.SelectedIndex = tab;
		}

		/// <summary>
		/// Index 0 is the time tab and 1 the amount tab, in the order they were added.
		/// </summary>
		public int GetActiveTab()
		{
			return tabCalc.SelectedIndex;
		}

		private void btnCalculate_Click(object sender, EventArgs e)
		{
			try
			{
				long first = 0;
				long second = 0;
				if (tabCalc.SelectedTab == tabTime)
				{
					// Cleared first, so invalid input leaves the result blank instead of showing
					// an old answer.
					lblTimeResult.Text = "";
					// Because of &&, the speed field is not checked when the amount fails, and the
					// result is computed only when both pass.
					if (Helper.IsValidField(txtTimeAmount, Helper.ValidationType.GREATER_THAN_ZERO, ref first) && Helper.IsValidField(txtTimeSpeed, Helper.ValidationType.GREATER_THAN_ZERO, ref second))
					{
						// For 700 MB at 128 kb/s: 700×1048576 = 734003200 bytes, divided by
						// 128×128 = 16384 bytes per second, gives 44800 seconds.
						double bytes = first * AMOUNT_MULTIPLIERS[cmbTimeAmountUnits.SelectedIndex];
						lblTimeResult.Text = Helper.getFriendlyTime((float) (bytes / (second * SPEED_MULTIPLIERS[cmbTimeSpeedUnits.SelectedIndex])));
					}
				}
				else
				{
					lblAmountResult.Text = "";
					if (Helper.IsValidField(txtAmountSpeed, Helper.ValidationType.GREATER_THAN_ZERO, ref first) && Helper.IsValidField(txtAmountTime, Helper.ValidationType.GREATER_THAN_ZERO, ref second))
					{
						// For 2 MB/s over 3 minutes: 2×1048576 = 2097152 bytes per second, times
						// 3×60 seconds, gives 377487360 bytes.
						double bytesPerSecond = first * SPEED_MULTIPLIERS[cmbAmountSpeedUnits.SelectedIndex];
						lblAmountResult.Text = Helper.getFriendlyAmount((float) (bytesPerSecond * second * TIME_MULTIPLIERS[cmbAmountTimeUnits.SelectedIndex]), 2);
					}
				}
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}
	}
}
