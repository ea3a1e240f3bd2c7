/*
 * Defines the enums for advanced reader settings: radio standards, modulation, detailed-result
 * flags, ETSI channel switching, function mode, target, and antenna selection.
 */
using System;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    public enum CommunicationsStandardEnum:byte
    {
        /// <summary>
        /// No standard value set
        /// </summary>
        None                    = 00,
        AutoDetect              = 01,
        ETSI_EN302208           = 02,
        ETSI_EN302208_LBT       = 03,
        FCC                     = 04,
        Special                 = 05,
        China                   = 06,
        Thailand                = 07,
        Brazil                  = 08,
        SouthKorea              = 09,
        Peru                    = 10,
        Singapore               = 11,
        Australia               = 12,
        Japan                   = 13,
        /// <summary>
        /// Last is 14, one more than Japan, the highest named standard.
        /// </summary>
        Last                    = 14
    }

    public enum ModulationTypeEnum:byte
    {
        DoubleSideband = 0x00,
        PhaseReversalAmplitudoShiftKeying = 0x01
    }

    /// <summary>
    /// Flags lets values be ORed; All is 0x0F, all four bits set, and NoTransfer (0x00) means no
    /// bit is set.
    /// </summary>
    [Flags]
    public enum DetailedResultFlagEnum : byte
    {
        NoTransfer = 0x00,
        Antenna = 0x01,
        RSSI = 0x02,
        Timestamp = 0x04,
        PC = 0x08,
        All = Antenna | RSSI | Timestamp | PC
    }

    public enum EtsiPortChannelSwitchingModeEnum : byte
    {
        Mode0 = 00,
        Mode1 = 01
    }
    public enum FunctionModeEnum : byte
    {
        Normal = 00,
        Direct = 01
    }
    public enum TargetEnum
    {
        A = 0x00,
        B = 0x01
    }

    public enum AntennaModeEnum
    {
        /// <summary>
        /// Single antennas start at 0x10, so antenna n is 0x10 plus n minus one; for example,
        /// Antenna3 is 0x12.
        /// </summary>
        All = 0x00,
        Antenna1 = 0x10,
        Antenna2 = 0x11,
        Antenna3 = 0x12,
        Antenna4 = 0x13,
    }
}
