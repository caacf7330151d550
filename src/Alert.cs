/*
 * Defines the serializable base for traffic alerts: notification settings, a status lifecycle, and
 * static code that loads, caches and saves the shared alert list with binary serialization.
 * Subclasses describe themselves, take traffic through NewData and clear their own counters in
 * ResetData, which Reset calls before re-enabling. getAlerts loads the static list once, from the
 * main file, then the backup, else a new empty list. saveAlerts writes that same cached list back
 * and may run backups, and getISPAlert searches it.
 */
namespace BitMeter2 {
  using System;
  using System.Collections;
  using System.IO;
  using System.Runtime.Serialization.Formatters.Binary;
  using System.Runtime.Serialization;

  [Serializable]
  public abstract class Alert {

    /// <summary>
    /// Enable moves New or Disabled to Enabled, and Disable moves Enabled to Disabled. TriggerAlert
    /// sets Triggered unless testing, and only Reset leaves Triggered, always going to Enabled.
    /// </summary>
    public enum AlertStatus {
      New, Disabled, Enabled, Triggered
    }

    public enum AlertDirection {
      /// <summary>
      /// Values are bit flags: Both is 3, which is DL (1) ORed with UL (2).
      /// </summary>
      DL = 1, UL = 2, Both = 3
    };

    /// <summary>
    /// A sound path starting with this prefix names a built-in sound by number, such as "res:2";
    /// any other path is a sound file.
    /// </summary>
    public const string RESOURCE_PREFIX = "res:";

    private AlertDirection direction;
    private bool showMessage;
    private string soundPath;
    /// <summary>
    /// playSound and soundInResFile are derived only in the SoundPath setter, so always assign
    /// through that property.
    /// </summary>
    private bool playSound;
    private bool soundInResFile;
    private AlertStatus status;
    private DateTime startDate;

    public abstract string Description {
      get;
    }

    public abstract string ShortDescription {
      get;
    }

    public abstract string TriggeredMsg {
      get;
    }

    protected abstract void ResetData();

    public abstract void NewData(long downloadValue, long uploadValue);

    /// <summary>
    /// Throws only when soundPath is null and showMessage is false. The status stays New until
    /// Enable is called, and StartDate is stamped at creation.
    /// </summary>
    public Alert(AlertDirection direction, string soundPath, bool showMessage) {
      if (soundPath == null && !showMessage) {
        throw new Exception("Must specify either a sound or message flag");
      }
      Direction = direction;
      SoundPath = soundPath;
      ShowMessage = showMessage;
      StartDate = Helper.getCurrentTime();
      status = AlertStatus.New;
    }

    /// <summary>
    /// With a sound and a message this yields "play a sound and show a message"; with only a
    /// message, "show a message"; with neither, "".
    /// </summary>
    protected string getNotificationDescription() {
      string description = "";
      if (SoundPath != null) {
        description = "play a sound";
      }
      if (ShowMessage) {
        description += (description.Length > 0 ? " and " : "") + "show a message";
      }
      return description;
    }

    public DateTime StartDate {
      get {
        return startDate;
      }
      set {
        startDate = value;
      }
    }

    public AlertStatus Status {
      get {
        return status;
      }
    }

    public void Enable() {
      if (Status == AlertStatus.Disabled || Status == AlertStatus.New) {
        status = AlertStatus.Enabled;
      }
    }

    public void Disable() {
      if (Status == AlertStatus.Enabled) {
        status = AlertStatus.Disabled;
      }
    }

    /// <summary>
    /// The subclass data is cleared first. The status then becomes Enabled even if the alert was
    /// Disabled, and the timing window restarts from now.
    /// </summary>
    public void Reset() {
      ResetData();
      status = AlertStatus.Enabled;
      StartDate = Helper.getCurrentTime();
    }

    public AlertDirection Direction {
      get { return direction; }
      set { direction = value; }
    }

    public bool ShowMessage {
      get { return showMessage; }
      set { showMessage = value; }
    }

    public string SoundPath {
      get { return soundPath; }
      set {
        // An empty string is stored as null, so "" and null both mean no sound; soundInResFile
        // keeps its old value when there is no sound.
        if (value != null && value.Length == 0) {
          value = null;
        }
        playSound = value != null;
        if (playSound) {
          soundInResFile = value.StartsWith(RESOURCE_PREFIX);
        }
        soundPath = value;
      }
    }

