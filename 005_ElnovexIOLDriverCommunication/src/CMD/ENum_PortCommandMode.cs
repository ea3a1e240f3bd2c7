/*
 * Defines the numeric port command modes and the interface that command objects implement: header
 * properties (name, type, length, revision, port), a Create_Packet method and the BytesToSend byte
 * array.
 */
using System;


namespace Elnovex.IOL_Driver.Communication.CMD
{

    public enum ENum_PortCommandMode // http://www.io-link.com/share/Downloads/TM_Test/V1.1.3/IOL-Spec_V1.1.3.zip - Table 56
    {
        /// <summary>
        /// Because undefined is zero, a default-initialized field of this enum reads as undefined
        /// rather than as a real mode.
        /// </summary>
        undefined = 0x00,
        SM_MODE_WAKEUP = 0x01,
        SM_MODE_FALLBACK = 0x05,
        SM_MODE_PD_OUT_VALID = 0x06,
        SM_MODE_PD_OUT_INVALID = 0x07,
        SM_MODE_OPERATE = 0x08,     // DL_Mode = OPERATE
        SM_MODE_RESTART = 0x09
    }

    public interface IF_Command
    {
        string Name { get; }
        ENum_CommandTypes Command_Type { get; }
        UInt16 Length { get; }
        UInt16 Revision { get; }
        UInt16 PortNum { get; }

        byte[] BytesToSend { get; }

        void Create_Packet();
        string ToString();
    }

}
