using System;

using System.Collections;

using System.Windows.Forms;

namespace BitMeter2 {
	[Serializable]public class SpeedAlert : Alert {

		private SpeedAlertType alertType; // (SpeedAlertType) either more than or less than
		private long volume; // (long) the amount of data that needs to be less than or more than in the specified period
		private long interval; // (long) the period of time in which the threshold volume is checked
		private Queue dataHistory; // (Queue) records of the bytes transferred in each period
		private long totalInHistory; // (long) the total number of bytes transferred over the data set period
		private long totalThisPeriod; // (long) the total number of bytes transferred so far in the slot
		private DateTime lastWriteToHistory; // (DateTime) record of time when we last added a slot
		/// <summary>
		/// Below 3600 seconds each slot holds one NewData call. From 3600 up, each slot holds about
		/// a minute.
		/// </summary>
		private bool checkEverySecond; // (bool) if true, each slot holds 1 second. If we want intervals of 1 hour or more, then we go to minute-long slots
		private long dataHistoryCapacity; // (long) how many slots we expect to have to capture intervals properly


		/**
		 * @param direction (AlertDirection) either download or upload
		 * @param soundPath (string) path to sound to play
		 * @param showMessage (bool) flag to handle whether we show a message
		 * @param type (SpeedAlertType) the type (direction) of the volume gauge - either more than or less than
		 * @param volumeInBytes (long) the volume of data to gauge, in bytes
		 * @param intervalInSeconds (long) the period over which the volume is gauged, in seconds
		 */
		public SpeedAlert(AlertDirection direction, string soundPath, bool showMessage, SpeedAlertType type, long volumeInBytes, long intervalInSeconds) : base(direction, soundPath, showMessage) {
			// Must exist before Interval is set, because the Interval setter clears this queue.
			dataHistory = new Queue();
			this.AlertType = type;
			this.Volume = volumeInBytes;
			// the interval setter validates the value
			this.Interval = intervalInSeconds;
		}


		/**
		 * @constructor SpeedAlert() no parameters, keeps default values specified below
		 */
		public SpeedAlert() : this(AlertDirection.DL, "res:1", true, SpeedAlertType.LessThan, 10 * 1024, 60) {
		}


		/**
		 *
		 * @return (SpeedAlertType)
		 */
		public SpeedAlertType AlertType
		{
			get
			{
				return alertType;
			}
			set
			{
				this.alertType = value;
			}
		}

		/**
		 *
		 * @return (long)
		 */
		public long Volume
		{
			get
			{
				return volume;
			}
			set
			{
				// Zero is accepted; negative volumes are rejected.
				if (value < 0)
					throw new Exception("Invalid volume: "+value);
				this.volume = value;
			}
		}

		/**
		 *
		 * @return (long)
		 */
		public long Interval
		{
			get
			{
				return interval;
			}
			set
			{
				// ensure a real interval
				if (value < 1) 
					throw new Exception("invalid interval: "+value);
				// if we're changing intervals, reset the current stats
				if (value != this.interval) {
					// Old slots have a different length or count from the new interval, so partial
					// data is discarded.
					this.dataHistory.Clear();
					this.totalInHistory = 0;
					this.totalThisPeriod = 0;
				}

				this.interval = value;

				// if you want anything less than 1 hour, go by seconds; this is so we don't store 3600+ counters in memory...
				checkEverySecond = this.interval < 3600;
				
				// capacity yields 1 minute of history doing it this way if hourly
				dataHistoryCapacity = (checkEverySecond) ? this.interval : this.interval / 60;
			}
		}


		public override string TriggeredMsg
		{
			get
			{
				string volStr = Helper.getFriendlyAmount((float)this.Volume, 2);
				string notification;
				string intervalStr = Helper.getFriendlyTime(this.Interval);

				if (AlertType == SpeedAlertType.MoreThan)
				{
					if (Direction == AlertDirection.DL)
					{
						notification = Helper.getString("speedalert.morethandl", volStr, intervalStr);
					}
					else
					{
						notification = Helper.getString("speedalert.morethanul", volStr, intervalStr);
					}
				}
				else
				{
					if (Direction == AlertDirection.DL)
					{
						notification = Helper.getString("speedalert.lessthandl", volStr, intervalStr);
					}
					else
					{
						notification = Helper.getString("speedalert.lessthanul", volStr, intervalStr);
					}
				}
				return notification;
			}
		}

		public override string ShortDescription
		{
			get
			{
				return ((this.AlertType == SpeedAlertType.MoreThan) ? ">" : "<")
					+ " " + Helper.getFriendlyAmount((float)Volume, 2)
					+ " " + ((Direction == AlertDirection.DL)
					? Helper.getString("main.download.abbrev")
					: Helper.getString("main.upload.abbrev"));
			}
		}
		public override string Description
		{
			get
			{
				string notification;
				String volStr = Helper.getFriendlyAmount((float)Volume, 2);
				String intervalStr = Helper.getFriendlyTime(Interval);
				if (AlertType == SpeedAlertType.MoreThan)
				{
					if (Direction == AlertDirection.DL)
					{
						notification = Helper.getString("speedalert.whenmorethandl", volStr, intervalStr);
					}
					else
					{
						notification = Helper.getString("speedalert.whenmorethanul", volStr, intervalStr);
					}
				}
				else
				{
					if (Direction == AlertDirection.DL)
					{
						notification = Helper.getString("speedalert.whenlessthandl", volStr, intervalStr);
					}
					else
					{
						notification = Helper.getString("speedalert.whenlessthanul", volStr, intervalStr);
					}
				}			
				return notification;
			}
		}

		protected override void ResetData()
		{
			// Also restarts the minute timer, so the first minute slot is a full minute after
			// reset.
			this.dataHistory.Clear();
			this.totalInHistory = 0;
			this.totalThisPeriod = 0;
			this.lastWriteToHistory = Helper.getCurrentTime();
		}

		/**
		 * using this alert's current state, apply the new data from a 1-second poll on the adapter(s) to this alert
		 * @param downloadValue (long) the value of download from the last iteration
		 * @param uploadValue (long) the value of upload from the last iteration
		 */
		public override void NewData(long downloadValue, long uploadValue) {
			// A disabled alert neither accumulates nor ages its window, so its data is stale when
			// it is enabled again.
			if (Status == AlertStatus.Enabled) {
				long downloadOrUploadValue = (this.Direction == AlertDirection.DL) ? downloadValue : uploadValue;
				this.totalThisPeriod += downloadOrUploadValue;

				// see if enough time has passed to make another entry in the history
				if (checkEverySecond || (Helper.getCurrentTime() - this.lastWriteToHistory).TotalMinutes >= 1) {
					this.lastWriteToHistory = Helper.getCurrentTime();
					// have to make room in the history if it's too long
					if (this.dataHistory.Count >= this.dataHistoryCapacity) {
						// so, remove the first element
						this.totalInHistory -= (long)this.dataHistory.Dequeue();
					}
					// now, add this period to the history (and to the running total)
					this.dataHistory.Enqueue(this.totalThisPeriod);
					this.totalInHistory += this.totalThisPeriod;
					// reset the current total
					this.totalThisPeriod = 0;
					// after any update, see if the sound is supposed to play
					this.checkForTrigger();
				}			
			}
		}

		/**
		 * for debug access
		 */
		public String CurrentTotal {
			get {return Helper.getFriendlyAmount((float)this.totalInHistory, 0);}
		}

		/**
		 * for debug access
		 */
		public String Age {
			// Counts slots as seconds, so in minute mode this understates the real age.
			get {return Helper.getFriendlyTime(this.dataHistory.Count);}
		}

		/**
		 * See if the given settings are met for triggering this alert
		 */
		private void checkForTrigger() {
			// test trigger conditions
			if (this.AlertType == SpeedAlertType.LessThan && this.dataHistory.Count >= this.dataHistoryCapacity)
			{
				// did we dip below our minimum volume?
				if (this.totalInHistory < this.Volume)
				{
					// trigger all associated alerts!
					this.TriggerAlert(false);
				}
			} 
			else if (this.AlertType == SpeedAlertType.MoreThan) {
				// did we go above our volume?
				if (this.totalInHistory > this.Volume) {
					// trigger all associated alerts!
					this.TriggerAlert(false);
				}
			}
		}

		/**
		 * The universal way to specify "lessthan" versus "morethan" for speed alerts.
		 */
		public enum SpeedAlertType {
			MoreThan = 1,
			LessThan = 2
		}
	}
}
