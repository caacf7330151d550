/*
 * Draws download and upload traffic as a scrolling bar or line graph in a PictureBox, with a
 * ticker message, a stopwatch readout, a max-scale label and a surge notice on top. LoadBuffers
 * stores two DataBuffers and builds "virtual" copies grouped by ScrollInterval; newValues adds
 * each sample to them, updates stopwatch statistics and redraws. redrawGraph either renders the
 * bars afresh via generateGraphicsObject or reuses a cached bars-only bitmap, then paints the
 * overlays and copies the result into the PictureBox's image. A timer scrolls the ticker and
 * refreshes the stopwatch without re-rendering bars, and disables itself when neither is active.
 * Mouse movement shows a floating frmInfoPane with the values under the cursor, kept current by
 * the main form's heartbeat.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Text;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;

namespace BitMeter2
{
	public class Graph : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Pixel inset for the stopwatch text, also used as the top and right margin of the
		/// max-value label.
		/// </summary>
		private const int STOPWATCH_TEXT_INDENT = 4;
		/// <summary>
		/// Pixels the ticker message moves left on each timer tick.
		/// </summary>
		private const int SCROLL_SPEED = 2;
		/// <summary>
		/// Headroom fraction used when AddBufferToMaxValue is set, e.g. a scale of 1000 becomes
		/// 1100.
		/// </summary>
		private const float BUFFER_SIZE = 0.1f;
		/// <summary>
		/// Info pane size and gap, used only to place the pane beside the cursor without running
		/// off the screen.
		/// </summary>
		private static readonly int INFOPANE_HEIGHT = 60;
		private static readonly int INFOPANE_WIDTH = 136;
		private static readonly int INFOPANE_MARGIN = 5;
		private DataBuffer dlBuffer = null;
		private DataBuffer ulBuffer = null;
		/// <summary>
		/// Grouped copies of the raw buffers; all drawing, scaling and info pane reads use these
		/// rather than dlBuffer and ulBuffer.
		/// </summary>
		private DataBuffer dlVirtualBuffer = null;
		private DataBuffer ulVirtualBuffer = null;
		private System.Windows.Forms.PictureBox picGraph;
		/// <summary>
		/// maxVal is the user-set scale for one sample; displayMaxValue is recomputed on every
		/// DisplayMaxValue read.
		/// </summary>
		private long maxVal, displayMaxValue;
		/// <summary>
		/// dl, ul and ol (overlap) pens draw the data, vl draws delimiter lines, and ms only holds
		/// the colour for text brushes.
		/// </summary>
		private Pen dlPen = new Pen(Color.AliceBlue);
		private Pen ulPen = new Pen(Color.AliceBlue);
		private Pen olPen = new Pen(Color.AliceBlue);
		private Pen msPen = new Pen(Color.AliceBlue);
		private Pen vlPen = new Pen(Color.AliceBlue);
		private bool fadeBackColor = false;
		private StartCapHandler startCapHandler = null;
		/// <summary>
		/// Cached gradient; set to null when the back or fade colour changes, and disposed and
		/// rebuilt on every full render.
		/// </summary>
		private LinearGradientBrush brush = null;
		private Color backColor;
		private Color fadeColor;
		/// <summary>
		/// offScreenBmp holds the last full render with overlays, offScreenBmpGraphOnly the same
		/// bars without overlays, and currentGraphImage is the bitmap shown by picGraph.
		/// </summary>
		private Bitmap offScreenBmp, currentGraphImage, offScreenBmpGraphOnly;
		/// <summary>
		/// Set on resize so getGraphImage allocates a bitmap at the new size.
		/// </summary>
		private bool imageResized;
		private Font surgeMessageFont = new Font("Arial", 16);
		private String SURGE_MSG = Helper.getString("graph.surge");
		private Font maxValueFont = new Font("Arial", 8);
		private System.Windows.Forms.Timer tmrMessage;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// A null message means no ticker is scrolling.
		/// </summary>
		private MsgData msgData;
		private bool addBufferToMaxValue;

		// 	StopWatch Variables
		private bool displayingStopWatch;
		private bool runningStopWatch;
		private long stopWatchDLTotal;
		private long stopWatchULTotal;
		private long stopWatchDLMax;
		private long stopWatchULMax;
		/// <summary>
		/// Int64.MaxValue marks "no sample yet"; the display shows "-" while it holds.
		/// </summary>
		private long stopWatchDLMin = Int64.MaxValue;
		private long stopWatchULMin = Int64.MaxValue;
		private DateTime stopWatchStart;
		private Font stopWatchFont;
		private Font msgFont;
		private String stopWatchDisplay;
		/// <summary>
		/// prevStopwatchTime holds elapsed time from earlier running intervals; currStopwatchTime
		/// is the total at the last text rebuild.
		/// </summary>
		private TimeSpan prevStopwatchTime;
		private TimeSpan currStopwatchTime;
		/// <summary>
		/// Pending Message objects; alerts are shown ahead of info messages.
		/// </summary>
		private ArrayList infoMsgs, alertMsgs;
		/// <summary>
		/// Set by AddMessage; read only when no ticker is scrolling.
		/// </summary>
		private bool gotNewMsgs = false;
		private int TIMER_FAST = 30;
		private int TIMER_SLOW = 1000;
		private bool doLines;
		private frmInfoPane currentInfoPane = null;
		private int lastMouseX, lastMouseY;
		private int secondsPerBar = 1;
		private bool showInfoPane;
		private long maxBufferValue;
		private bool autoAdjustScale;
		private int infoPaneOffset;
		/// <summary>
		/// scrollInterval is how many newValues calls share one slot; scrollCounter counts through
		/// them from 1.
		/// </summary>
		private int scrollInterval = 1;
		private int scrollCounter = 1;
		private int stopWatchFontSize;
		private double infoPaneTransparency;
		private bool showUserUnitsOnInfoPane;
		private bool allowResizeArrow = true;
		private float lineThickness = 1.0F;
		private bool surgeProtectionActive;
		private bool useOverlapColour;
		private bool showMaxValue;
		/// <summary>
		/// delimiterInterval is in samples; currentDelimiterOffset shifts which slots get a line so
		/// the lines move with the data.
		/// </summary>
		private int delimiterInterval;
		private int currentDelimiterOffset;
		
		/// <summary>
		/// Lock-free accessors: each read-combine-write is retried if another thread changed the
		/// delegate in between.
		/// </summary>
		public event StartCapHandler StartCap
		{
			add
			{
				StartCapHandler current = startCapHandler;
				StartCapHandler snapshot;
				do 
				{
					snapshot = current;
					StartCapHandler updated = (StartCapHandler) Delegate.Combine(snapshot, value);
					// CompareExchange writes only if the field still equals snapshot and returns
					// what it found; a different result means a lost race, so the loop retries.
					current = Interlocked.CompareExchange(ref startCapHandler, updated, snapshot);
				} while (current != snapshot);
			}
			remove
			{
				StartCapHandler current = startCapHandler;
				StartCapHandler snapshot;
				do 
				{
					snapshot = current;
					StartCapHandler updated = (StartCapHandler) Delegate.Remove(snapshot, value);
					current = Interlocked.CompareExchange(ref startCapHandler, updated, snapshot);
				} while (current != snapshot);
			}
		}
		
		//  constructor
		public Graph()
		{
			// Creates picGraph and the timer, which the rest of the constructor uses.
			InitializeComponent();
			MaxValue = 100;
			// Placeholder image so ConstructDisplayMessage can measure text before the first
			// render.
			picGraph.Image = new Bitmap(picGraph.Width, picGraph.Height);
			picGraph.Paint += new PaintEventHandler(picGraph_Paint);
			msgFont = new Font("Arial", 12);
			infoMsgs = new ArrayList();
			alertMsgs = new ArrayList();
			msgData = new MsgData();
			secondsPerBar = 1;
			scrollInterval = 1;
			scrollCounter = 1;
			// DLBuffer is still null here, so the virtual buffers stay null until LoadBuffers;
			// redrawGraph and newValues return early until then.
			dlVirtualBuffer = DLBuffer;
			ulVirtualBuffer = ULBuffer;
			allowResizeArrow = true;
			StopWatchFontSize = AppSettings.getSettings().StopWatchFontSize;

			picGraph.MouseEnter += new EventHandler(picGraph_MouseEnter);
			picGraph.MouseLeave += new EventHandler(picGraph_MouseLeave);
			picGraph.MouseMove += new MouseEventHandler(Graph_MouseMove);
			picGraph.MouseHover += new EventHandler(picGraph_MouseHover);

			picGraph.Click += new EventHandler(picGraph_Click);
			lineThickness = 1.0F;
		}

		public int StopWatchFontSize {
			get {
				return stopWatchFontSize;
			}
			set {
				stopWatchFontSize = value;
				stopWatchFont = new Font("Arial", stopWatchFontSize);
			}
		}

		public float LineThickness {
			get {
				return lineThickness;
			}
			set
			{
				lineThickness = value;
				// Thickness is applied only in line mode; bar mode keeps 1-pixel pens and DoLines
				// reapplies the value when switched on.
				if (DoLines)
				{
					setGraphPenWidths(LineThickness);
				}
			}
		}

		public bool AllowResizeArrow {
			get {
				return allowResizeArrow;
			}
			set {
				allowResizeArrow = value;
			}
		}

		public bool ShowUserUnitsOnInfoPane {
			get {
				return showUserUnitsOnInfoPane;
			}
			set {
				showUserUnitsOnInfoPane = value;
			}
		}

		public System.Windows.Forms.BorderStyle Border {
			get {
				return picGraph.BorderStyle;
			}
			set {
				picGraph.BorderStyle = value;
			}
		}

		public int InfoPaneOffset {
			get {
				return infoPaneOffset;
			}
			set {
				infoPaneOffset = value;
			}
		}

		public double InfoPaneTransparency {
			get {
				return infoPaneTransparency;
			}
			set {
				infoPaneTransparency = value;
			}
		}

		public long MaxBufferValue {
			get {
				return maxBufferValue;
			}
		}

		public int SecondsPerBar {
			get {
				return secondsPerBar;
			}
			set {
				secondsPerBar = value;
			}
		}

		public bool ShowInfoPane {
			get {
				return showInfoPane;
			}
			set {
				showInfoPane = value;
				// Cross cursor signals that hovering shows values.
				this.Cursor = showInfoPane ? Cursors.Cross : Cursors.Default;
			}
		}

		public bool DoLines {
			get {
				return doLines;
			}
			set {
				doLines = value;
				if (doLines)
				{
					setGraphPenWidths(LineThickness);
				}
				else 
				{
					setGraphPenWidths(1);
				}
			}
		}

		/// <summary>
		/// msPen and vlPen are left alone, so delimiter lines stay 1 pixel wide.
		/// </summary>
		private void setGraphPenWidths(float newWidth) {
			dlPen.Width = newWidth;
			ulPen.Width = newWidth;
			olPen.Width = newWidth;
		}

		public bool FadeBackColor {
			get {
				return fadeBackColor;
			}
			set {
				fadeBackColor = value;
			}
		}

		public bool AddBufferToMaxValue {
			get {
				return addBufferToMaxValue;
			}
			set {
				addBufferToMaxValue = value;
			}
		}

		/// <summary>
		/// Built once with the size and colours of the first call; later calls return the cached
		/// brush whatever they pass until it is nulled. The triangular blend with focus 1.0 runs
		/// from fromColor at the top to toColor at the bottom.
		/// </summary>
		private LinearGradientBrush getBrush(Color fromColor, Color toColor, int height, int width)
		{
			if (brush == null)
			{
				brush = new LinearGradientBrush(new Rectangle(0, 0, width, height),
					fromColor,
					toColor,
					LinearGradientMode.Vertical);

				brush.SetBlendTriangularShape(1.0F);
			}

			return brush;
		}

		public Color backGroundColor
		{
			set
			{
				// Drops the cached brush so the next render uses the new colour.
				brush = null;
				backColor = value;
			}
			get
			{
				return backColor;
			}
		}

		public Color DownloadColor
		{
			set
			{
				dlPen.Color = value;
			}
			get
			{
				return dlPen.Color;
			}
		}

		public Color UploadColor
		{
			set
			{
				ulPen.Color = value;
			}
			get
			{
				return ulPen.Color;
			}
		}

		public Color DelimiterColor
		{
			set
			{
				vlPen.Color = value;
			}
			get
			{
				return vlPen.Color;
			}
		}

		public Color OverlapColor
		{
			set
			{
				olPen.Color = value;
			}
			get
			{
				return olPen.Color;
			}
		}

		public Color MessageColor
		{
			set
			{
				msPen.Color = value;
			}
			get
			{
				return msPen.Color;
			}
		}

		public Color FadeColor
		{
			set
			{
				fadeColor = value;
				brush = null;
			}
			get
			{
				return fadeColor;
			}
		}

		public long BufferSize
		{
			get
			{
				if (DLBuffer == null)
				{
					return 0;
				}

				// Reports the raw download buffer's size, not the grouped one's.
				return DLBuffer.size;
			}
		}
		public long MaxValue
		{
			get
			{
				return maxVal;
			}
			set
			{
				// Zero and negative values are ignored, which keeps the fixed scale positive.
				if (value > 0)
				{
					maxVal = value;
				}
			}
		}

		public bool UseOverlapColour
		{
			get
			{
				return useOverlapColour;
			}
			set
			{
				useOverlapColour = value;
			}
		}
		public bool SurgeProtectionActive
		{
			get
			{
				return surgeProtectionActive;
			}
			set
			{
				surgeProtectionActive = value;
			}
		}
		public bool ShowMaxValue
		{
			get
			{
				return showMaxValue;
			}
			set
			{
				showMaxValue = value;
			}
		}
		public int DelimiterInterval
		{
			get
			{
				return delimiterInterval;
			}
			set
			{
				delimiterInterval = value;
				currentDelimiterOffset = 0;
			}
		}

		private int DelimiterSlotInterval
		{
			get
			{
				// Converts the sample interval to slots with integer division, e.g. 60 samples at
				// ScrollInterval 5 gives 12 slots, never below
				// AppSettings.MIN_GRAPH_DELIM_INTERVAL.
				return Math.Max(DelimiterInterval / ScrollInterval, AppSettings.MIN_GRAPH_DELIM_INTERVAL);
			}
		}
		public long DisplayMaxValue
		{
			get
			{
				// Auto scale takes the larger buffer's MaxValue. Fixed scale multiplies by
				// ScrollInterval because each slot sums that many samples, e.g. MaxValue 100 at
				// interval 3 gives 300.
				if (autoAdjustScale)
				{
					displayMaxValue = getMaxBufferValue();
				}
				else
				{
					displayMaxValue = MaxValue * ScrollInterval;
				}

				if (AddBufferToMaxValue)
				{
					displayMaxValue = (long) (displayMaxValue * (1 + BUFFER_SIZE));
				}

				// Guarantees a divisor of at least 1 for the height ratios.
				if (displayMaxValue <= 0)
				{
					displayMaxValue = 1;
				}

				return displayMaxValue;
			}
		}

		/// <summary>
		/// True re-renders the bars from the buffers; false reuses the cached bars-only bitmap and
		/// redraws only the overlays.
		/// </summary>
		public void redrawGraph(bool graphHasChanged)
		{
			if (!this.Enabled || DLVirtualBuffer == null || ULVirtualBuffer == null)
			{
				return;
			}

			Bitmap graphImage;
			Graphics g = null;

			try
			{
				if (graphHasChanged)
				{
					// Old bitmaps are disposed only after replacements exist; both are created
					// together, so oldBmpGraphOnly is set whenever oldBmp is.
					Bitmap oldBmp = offScreenBmp, oldBmpGraphOnly = offScreenBmpGraphOnly;
					graphImage = offScreenBmp = new Bitmap(this.Width, this.Height);
					g = generateGraphicsObject(offScreenBmp);

					// Cloned after the bars are drawn but before any overlay, so timer redraws can
					// put moving text on clean bars.
					offScreenBmpGraphOnly = (Bitmap) offScreenBmp.Clone();
					if (oldBmp != null)
					{
						oldBmp.Dispose();
						oldBmpGraphOnly.Dispose();
					}
					graphHasChanged = false;
				}
				else
				{
					// A fresh clone each time keeps overlays from building up on the cache; this
					// path needs an earlier true redraw.
					graphImage = (Bitmap) offScreenBmpGraphOnly.Clone();
					g = Graphics.FromImage(graphImage);
				}
				// Later overlays paint over earlier ones, so the surge notice ends on top.
				drawMessage(g);
				updateStopWatch(g);
				writeMaxValue(g);
				drawSurgeMessage(g);
			}
			finally
			{
				if (g != null)
				{
					g.Dispose();
				}
			}

			// Copies into the shown image; a temporary clone is then disposed, while offScreenBmp
			// is kept for Paint and resize.
			ReloadCurrentGraph(graphImage);
			if (graphImage != offScreenBmp)
			{
				graphImage.Dispose();
			}
			picGraph.Invalidate();
		}
		
		private void drawSurgeMessage(Graphics g) {
			if (SurgeProtectionActive)
			{
				long msgWidth, msgHeight;
				SizeF size = g.MeasureString(SURGE_MSG, surgeMessageFont);
				msgWidth = (long) size.Width;
				msgHeight = (long) g.MeasureString(SURGE_MSG, surgeMessageFont).Height;
				SolidBrush textBrush = new SolidBrush(MessageColor);
				// Centred in the control, e.g. width 184 and text 120 wide gives x = 32.
				g.DrawString(SURGE_MSG, surgeMessageFont, textBrush, (this.Width - msgWidth) / 2, (this.Height - msgHeight) / 2);
				textBrush.Dispose();
			}
		}

		private void writeMaxValue(Graphics g) {
			if (ShowMaxValue)
			{
				// Right-aligned at the top, e.g. width 184 and text 50 wide gives x = 130.
				String msg = Helper.convertAmountToUserUnits(DisplayMaxValue).ToString("0.0") + " " + Helper.getUserUnits();
				long msgWidth = (long) g.MeasureString(msg, maxValueFont).Width;
				SolidBrush textBrush = new SolidBrush(MessageColor);
				g.DrawString(msg, maxValueFont, textBrush, this.Width - msgWidth - STOPWATCH_TEXT_INDENT, STOPWATCH_TEXT_INDENT);
				textBrush.Dispose();
			}
		}

		/// <summary>
		/// Renders background and bars into bitmap and returns its Graphics still open; the caller
		/// draws overlays and disposes it.
		/// </summary>
		private Graphics generateGraphicsObject(Bitmap bitmap)
		{
			float bitmapHeight = bitmap.Height;

			float x;
			float ulY;
			float dlY;
			float lastUlY = 0;
			float lastDlY = 0;
			Graphics g = Graphics.FromImage(bitmap);

			try
			{
				// The brush is rebuilt on each render so its gradient matches the current bitmap
				// size.
				if (brush != null)
				{
					brush.Dispose();
				}
				brush = null;
				if (FadeBackColor)
				{
					g.FillRectangle(getBrush(backGroundColor, FadeColor, bitmap.Height, bitmap.Width),
							new Rectangle(0, 0, picGraph.Width, picGraph.Height));
				}
				else
				{
					g.Clear(backGroundColor);
				}

				// do stuff for each pixel
				float dlRatio;
				float ulRatio;
				long maxValue = DisplayMaxValue;
				// One pixel column per slot, so at most Width slots are drawn.
				int scanCount = (int) (DLVirtualBuffer.size > this.Width ? this.Width : DLVirtualBuffer.size);
				bool isDelimiter = false;
				
				int currentInterval = DelimiterSlotInterval;
				
				for (int i = 0; i < scanCount; i++)
				{
					// Slot 0 is newest and drawn at the right, e.g. width 184 puts i = 0 at x =
					// 181 and i = 1 at x = 180.
					x = this.Width - i - 3;
					
					// With a slot interval of 12 and offset 0, lines fall at i = 0, 12, 24; offset
					// 11 moves them to i = 1, 13, 25.
					isDelimiter = DelimiterInterval > 0 && (i + currentDelimiterOffset) % currentInterval == 0;

					// Ratios are clamped to [0, 1], so values above the scale fill the full
					// height.
					dlRatio = (float) DLVirtualBuffer[i] / (float) maxValue;
					if (dlRatio < 0)
					{
						dlRatio = 0;
					}
					else if (dlRatio > 1)
					{
						dlRatio = 1;
					}

					ulRatio = (float) ULVirtualBuffer[i] / (float) maxValue;
					if (ulRatio < 0)
					{
						ulRatio = 0;
					}
					else if (ulRatio > 1)
					{
						ulRatio = 1;
					}

					// Y counts down from the top, e.g. height 88 and ratio 0.5 gives 42, ratio 0
					// gives 86.
					dlY = bitmapHeight - (bitmapHeight * dlRatio) - 2;
					ulY = bitmapHeight - (bitmapHeight * ulRatio) - 2;

					if (isDelimiter)
					{
						g.DrawLine(vlPen, x, 0, x, bitmapHeight);
					}

					// Bar mode draws the shorter series from the bottom, in the overlap colour
					// when enabled since both share that span, then the taller one's extra length
					// in its own colour.
					if (!DoLines)
					{
						if (dlY < ulY)
						{
							g.DrawLine(useOverlapColour ? olPen : ulPen, x, bitmapHeight, x, ulY);
							g.DrawLine(dlPen, x, ulY, x, dlY);
						}
						else
						{
							g.DrawLine(useOverlapColour ? olPen : dlPen, x, bitmapHeight, x, dlY);
							g.DrawLine(ulPen, x, dlY, x, ulY);
						}
					}
					else
					{
						// Line mode joins the previous sample's Y at x to the current Y at x - 1;
						// column 0 has no predecessor and draws nothing. A segment where both
						// series match at both ends is drawn once in the overlap colour.
						if (i > 0)
						{
							if (lastDlY == lastUlY && ulY == dlY)
							{
								g.DrawLine(olPen, x, lastUlY, x - 1, ulY);
							}
							else
							{
								g.DrawLine(ulPen, x, lastUlY, x - 1, ulY);
								g.DrawLine(dlPen, x, lastDlY, x - 1, dlY);
							}
						}
					}
					lastDlY = dlY;
					lastUlY = ulY;
				}		// end for each point
			}
			catch (System.OverflowException)
			{
				// thrown if nothing in buffer
			}

			// On OverflowException, whatever was drawn before it is kept and the Graphics is still
			// returned.
			return g;
		}

		//  Start StopWatch
		public void StartStopWatch()
		{
			// Resuming a stopped but still shown stopwatch keeps counters and elapsed time; only a
			// fresh start clears them.
			if (!displayingStopWatch)
			{
				// start fresh
				ResetCounters();
				prevStopwatchTime = new TimeSpan();
			}

			// upgrade running status
			stopWatchStart = Helper.getCurrentTime();
			// stopWatchStart marks the start of the current running interval; elapsed time is now
			// minus this plus prevStopwatchTime.
			displayingStopWatch = runningStopWatch = true;

			// The timer keeps the readout ticking even with no ticker message.
			tmrMessage.Enabled = true;
		}

		// Stop the StopWatch.  This does NOT clear the digital display!
		public void StopStopWatch()
		{
			// Folds the finished interval into the accumulated total.
			prevStopwatchTime = Helper.getCurrentTime().Subtract(stopWatchStart).Add(prevStopwatchTime);
			runningStopWatch = false;
		}

		private void ResetCounters()
		{
			stopWatchDLMax = stopWatchULMax = stopWatchDLTotal = stopWatchULTotal = 0;
			stopWatchDLMin = stopWatchULMin = Int64.MaxValue;
		}

		// Total reset
		public void ResetStopWatch()
		{
			ResetCounters();
			prevStopwatchTime = new TimeSpan();
			stopWatchStart = Helper.getCurrentTime();	
			// Forces every text field to rebuild at once, so the readout shows zeros.
			RecalculateStopwatchDisplay(true);	
		}

		// Clear the StopWatch Display
		public void ClearStopWatch()
		{
			ResetStopWatch();
			// With displayingStopWatch false, updateStopWatch draws nothing.
			displayingStopWatch = runningStopWatch = false;
		}

		public bool StopWatchRunning {
			get
			{
				return runningStopWatch;
			}
		}

// process the stopwatch information at each heartbeat
		String lastAvgDLSpeedText = null;
		String lastAvgULSpeedText = null;
		String dlTotalText = null;
		String ulTotalText = null;
		String bothTotalText = null;
		/// <summary>
		/// Cached text pieces and the time they were last rebuilt, used to throttle the slower
		/// fields.
		/// </summary>
		DateTime lastSWAllFieldsUpdate = DateTime.Now;
		private void updateStopWatch(Graphics g)
		{
			if (displayingStopWatch)
			{
				if (runningStopWatch)
				{
					// A stopped stopwatch keeps showing its last text.
					RecalculateStopwatchDisplay(false);
				}

				SolidBrush textBrush = new SolidBrush(MessageColor);
				g.DrawString(stopWatchDisplay, stopWatchFont, textBrush, STOPWATCH_TEXT_INDENT, STOPWATCH_TEXT_INDENT);
				textBrush.Dispose();
			}
		}

		private void RecalculateStopwatchDisplay(bool forceAllFieldsToRefresh)
		{
			bool doMillis = AppSettings.getSettings().StopWatchShowMillis;
			StringBuilder sb;
			int swSeconds;
			bool updateLongerValues, doUpdateAllFields;

			// True once more than a second has passed since the last full rebuild.
			updateLongerValues = DateTime.Now > lastSWAllFieldsUpdate.AddSeconds(1);
			// Without millis or forcing, the text is rebuilt at most once a second although the
			// timer fires every 30 ms; with millis it is rebuilt every call but totals and
			// averages still only once a second.
			doUpdateAllFields = forceAllFieldsToRefresh || doMillis || updateLongerValues;

			if (doUpdateAllFields)
			{
				// recalculate the remaining longer running values at most once per second

				sb = new StringBuilder();
				currStopwatchTime = Helper.getCurrentTime().Subtract(stopWatchStart).Add(prevStopwatchTime);
				// Hours come from TotalHours, so they run past 24 instead of wrapping into days.
				int hours = (int) currStopwatchTime.TotalHours;
				int minutes = currStopwatchTime.Minutes;
				int seconds = currStopwatchTime.Seconds;
				int millis = currStopwatchTime.Milliseconds;

				if (forceAllFieldsToRefresh || updateLongerValues)
				{
					swSeconds = (int) currStopwatchTime.TotalSeconds;
					// Averages need a whole second and use truncated seconds, e.g. 3000 bytes over
					// 2.7 s gives 1500 per second.
					if (swSeconds >= 1)
					{
						lastAvgDLSpeedText = Helper.getFriendlyAmount((float)stopWatchDLTotal / (float)swSeconds, 2) + "/" + Helper.getString("units.second.abbrev");
						lastAvgULSpeedText = Helper.getFriendlyAmount((float)stopWatchULTotal / (float)swSeconds, 2) + "/" + Helper.getString("units.second.abbrev");
					}
					else
					{
						lastAvgDLSpeedText = "-";
						lastAvgULSpeedText = "-";
					}

					dlTotalText = Helper.getFriendlyAmount((float)stopWatchDLTotal, 2);
					ulTotalText = Helper.getFriendlyAmount((float)stopWatchULTotal, 2);
					bothTotalText = Helper.getFriendlyAmount((float)(stopWatchDLTotal + stopWatchULTotal), 2);
					lastSWAllFieldsUpdate = DateTime.Now;

				}

				AppSettings settings = AppSettings.getSettings();

				if (settings.SwShowTimer) {

					// Zero padding, e.g. 1 h 5 m 9 s gives "01:05:09"; millis of 7 gives ":007".
					sb.Append(((hours < 10) ? "0" : "") + hours + ":" +
						((minutes < 10) ? "0" : "") + minutes + ":" +
						((seconds < 10) ? "0" : "") + seconds);
					
					if (doMillis) {
						sb.Append(":" + ((millis < 100) ? "0" : "") + ((millis < 10) ? "0" : "") + millis);
					}
					
					sb.Append("\n");
				}


				if (settings.SwShowDLTotal) {
					sb.Append(Helper.getString("main.download.abbrev") + ": " + dlTotalText + "\n");
				}

				if (settings.SwShowULTotal) {
					sb.Append(Helper.getString("main.upload.abbrev") + ": " + ulTotalText + "\n");
				}

				if (settings.SwShowBothTotal) {
					sb.Append(Helper.getString("main.download.abbrev") + "+" + Helper.getString("main.upload.abbrev") + ": " + bothTotalText + "\n");
				}

				if (settings.SwShowDLAvgSpeed) {
					sb.Append(Helper.getString("graph.dlavg") + ": " + lastAvgDLSpeedText + "\n");
				}

				if (settings.SwShowULAvgSpeed) {
					sb.Append(Helper.getString("graph.ulavg") + ": " + lastAvgULSpeedText + "\n");
				}

				if (settings.SwShowDLMax) {
					// Max and min are formatted on every rebuild rather than read from the
					// once-a-second cache.
					sb.Append(Helper.getString("main.dlmax") + ": " + Helper.getFriendlyAmount((float)stopWatchDLMax, 0) + Helper.subStrings("/*\n", "units.second.abbrev"));
				}

				if (settings.SwShowULMax) {
					sb.Append(Helper.getString("main.ulmax") + ": " + Helper.getFriendlyAmount((float)stopWatchULMax, 0) + Helper.subStrings("/*\n", "units.second.abbrev"));
				}

				if (settings.SwShowDLMin) {
					// Sentinel still set means no sample arrived while running.
					if (stopWatchDLMin == Int64.MaxValue) {
						sb.Append(Helper.getString("main.dlmin") + ": " + "-\n");
					}
					else {
						sb.Append(Helper.getString("main.dlmin") + ": " + Helper.getFriendlyAmount((float)stopWatchDLMin, 0) + Helper.subStrings("/*\n", "units.second.abbrev"));
					}
				}

				if (settings.SwShowULMin) {
					if (stopWatchULMin == Int64.MaxValue) {
						sb.Append(Helper.getString("main.ulmin") + ": " + "-\n");
					}
					else {
						sb.Append(Helper.getString("main.ulmin") + ": " + Helper.getFriendlyAmount((float)stopWatchULMin, 0) + Helper.subStrings("/*\n", "units.second.abbrev"));
					}
				}

				stopWatchDisplay = sb.ToString();			
			}
		}

		// The ticker-tape message at the bottom of the graph
		private void drawMessage(Graphics g)
		{
			// do ticker tape
			if (msgData.message != null)
			{
				// The message is finished when its right edge has passed the left border;
				// rebuilding from the lists then repeats messages that still have display counts
				// left.
				if (msgData.msgXCoord < -1 * msgData.msgWidth)		// ends above window left side
				{
					onMessageScrollComplete();
				}
				else
				{
					SolidBrush textBrush = new SolidBrush(msgData.colour);
					g.DrawString(msgData.message, msgData.font, textBrush,
						msgData.msgXCoord,
						(picGraph.Height - msgData.msgHeight) / 2);
					textBrush.Dispose();
				}
			}
			else
			{
				// New messages start only when no ticker is scrolling; during a scroll, the next
				// rebuild at its end picks them up.
				checkForMessages();
			}	
		}

		private void checkForMessages() {
			if (gotNewMsgs) { 
				msgData = ConstructDisplayMessage();
				gotNewMsgs = false;
			}
		}

		private void onMessageScrollComplete()
		{
			msgData = ConstructDisplayMessage();
		}


		public void AddMessage(String message, int count, bool isAlert) {
			// Line breaks are flattened so the ticker stays on one line.
			message = message.Replace("\r\n", " ");
			Message msg = new Message(message, count);
			
			if (isAlert) {
				alertMsgs.Add(msg);
			}
			else {
				infoMsgs.Add(msg);
			}
			
			gotNewMsgs = true;
		}

		public void SuspendAllMsgs() {
			SetEnabledStatusForAllMsgs(false);
		}
		
		public void ResumeAllMsgs() {
			SetEnabledStatusForAllMsgs(true);
		}

		/// <summary>
		/// Disabled messages are skipped without using up their counts, so they resume later with
		/// what they had left.
		/// </summary>
		private void SetEnabledStatusForAllMsgs(bool status) {
			foreach(Message msg in infoMsgs) {
				msg.isEnabled = status;
			}

			foreach(Message msg in alertMsgs) {
				msg.isEnabled = status;
			}
		}

		/// <summary>
		/// Builds alerts first behind a localized banner, joined to info text by ". . . ". With
		/// nothing to show it returns an empty MsgData with a null message, which stops the ticker.
		/// Text starts at x = Width so it enters from the right.
		/// </summary>
		private MsgData ConstructDisplayMessage() {
			String alertMsg = ConstructMsgFromList(alertMsgs);
			String infoMsg = ConstructMsgFromList(infoMsgs);

			String msg = ((alertMsg.Length > 0) ? 
				"!! " + Helper.getString("graph.alerttriggered") + " !! " + alertMsg + (infoMsg.Length > 0 ? ". . . " : "") : 
				"");
				
			msg = msg + infoMsg;

			MsgData msgData = new MsgData();

			if (msg.Length > 0) {
				Graphics g = Graphics.FromImage(picGraph.Image);
				SizeF size = g.MeasureString(msg, msgFont);
				g.Dispose();

				msgData.message = msg;
				msgData.font = msgFont;
				msgData.msgWidth = (long) size.Width;
				msgData.msgHeight = (long) size.Height;
				msgData.colour = MessageColor;
				msgData.msgXCoord = this.Width;
				// Restarts the timer, which may have switched itself off.
				this.tmrMessage.Enabled = true;
			}
			return msgData;
		}

		/// <summary>
		/// Each enabled message is appended once per call and uses up one display; it is removed
		/// after the call where its count was 1. A count starting at 0 or less never equals 1
		/// there, so such a message stays in the list.
		/// </summary>
		private String ConstructMsgFromList(ArrayList list) {

			Message msg;
			StringBuilder sb = new StringBuilder();
			ArrayList toRemove = new ArrayList();

			foreach (Object item in list) {
				if (item is Message) {
					msg = (Message) item;
					if (msg.isEnabled) {
						if (msg.remainingDisplayCount == 1) {
							toRemove.Add(msg);
						}
						msg.remainingDisplayCount--;
						sb.Append(msg.text + ". ");
					}
				}
			}

			// Removal waits until after the loop because changing an ArrayList while iterating it
			// with foreach throws.
			foreach (Message expiredMsg in toRemove) {
				list.Remove(expiredMsg);
			}

			return sb.ToString();
		}

		private struct MsgData {
			public String message;
			public Font font;
			public long msgXCoord;
			public long msgWidth;
			public long msgHeight;
			public Color colour;
		}

		public void ClearAlerts() {
			// Alerts are dropped and the ticker restarts at once with info text only; this rebuild
			// also uses up one display of each info message.
			alertMsgs = new ArrayList();
			msgData = ConstructDisplayMessage();
		}

		private class Message {
			public String text;
			public int remainingDisplayCount;
			public bool isEnabled;

			public Message(String text, int count) {
				this.text = text;
				this.remainingDisplayCount = count;
				this.isEnabled = true;
			}
		}

		private void ReloadCurrentGraph(Bitmap bitmap)
		{
			if (bitmap != null)
			{
				// Draws the given bitmap over the PictureBox's image.
				Graphics g = Graphics.FromImage(getGraphImage());
				g.DrawImage(bitmap, 0, 0);
				g.Dispose();
			}
		}

		private Image getGraphImage()
		{
			// Allocates at picGraph's current size when none exists or after a resize; the old
			// image is disposed only after the replacement is in place.
			if (currentGraphImage == null || imageResized)
			{
				imageResized = false;
				Image oldImage = picGraph.Image;
				picGraph.Image = currentGraphImage = new Bitmap(picGraph.Width, picGraph.Height);
				if (oldImage != null)
				{
					oldImage.Dispose();
				}
			}

			return currentGraphImage;
		}

		public void LoadBuffers(DataBuffer dlBuffer, DataBuffer ulBuffer)
		{
			this.dlBuffer = dlBuffer;
			this.ulBuffer = ulBuffer;
			if (dlBuffer != null)
			{
				// Only the download buffer's Cleared event is handled; the handler clears both
				// grouped buffers.
				dlBuffer.Cleared += new DataBuffer.ClearedHandler(dlBuffer_Cleared);
			}

			// Grouped buffers are rebuilt from the new raw buffers before the first draw.
			setupVirtualBuffers(ScrollInterval);

			// do actual draw
			redrawGraph(true);
		}

		/**
		* This fn should be called in all cases where new values are added.
		* 
		* DataBuffers do NOT auto advance, so we need to use the ScrollCounter and 
		* a fn to advance the buffers.
		* */
		public void newValues(long dlVal, long ulVal)
		{
			if (DLVirtualBuffer == null || ULVirtualBuffer == null)
			{
				// can't do anything 
				return;
			}

			// Advance the buffers
			if (scrollCounter == ScrollInterval)
			{
				DLVirtualBuffer.next();
				ULVirtualBuffer.next();
				scrollCounter = 1;

				// reposition delimiters - if we advance, we also want the delimiters to advance with us
				if (currentDelimiterOffset <= 0) {
					// Offset wraps from 0 to DelimiterSlotInterval - 1, shifting the divider lines
					// one slot per advance so they scroll with the data.
					currentDelimiterOffset = DelimiterSlotInterval - 1;
				}
				else {
					// Each advance moves the delimiters one slot, matching the data shift.
					currentDelimiterOffset--;
				}
			}
			else
			{
				scrollCounter++;
			}

			// now fill in the spot we just advanced.
			DLVirtualBuffer.incrementCurrent(dlVal);
			ULVirtualBuffer.incrementCurrent(ulVal);

			// handle stopwatch - no data-buffer here, just the current value
			if (runningStopWatch)
			{
				// Stopwatch statistics use each raw sample, so max and min are per sample, not per
				// grouped slot.
				stopWatchDLTotal += dlVal;
				stopWatchULTotal += ulVal;

				if (dlVal > stopWatchDLMax)
				{
					stopWatchDLMax = dlVal;
				}
				if (ulVal > stopWatchULMax)
				{
					stopWatchULMax = ulVal;
				}

				if (dlVal < stopWatchDLMin)
				{
					stopWatchDLMin = dlVal;
				}
				if (ulVal < stopWatchULMin)
				{
					stopWatchULMin = ulVal;
				}
			}
			
			// Every sample triggers a full re-render of the bars.
			redrawGraph(true);
		}

		public bool AutoAdjustScale
		{
			get
			{
				return autoAdjustScale;
			}
			set
			{
				autoAdjustScale = value;
			}
		}

		private long getMaxBufferValue()
		{
			// The larger of the two grouped buffers' MaxValue; with no buffers it returns 0, which
			// DisplayMaxValue raises to 1.
			if (ULVirtualBuffer == null || DLVirtualBuffer == null)
			{
				return 0;
			}
			else if (DLVirtualBuffer.MaxValue <= ULVirtualBuffer.MaxValue)
			{
				return ULVirtualBuffer.MaxValue;
			}
			else
			{
				return DLVirtualBuffer.MaxValue;
			}
		}
		
		public DataBuffer DLBuffer
		{
			get
			{
				return dlBuffer;
			}
		}
		public DataBuffer ULBuffer
		{
			get
			{
				return ulBuffer;
			}
		}
		private DataBuffer DLVirtualBuffer
		{
			get
			{
				return dlVirtualBuffer;
			}
		}
		private DataBuffer ULVirtualBuffer
		{
			get
			{
				return ulVirtualBuffer;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.picGraph = new System.Windows.Forms.PictureBox();
			this.tmrMessage = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// picGraph
			// 
			this.picGraph.BackColor = System.Drawing.SystemColors.ControlLight;
			this.picGraph.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picGraph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picGraph.Location = new System.Drawing.Point(0, 0);
			this.picGraph.Name = "picGraph";
			this.picGraph.Size = new System.Drawing.Size(184, 88);
			this.picGraph.TabIndex = 0;
			this.picGraph.TabStop = false;
			this.picGraph.DoubleClick += new System.EventHandler(picGraph_DoubleClick);
			// 
			// tmrMessage
			// 
			this.tmrMessage.Interval = 30;
			this.tmrMessage.Tick += new System.EventHandler(tmrMessage_Tick);
			// 
			// Graph
			// 
			this.BackColor = System.Drawing.SystemColors.HighlightText;
			this.Controls.Add(this.picGraph);
			this.Name = "Graph";
			this.Size = new System.Drawing.Size(184, 88);
			this.Resize += new System.EventHandler(resize_handler);
			this.Load += new System.EventHandler(this.Graph_Load);
			this.DoubleClick += new System.EventHandler(this.Graph_DoubleClick);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Marks the shown image for reallocation, re-renders at the new size and limits each
		/// grouped buffer's MaxValueRange to Width - 2.
		/// </summary>
		private void resize_handler(object sender, System.EventArgs e)
		{
			try
			{
				imageResized = true;
				redrawGraph(true);
				if (DLVirtualBuffer != null)
				{
					DLVirtualBuffer.MaxValueRange = this.Width - 2;
				}

				if (ULVirtualBuffer != null)
				{
					ULVirtualBuffer.MaxValueRange = this.Width - 2;
				}

				ReloadCurrentGraph(offScreenBmp);
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		private void Graph_Load(object sender, System.EventArgs e)
		{
			try
			{
				// MouseDown is hooked at Load rather than in the constructor.
				picGraph.MouseDown += new MouseEventHandler(picGraph_MouseDown);
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		private void picGraph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Raised with no arguments for any mouse button.
				if (startCapHandler != null)
				{
					startCapHandler();
				}
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		private void picGraph_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// Repaints by copying the last full render again.
				ReloadCurrentGraph(offScreenBmp);
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		// ticker tape timer
		private void tmrMessage_Tick(object sender, EventArgs e)
		{
			try
			{
				// Runs while a ticker or a running stopwatch needs updates and disables itself
				// otherwise; StartStopWatch and ConstructDisplayMessage switch it back on.
				if (msgData.message != null || runningStopWatch)
				{
					if (msgData.message != null) {
						msgData.msgXCoord -= SCROLL_SPEED;
					}
					redrawGraph(false);
				}
				else 
				{
					tmrMessage.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		private void Graph_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				int screenWidth = Screen.PrimaryScreen.Bounds.Width;
				int screenHeight = Screen.PrimaryScreen.Bounds.Height;

				// Within 10 pixels of the bottom, with the readout area hidden, a resize arrow is
				// shown instead of the info pane.
				if (this.AllowResizeArrow && !AppSettings.getSettings().ShowReadoutArea && this.Height - e.Y <= 10)
				{
					Cursor.Current = Cursors.SizeNWSE;
					this.Cursor = Cursors.SizeNWSE;
				}
				else if (ShowInfoPane)
				{
					this.lastMouseX = e.X;
					this.lastMouseY = e.Y;

					Point posn = Control.MousePosition;

					// The pane goes below the cursor near the top of the screen and above it
					// elsewhere, and to its left near the right edge, e.g. on a 1920-wide screen x
					// 1850 becomes 1709.
					if (posn.Y < INFOPANE_HEIGHT)
					{
						posn.Y += INFOPANE_MARGIN;
					}
					else
					{
						posn.Y -= (INFOPANE_HEIGHT + INFOPANE_MARGIN);
					}

					if (posn.X > screenWidth - INFOPANE_WIDTH)
					{
						posn.X -= INFOPANE_WIDTH + INFOPANE_MARGIN;
					}
					else
					{
						posn.X += INFOPANE_MARGIN;
					}

					this.populatePaneInfo(this.getPane(posn), lastMouseX, lastMouseY);
					this.Cursor = Cursors.Cross;
				}
				else
				{
					this.Cursor = Cursors.Default;
				}
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		private void populatePaneInfo(frmInfoPane pane, int mouseX, int mouseY)
		{
			int windowWidth = this.Width;
			// Maps the cursor column to a slot counting back from the newest, e.g. width 184,
			// mouse x 100 and offset 0 give index 82.
			long index = windowWidth - mouseX - 2 + this.InfoPaneOffset;

			if (pane != null && index >= 0 && index < DLVirtualBuffer.size)
			{
				pane.DL = DLVirtualBuffer[index];
				pane.UL = ULVirtualBuffer[index];

				// Dates the slot index times SecondsPerBar back from now, e.g. index 82 at 1
				// second per bar is 82 seconds ago.
				int secondsOffset = (int) (- index * this.SecondsPerBar);
				DateTime date = DateTime.Now.AddSeconds(secondsOffset);
				pane.setDateInfo(date);
			}
		}

		private frmInfoPane getPane(Point posn)
		{
			// Created once per hover; units, opacity and seconds per bar are copied only here, so
			// later property changes reach the next pane, not the current one.
			if (currentInfoPane == null)
			{
				currentInfoPane = new frmInfoPane();
				currentInfoPane.UseUserUnits = this.ShowUserUnitsOnInfoPane;
				currentInfoPane.Opacity = this.InfoPaneTransparency;
				currentInfoPane.SecondsPerBar = this.secondsPerBar;
				frmMain.registerForHeartbeat(new frmMain.HeartBeatHandler(heartBeat));
			}

			currentInfoPane.Location = posn;
			currentInfoPane.Show();

			return currentInfoPane;

		}

		/// <summary>
		/// Used by the heartbeat: places the pane up and to the right of the cursor.
		/// </summary>
		private frmInfoPane getPane()
		{
			Point posn = Control.MousePosition;
			posn.X += INFOPANE_MARGIN;
			posn.Y -= INFOPANE_HEIGHT + INFOPANE_MARGIN;

			return this.getPane(posn);
		}

		private void destroyPane()
		{
			if (currentInfoPane != null)
			{
				currentInfoPane.Close();
				currentInfoPane = null;
				// Closing and unsubscribing means the next hover builds a new pane.
				Helper.mainForm.HeartBeat -= new frmMain.HeartBeatHandler(heartBeat);
			}
		}

		/// <summary>
		/// Refreshes the pane's values even when the mouse is still, or closes it once ShowInfoPane
		/// is turned off.
		/// </summary>
		public void heartBeat()
		{
			if (currentInfoPane != null)
			{
				if (this.ShowInfoPane)
				{
					this.populatePaneInfo(this.getPane(), lastMouseX, lastMouseY);
				}
				else
				{
					destroyPane();
				}
			}
		}

		private void picGraph_MouseLeave(object sender, System.EventArgs e)
		{
			try
			{
				destroyPane();
				// Forwards the PictureBox's mouse events as the control's own so containers
				// receive them.
				this.OnMouseLeave(e);
			}
			catch (Exception ex)
			{
				Helper.ShowErrMsg(ex);
			}
		}

		/// <summary>
		/// Each grouped buffer is rebuilt from its raw buffer and limited to Width - 2 for its
		/// MaxValue search.
		/// </summary>
		private void setupVirtualBuffers(int scrollInterval)
		{
			if (DLBuffer != null)
			{
				dlVirtualBuffer = DataBuffer.transformBuffer(DLBuffer, scrollInterval);
				dlVirtualBuffer.MaxValueRange = this.Width - 2;
			}

			if (ULBuffer != null)
			{
				ulVirtualBuffer = DataBuffer.transformBuffer(ULBuffer, scrollInterval);
				ulVirtualBuffer.MaxValueRange = this.Width - 2;
			}
		}

		public int ScrollInterval 
		{
			get
			{
				return scrollInterval;
			}
			set
			{
				// Acts only on a change; non-positive values become 1, and the counter restarts
				// with fresh grouped buffers.
				if (value != scrollInterval)
				{
					scrollInterval = value;

					if (scrollInterval <= 0)
					{
						scrollInterval = 1;
					}

					scrollCounter = 1;
					setupVirtualBuffers(scrollInterval);
				}
			}
		}

		private void dlBuffer_Cleared()
		{
			this.dlVirtualBuffer.Clear();
			this.ulVirtualBuffer.Clear();
		}

		private void picGraph_MouseEnter(object sender, System.EventArgs e)
		{
			this.OnMouseEnter(e);
		}

		private void picGraph_MouseHover(object sender, EventArgs e)
		{
			this.OnMouseHover(e);
		}

		/// <summary>
		/// Click and double-click handlers only write a trace line to the console.
		/// </summary>
		private void Graph_DoubleClick(object sender, EventArgs e)
		{
			Console.WriteLine("Graph_DoubleClick");
		}

		private void picGraph_DoubleClick(object sender, EventArgs e)
		{
			Console.WriteLine("picGraph_DoubleClick");
		}

		private void picGraph_Click(object sender, EventArgs e)
		{
			Console.WriteLine("picGraph_Click");
		}
	}
}
