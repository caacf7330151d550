using System;
using System.IO;
using BitMeter2;
using Xunit;

// The program keeps its state in singletons (settings, history, alerts, the main window), so the
// tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BitMeter2.Tests
{
    /// <summary>
    /// Points the program's user and machine data folders at a fresh folder for the test run.
    /// </summary>
    public static class TestEnv
    {
        public static readonly string DataDir = Init();

        private static string Init()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bitmeter2-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Helper.UserDataFileDir = dir;
            Helper.MachineDataFileDir = dir;
            // The all-users startup folder that the shell32 stand-in answers.
            Environment.SetEnvironmentVariable("XDG_CONFIG_DIRS", dir);
            return dir;
        }
    }
}
