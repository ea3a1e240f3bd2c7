using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;

namespace Elnovex.BISCockpit.ViewModel.DataManipulation
{
    /// <summary>
    /// All parameter groups of the Parameters tab in one XML file (Configuration open / save as):
    /// device, network, the four heads and IO-Link.
    /// </summary>
    [Serializable]
    [XmlRoot("BISCockpitParameters")]
    public class ParamSerialization
    {
        public SharedParamDeviceParams Device = new SharedParamDeviceParams();
        public SharedParamNetParams Network = new SharedParamNetParams();
        [XmlArray("RFID_Ports"), XmlArrayItem("RFID")]
        public List<SharedParamHeadParams> Heads = new List<SharedParamHeadParams>();
        public SharedParamIoLinkParams IOLink = new SharedParamIoLinkParams();

        /// <summary>Takes the values shown on the parameter pages.</summary>
        public void GetCurrentParams()
        {
            Device = App.UCViewModel_ParamDevice.GetCurrentDeviceParameters();
            Network = App.UCViewModel_ParamDevice.GetCurrentNetworkParameters();
            Heads = App.UCViewModel_ParamHead.GetCurrentHeadParameters();
            IOLink = App.UCViewModel_ParamIoLink.GetCurrentIoLinkParameters();
        }

        /// <summary>Shows the values on the parameter pages.</summary>
        public void SetCurrentParams()
        {
            Device.Context = SynchronizationContext.Current;
            App.UCViewModel_ParamDevice.SetCurrentDeviceParameters(Device);
            App.UCViewModel_ParamDevice.SetCurrentNetworkParameters(Network);
            foreach (SharedParamHeadParams head in Heads)
                App.UCViewModel_ParamHead.SetCurrentHeadParameters(head);
            App.UCViewModel_ParamIoLink.SetCurrentIoLinkParameters(IOLink);
        }
    }
}
