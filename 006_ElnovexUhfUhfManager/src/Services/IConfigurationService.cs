/*
 * Gives access to the loaded settings (equipment types, manager settings and interface settings),
 * the connected device's version info and the current user role, and SaveSettings writes changes
 * back. TimeoutBoosterBehavior reads UhfManagerSettings.StandByMode from it on every intercepted
 * call.
 */
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Configuration;
using Elnovex.Uhf.UhfManager.Domain;

namespace Elnovex.Uhf.UhfManager.Services
{
    public interface IConfigurationService
    {
        EquipmentTypes EquipmentTypes { get; }
        EquipmentTypes61xx EquipmentTypes61xx { get; }

        UhfManagerSettings UhfManagerSettings { get; }
        Interface InterfaceSettings { get; }


        /// <summary>
        /// Version and firmware of the connected device
        /// </summary>
        UhfVersionInfo UhfVersionInfo { get; set; }

        UserLevels CurrentRole { get; set; }

        void SaveSettings();
    }
}
