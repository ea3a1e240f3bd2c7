/*
 * Declares byte-backed codes for UHF tag commands and results, two flag sets for control and
 * status bits, and tag selection and identifier options, so every value fits in a single byte.
 */
using System;

namespace Elnovex.IOL_Driver.Communication
{

    /// <summary>
    /// Each _24 variant is its base code with bit 7 set, e.g. READ_USER_DATA 0x01 becomes 0x81 and
    /// BULK_READ_USER_DATA 0x53 becomes 0xD3.
    /// </summary>
    public enum E_CommandCode : byte
    {
        NONE = 0x00,
        READ_USER_DATA = 0x01,
        WRITE_USER_DATA = 0x02,
        READ_EPC = 0x42,
        WRITE_EPC = 0x43,
        READ_TID = 0x44,
        SELECT = 0x40,
        UNSELECT = 0x41,
        GET_TAGLIST = 0x47,
        WRITE_PARAM = 0x48,
        READ_PARAM = 0x49,
        BULK_READ_USER_DATA = 0x53,
        BULK_WRITE_USER_DATA = 0x54,
        GET_NUMOFTAGS = 0x55,
        READ_USER_DATA_24 = 0x81,
        WRITE_USER_DATA_24 = 0x82,
        BULK_READ_USER_DATA_24 = 0xD3,
        BULK_WRITE_USER_DATA_24 = 0xD4
    }

    /// <summary>
    /// Members are single bits that combine with |, e.g. AV | KA gives 0x21; None means no bit is
    /// set.
    /// </summary>
    [Flags]
    public enum E_ControlBits : byte
    {
        None = 0x00,
        AV = 0x01,
        GR = 0x04,
        HD = 0x10,
        KA = 0x20,
        TI = 0x40,
        RP = 0x80
    }

    /// <summary>
    /// Codes below 0x10 are OK variants; NOK codes run from 0x10 to 0x70 in steps of 0x10.
    /// </summary>
    public enum E_ResultCode : byte
    {
        OK = 0x00,
        OK_APPID = 0x02,
        OK_RESULTS = 0x03,
        OK_VERSION = 0x06,
        OK_CAM_INFO = 0x07,
        OK_DATETIME = 0x08,
        NOK_ERROR = 0x10,
        NOK_COMMUNICATION_ABORT = 0x20,
        NOK_COMMUNICATION_ERROR = 0x30,
        NOK_INVALID_COMMAND = 0x40,
        NOK_INVALID_APP_ID = 0x50,
        NOK_RESULTS = 0x60,
        NOK_BUSY = 0x70
    }

    /// <summary>
    /// Test each bit on its own, e.g. a status byte of 0x21 holds both CP and TO.
    /// </summary>
    [Flags]
    public enum E_StatusBits : byte
    {
        None = 0x00,
        CP = 0x01,
        AA = 0x02,
        AE = 0x04,
        AF = 0x08,
        MT = 0x10,
        TO = 0x20,
        HF = 0x40,
        BB = 0x80
    }

    public enum E_UHF_SubSetType : byte
    {
        All = 0x00,
        Selected = 0x01
    }

    public enum E_UHF_TagID_Type : byte
    {
        EPC = 0x00,
        TID = 0x01,
        none = 0x02
    }

}
