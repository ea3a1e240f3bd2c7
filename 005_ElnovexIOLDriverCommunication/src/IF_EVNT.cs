using System;
using System.Linq;


namespace Elnovex.IOL_Driver.Communication
{
    /// <summary>
    /// Standardinterface for the EVENT commands.
    /// 
    /// EVENT-CMD: Reply on SetCommand
    /// Errorcodes that are reported by a device can be fetched from the event memory by reading from it directly. 
    /// 
    /// </summary>
    public interface IF_EVNT
    {
        /// <summary>
        /// Read-only view of a received telegram; fields are filled by Decode_Packet.
        /// </summary>
        string Name { get; }
        ENum_CommandTypes Command_Type { get; }
        UInt16 Length { get; }
        UInt16 Revision { get; }
        UInt16 PortNum { get; }

        byte[] ReceivedBytes { get; }

        bool IsErr { get; }

        /// <summary>
        /// Must run before the header properties and IsErr hold values taken from ReceivedBytes.
        /// </summary>
        void Decode_Packet();

        string ToString();
    }



}
