/*
 * Runs CleanUpSettings.exe under mono with HOME set to a fresh temporary folder that holds two
 * cockpit settings folders and two others. It then checks that only the cockpit folders are gone.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Elnovex.Tests.CleanUpSettings
{
    public class CleanUpSettingsTests
    {
        [Fact]
        public void DeletesTheCockpitSettingsFoldersAndLeavesOthers()
        {
            string home = Path.Combine(Path.GetTempPath(), "cleanup-" + Guid.NewGuid().ToString("N"));
            string local = Path.Combine(home, ".local", "share", "Elnovex");
            string roaming = Path.Combine(home, ".config", "Elnovex");
            Directory.CreateDirectory(Path.Combine(local, "Elnovex.BIS.Cockpit.exe_Url_abc", "1.0"));
            Directory.CreateDirectory(Path.Combine(local, "OtherTool"));
            Directory.CreateDirectory(Path.Combine(roaming, "BISCockpit"));
            Directory.CreateDirectory(Path.Combine(roaming, "Keep"));

            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CleanUpSettings.exe") + "\"")
            {
                UseShellExecute = false
            };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // With the XDG variables removed, Mono places local and roaming application data under
            // HOME's .local/share and .config, the folders built above.
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            using (var process = Process.Start(start))
                Assert.True(process.WaitForExit(60000));

            Assert.False(Directory.Exists(Path.Combine(local, "Elnovex.BIS.Cockpit.exe_Url_abc")));
            Assert.False(Directory.Exists(Path.Combine(roaming, "BISCockpit")));
            Assert.True(Directory.Exists(Path.Combine(local, "OtherTool")));
            Assert.True(Directory.Exists(Path.Combine(roaming, "Keep")));
            Directory.Delete(home, true);
        }
    }
}
