using System.ComponentModel;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    /// <summary>
    /// One slot of the antenna multiplex sequence: the antenna (index 0 = slot unused) and its
    /// exposure time in ms.
    /// </summary>
    public class MultiplexSequenceAndExposureTimePresentationModel : INotifyPropertyChanged
    {
        public virtual event PropertyChangedEventHandler PropertyChanged;

        public virtual int SelectedAntennaIndex { get; set; }

        public virtual int TimeInMs { get; set; }
    }
}
