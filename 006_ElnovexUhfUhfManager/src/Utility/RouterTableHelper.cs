/*
 * Wraps the Windows IP Helper routing calls made through NativeMethods. It finds the interface the
 * system would use to reach an IPv4 address, and adds or deletes a single-host route through a
 * given interface. All three methods turn the address into the native 32-bit form with ConvertIP.
 * When the native result code is non-zero they trace a warning and throw a Win32Exception carrying
 * that code.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.ComponentModel;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Utility
{
    internal class RouterTableHelper
    {
        /// <summary>
        /// All 32 bits are set, so added routes match only the one destination address.
        /// </summary>
        private static readonly IPAddress mask = new IPAddress(4294967295);

        /// <summary>
        /// Gets the best route for <paramref name="ipAddress"/>.
        /// </summary>
        /// <param name="ipAddress">The destination IP address.</param>
        /// <returns>The best network interface.</returns>
        public static NetworkInterface GetBestRoute(IPAddress ipAddress)
        {
            MIB_IPFORWARDROW bestRoute;

            // A zero source address is passed; only the interface index of the returned row is
            // used below.
            uint result = NativeMethods.GetBestRoute(ConvertIP(ipAddress), 0, out bestRoute);

            if (result != 0)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "RouterTableHelper", "GetBestRoute", "", "throw - Win32Exception()");
                throw new Win32Exception(Convert.ToInt32(result));
            }

            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                IPInterfaceProperties iPProperties = networkInterface.GetIPProperties();

                if (iPProperties != null)
                {
                    IPv4InterfaceProperties ipv4Properties = iPProperties.GetIPv4Properties();

                    if (ipv4Properties != null)
                    {
                        uint idx = Convert.ToUInt32(ipv4Properties.Index);

                        if (bestRoute.dwForwardIfIndex == idx)
                            return networkInterface;
                    }
                }
            }

            // No adapter has an IPv4 index equal to the route's interface index.
            return null;
        }

        public static void AddRoute(NetworkInterface networkInterface, IPAddress ipAddress)
        {
            uint idx = Convert.ToUInt32(networkInterface.GetIPProperties().GetIPv4Properties().Index);
            
            // The next hop is the destination itself, so the host is reached directly on that
            // interface with metric 0.
            MIB_IPFORWARDROW route = new MIB_IPFORWARDROW
            {
                dwForwardDest = ConvertIP(ipAddress),
                dwForwardIfIndex = idx,
                dwForwardMask = ConvertIP(mask),
                dwForwardMetric1 = 0, //route priority (the lower the better, 0 is direct)
                dwForwardNextHop = ConvertIP(ipAddress),
                dwForwardProto = (int)NL_ROUTE_PROTOCOL.MIB_IPPROTO_NETMGMT, //protocol, local management
            };

            uint result = NativeMethods.CreateIpForwardEntry(ref route);

            if (result != 0)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "RouterTableHelper", "AddRoute", "", "throw - Win32Exception()");
                throw new Win32Exception(Convert.ToInt32(result));
            }
        }

        public static void DeleteRoute(NetworkInterface networkInterface, IPAddress ipAddress)
        {
            uint idx = Convert.ToUInt32(networkInterface.GetIPProperties().GetIPv4Properties().Index);

            // Built with the same destination, mask, next hop and interface index as AddRoute, so
            // the same arguments select the route AddRoute created.
            MIB_IPFORWARDROW route = new MIB_IPFORWARDROW
            {
                dwForwardDest = ConvertIP(ipAddress),
                dwForwardIfIndex = idx,
                dwForwardMask = ConvertIP(mask),
                dwForwardNextHop = ConvertIP(ipAddress),
                dwForwardProto = (int)NL_ROUTE_PROTOCOL.MIB_IPPROTO_NETMGMT //protocol, local management
            };

            uint result = NativeMethods.DeleteIpForwardEntry(ref route);
            if (result != 0)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "RouterTableHelper", "DeleteRoute", "", "throw - Win32Exception()");
                throw new Win32Exception(Convert.ToInt32(result));
            }
        }

        private static uint ConvertIP(IPAddress ipAddress)
        {
            byte[] ipBytes = ipAddress.GetAddressBytes();
            return Convert.ToUInt32(((long)ipBytes[3] << 24) + ((long)ipBytes[2] << 16) + ((long)ipBytes[1] << 8) + ipBytes[0]);
        }
    }
}
