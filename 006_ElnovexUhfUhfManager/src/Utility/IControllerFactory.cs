/*
 * Opens and closes a controller connection. Connect has several overloads: parameterless, serial
 * port settings, one TCP endpoint, or separate send and list endpoints with a head index; each
 * reports success as a bool.
 */
using System.Net;

namespace Elnovex.Uhf.UhfManager.Utility
{
    public interface IControllerFactory
    {
        void Disconnect();
        bool Connect();
        bool Connect(string port, int baudRate, System.IO.Ports.Parity parity, int dataBits, System.IO.Ports.StopBits stopBits);
        bool Connect(IPAddress address, int port_num);
        bool Connect(IPAddress address_send, int tcpip_port_send, IPAddress address_list, int tcpip_port_list, int headindex_ui);
    }
}
