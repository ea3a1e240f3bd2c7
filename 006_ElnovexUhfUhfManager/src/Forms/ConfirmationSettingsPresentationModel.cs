/*
 * Copies the two confirmation flags from the configuration service's settings when constructed and
 * copies them back on Save. Between these two points the flags are edited only on this model, and
 * the settings stay as they were.
 */
using System.ComponentModel;
using Elnovex.Uhf.UhfManager.Services;

namespace Elnovex.Uhf.UhfManager.Forms
{
    /// <summary>
    /// Which warning messages are asked again, taken from and written back to the confirmations
    /// of the settings (Save).
    /// </summary>
    public class ConfirmationSettingsPresentationModel : INotifyPropertyChanged
    {
        private readonly IConfigurationService ConfigurationService_obj;

        public virtual event PropertyChangedEventHandler PropertyChanged;

        public ConfirmationSettingsPresentationModel(IConfigurationService configurationService)
        {
            ConfigurationService_obj = configurationService;
            // The flags are read once, so later changes to the settings are not seen by this
            // instance.
            var confirmations = configurationService.UhfManagerSettings.Confirmations;
            ConfirmSavingActiveParamsetAtSetParameterById = confirmations.ConfirmSavingActiveParamsetAtSetParameterById;
            ConfirmSettingDeviceModeAtSetParameterById = confirmations.ConfirmSettingDeviceModeAtSetParameterById;
        }

        public virtual bool ConfirmSavingActiveParamsetAtSetParameterById { get; set; }

        public virtual bool ConfirmSettingDeviceModeAtSetParameterById { get; set; }

        /// <summary>
        /// Save only assigns the two flags to the service's Confirmations object and does not write
        /// them out anywhere else.
        /// </summary>
        public virtual void Save()
        {
            var confirmations = ConfigurationService_obj.UhfManagerSettings.Confirmations;
            confirmations.ConfirmSavingActiveParamsetAtSetParameterById = ConfirmSavingActiveParamsetAtSetParameterById;
            confirmations.ConfirmSettingDeviceModeAtSetParameterById = ConfirmSettingDeviceModeAtSetParameterById;
        }
    }
}
