/*
 * Plain holder for a network device's MAC address and IP settings. The constructor preallocates a
 * six-byte MacAddress so it is non-null until reassigned; the address properties start as null.
 */
using System.Net;

namespace Elnovex.Uhf.UhfManager.Domain
{
    public class XPortDevice
    {
        public XPortDevice()
        {
            MacAddress = new byte[6];
        }

        public byte[] MacAddress
        {
            set; get;
        }

        public IPAddress IPAddress
        {
            set; get;
        }

        public IPAddress NetworkMask
        {
            set; get;
        }

        public IPAddress DefaultGateway
        { 
            set; get; 
        }

        public bool CanAssignNewIPAddress
        { 
            set; get;
        }
    }
}
