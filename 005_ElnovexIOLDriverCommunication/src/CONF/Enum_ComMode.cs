using System.Linq;
using System.Timers;


namespace Elnovex.IOL_Driver.Communication.CONF
{
    /// <summary>
    /// Values are wire codes, not the baud rates themselves.
    /// </summary>
    public enum ENum_ComMode {
      KBaud_0048 = 0x00,
      KBaud_0384 = 0x01,
      KBaud_2304 = 0x02
    }

    /// <summary>
    /// Bit flags combined in one byte; 0xFF as undefined collides with all flags set, so it cannot
    /// be a valid combination.
    /// </summary>
    public enum ENum_IP_Address_Mode {
      undefined = 0xFF,           // Access mode IP address
      IP_ADR_MODE_RW = 1 << 0,    // Current IP address can be read and written
      IP_ADR_MODE_MASK = 1 << 1,  // Subnet mask can be read and written
      IP_ADR_MODE_DHCP = 1 << 2,  // Current IP address is SC_IP_ADDRESS_RW or DHCP assigned
      IP_ADR_MODE_DHCP_SET = 1 << 3,// Master side IP address can be set with IP_ADDR_MODE_IP_DHCP  => SC_IP_ADDRESS_DHCP_SET
      IP_ADR_MODE_NAME_RW = 1 << 4,// IP name can be read and written
      IP_ADR_MODE_NAME_RO = 1 << 5
    }

    /// <summary>
    /// Bit flags combined in one status byte; 0xFF as undefined means all six flags plus the upper
    /// bits set.
    /// </summary>
    public enum ENum_MasterConfigStatus {
      // Master configuration; STATUS
      undefined = 0xFF,
      MCS_PLC_CONNECTED = 1<<0,      // PLC connection established
      MCS_PLC_CONFIGURED = 1<<1,     // At least one port is configured by PLC, exclusive of Parametetization Server.
      MCS_PLC_EXCLUSIVE = 1<<2,      // Exclusive configuration by PLC
      MCS_TOOL_EXCLUSIVE = 1<<3,     // Exclusive configuration by Parametrization Server (Tool connection)
      MCS_PLC_CONNECT_FAILED = 1<<4, // Shows a failed connection attempt from PLC (Connect.req for Master Configuration failed, e.g. wrong IP)
      MCS_TOOL_CONNECTED = 1 << 5
    }

    /// <summary>
    /// Consecutive codes 0 to 8; 0xFF marks no result yet.
    /// </summary>
    public enum ENum_Result_Service {
      
      undefined = 0xFF,       
    
      SUCCESS           = 0x0,     // Returned from UploadContentFromMaster.req and parsed as such in _ExtractContentFromDSMessage()
      STATE_CONFLICT    = 0x1,
      NOT_SUPPORTED     = 0x2,    // Parsed as such in _ExtractContentFromDSMessage().
      SERVICE_PENDING   = 0x3,
      WRONG_PARAMETER   = 0x4,    // Returned from UploadContentFromMaster.req
      NO_COMMUNICATION  = 0x5,
      MIN_CYCLE_TIME    = 0x6,
      NO_RESOURCES      = 0x7,
      ABORT             = 0x8 // Kill the active operation
    }


    /// <summary>
    /// The values are not consecutive: wrong sensor is bit 6 (0x40), preoperate bit 7 (0x80),
    /// operate all bits (0xFF).
    /// </summary>
    public enum ENum_SensorState {

      /*
       *  The System Management shall indicate the current state per port.
       *
       */

      no_device_connected = 0x00,
      state_wrong_sensor  = 1<<6,
      state_preoperate    = 1<<7,
      state_operate       = 0xff
    }
}
