/*
 * Each test gets its own temporary folder for the user-level files, created in the constructor and
 * deleted in Dispose. CloneKeepsTheValues loads the uhfManagerSettings section, changes two values
 * in memory and checks that cloning the Parameters keeps them.
 */
using System;
using System.Configuration;
using System.IO;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Configuration;
using Xunit;

namespace Elnovex.Tests.Configuration
{
    // Opens the UHF Manager's App.config (the tests' own config file) merged with per-user files, as
    // ConfigurationService does.
    public class ConfigurationTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "uhfcfg-" + Guid.NewGuid().ToString("N"));

        public ConfigurationTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private System.Configuration.Configuration Open()
        {
            var map = new ExeConfigurationFileMap
            {
                ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile,
                RoamingUserConfigFilename = Path.Combine(folder, "roaming.config"),
                LocalUserConfigFilename = Path.Combine(folder, "user.config")
            };
            // Nothing writes the two user files, so the section's values come from the test
            // assembly's own config file.
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.PerUserRoamingAndLocal);
        }

        [Fact]
        public void CloneKeepsTheValues()
        {
            var parameters = ((UhfManagerSettings)Open().GetSection("uhfManagerSettings")).Parameters;
            // The values are changed only in memory, so the clone has to copy the object's current
            // state rather than the file's.
            parameters.ReadWriteSettings.UserDataLength = 32;
            parameters.ReadWriteSettings.EpcType = EpcTypeEnum.Epc496;

            var clone = (Parameters)parameters.Clone();

            Assert.Equal(32, clone.ReadWriteSettings.UserDataLength);
            Assert.Equal(EpcTypeEnum.Epc496, clone.ReadWriteSettings.EpcType);
        }
    }
}
