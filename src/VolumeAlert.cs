using System;


using System.Windows.Forms;

namespace BitMeter2 {
	[Serializable]public class VolumeAlert : Alert {
		private long targetVolume;
		private long currentVolume;


		/**
		 * @param direction (AlertDirection) either download or upload
		 * @param soundPath (string) path to sound to play
		 * @param showMessage (bool) flag to handle whether we show a message
		 * @param targetVolume (long) the data we need to transfer before the alert goes off
		 */
		public VolumeAlert(AlertDirection direction, string soundPath, bool showMessage, long targetVolume) : base(direction, soundPath, showMessage) {
			// The target must be positive. The TargetVolume setter does not repeat this check.
			if (targetVolume <= 0)
				throw new Exception("Invalid volume: "+targetVolume);
			this.StartDate = Helper.getCurrentTime();
			this.targetVolume = targetVolume;
			currentVolume = 0;
		}


		/**
		 * @constructor VolumeAlert() no parameters, keeps default values specified below
		 */
		public VolumeAlert() : this(AlertDirection.DL, "res:1", true, 1024 * 1024 * 1024) {
		}


		/**
		 *
		 * @return (long)
		 */
		public long TargetVolume
		{
			get
			{
				return targetVolume;
			}
			set
			{
				targetVolume = value;
			}
		}

		/**
		 *
		 * @return (long)
		 */
		public long CurrentVolume
		{
			get
			{
				return currentVolume;
			}
			set
			{
				// Updates are dropped while the alert is not enabled, so a disabled period adds
				// nothing to the count.
				if (Status == AlertStatus.Enabled) {
					currentVolume = value;
					// Fires at or above the target. It fires again on every later update until
					// ResetData sets the count back to 0.
					if (this.currentVolume >= this.TargetVolume) {
						this.TriggerAlert(false);
					}
				}
			}
		}

		public override string TriggeredMsg
		{
			get
			{
				string volStr = Helper.getFriendlyAmount((float)this.TargetVolume, 2);
				string notification;
				if(Direction == AlertDirection.DL) {
					notification = Helper.getString("volalert.hasdl", volStr);
				} else {
					notification = Helper.getString("volalert.hasul", volStr);
				}
				return notification;
			}
		}

		public override string ShortDescription
		{
			get
			{
				return Helper.getFriendlyAmount((float)this.TargetVolume, 2) + " " + ((Direction == AlertDirection.DL) ? Helper.getString("main.download.abbrev") : Helper.getString("main.upload.abbrev"));
			}
		}
		public override string Description
		{
			get
			{
				string notification;
				String volStr = Helper.getFriendlyAmount((float)this.TargetVolume, 2);
				if (Direction == AlertDirection.DL)
				{
					notification = Helper.getString("volalert.whenhasdl", volStr, this.getNotificationDescription());
				}
				else
				{
					notification = Helper.getString("volalert.whenhasul", volStr, this.getNotificationDescription());
				}
				return notification;
			}
		}

		protected override void ResetData()
		{
			this.currentVolume = 0;
		}

		/**
		 * using this alert's current state, apply the new data from a 1-second poll on the adapter(s) to this alert
		 * @param downloadValue (long) the value of download from the last iteration
		 * @param uploadValue (long) the value of upload from the last iteration
		 */
		public override void NewData(long downloadValue, long uploadValue) {
			if (Direction == AlertDirection.DL) {
				// Goes through the CurrentVolume setter so the enabled check and trigger test run
				// on every poll.
				this.CurrentVolume += downloadValue;
			} else {
				this.CurrentVolume += uploadValue;
			}
		}
	}
}
