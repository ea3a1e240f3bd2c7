namespace Elnovex.BIS.Enumerations
{
    /// <summary>Read/write head; the value is sent as one character in the telegrams.</summary>
    public enum Heads { Head1 = '1', Head2 = '2', Head3 = '3', Head4 = '4' }

    /// <summary>Block size of the data carrier access; the value is sent as one character.</summary>
    public enum BlockSize { _small = '0', _big = '1' }

    /// <summary>Controller family; for BIS V heads the value is sent as one character.</summary>
    public enum BISSystem { BIS_C = 'C', BIS_L = 'L', BIS_M = 'M', BIS_U = 'U', BIS_V = 'V' }

    public enum ElnovexProtocol { Elnovex_007, Elnovex_007V, EasyLoop }

    public enum Termination { BCC, CR, CR_E, LFCR }

    public enum PortType { RS232, TCP_IP, USB }

    public enum BISInterface { RS232, TCP }

    /// <summary>Status_Closed is 0: CloseDevice compares the result of Close with 0.</summary>
    public enum PortStatus { Status_Closed = 0, Status_Opened, Status_NotExist }

    /// <summary>Values are the bit rates themselves (cast to int for the serial port).</summary>
    public enum Baudrates { Not_set = 0, Baud_1200 = 1200, Baud_2400 = 2400, Baud_4800 = 4800, Baud_9600 = 9600, Baud_19200 = 19200,
        Baud_38400 = 38400, Baud_57600 = 57600, Baud_115200 = 115200, Baud_230400 = 230400 }

    public enum Databits { Not_set = 0, _7 = 7, _8 = 8 }

    /// <summary>Values match System.IO.Ports.StopBits.</summary>
    public enum Stopbit { Not_set = 0, _1 = 1, _2 = 2 }

    /// <summary>Values match System.IO.Ports.Parity.</summary>
    public enum ParitySet { Not_set = -1, None = 0, Odd = 1, Even = 2 }

    public enum CodeTagType
    {
        Unknown, Default, Not_CodeTag_, Not_Recognized_,
        BIS_C_1xx_04, BIS_C_1xx_05, BIS_C_1xx_11, BIS_C_1xx_32,
        BIS_L_1xx_01, BIS_L_1xx_05, BIS_L_2xx_03,
        BIS_M_1xx_01, BIS_M_1xx_02, BIS_M_1xx_03, BIS_M_1xx_04, BIS_M_1xx_05, BIS_M_1xx_06, BIS_M_1xx_07, BIS_M_1xx_08,
        BIS_M_1xx_09, BIS_M_1xx_10, BIS_M_1xx_11, BIS_M_1xx_12, BIS_M_1xx_13, BIS_M_1xx_14, BIS_M_1xx_15, BIS_M_1xx_16,
        BIS_M_1xx_17, BIS_M_1xx_20, BIS_M_1xx_21, BIS_M_1xx_22, BIS_M_1xx_23, BIS_M_1xx_40, BIS_M_1xx_41, BIS_M_1xx_42,
        BIS_M_1xx_44, BIS_M_1xx_51, BIS_M_1xx_52,
        BIS_U_1xx_xx
    }

    /// <summary>Command characters of the Elnovex 007 protocol.</summary>
    public enum CommandKennung { BIS007_Transmit = 0x02, BIS007_Write = 'S', BIS007_WriteInit = 'I', BISL_Read = 'R', BISM_Read = 'M', BISV_Read = 'B' }

    /// <summary>Characters of the EasyLoop telegram.</summary>
    public enum NL_Commands { NL_StartCharacter = 0x02, NL_EndCharacter = 0x03, NL_TelegrammTypeSerialNumbers = 'N' }

    public enum MessageControlChar { DC6 = 0x16 }

    public enum RXStatus { RX_Empty, RX_No_Overrun, RX_Ready, RX_Overrun }

    public enum StatusByte { StatusOK, CRCerror, BCCerror, CableBreak }

    public enum BISItem { CodeTag, RW_Head }
}
