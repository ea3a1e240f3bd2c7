/*
 * Declares P/Invoke entry points into the Windows IP Helper library for adding, deleting and
 * looking up IPv4 routing table entries. Each one passes a MIB_IPFORWARDROW structure and returns
 * a Win32 status code as uint.
 */
using System.Runtime.InteropServices;

namespace Elnovex.Uhf.UhfManager.Utility
{
    internal class NativeMethods
    {
        [DllImport("Iphlpapi.dll", EntryPoint = "CreateIpForwardEntry", CallingConvention = CallingConvention.StdCall)]
        public static extern uint CreateIpForwardEntry([In] ref MIB_IPFORWARDROW pRoute);

        [DllImport("Iphlpapi.dll", EntryPoint = "DeleteIpForwardEntry", CallingConvention = CallingConvention.StdCall)]
        public static extern uint DeleteIpForwardEntry([In] ref MIB_IPFORWARDROW pRoute);

        [DllImport("Iphlpapi.dll")]
        public static extern uint GetBestRoute(uint dwDestAddr, uint dwSourceAddr, out MIB_IPFORWARDROW pBestRoute);
    }
}
