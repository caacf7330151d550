/*
 * Tracks a running byte count for one direction against a target volume, within a monthly period
 * that restarts on a configured day. NewData adds each sample through the CurrentVolume setter.
 * That setter only accumulates while the inherited Status is Enabled or Triggered. Once the total
 * reaches the target, it clears DoAlert on the ISP settings (if present) and calls
 * TriggerAlert(false). Setting DayOfMonth recomputes nextPeriodStart; NewData rolls it forward and
 * calls Reset when the current time reaches it.
 */
using System;
using System.Linq;
using System.Text;

namespace BitMeter2 {
	[Serializable]
	public class ISPAlert : Alert {
		private long targetVolume;
		private long currentVolume;
		private int dayOfMonth;
		private DateTime nextPeriodStart;

		public ISPAlert(AlertDirection direction, string soundPath, bool showMessage, long targetVolume, int dayOfMonth)
		: base(direction, soundPath, showMessage) {
			// A zero or negative target throws, so every constructed alert starts with a positive
			// target; the TargetVolume setter does not repeat this check.
			if (targetVolume <= 0)
				throw new Exception("Invalid volume: "+targetVolume);
			this.StartDate = Helper.getCurrentTime();
			this.targetVolume = targetVolume;
			this.currentVolume = 0;
			// Assigned through the property rather than the field so that nextPeriodStart is
			// computed as well.
			this.DayOfMonth = dayOfMonth;
		}

		public ISPAlert(AlertDirection direction, long targetVolume, long currentVolume, int dayOfMonth)
			: this(direction, "res:1", true, targetVolume, dayOfMonth) {
				// Goes through the property, so the starting volume is stored only if Status is
				// Enabled or Triggered at this point, and a value at or above the target triggers
				// at once.
				CurrentVolume = currentVolume;
		}


		/// <summary>
		/// Defaults: downloads only, sound "res:1", message shown, a target of
		/// Helper.BYTES_PER_GIGABYTE, and a period starting on day 1.
		/// </summary>
		public ISPAlert()
			: this(AlertDirection.DL, "res:1", true, Helper.BYTES_PER_GIGABYTE, 1) {
				// Everything is set by the main constructor call
		}

		public long TargetVolume {
			get {
				return targetVolume;
			}

			set {
				this.targetVolume = value;
			}
		}

		public int DayOfMonth {
			get {
				
				return dayOfMonth;
			}

			set {
				this.dayOfMonth = value;
				nextPeriodStart = Helper.CalcNextPeriodStart(value);
			}
		}

		public long CurrentVolume {
			get {
				return currentVolume;
			}

			set {
				// Writes are ignored otherwise, including the += in NewData, so no usage is
				// counted while the alert is in any other status.
				if (this.Status == AlertStatus.Enabled || this.Status == AlertStatus.Triggered) {
					this.currentVolume = value;

					// Make sure we didn't get disabled
					if (currentVolume >= this.TargetVolume) {
						IspRestrictData currSettings = AppSettings.getSettings().IspRestriction;
						if (currSettings != null)
							currSettings.DoAlert = false;
						TriggerAlert(false);
					} // End if we need to trigger an alert
				} // End if enabled
			}
		}

		override public string TriggeredMsg {
			get {
				return "You have now used "+AppSettings.getSettings().IspRestriction.AlertPercentage+"% of your ISPs monthly allowance";
			}
		}

		override public string ShortDescription {
			get {
				return "ISP Limit";
			}
		}

		override public string Description {
			get {
				StringBuilder sb = new StringBuilder();

				// Add volume
				string amount = Helper.getFriendlyAmount(TargetVolume, 2);
				sb.Append("ISP Limit. When "+amount+" ");

				// Is/Are
				sb.Append(Helper.isSingleUnit(amount)?"has":"have");

				// Add target broadcast
				sb.Append(" been "+getDirDescription(this.Direction, false)+", ");

				// Add notification properties
				sb.Append(getNotificationDescription());

				// Finish off
				return sb.ToString();

			}
		}

		private string getDirDescription(AlertDirection direction, bool shortDesc) {
			string dirText = "";
			if (direction == AlertDirection.DL)
				dirText = shortDesc?"dl":"downloaded";
			else if (direction == AlertDirection.UL)
				dirText = shortDesc?"ul":"uploaded";
			else if (direction == AlertDirection.Both)
				dirText = shortDesc?"ul+dl":"transferred";

			// A direction outside DL, UL and Both yields an empty string.
			return dirText;
		}

		override protected void ResetData() {
			currentVolume = 0;
		}

		override public void NewData(long downloadValue, long uploadValue) {
			// First check if it's time to reset
			if (DateTime.Now >= nextPeriodStart) {
				nextPeriodStart = Helper.CalcNextPeriodStart(DayOfMonth);
				Reset();
			}

			// Add or subtract
			if (Direction == AlertDirection.DL) {
				CurrentVolume += downloadValue;
			} else if (Direction == AlertDirection.Both) {
				CurrentVolume += uploadValue+downloadValue;
			} else {
				// Any direction other than DL or Both counts uploads only.
				CurrentVolume += uploadValue;
			}
		}
	}
}
