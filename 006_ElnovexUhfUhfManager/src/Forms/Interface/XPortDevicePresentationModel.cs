/*
 * Holds the network settings of one found device as strings, plus a flag for whether a new IP
 * address may be assigned.
 */
using System;
using System.ComponentModel;

namespace Elnovex.Uhf.UhfManager.Forms.Interface
{
    /// <summary>
    /// An XPort device found on the network, as text for the device list.
    /// </summary>
    public class XPortDevicePresentationModel : INotifyPropertyChanged, ICloneable
    {
        public virtual event PropertyChangedEventHandler PropertyChanged;

        public virtual string MacAddress { get; set; }

        public virtual string IPAddress { get; set; }

        public virtual string NetworkMask { get; set; }

        public virtual string DefaultGateway { get; set; }

        public virtual bool CanAssignNewIPAddress { get; set; }

        public object Clone()
        {
            var clone = (XPortDevicePresentationModel)MemberwiseClone();
            // MemberwiseClone copies the event field too, so without clearing it the copy would
            // notify the original's subscribers.
            clone.PropertyChanged = null;
            return clone;
        }
    }
}
