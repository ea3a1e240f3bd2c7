/*
 * Opens the per-user roaming-and-local application configuration once, in the constructor, and
 * exposes four custom sections as typed properties that all read from that one shared object.
 * Reading each section at startup means a malformed file is caught, deleted and reopened before
 * any getter runs. Changes made through the section objects reach disk only when SaveSettings is
 * called. Errors during loading and saving are traced as warnings and not rethrown. CurrentRole
 * starts at Normal and, like UhfVersionInfo, lives only in memory and is never written to the
 * file.
 */
namespace Elnovex.Uhf.UhfManager.Services
{
    using System;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;
    using Elnovex.Uhf.Driver.Parameters.Normal;
    using Elnovex.Uhf.UhfManager.Configuration;
    using Elnovex.Uhf.UhfManager.Domain;
    using SyriLin;

    /// <summary>
    /// Provides application configuration.
    /// </summary>
    public class ConfigurationService : IConfigurationService
    {
        /// <summary>
        /// Shared by every section getter and by SaveSettings, so all of them see the same cached
        /// section instances.
        /// </summary>
        private Configuration config;

        public ConfigurationService()
        {
            // Set before the configuration is opened, so the role is Normal even when loading
            // fails.
            this.CurrentRole = UserLevels.Normal;

            // Captured as soon as opening succeeds, so the catch block knows which file to delete.
            string path = null;
            try
            {
                this.config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                path = this.config.FilePath;
                // Each GetSection call forces its section to be parsed, so a corrupt entry throws
                // here, inside the try, and not later in a property getter.
                this.config.GetSection("equipmentTypes");
                this.config.GetSection("equipmentTypes61xx");
                this.config.GetSection("interface");
                this.config.GetSection("uhfManagerSettings");
            }
            catch (ConfigurationException ex)
            {
                // Deleting the unreadable per-user file and reopening lets the configuration fall back to defaults;
                // path is still null if opening itself threw, and this.config is then left unset.
                if (path != null)
                {
                    File.Delete(path);
                    this.config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                }
                var mes = "catch exception: ";
                mes += ex.ToString();
                Program.TraceMessDateTime(TraceEventType.Warning, new[] { "ConfigurationService", "ConfigurationService", "", mes });
            }
        }

        public void SaveSettings()
        {
            try
            {
                // Full mode with forceSaveAll true writes every property, even ones not marked as
                // modified.
                this.config.Save(ConfigurationSaveMode.Full, true);
            }
            catch (Exception ex)
            {
                // A failed save is only traced, so the caller gets no signal that settings were
                // not persisted.
                Program.TraceMessDateTime(TraceEventType.Warning, new[] { "ConfigurationService", "SaveSettings", "", ex.Message });
            }
        }

        public EquipmentTypes EquipmentTypes
        {
            get { return (EquipmentTypes)this.config.GetSection("equipmentTypes"); }
        }

        public EquipmentTypes61xx EquipmentTypes61xx
        {
            get { return (EquipmentTypes61xx)this.config.GetSection("equipmentTypes61xx"); }
        }

        public Interface InterfaceSettings
        {
            get { return (Interface)this.config.GetSection("interface"); }
        }

        public UhfManagerSettings UhfManagerSettings
        {
            get { return (UhfManagerSettings)this.config.GetSection("uhfManagerSettings"); }
        }

        public UhfVersionInfo UhfVersionInfo
        {
            get;
            set;
        }

        public UserLevels CurrentRole
        {
            get;
            set;
        }
    }
}
