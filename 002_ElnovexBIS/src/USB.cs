/*
 * Stands for a USB channel that cannot be used. The constructor only records port type, address,
 * protocol and termination and registers the object as CommObject, while every channel member
 * throws NotSupportedException.
 */
using System;
using Elnovex.BIS.Enumerations;

namespace Elnovex.BIS
{
    /// <summary>
    /// USB port: not supported; DriverFunctions.OpenDevice refuses it (error 85) before creating
    /// one, so every member of the channel says so.
    /// </summary>
    internal class USB : ElnovexBIS, Elnovex.BIS.Interfaces.IPort, Elnovex.BIS.Interfaces.ICommunication
    {
        public USB(string Address, ElnovexProtocol Protocol, Termination CommandEnding)
        {
            _Port = PortType.USB;
            _Address = Address;
            _Protocol = Protocol;
            _Termination = CommandEnding;
            CommObject = this;
        }

        /// <summary>
        /// Even reading a property throws, so code that polls Available or sets ReceiveTimeout must
        /// not be handed this object.
        /// </summary>
        public int Available { get { throw new NotSupportedException(); } }
        public int ReceiveTimeout { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public PortStatus Open() { throw new NotSupportedException(); }
        public PortStatus Close() { throw new NotSupportedException(); }
        public void FlushBuffers() { throw new NotSupportedException(); }
        public Error ReceiveData(uint BytesToRead, out int BytesReceived, out string DataBuffer) { throw new NotSupportedException(); }
        public Error TransmitData(string Databuffer, uint BytesToWrite, out int BytesWritten) { throw new NotSupportedException(); }
    }
}
