using System;
using System.Data;
using System.IO;
using System.Text;
using System.Runtime.Serialization;

namespace BitMeter2
{
	/// <summary>
	/// The traffic history: download and upload totals per second, minute, hour and day. Each tick
	/// adds its bytes to the current slot of every buffer; the buffers move on at each change of
	/// second, minute, hour and day on the clock, so index 0 is always the current period.
	/// </summary>
	[Serializable]
	public class DataHistory
	{
		public const int SECOND_ROLLOVER = 60;	// seconds in a minute
		public const int MINUTE_ROLLOVER = 60;	// minutes in an hour
		public const int HOUR_ROLLOVER = 24;	// hours in a day

		private const int SECONDS_KEPT = 3600;
		private const int MINUTES_KEPT = 1440;
		private const int HOURS_KEPT = 24 * 31;
		private const int DAYS_KEPT = 731;

		private static DataHistory history;
		private static bool shownReadError = false;
		private static bool shownWriteError = false;

		private DataBuffer dlSecondBuffer = new DataBuffer(SECONDS_KEPT);
		private DataBuffer ulSecondBuffer = new DataBuffer(SECONDS_KEPT);
		private DataBuffer dlMinuteBuffer = new DataBuffer(MINUTES_KEPT);
		private DataBuffer ulMinuteBuffer = new DataBuffer(MINUTES_KEPT);
		private DataBuffer dlHourBuffer = new DataBuffer(HOURS_KEPT);
		private DataBuffer ulHourBuffer = new DataBuffer(HOURS_KEPT);
		private DataBuffer dlDayBuffer = new DataBuffer(DAYS_KEPT);
		private DataBuffer ulDayBuffer = new DataBuffer(DAYS_KEPT);
		private DateTime creationDate;
		private DateTime lastUpdate;	// the second that index 0 of the buffers stands for
		[NonSerialized] private int secondsSinceLastHistorySave;

		private DataHistory(DateTime now)
		{
			creationDate = now;
			lastUpdate = now;
		}

		public static DataHistory getHistory()
		{
			return getHistory(false);
		}

		/// <summary>
		/// Loaded from the history file (or its automatic backup) on first use, or read again when
		/// reload is set (after a restore). The buffers are then wound on by the time the program
		/// was not running.
		/// </summary>
		public static DataHistory getHistory(bool reload)
		{
			if (history == null || reload)
			{
				DataHistory loaded = getHistoryFromFile(Helper.HistoryFile);
				if (loaded == null) loaded = getHistoryFromFile(Helper.HistoryFileBackup);
				if (loaded == null) loaded = (reload && history != null) ? history : new DataHistory(Helper.getCurrentTime());
				loaded.WindOn(Helper.getCurrentTime());
				history = loaded;
			}
			return history;
		}

		private static DataHistory getHistoryFromFile(string filePath)
		{
			DataHistory result = null;
			Stream fileStream = null;
			try
			{
				if (File.Exists(filePath))
				{
					fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
					result = (DataHistory)serializer().ReadObject(fileStream);
				}
			}
			catch (UnauthorizedAccessException)
			{
				Helper.showAccessExceptionMsg(filePath);
			}
			catch (Exception e)
			{
				if (!shownReadError)
				{
					shownReadError = true;
					Helper.logErrorDetails("Unable to read the history file '" + filePath + "': " + e.Message, false);
				}
			}
			finally
			{
				if (fileStream != null) fileStream.Close();
			}
			return result;
		}

		/// <summary>
		/// Written as XML through each DataBuffer's own GetObjectData, which stores its slots as a
		/// long[].
		/// </summary>
		private static DataContractSerializer serializer()
		{
			return new DataContractSerializer(typeof(DataHistory), new Type[] { typeof(long[]) });
		}

		public static void SaveHistory()
		{
			DataHistory h = getHistory();
			h.secondsSinceLastHistorySave = 0;
			try
			{
				Helper.ensureFolderExistsForFile(Helper.HistoryFile);
				using (Stream fileStream = new FileStream(Helper.HistoryFile, FileMode.Create, FileAccess.Write, FileShare.None))
				{
					serializer().WriteObject(fileStream, h);
				}
				shownWriteError = false;
				if (AppSettings.getSettings().BackupType == AppSettings.BackupTypeOptions.Auto)
				{
					Helper.doBackups(Helper.DataFileFlags.History);
				}
			}
			catch (UnauthorizedAccessException)
			{
				Helper.showAccessExceptionMsg(Helper.HistoryFile);
			}
			catch (Exception e)
			{
				if (!shownWriteError)
				{
					shownWriteError = true;
					Helper.logErrorDetails("Unable to save the history file '" + Helper.HistoryFile + "': " + e.Message, false);
				}
			}
		}

		public void NewData(long dl, long ul)
		{
			NewData(dl, ul, Helper.getCurrentTime());
		}

		/// <summary>
		/// Adds one tick's bytes at the given time, first moving the buffers on to that time.
		/// </summary>
		public void NewData(long dl, long ul, DateTime now)
		{
			WindOn(now);
			dlSecondBuffer.incrementCurrent(dl);
			ulSecondBuffer.incrementCurrent(ul);
			dlMinuteBuffer.incrementCurrent(dl);
			ulMinuteBuffer.incrementCurrent(ul);
			dlHourBuffer.incrementCurrent(dl);
			ulHourBuffer.incrementCurrent(ul);
			dlDayBuffer.incrementCurrent(dl);
			ulDayBuffer.incrementCurrent(ul);
		}

