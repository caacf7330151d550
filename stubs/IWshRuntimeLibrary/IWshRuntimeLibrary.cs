// Stand-in for the Windows Script Host COM library (IWshRuntimeLibrary, wshom.ocx) that
// BitMeter2's frmMain.createShortcut uses to write its startup shortcut. There is no .lnk
// format here: Save() writes the shortcut path as a plain text file holding the target and
// the working folder, one "Name=value" line each.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface WshShell
    {
        object CreateShortcut(string PathLink);
    }

    public interface IWshShortcut
    {
        string WorkingDirectory { get; set; }
        string TargetPath { get; set; }
        void Save();
    }

    public class WshShellClass : WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    public class WshShortcut : IWshShortcut
    {
        private readonly string fullName;

        public WshShortcut(string pathLink)
        {
            fullName = pathLink;
            WorkingDirectory = "";
            TargetPath = "";
        }

        public string FullName
        {
            get { return fullName; }
        }

        public string WorkingDirectory { get; set; }

        public string TargetPath { get; set; }

        public void Save()
        {
            File.WriteAllText(fullName,
                "TargetPath=" + TargetPath + "\n" +
                "WorkingDirectory=" + WorkingDirectory + "\n");
        }
    }
}
