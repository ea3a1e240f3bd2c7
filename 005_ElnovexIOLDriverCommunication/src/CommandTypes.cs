using System.Linq;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

using System.Diagnostics;

namespace Elnovex.IOL_Driver.Communication
{
    /// <summary>
    /// Combined as flags: S_CFG_ENABLED (0x80) with either DS_CFG bit, e.g. 0x80 | 0x02 = 0x82
    /// enables storage with download.
    /// </summary>
    public enum ENum_DSConfigure : int
    {
        undefined = 0x00,           // codes below MCS_CFG_EVT_NONE are free
        /// <summary>
        /// Bits 0 and 1 clear here means neither upload nor download is forbidden.
        /// </summary>
        S_CFG_ENABLED = 1 << 7,     // bit 7: permanently stored changes are enabled (bit 0,1 not set i.e. UpLoad and Download are NOT forbidden !)
        DS_CFG_UPLOAD_ENABLED = 1,  // Upload  enabled
        DS_CFG_DOWNLOAD_ENABLED = 2    // Download enabled
      }
  

    /// <summary>
    /// Several members share 0x00 (undefined, normal input, push-pull), so a zero value cannot be
    /// told apart by name and ToString of 0 yields any one of them.
    /// </summary>
    public enum ENum_PortModeDetails // Details of SM_MODE_NC
    {
        undefined = 0x00000000, 
        SM_MODE_NORMAL_INPUT      = 0x00000000,
        SM_MODE_DIAGNOSTIC_INPUT  = 0x00000001,
        SM_MODE_INVERT_INPUT      = 0x00000002,

        /// <summary>
        /// Input-side bits (0-2) and output driver bits (6-7) can be or-ed into one value, e.g.
        /// 0x04 | 0x80 = 0x84 for type 2 input with high-side output.
        /// </summary>
        SM_MODE_SIO_IN_TYPE_2          = 0x00000004,

        SM_MODE_SIO_OUTPUT_PushPull    = 0x00000000,	// default output driver
        SM_MODE_SIO_OUTPUT_Highside    = 0x00000080,	// switch against 24 V
        SM_MODE_SIO_OUTPUT_Lowside     = 0x00000040	// switch against GND
    }

    /// <summary>
    /// The low nibble selects the pin 4 mode and the high nibble the pin 2 behaviour, so one byte
    /// can be built as e.g. 0x01 | 0x20 = 0x21.
    /// </summary>
    public enum ENum_PortMode
    {
                                                            //                    Subparameter SM_MODE_xxx_yyy_zzz
        SM_MODE_NC = 0x00,                                  // StandardIO_Mode_NC (1 byte) SM_MODE_NC = 0x00000000 = normal input
        SM_MODE_IOLINK_PO = 0x01,                           // StandardIO_Mode_IO_LINK_PO (4 bytes) 0x04=SM_MODE_SIO_IN_TYPE_2 0x00=SM_MODE_SIO_OUTPUT_PushPull
        /// <summary>
        /// 0x0C sits out of numeric order among the modes; it is the wire value and must not be
        /// renumbered.
        /// </summary>
        SM_MODE_IOLINK_OP = 0x0C,                           // StandardIO_Mode_IO_LINK_OP (4 bytes) 0x04=SM_MODE_SIO_IN_TYPE_2 0x00=SM_MODE_SIO_OUTPUT_PushPull

        SM_MODE_SIO_INPUT = 0x03,                           // StandardIO_Mode_SIO_INPUT (4 bytes)  0x04=SM_MODE_SIO_IN_TYPE_2 
        SM_MODE_SIO_OUTPUT = 0x04,                          // StandardIO_Mode_SIO_OUTPUT (4 bytes) 0x00=SM_MODE_SIO_OUTPUT_PushPull
        SM_MODE_SIO_INOUT = 0x05,                           // StandardIO_Mode_SIO_INOUT (4 bytes)  0x04=SM_MODE_SIO_IN_TYPE_2 0x00=SM_MODE_SIO_OUTPUT_PushPull

