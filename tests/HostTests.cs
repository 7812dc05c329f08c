/*
 * Tests for the SyreZa host pieces: the logger, registry-backed preferences and their change
 * notifications, the killer command run in a child process, the help viewer process, and
 * device-name lookup against a WMI stub folder. Each test instance calls Suite.Start before its
 * test runs. The preferences tests use CallerPreferences, which turns each change notification
 * into a signal that the test waits on with a timeout.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using SyreZa;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A caller's preferences: counts the change notifications.
    /// </summary>
    class CallerPreferences : Preferences
    {
        /// <summary>
        /// Starts unsignaled and auto-resets, so each successful WaitOne consumes exactly one
        /// notification.
        /// </summary>
        public readonly AutoResetEvent Changed = new AutoResetEvent(false);

        public CallerPreferences(bool useHKCU)
            : base(useHKCU)
        {
        }

        /// <summary>
        /// Replaces the base behaviour with a signal only, so the tests observe that a notification
        /// happened and nothing more.
        /// </summary>
        public override void RaisePropertyChangeEvent()
        {
            Changed.Set();
        }
    }

    public class HostTests
    {
        private const string ProductKey = @"Software\MellaDor\SyreZa";

        public HostTests()
        {
            Suite.Start();
        }

        [Fact]
        public void LoggerWritesOnceCreated()
        {
            Logger.Create(LoggerSource.HPWA_Console);
            Logger.SetLoggingLevel(true, "information");

            Logger.WriteCritical("critical");
            Logger.WriteError("error");
            Logger.WriteWarning("warning");
            Logger.WriteInfo("info");
            Logger.WriteException("context", new Exception("outer", new Exception("inner")));
            Logger.SetLoggingLevel(false, "");
        }

        [Fact]
        public void PreferencesHearAChangeUnderTheUserKey()
        {
            CallerPreferences preferences = new CallerPreferences(true);

            bool changed = false;
            // Retries up to ten writes, each with a one-second wait, and stops at the first
            // notification; writing i gives each round a different value.
            for (int i = 0; i < 10 && !changed; ++i)
            {
                preferences.HKCUPreferencesKey.SetValue("Level", i);
                preferences.HKCUPreferencesKey.Flush();
                changed = preferences.Changed.WaitOne(1000);
            }

            Assert.True(changed);
        }

        [Fact]
        public void PreferencesPickUpADefaultsKeyCreatedLater()
        {
            // Makes sure the Software parent exists, then removes any leftover product key so the
            // new preferences object starts with no defaults key.
            Registry.LocalMachine.CreateSubKey("Software").Close();
            if (Registry.LocalMachine.OpenSubKey(ProductKey) != null)
            {
                Registry.LocalMachine.DeleteSubKeyTree(ProductKey);
            }
            CallerPreferences preferences = new CallerPreferences(false);
            Assert.Null(preferences.HKLMDefaultsKey);
            // The product key is created only after the preferences object was built without it,
            // so this checks that a key appearing later raises a notification.
            Thread.Sleep(1000);

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ProductKey))
            {
                key.SetValue("Level", 1);
            }

            Assert.True(preferences.Changed.WaitOne(10000));
        }

        [Fact]
        public void KillerEndsTheProcessWithZeroWhenItsEventIsSet()
        {
            // Runs the test assembly under mono with the killer command and an event name made
            // unique by a GUID, then requires exit code 0 within twenty seconds.
            using (Process child = Process.Start(new ProcessStartInfo("mono",
                "\"" + typeof(Program).Assembly.Location + "\" killer SyreZaTestExit" + Guid.NewGuid().ToString("N")) { UseShellExecute = false }))
            {
                Assert.True(child.WaitForExit(20000));
                Assert.Equal(0, child.ExitCode);
            }
        }

        /// <summary>
        /// The running viewers of the help file, by process id, with their command lines.
        /// </summary>
        private static ILookup<int, string> Viewers(string helpFile)
        {
            // Scans the numeric folders of /proc, one per process id, and keeps the processes
            // whose command line mentions the help file; unreadable ones yield an empty string and
            // drop out.
            return Directory.GetDirectories("/proc").Where(d => Path.GetFileName(d).All(char.IsDigit))
                .Select(d => new { Pid = int.Parse(Path.GetFileName(d)), CommandLine = ReadCommandLine(d) })
                .Where(p => p.CommandLine.Contains(helpFile)).ToLookup(p => p.Pid, p => p.CommandLine);
        }

        private static string ReadCommandLine(string processFolder)
        {
            try
            {
                // cmdline separates arguments with NUL characters; turning them into spaces makes
                // substrings such as "-mapid 34 help….chm" searchable.
                return File.ReadAllText(Path.Combine(processFolder, "cmdline")).Replace('\0', ' ');
            }
            catch (Exception)
            {
                return "";
            }
        }

        [Fact]
        public void HelpKeepsOneViewerWithTheMapId()
        {
            // A unique file name means only viewers started by this test match.
            string helpFile = "help" + Guid.NewGuid().ToString("N") + ".chm";
            Help help = new Help(helpFile);

            help.Show(12);
            help.Show(34);
            Thread.Sleep(500);
            ILookup<int, string> viewers = Viewers(helpFile);
            // Single throws unless exactly one viewer is found, so two Show calls must leave one
            // process, which is then killed.
            Process.GetProcessById(viewers.Single().Key).Kill();

            Assert.Contains("-mapid 34 " + helpFile, viewers.Single().Single());
        }

        [Fact]
        public void HelpStartFailureBecomesHelpException()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            // With PATH pointing at a folder that does not exist, starting the viewer fails; the
            // finally block restores PATH.
            Environment.SetEnvironmentVariable("PATH", "/nonexistent");
            try
            {
                Assert.Throws<Help.Exception>(() => new Help("help.chm").Show(1));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void DeviceNameComesFromWmiOrIsThePath()
        {
            string folder = Suite.NewFolder();
            // Two stub records separated by a blank line: DEV_4229 matches the second and yields
            // "Wireless LAN", while DEV_4230 matches none and comes back unchanged.
            File.WriteAllText(Path.Combine(folder, "Win32_PnPEntity.txt"),
                "Name=Keyboard\nDeviceID=ACPI\\PNP0303\\4&1\n\nName=Wireless LAN\nDeviceID=PCI\\VEN_8086&DEV_4229\n");
            Environment.SetEnvironmentVariable("WMI_STUB_DIR", folder);

            Assert.Equal("Wireless LAN", Utils.GetDeviceName(@"PCI\VEN_8086&DEV_4229"));
            Assert.Equal(@"PCI\VEN_8086&DEV_4230", Utils.GetDeviceName(@"PCI\VEN_8086&DEV_4230"));
        }
    }
}
