/*
 * Holds the choice of ETSI channels 4 to 13 for one antenna port as ten flags and converts it to
 * and from a list of channel numbers. The flags are auto-properties, so setting them here does not
 * raise PropertyChanged by itself.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    /// <summary>
    /// The ETSI channels 4 to 13 one antenna port may use.
    /// </summary>
    public class EtsiChannelPresentationModel : INotifyPropertyChanged
    {
        public virtual event PropertyChangedEventHandler PropertyChanged;

        public virtual bool IsAvailableChannel4 { get; set; }
        public virtual bool IsAvailableChannel5 { get; set; }
        public virtual bool IsAvailableChannel6 { get; set; }
        public virtual bool IsAvailableChannel7 { get; set; }
        public virtual bool IsAvailableChannel8 { get; set; }
        public virtual bool IsAvailableChannel9 { get; set; }
        public virtual bool IsAvailableChannel10 { get; set; }
        public virtual bool IsAvailableChannel11 { get; set; }
        public virtual bool IsAvailableChannel12 { get; set; }
        public virtual bool IsAvailableChannel13 { get; set; }

        /// <summary>
        /// The numbers of the channels that are available, in ascending order.
        /// </summary>
        public virtual IEnumerable<int> GetAvailableChannels()
        {
            // The array keeps the channel order, so the channel number minus 4 gives the index.
            bool[] available = { IsAvailableChannel4, IsAvailableChannel5, IsAvailableChannel6, IsAvailableChannel7, IsAvailableChannel8,
                                 IsAvailableChannel9, IsAvailableChannel10, IsAvailableChannel11, IsAvailableChannel12, IsAvailableChannel13 };
            // For example, if only channels 5 and 9 are set, available[1] and available[5] are
            // true and the result is [5, 9]. ToList fixes the result, so later flag changes do not
            // alter it.
            return Enumerable.Range(4, available.Length).Where(channel => available[channel - 4]).ToList();
        }

        /// <summary>
        /// Every flag is overwritten, so any channel not in the array is cleared. Numbers outside 4
        /// to 13 are ignored, and duplicates do no harm. A null array throws in Contains.
        /// </summary>
        public virtual void SetAvailableChannels(int[] channels)
        {
            IsAvailableChannel4 = channels.Contains(4);
            IsAvailableChannel5 = channels.Contains(5);
            IsAvailableChannel6 = channels.Contains(6);
            IsAvailableChannel7 = channels.Contains(7);
            IsAvailableChannel8 = channels.Contains(8);
            IsAvailableChannel9 = channels.Contains(9);
            IsAvailableChannel10 = channels.Contains(10);
            IsAvailableChannel11 = channels.Contains(11);
            IsAvailableChannel12 = channels.Contains(12);
            IsAvailableChannel13 = channels.Contains(13);
        }
    }
}