        SM_MODE_IOLINK_PO_FALLBACK = 0x0A,                  // StandardIO_Mode_IO_LINK_PO_FALLBACK (5 bytes)    0x04=SM_MODE_SIO_IN_TYPE_2 0x00=SM_MODE_SIO_OUTPUT_PushPull
        SM_MODE_IOLINK_OP_FALLBACK = 0x0B,                  // StandardIO_Mode_IO_LINK_OP_FALLBACK (5 bytes)    0x04=SM_MODE_SIO_IN_TYPE_2 0x00=SM_MODE_SIO_OUTPUT_PushPull
        SM_MODE_IOLINK_FALLBACK = 0x0D,                     // StandardIO_Mode_IO_LINK_FALLBACK (5 bytes)         0x04=SM_MODE_SIO_IN_TYPE_2 0x00=SM_MODE_SIO_OUTPUT_PushPull

        /// <summary>
        /// All four low bits set (0x0F) keep the pin 4 mode unchanged.
        /// </summary>
        does_not_change_mode_Pin4 = 0x0F,                   // bit 0-3: does not change the Port-Mode of pin 4.


        /// <summary>
        /// Pin 2 codes are multiples of 0x10 and must only be combined with a pin 4 code, never
        /// with each other.
        /// </summary>
        pin2_is_normal_input = 0x10,                        // bit 4-5: Pin 2 behaviour
        pin2_is_normal_output = 0x20,
        pin2_is_diagnostic_input = 0x30,
        pin2_is_inverted_input = 0x40,

     

        /// <summary>
        /// 0xF0 overlaps every pin 2 value, so or-ing it with another pin 2 code still yields 0xF0.
        /// </summary>
        not_change_the_mode_pin2 = 0xf0                     // bit 4-7: don't change the mode at all
    }

    public enum ENum_InspectionLevel : int
    {
        VALIDATION_MODE_NONE = 0,
        VALIDATION_MODE_COMPATIBLE = 1,
        VALIDATION_MODE_IDENTICAL = 2
    }

  
    /// <summary>
    /// Values are taken from the local event codes so both enums stay equal when cast to int.
    /// </summary>
    public enum ENum_EVNT_PDValid
    {
        PI_STATUS_VALID = EVNT.ENum_EVNT_Local.PD_STATUS_VALID,
        PI_STATUS_INVALID = EVNT.ENum_EVNT_Local.PD_STATUS_INVALID
    }

    public enum ENum_UHF_IOL_ErrType
    {
        undefined = 0x00,               
        JOB_ERR = 0x1,                  // do not change values, it's used as exit code of the app 
        Discovery_ERR = 0x2,            // do not change values, it's used as exit code of the app 
        CMD_ALREADERR = 0x3,            // do not change values, it's used as exit code of the app 
        Timeout_Result_Ready = 0x4,     // do not change values, it's used as exit code of the app 
        Timeout_Toggle_Invert = 0x5,    // do not change values, it's used as exit code of the app 
        Timeout_ACK = 0x6,              // do not change values, it's used as exit code of the app 
        PLC_CONNECTION = 0x7,           // do not change values, it's used as exit code of the app 
        /// <summary>
        /// Disconnected has no exit code note; the values 1 to 7 are fixed because they leave the
        /// process as exit codes.
        /// </summary>
        Disconnected = 0x8
    }



    /// <summary>
    /// Values are the command identifiers on the wire and must keep their numbers.
    /// </summary>
    public enum ENum_CommandTypes 
    {
        undefined= 0x0000,

        // IOLM Command
        CMD_SETCOMMAND = 0x0001,        // SetCommand
        CMD_ALREADREQ = 0x0002,         // AL-Read
        CMD_ALWRITEREQ = 0x0003,        // AL-Write 
        CMD_ALEVENTIND = 0x0004,        // AL-Event
        CMD_ALABORTIND = 0x0005,        // AL-Abort
        CMD_ALREADERR = 0x0006,         // AL-Read error
        CMD_ALWRITEERR = 0x0007,        // AL-Write error
        CMD_ALWRITECON = 0x0008,        // AL-Write.con
        CMD_ALREADCON = 0x0009,         // AL-Read.con
        CMD_READPROCESSDATA = 0x000A,   // Read Process Inputs
        CMD_WRITEPROCESSDATA = 0x000B,  // Write_Process_Date for PD-Output-Port
        CMD_TRANSFERROCESSDATA = 0x000C,// Transfer Process Inputs + Process Outputs in single telegram
        CMD_READPROCESSOUTPUTS = 0x000D,// Read Process Outputs
        CMD_GETMODE = 0x000E,           // Request Port Mode from IO-Link Master
        CMD_SETPORTCONFIG = 0x000F,     // Request configuration for Port 
        CMD_GETPORTCONFIG = 0x0010,     // Request device configuration from IO-Link Master
        CMD_GETMASTERCONFIG = 0x0011,   // Request device configuration from IO-Link Master
        // Data Storage
        CMD_DSCOMMAND = 0x0015,         // Assignment Message for Data Storage request to IO-Link Master
        CMD_DSCONTENTGET = 0x0016,      // Confirmation of Data Storage request from IO-Link Master
        CMD_DSCONTENTSET = 0x0017,      // Indication of DS_.request for downloading from Master DS system
        CMD_DSCONTENTSETSTART = 0x0018, // Response to DS_.request for downloading to the Master’s DS system
        // Management commands 
        CMD_GETMASTERINFO = 0x0067,
        CMD_MASTERINFOINDICATION = 0x0069,  // Indication of a change in the firmware, module or port status of the IO-Link Master

