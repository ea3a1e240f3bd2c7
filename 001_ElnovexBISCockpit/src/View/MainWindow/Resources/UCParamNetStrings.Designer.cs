using System.Resources;

namespace Elnovex.BISCockpit.View.MainWindow.Resources
{
    /// <summary>
    /// The strings of the network parameters (UCParamNetStrings.resx), in the current UI culture.
    /// </summary>
    public class UCParamNetStrings
    {
        static readonly ResourceManager resourceMan = new ResourceManager("Elnovex.BISCockpit.View.MainWindow.Resources.UCParamNetStrings", typeof(UCParamNetStrings).Assembly);

        public static string GroupIpControl_Header { get { return resourceMan.GetString("GroupIpControl_Header"); } }
        public static string GroupNetworkParameter_Header { get { return resourceMan.GetString("GroupNetworkParameter_Header"); } }
        public static string IpDhcp_Content { get { return resourceMan.GetString("IpDhcp_Content"); } }
        public static string IpStatic_Content { get { return resourceMan.GetString("IpStatic_Content"); } }
        public static string LabelAdddress_Content { get { return resourceMan.GetString("LabelAdddress_Content"); } }
        public static string LabelGateway_Content { get { return resourceMan.GetString("LabelGateway_Content"); } }
        public static string LabelSubnetmask_Content { get { return resourceMan.GetString("LabelSubnetmask_Content"); } }
    }
}