    /// <summary>
    /// A test leaves the status unchanged but still passes the alert to Helper.TriggerAlert.
    /// </summary>
    public void TriggerAlert (bool justTesting) {
      if (!justTesting) {
        status = AlertStatus.Triggered;
      }
      Helper.TriggerAlert(this);
    }

    /// <summary>
    /// Cache shared by all callers; it stays null until the first getAlerts call.
    /// </summary>
    private static IList alerts = null;
    private static bool shownSaveAlertsErrMsg = false;

    /// <summary>
    /// A forced restore reads the manual backup and keeps the in-memory list if that read yields
    /// null. Otherwise the list is loaded only once, and later calls return the same object, so
    /// changes callers make to it are what saveAlerts writes.
    /// </summary>
    public static IList getAlerts(bool forceRestoreFromBackup) {
      if (forceRestoreFromBackup) {
        IList currAlerts = alerts; // save current alert list in memory
        alerts = getAlertsFromFile(Helper.AlertsFileBackupManual);
        if (alerts == null) alerts = currAlerts;
      } else if (alerts == null) {
        alerts = getAlertsFromFile(Helper.AlertsFile);
        if (alerts == null) {
          alerts = getAlertsFromFile(Helper.AlertsFileBackup); // try backup file
          if (alerts == null) {
            alerts = new ArrayList();
          }
        }
      }
      return alerts;
    }

    public static IList getAlerts() {
      return getAlerts(false);
    }

    private static bool shownReadError = false;

    /// <summary>
    /// Returns null if the file is missing or unreadable. Access errors are reported each time, and
    /// other errors at most once per process and only when no backups exist. The stream is closed
    /// in finally even after a failed read.
    /// </summary>
    private static IList getAlertsFromFile(string filePath) {
      IList result = null;
      Stream fileStream = null;
      try {
        if (System.IO.File.Exists(filePath)) {
          IFormatter formatter = new BinaryFormatter();
          fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
          result = (ArrayList) formatter.Deserialize(fileStream);
        }
      } catch (UnauthorizedAccessException) {
        Helper.showAccessExceptionMsg(filePath);
      } catch (Exception ex) {
        if (!shownReadError && !Helper.gotBackups(Helper.DataFileFlags.Alerts)) {
          shownReadError = true;
          string msg = "There was a problem retrieving your saved Alerts.\r\nBitmeter was " +
            "unable to read or interpret data from the file '" + filePath + "'. No backup available - alerts will be lost.";
          Helper.ShowErrMsg(msg, ex);
        }
      } finally {
        if (fileStream != null) {
          fileStream.Close();
        }
      }
      return result;
    }

    /// <summary>
    /// FileMode.Create truncates any existing file. A success clears the error flag, so a later
    /// failure is reported again. Backups run only when the backup setting is Auto.
    /// </summary>
    public static void saveAlerts() {
      try {
        Helper.ensureFolderExistsForFile(Helper.AlertsFile);
        IFormatter formatter = new BinaryFormatter();
        using (Stream outputStream = new FileStream(Helper.AlertsFile, FileMode.Create, FileAccess.Write, FileShare.None)) {
          formatter.Serialize(outputStream, alerts);
        }
        shownSaveAlertsErrMsg = false;
        if (AppSettings.getSettings().BackupType == AppSettings.BackupTypeOptions.Auto)
          Helper.doBackups(Helper.DataFileFlags.Alerts);
      } catch (UnauthorizedAccessException) {
        Helper.showAccessExceptionMsg(Helper.AlertsFile);
      } catch (Exception ex) {
        if (!shownSaveAlertsErrMsg) {
          shownSaveAlertsErrMsg = true;
          Helper.ShowErrMsg("There was a problem saving your Alert settings.\r\n" +
            "Bitmeter was unable to save your data to the file '" + Helper.AlertsFile + "', " +
            "so any changes you have made to your Alerts will not be preserved.", ex);
        }

      }
    }

    /// <summary>
    /// Returns the first ISPAlert in the cached list, or null, and loads the list if it is not yet
    /// loaded.
    /// </summary>
    public static ISPAlert getISPAlert() {
      ISPAlert result = null;
      IList allAlerts = getAlerts();
      foreach (Alert alert in allAlerts) {
        if (alert is ISPAlert) {
          result = (ISPAlert)alert;
          break;
        }
      }
      return result;
    }

  }
}
