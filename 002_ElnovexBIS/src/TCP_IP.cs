/*
 * Talks to a reader over an IPv4 TCP connection: the constructor splits the address into host and
 * port, Open creates and connects a new socket, and ReceiveData and TransmitData move telegrams as
 * strings with one character per byte. The _isOpened flag ties them together: Open sets it, Close
 * and a failed send clear it, and while it is false both data calls return 52 without touching the
 * socket. The object registers itself as CommObject, so it sends its own telegrams.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;

using Elnovex.BIS.Enumerations;

namespace Elnovex.BIS
{
    /// <summary>
    /// The TCP_IP class provides access to a reader on the network ("ip" or "ip:port", port
    /// _SocketPort by default); it is its own communication object as RS232 is.
    /// </summary>
    internal class TCP_IP : ElnovexBIS, Elnovex.BIS.Interfaces.IPort, Elnovex.BIS.Interfaces.ICommunication
    {
        private Socket oSocket;
        private string _Host;

        public int Available
        {
            get { return oSocket.Available; }
        }

        public int ReceiveTimeout
        {
            get { return oSocket.ReceiveTimeout; }
            set { oSocket.ReceiveTimeout = value; }
        }

        public TCP_IP(BISSystem SystemType, string Address, ElnovexProtocol Protocol, Termination CommandEnding, int Object_ID)
        {
            TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.TCP_IP", "TCP_IP", "");
            _BISSystem = SystemType;
            _Port = PortType.TCP_IP;
            _Address = Address;
            _Protocol = Protocol;
            CommObject = this;
            _Termination = CommandEnding;
            _ObjectID = Object_ID;
            // With "host:5000", _Host becomes "host" and _SocketPort 5000; with no colon the port
            // keeps its inherited value. A port that is not a number or exceeds 65535 makes
            // UInt16.Parse throw.
            string[] S = Address.Split(':');
            _Host = S[0];
            if (S.Length > 1)
                _SocketPort = UInt16.Parse(S[1]);
            TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.TCP_IP", "TCP_IP", "");
        }

        /// <summary>
        /// Connects to the reader; a refused or unreachable address gives Status_NotExist with
        /// error 73 in LastError.
        /// </summary>
        public PortStatus Open()
        {
            TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.TCP_IP", "Open", "", _Host + ":" + _SocketPort);
            // Clearing first makes LastError describe only this attempt.
            _LastError.Clear();
            try
            {
                // Each Open builds a fresh socket, so a reopen after Close does not reuse the
                // closed one.
                oSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                oSocket.NoDelay = true;
                // Blocking calls on this socket give up after 15000 ms.
                oSocket.ReceiveTimeout = 15000;
                oSocket.SendTimeout = 15000;
                oSocket.Connect(_Host, _SocketPort);
                _isOpened = true;
            }
            catch (SocketException e)
            {
                // Only a SocketException is turned into error 73; other exceptions from Connect
                // reach the caller.
                _LastError.Add(new Error(73, ElnovexProtocol.Elnovex_007, _Address + " "));
                TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.TCP_IP", "Open", "", e.Message);
                return PortStatus.Status_NotExist;
            }
            _LastError.Add(new Error(0, ElnovexProtocol.Elnovex_007, ""));
            TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.TCP_IP", "Open", "");
            return PortStatus.Status_Opened;
        }

        public PortStatus Close()
        {
            if (_isOpened)
            {
                oSocket.Close();
                _isOpened = false;
            }
            return PortStatus.Status_Closed;
        }

        /// <summary>Drops what has arrived and not been read.</summary>
        public void FlushBuffers()
        {
            // Reads only what has arrived at this moment, so bytes that come later stay for the
            // next receive; oSocket must already exist, which means Open must have run once.
            byte[] Rest = new byte[oSocket.Available];
            if (Rest.Length > 0)
                oSocket.Receive(Rest);
        }

        /// <summary>
        /// Reads all characters that have arrived, as RS232 does; none gives 65 (74 in LastError).
        /// </summary>
        public Error ReceiveData(uint BytesToRead, out int BytesReceived, out string DataBuffer)
        {
            BytesReceived = 0;
            DataBuffer = "";
            if (!_isOpened)
                return new Error(DriverErrors.PORT_CLOSED, ElnovexProtocol.Elnovex_007, _Address + " ");
            // No read blocks here: with nothing waiting, the call returns 65 at once and the
            // caller has to poll again.
            if (oSocket.Available == 0)
            {
                _LastError.Clear();
                _LastError.Add(new Error(74, ElnovexProtocol.Elnovex_007, ""));
                return new Error(65, ElnovexProtocol.Elnovex_007, "");
            }
            byte[] InBytes = new byte[oSocket.Available];
            try
            {
                BytesReceived = oSocket.Receive(InBytes);
            }
            catch (SocketException)
            {
                // On this path LastError keeps its earlier content.
                return new Error(77, ElnovexProtocol.Elnovex_007, "");
            }
            for (int i = 0; i < BytesReceived; i++) DataBuffer += (char)InBytes[i];
            TraceClient.TraceMessDateTime(TraceEventType.Information, "Elnovex.BIS.TCP_IP", "ReceiveData", "", CommonFunctions.ASCII_2_Hexa(DataBuffer));
            _LastError.Clear();
            _LastError.Add(new Error(DriverErrors.OK, ElnovexProtocol.Elnovex_007));
            return new Error(DriverErrors.OK, ElnovexProtocol.Elnovex_007);
        }

        public Error TransmitData(string Databuffer, uint BytesToWrite, out int BytesWritten)
        {
            BytesWritten = 0;
            if (!_isOpened)
                return new Error(DriverErrors.PORT_CLOSED, ElnovexProtocol.Elnovex_007, _Address + " ");
            TraceClient.TraceMessDateTime(TraceEventType.Information, "Elnovex.BIS.TCP_IP", "TransmitData", "", CommonFunctions.ASCII_2_Hexa(Databuffer));
            byte[] OutBytes = new byte[BytesToWrite];
            // BytesToWrite must not exceed the string's length, and every char must be below 256,
            // or Convert.ToByte throws.
            for (int i = 0; i < BytesToWrite; i++) OutBytes[i] = Convert.ToByte(Databuffer[i]);
            try
            {
                BytesWritten = oSocket.Send(OutBytes);
            }
            catch (SocketException)
            {
                // After a failed send the flag is cleared, so further receives and sends return 52
                // until Open runs again.
                _isOpened = false;
                return new Error(73, ElnovexProtocol.Elnovex_007, _Address + " ");
            }
            return new Error(DriverErrors.OK, ElnovexProtocol.Elnovex_007);
        }
    }
}