        // Device Discovery and Wireless commands
        CMD_DEVICEDISCOVERYREQ = 0x0096,    // Request initial device discovery and return status
        /// <summary>
        /// Request and response share 0x0096, so converting 0x0096 back to a name gives either one;
        /// compare by value, not by name.
        /// </summary>
        CMD_DEVICEDISCOVERYREQCON = 0x0096, // Response to CMD_DEVICEDISCOVERYREQ
        CMD_DEVICEDISCOVERYSET = 0x0097,    // Assignment of selected sensors to ports for continuous monitoring
        CMD_DEVICEDISCOVERYBLINK = 0x0098,  // Blink device(s) LED
        CMD_CONNECT = 0x0099,               // Connect to Master (Will cause Master to drop connections on other sockets)
        CMD_DISCONNECT = 0x009A,            // Disconnect (also used to release Master communication if SM lost)
        CMD_IDLE = 0x009B,                  // Idles communication with master i.e. the master stops sending input data (only in mode event driven communication)
        CMD_FACTORYRESET = 0x009D,          // Resets device to factory configuration
        CMD_IOLWL_STARTBASESTATION = 0x00A0,// Start IO-Link Wireless Base Station (start setup)
        CMD_IOLWL_READRETRIES = 0x00A1,     // Master shall send new process data.
        CMD_IOLWL_STOPBASESTATION = 0x00A2, // Stop IO-Link Wireless Base Station
        CMD_IOLWL_GETBASESTATIONCONFIG = 0x00A3,    // Get IO-Link Wireless configuration from IO-Link Master

        // Real Time Clock commands
        CMD_SETRTCLOCK = 0x00B5,            // Set Real Time Clock value (new command)
        CMD_GETRTCLOCK = 0x00B6,            // Read Real Time Clock from IO-Link Master (new command)

        // Tunnel commands
        CMD_TUNNEL = 0x00C3,                // Tunnelling command of directly mapped data transmissions from/to IO-Link Devices
    }

    /// <summary>
    /// Service codes of the master's replies (byte 3 of a received frame); each reply carries the
    /// code of its confirmation in ENum_CommandTypes.
    /// </summary>
    public enum MTCP_DiagnosticResponseService_Tp : byte
    {
        CMD_RESPONSE_STD = ENum_CommandTypes.CMD_SETCOMMAND,
        EVT_SENSOR_A_EVENT_INDICATION = ENum_CommandTypes.CMD_ALEVENTIND,
        CMD_RESPONSE_AL_ReadError = ENum_CommandTypes.CMD_ALREADERR,
        CMD_RESPONSE_AL_WriteError = ENum_CommandTypes.CMD_ALWRITEERR,
        CMD_RESPONSE_AL_Write = ENum_CommandTypes.CMD_ALWRITECON,
        CMD_RESPONSE_AL_Read = ENum_CommandTypes.CMD_ALREADCON,
        CONF_RESPONSE_ReadPDvalue = ENum_CommandTypes.CMD_READPROCESSDATA,
        CONF_RESPONSE_WritePDvalue = ENum_CommandTypes.CMD_WRITEPROCESSDATA,
        CMD_RESPONSE_PortMode = ENum_CommandTypes.CMD_GETMODE,
        CMD_RESPONSE_PortConfig = ENum_CommandTypes.CMD_GETPORTCONFIG,
        CMD_RESPONSE_MasterInfo = ENum_CommandTypes.CMD_GETMASTERINFO,
        CMD_RESPONSE_DeviceDiscovery = ENum_CommandTypes.CMD_DEVICEDISCOVERYREQCON
    }
}