		/// <summary>
		/// Moves each pair of buffers on by the number of seconds, minutes, hours and days that
		/// have begun since the last update. A clock set back leaves the buffers where they are.
		/// </summary>
		public void WindOn(DateTime now)
		{
			if (now <= lastUpdate) return;
			windPair(dlSecondBuffer, ulSecondBuffer, now.Ticks / TimeSpan.TicksPerSecond - lastUpdate.Ticks / TimeSpan.TicksPerSecond);
			windPair(dlMinuteBuffer, ulMinuteBuffer, now.Ticks / TimeSpan.TicksPerMinute - lastUpdate.Ticks / TimeSpan.TicksPerMinute);
			windPair(dlHourBuffer, ulHourBuffer, now.Ticks / TimeSpan.TicksPerHour - lastUpdate.Ticks / TimeSpan.TicksPerHour);
			windPair(dlDayBuffer, ulDayBuffer, now.Ticks / TimeSpan.TicksPerDay - lastUpdate.Ticks / TimeSpan.TicksPerDay);
			lastUpdate = now;
		}

		private static void windPair(DataBuffer dl, DataBuffer ul, long count)
		{
			if (count > 0)
			{
				dl.WindOn(count);
				ul.WindOn(count);
			}
		}

		/// <summary>
		/// Empties every buffer and starts the history again from now.
		/// </summary>
		public void Reset()
		{
			dlSecondBuffer.Clear(); ulSecondBuffer.Clear();
			dlMinuteBuffer.Clear(); ulMinuteBuffer.Clear();
			dlHourBuffer.Clear(); ulHourBuffer.Clear();
			dlDayBuffer.Clear(); ulDayBuffer.Clear();
			creationDate = lastUpdate = Helper.getCurrentTime();
		}

		/// <summary>
		/// Tables "Hours", "Days" and "Months" (the day buffers summed per calendar month), each
		/// row a period since the history began with its download, upload and total, newest first.
		/// </summary>
		public DataSet createDataSet()
		{
			DataSet ds = new DataSet("History");
			DateTime hour = new DateTime(lastUpdate.Year, lastUpdate.Month, lastUpdate.Day, lastUpdate.Hour, 0, 0);
			DataTable hours = addTable(ds, "Hours");
			for (int i = 0; i < HOURS_KEPT && hour.AddHours(1 - i) > creationDate; i++)
			{
				hours.Rows.Add(hour.AddHours(-i), dlHourBuffer[i], ulHourBuffer[i], dlHourBuffer[i] + ulHourBuffer[i]);
			}
			DataTable days = addTable(ds, "Days");
			DataTable months = addTable(ds, "Months");
			DataRow month = null;
			for (int i = 0; i < DAYS_KEPT && lastUpdate.Date.AddDays(1 - i) > creationDate; i++)
			{
				DateTime day = lastUpdate.Date.AddDays(-i);
				days.Rows.Add(day, dlDayBuffer[i], ulDayBuffer[i], dlDayBuffer[i] + ulDayBuffer[i]);
				DateTime monthStart = new DateTime(day.Year, day.Month, 1);
				if (month == null || (DateTime)month[0] != monthStart)
				{
					month = months.Rows.Add(monthStart, 0L, 0L, 0L);
				}
				for (int c = 1; c < 4; c++) month[c] = (long)month[c] + (long)days.Rows[i][c];
			}
			return ds;
		}

		private static DataTable addTable(DataSet ds, string name)
		{
			DataTable table = ds.Tables.Add(name);
			table.Columns.Add("Period", typeof(DateTime));
			table.Columns.Add("Download", typeof(long));
			table.Columns.Add("Upload", typeof(long));
			table.Columns.Add("Total", typeof(long));
			return table;
		}

		/// <summary>
		/// Today's, this month's and all the history's download and upload totals, as an HTML table
		/// for the web page.
		/// </summary>
		public string createSummaryText()
		{
			DataSet ds = createDataSet();
			DataTable days = ds.Tables["Days"], months = ds.Tables["Months"];
			long dlAll = 0, ulAll = 0;
			foreach (DataRow row in months.Rows)
			{
				dlAll += (long)row[1];
				ulAll += (long)row[2];
			}
			StringBuilder sb = new StringBuilder("<table><tr><th></th><th>" + Helper.getString("main.download") + "</th><th>" + Helper.getString("main.upload") + "</th></tr>");
			summaryRow(sb, Helper.getString("datahistory.today"), (long)days.Rows[0][1], (long)days.Rows[0][2]);
			summaryRow(sb, Helper.getString("datahistory.thismonth"), (long)months.Rows[0][1], (long)months.Rows[0][2]);
			summaryRow(sb, Helper.getString("datahistory.total", creationDate.ToString("dd/MM/yyyy")), dlAll, ulAll);
			return sb.Append("</table>").ToString();
		}

		private static void summaryRow(StringBuilder sb, string label, long dl, long ul)
		{
			sb.Append("<tr><td>" + label + "</td><td>" + Helper.getFriendlyAmount(dl, 2) + "</td><td>" + Helper.getFriendlyAmount(ul, 2) + "</td></tr>");
		}

		public DataBuffer DLSecondBuffer { get { return dlSecondBuffer; } }
		public DataBuffer ULSecondBuffer { get { return ulSecondBuffer; } }
		public DataBuffer DLMinuteBuffer { get { return dlMinuteBuffer; } }
		public DataBuffer ULMinuteBuffer { get { return ulMinuteBuffer; } }
		public DataBuffer DLHourBuffer { get { return dlHourBuffer; } }
		public DataBuffer ULHourBuffer { get { return ulHourBuffer; } }
		public DataBuffer DLDayBuffer { get { return dlDayBuffer; } }
		public DataBuffer ULDayBuffer { get { return ulDayBuffer; } }
		public DateTime CreationDate { get { return creationDate; } }

		public int SecondsSinceLastHistorySave
		{
			get { return secondsSinceLastHistorySave; }
			set { secondsSinceLastHistorySave = value; }
		}
	}
}
