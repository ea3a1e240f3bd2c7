using System.ComponentModel;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    /// <summary>
    /// Presentation model of the firmware update, registered with the container; no view uses it yet.
    /// </summary>
    public class FirmwareUpdatePresentationModel : INotifyPropertyChanged
    {
        public virtual event PropertyChangedEventHandler PropertyChanged;
    }
}
