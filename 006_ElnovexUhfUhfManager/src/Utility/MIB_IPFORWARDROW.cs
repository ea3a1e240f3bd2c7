/*
 * Interop declarations for the Windows IP routing table: a row struct whose fourteen uint fields
 * mirror the native route row, three Win32 error codes, and the route protocol value for
 * statically managed routes.
 */
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;

namespace Elnovex.Uhf.UhfManager.Utility
{
    /// <summary>
    /// Sequential layout keeps field order and size matching the native struct, which marshalling
    /// relies on; reordering fields would shift every value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct MIB_IPFORWARDROW
    {
        public uint dwForwardDest;


        public uint dwForwardMask;


        public uint dwForwardPolicy;


        public uint dwForwardNextHop;


        public uint dwForwardIfIndex;


        public uint dwForwardType;


        public uint dwForwardProto;


        public uint dwForwardAge;


        public uint dwForwardNextHopAS;


        public uint dwForwardMetric1;


        public uint dwForwardMetric2;


        public uint dwForwardMetric3;


        public uint dwForwardMetric4;


        public uint dwForwardMetric5;
    }
    
    internal static class SystemErrorCodes
    {
        public const uint ERROR_SUCCESS = 0;
        public const uint ERROR_ACCESS_DENIED = 5;
        public const uint ERROR_INVALID_PARAMETER = 87;
    }

    /// <summary>
    /// Origin of a route (dwForwardProto); NETMGMT marks a static route added by management.
    /// </summary>
    internal enum NL_ROUTE_PROTOCOL : uint
    {
        MIB_IPPROTO_NETMGMT = 3
    }

}
