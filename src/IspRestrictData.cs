/*
 * Holds the ISP allowance settings: active flag, period start day, limit in GB, download-only
 * flag, alert flag and alert percentage. Every setter raises DataChanged with this object, but
 * only when the assigned value differs from the stored one. The copy constructor writes the fields
 * directly, so copying never fires the event and the copy starts with no subscribers.
 */
using System;

namespace BitMeter2 {
	[Serializable]
	public class IspRestrictData {
		public delegate void DataChangedHandler(IspRestrictData newData);
		public event DataChangedHandler DataChanged;

		private bool isActive;
		private int dayOfMonth;
		private decimal gbLimit;
		private bool isDLOnly;
		private bool doAlert;
		private int alertPercentage;

		/// <summary>
		/// Defaults: inactive, day 1, a 20 GB limit, both directions, and alerting on at 90
		/// percent.
		/// </summary>
		public IspRestrictData() {
			this.isActive = false;
			this.dayOfMonth = 1;
			this.gbLimit = 20;
			this.isDLOnly = false;
			this.doAlert = true;
			this.alertPercentage = 90;
		}

		public IspRestrictData(IspRestrictData data) {
			this.isActive = data.IsActive;
			this.dayOfMonth = data.DayOfMonth;
			this.gbLimit = data.GbLimit;
			this.isDLOnly = data.IsDLOnly;
			this.doAlert = data.DoAlert;
			this.alertPercentage = data.AlertPercentage;
		}

		public bool IsActive {
			get { return isActive; }
			set {
				// Assigning the current value is a no-op, so listeners see no redundant change
				// events; the other setters follow the same rule.
				if (this.isActive != value) {
					this.isActive = value;
					OnDataChanged();
				}
			}
		}

		public int DayOfMonth {
			get { return dayOfMonth; }
			set {
				if (this.dayOfMonth != value) {
					this.dayOfMonth = value;
					OnDataChanged();
				}
			}
		}

		public decimal GbLimit {
			get { return gbLimit; }
			set {
				if (this.gbLimit != value) {
					this.gbLimit = value;
					OnDataChanged();
				}
			}
		}

		public bool IsDLOnly {
			get { return isDLOnly; }
			set {
				if (this.isDLOnly != value) {
					this.isDLOnly = value;
					OnDataChanged();
				}
			}
		}

		public bool DoAlert {
			get { return doAlert; }
			set {
				if (this.doAlert != value) {
					this.doAlert = value;
					OnDataChanged();
				}
			}
		}

		public int AlertPercentage {
			get { return alertPercentage; }
			set {
				if (this.alertPercentage != value) {
					this.alertPercentage = value;
					OnDataChanged();
				}
			}
		}

		/// <summary>
		/// Public so callers can raise the event without changing a value; it does nothing when
		/// there are no subscribers.
		/// </summary>
		public void OnDataChanged() {
			if (DataChanged != null)
				DataChanged(this);
		}
	}

}
