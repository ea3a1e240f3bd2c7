/*
 * Defines the public enums for normal parameters: message terminators, interfaces, system
 * families, communication standards, direction, mode, EPC and ID types, device configuration,
 * asynchronous operation, standby, memory banks, IO state changes and tag data types.
 */
namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    public enum MessageTerminatorTypeEnum
    {
        None = 0,
        Crc16 = 1,
        LFCR = 2,
        BCC = 3
    }

    public enum InterfaceEnum
    {
        UNDEFINED_IF = 0,
        RS232_6020 = 1,
        TCPIP_6027 = 2,
        PROFINET_6028 = 3,
        EIP_6026 = 4,
        TCPIP_6127 = 5,
		UDPIP_IOL = 6
    }

    public enum ENum_BIS_System
    {
        none = 0,
        BIS_C = 1,
        BIS_M = 2,
        BIS_L  = 4,
        BIS_U = 10
    }

    public enum ENum_ComStandards
    {
        UNDEFINED           = 0,
        ETSI                = 1,
        FCC                 = 2,
        CHINA               = 3,
        Brazil              = 4,
        Australia           = 5
    }

    public enum DirectionEnum
    {
        Undefined = 0x00,
        Coming = 0x01,
        Going = 0x02
    }

    public enum ModeEnum
    {
        Undefined   = 0x00,
        Normal      = 0x01,
        Direct      = 0x02
    }
    /// <summary>
    /// Here and in IDTypeEnum_BIS_U6127 the undefined entry is 0x02, so a default-initialized value
    /// is Epc96 or EPC, not undefined.
    /// </summary>
    public enum EpcTypeEnum
    {
        Epc96 = 0x00,
        Epc496 = 0x01,
        undefined = 0x02
    }
    public enum IDTypeEnum_BIS_U6127
    {
        EPC = 0x00,
        TID = 0x01,
        Undefined   = 0x02
    }

    public enum DeviceConfigEnum
    {
        NotSet = 0x00,
        OneElnovexDevice = 0x01,
        MoreElnovexDevices = 0x02,
        ElnovexAndOthers = 0x03
    }

    /// <summary>
    /// AsyncMode, Coming, Goes and Cumulate are distinct bits (0x01, 0x02, 0x04, 0x08) that can be
    /// ORed, but without a Flags attribute a combined value prints as a number.
    /// </summary>
    public enum AsyncOpModeEnum
    {
        SyncMode = 0x00,
        AsyncMode= 0x01,
        Coming = 0x02,
        Goes = 0x04,
        Cumulate = 0x08
    }

    public enum StandByModeEnum
    {
        Off = 0x00,
        On = 0x01,
        Dynamic = 0x02
    }

    public enum MemBankTypeEnum 
    {
        RES = 0x0B,
        EPC = 0x1B,
        TID = 0x10B,
        USER= 0x11B
    }

    public enum IOStateChangeEnum
    {
        Unchanged = 0x0,
        Set = 0x01,
        Reset = 0x02,
        Invert = 0x03
    }

    public enum TagDataTypeEnum
    {
        ConformantEpc = 0x00,
        NonConformantEpc = 0x01,
        Tid = 0x02,
        User = 0x03
    }
}
