/*
 * Holds one reader head's parameter block as a 21-byte ASCII record and keeps it in step with
 * typed properties used for XML serialization and display. Assigning ParamBytes_ba parses each
 * fixed-width text field into the backing fields and flag bools, while each property setter
 * formats its value and copies it back into its slot of the same array. Mode and data-carrier
 * flags are held three ways at once: a packed value (_headMode, _dCType), one bool per flag, and
 * their text in the block. The IN_ handlers spread a packed value out to the bools, and the OUT_
 * handlers fold one bool into the packed value and the bytes. The constructors start from an
 * all-'0' block and then go through the setters, so the bytes match the fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Elnovex.BISCockpit.View;
using System.Xml.Serialization;
using System.Threading;
using Elnovex.BISCockpit.Helpers;

namespace Elnovex.BISCockpit.ViewModel.DataManipulation
{
  /// <summary>
  /// ParamBytes_ba and the per-carrier bools are marked XmlIgnore, so XmlSerializer stores only the
  /// decoded properties. On load, their setters rebuild the block from the all-'0' start made by
  /// the default constructor.
  /// </summary>
  [Serializable]
  [XmlType("RFID")]
  public class SharedParamHeadParams
  {
    //Struct Positionswerte
    const int POS_HeadNumber = 0;
    const int POS_HeadNumber_Length = 1;
    const int POS_HeadParam = 1;
    const int POS_HeadParam_Length = 2;
    const int POS_DCType = 3;
    const int POS_DCType_Length = 2;
    const int POS_CompCount = 5;
    const int POS_CompCount_Length = 2;
    const int POS_CPStatus = 7;
    const int POS_CPStatus_Length = 1;
    const int POS_CustParam = 8;
    const int POS_CustParam_Length = 1;
    const int POS_StartAddress = 9;
    const int POS_StartAddress_Length = 6;
    const int POS_NumofBytes = 15;
    const int POS_NumofBytes_Length = 4;
    const int POS_Res1 = 19;
    const int POS_Res1_length = 1;
    const int POS_Res2 = 20;
    const int POS_Res2_Length = 1;

    /// <summary>
    /// The field widths add up to this size, covering offsets 0..20. The layout is: head number as
    /// one digit, mode as two hex digits, carrier type as two decimal digits, compare count as two
    /// hex digits, status and custom flags as one '0'/'1' each, start address as six decimal
    /// digits, byte count as four decimal digits, then two reserved bytes.
    /// </summary>
    const int PAYLOAD_SIZE = 21;

    /// <summary>
    /// Values are the decimal codes stored in bytes 3..4. Each has at most two digits, so "d2"
    /// always fits: BIS_C_32_Byte is written as "30" and None as "00".
    /// </summary>
    public enum ENum_DataCarrier_Type : int
    {
      None = 0,
      All = 1,
      Mifare = 10,
      ISO_15693 = 11,
      EM4x02 = 20,
      Hltag1 = 21,
      HltagS = 22,
      BIS_C_32_Byte = 30,
      BIS_C_64_Byte = 31
    }

    /// <summary>
    /// Bit masks for the mode byte in bytes 1..2. IN_HeadMode_Handler tests the same masks; bits
    /// 0x40 and 0x80 survive in _headMode but have no bool.
    /// </summary>
    internal enum ENum_HeadMode : int
    {
      None = 0,
      CRC = 0x01,
      DYNAMIC = 0x02,
      OUTPUT_TYPE = 0x04,
      SLOW_DETECT = 0x08,
      REDUCED_POW = 0x10,
      TURN_OFF_LED = 0x20,
    }

    /// <summary>
    /// Every setter writes into whatever array this field holds, including an array handed in
    /// through ParamBytes_ba.
    /// </summary>
    private byte[] _paramBytes_ba = new byte[PAYLOAD_SIZE];
    static object lockContext = new object();
    /// <summary>
    /// Static, so the context and its lock are shared by every instance. The property only guards
    /// storing and reading the reference.
    /// </summary>
    static System.Threading.SynchronizationContext _docontext = null;


    [XmlIgnore]
    public System.Threading.SynchronizationContext Context
    {
      get
      {
        lock (lockContext)
        {
          return _docontext;
        }
      }
      set
      {
        lock (lockContext)
        {
          _docontext = value;
        }
      }
    }

    [XmlIgnore]
    public byte[] ParamBytes_ba
    {
      get
      {
        return _paramBytes_ba;
      }
      set
      {
        // Object.Equals compares array references here, so reassigning the same instance after
        // editing its contents does not re-parse it.
        if (Object.Equals(this._paramBytes_ba, value))
        {
          return;
        }
        // The array is kept, not copied, so later setters write into the caller's array. Null is
        // stored without parsing, after which any field setter's Array.Copy throws
        // ArgumentNullException. Arrays shorter than 19 bytes make GetString below throw, because
        // the last field read ends at index 18.
        this._paramBytes_ba = value;
        if (_paramBytes_ba != null)
        {
          string tempstr = "";
          uint tempi_u = 0;
          tempstr = Encoding.ASCII.GetString(_paramBytes_ba, POS_HeadNumber, POS_HeadNumber_Length);
          // TryParse leaves 0 on failure, so an unreadable field becomes 0. Byte 0 is read as hex,
          // so 'A'..'F' give 10..15, although the HeadNumber setter writes decimal.
          UInt32.TryParse(tempstr, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out tempi_u);
          _headNumber = tempi_u;

          tempstr = Encoding.ASCII.GetString(_paramBytes_ba, POS_HeadParam, POS_HeadParam_Length);
          UInt32.TryParse(tempstr, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out tempi_u);
          // Goes through the private setter so the six mode bools are decoded. For example, "25"
          // gives 0x25 with CRC, OUTPUT_TYPE and TURN_OFF_LED on. The text in bytes 1..2 is not
          // rewritten.
          HeadMode = (Byte)tempi_u;

          tempstr = Encoding.ASCII.GetString(_paramBytes_ba, POS_DCType, POS_DCType_Length);
          // Read as decimal. The DCType setter then sets the matching flag bool and writes the
          // value back into bytes 3..4 of this same array, so text that fails to parse becomes
          // None and is written as "00".
          UInt32.TryParse(tempstr, out tempi_u);
          DCType = (ENum_DataCarrier_Type)tempi_u;

          tempstr = Encoding.ASCII.GetString(_paramBytes_ba, POS_CompCount, POS_CompCount_Length);
          UInt32.TryParse(tempstr, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out tempi_u);
          // Assigned to the field rather than the property, so the block text is left as read; for
          // example, "1A" gives 26.
          _compCount_I = tempi_u;

          tempstr = Encoding.ASCII.GetString(_paramBytes_ba, POS_CPStatus, POS_CPStatus_Length);
          // Only the character '1' counts as on; any other byte reads as off.
          _cPStatus_On_bool = (tempstr == "1") ? true : false;

          tempstr = Encoding.ASCII.GetString(_paramBytes_ba, POS_CustParam, POS_CustParam_Length);
          _isCustomCmd_bool = (tempstr == "1") ? true : false;

          tempstr = Encoding.ASCII.GetString(_paramBytes_ba, POS_StartAddress, POS_StartAddress_Length);
          UInt32.TryParse(tempstr, out tempi_u);
          // Decimal, assigned straight to the field; for example, "000128" gives 128.
          _paramStartAddress_I = tempi_u;

          tempstr = Encoding.ASCII.GetString(_paramBytes_ba, POS_NumofBytes, POS_NumofBytes_Length);
          UInt32.TryParse(tempstr, out tempi_u);
          _paramBytelength_I = tempi_u;
        }
      }
    }

    [XmlAttribute("Port_Number")]
    public uint HeadNumber
    {
      get
      {
        return _headNumber;
      }
      set
      {
        _headNumber = value;
        string tempstr = "";
        byte[] temba = new byte[POS_HeadNumber_Length];
        // Formats at least one decimal digit and copies only the first character into byte 0, so
        // values 0 to 9 fill the field exactly.
        tempstr = _headNumber.ToString("d1");
        temba = Encoding.ASCII.GetBytes(tempstr);
        Array.Copy(temba, 0, _paramBytes_ba, POS_HeadNumber, POS_HeadNumber_Length);
      }
    }

    private uint _headNumber = 0;

    [XmlIgnore]
    public byte HeadMode
    {
      get
      {
        return _headMode;
      }
      // Private. It refreshes the bools via IN_HeadMode_Handler but leaves the block unchanged, so
      // the copy constructor follows it with an OUT_HeadMode_Handler call.
      private set
      {
        _headMode = value;
        IN_HeadMode_Handler(_headMode);
      }
    }

    private byte _headMode = 0x00;

    private bool _headModeCRC16_bool = false;
    [XmlElement("CRC_Check")]
    public bool HeadModeCRC16_bool
    {
      get
      {
        return _headModeCRC16_bool;
      }
      set
      {
        _headModeCRC16_bool = value;
        // Each mode bool setter changes only its own bit of _headMode and then rewrites bytes
        // 1..2. The other mode bools are left as they are.
        OUT_HeadMode_Handler(_headModeCRC16_bool, ENum_HeadMode.CRC);
      }
    }

    private bool _headModeDynamic_bool = false;
    [XmlElement("Dynamic_Mode")]
    public bool HeadModeDynamic_bool
    {
      get
      {
        return _headModeDynamic_bool;
      }
      set
      {
        _headModeDynamic_bool = value;
        OUT_HeadMode_Handler(_headModeDynamic_bool, ENum_HeadMode.DYNAMIC);
      }
    }

    private bool _headModeSlowDetection_bool = false;
    [XmlElement("Slow_Tag_Detection")]
    public bool HeadModeSlowDetection_bool
    {
      get
      {
        return _headModeSlowDetection_bool;
      }
      set
      {
        _headModeSlowDetection_bool = value;
        OUT_HeadMode_Handler(_headModeSlowDetection_bool, ENum_HeadMode.SLOW_DETECT);
      }
    }

    private bool _headModeReduceTxPower_bool = false;
    [XmlElement("Low_Antenna_Power")]
    public bool HeadModeReduceTxPower_bool
    {
      get
      {
        return _headModeReduceTxPower_bool;
      }
      set
      {
        _headModeReduceTxPower_bool = value;
        OUT_HeadMode_Handler(_headModeReduceTxPower_bool, ENum_HeadMode.REDUCED_POW);
      }
    }

    private bool _headModeLedOnOff_bool = false;
    [XmlElement("LEDs_Off")]
    public bool HeadModeLedOnOff_bool
    {
      get
      {
        return _headModeLedOnOff_bool;
      }
      set
      {
        _headModeLedOnOff_bool = value;
        OUT_HeadMode_Handler(_headModeLedOnOff_bool, ENum_HeadMode.TURN_OFF_LED);
      }
    }

    /// <summary>
    /// Defaults to All, while the default block's bytes 3..4 stay "00" and every carrier bool stays
    /// false until DCType is assigned.
    /// </summary>
    private ENum_DataCarrier_Type _dCType = ENum_DataCarrier_Type.All;
    [XmlElement("Datacarrier_Type")]
    public ENum_DataCarrier_Type DCType
    {
      get
      {
        return _dCType;
      }
      set
      {
        _dCType = value;
        // This updates the flag bools and rewrites the block's bytes 3..4.
        IN_DCType_Handler(_dCType);
        OUT_DCType_Handler(true, _dCType);
      }
    }

    private bool _dCTypeAllTypes_bool = false;
    [XmlIgnore]
    public bool DCTypeAllTypes_bool
    {
      get
      {
        return _dCTypeAllTypes_bool;
      }
      set
      {
        _dCTypeAllTypes_bool = value;
        // Setting any carrier bool to true makes that carrier the current type and rewrites bytes
        // 3..4, but the other carrier bools keep their values.
        OUT_DCType_Handler(_dCTypeAllTypes_bool, ENum_DataCarrier_Type.All);
      }
    }

    private bool _dCTypeMifare_bool = false;
    [XmlIgnore]
    public bool DCTypeMifare_bool
    {
      get
      {
        return _dCTypeMifare_bool;
      }
      set
      {
        _dCTypeMifare_bool = value;
        OUT_DCType_Handler(_dCTypeMifare_bool, ENum_DataCarrier_Type.Mifare);
      }
    }

    private bool _dCTypeISO15653_bool = false;
    [XmlIgnore]
    public bool DCTypeISO15653_bool
    {
      get
      {
        return _dCTypeISO15653_bool;
      }
      set
      {
        _dCTypeISO15653_bool = value;
        OUT_DCType_Handler(_dCTypeISO15653_bool, ENum_DataCarrier_Type.ISO_15693);
      }
    }

    private bool _dCTypeEM4x02_bool = false;
    [XmlIgnore]
    public bool DCTypeEM4x02_bool
    {
      get
      {
        return _dCTypeEM4x02_bool;
      }
      set
      {
        _dCTypeEM4x02_bool = value;
        OUT_DCType_Handler(_dCTypeEM4x02_bool, ENum_DataCarrier_Type.EM4x02);
      }
    }

    private bool _dCTypeHITAG1_bool = false;
    [XmlIgnore]
    public bool DCTypeHITAG1_bool
    {
      get
      {
        return _dCTypeHITAG1_bool;
      }
      set
      {
        _dCTypeHITAG1_bool = value;
        OUT_DCType_Handler(_dCTypeHITAG1_bool, ENum_DataCarrier_Type.Hltag1);
      }
    }

    private bool _dCTypeHITAGS_bool = false;
    [XmlIgnore]
    public bool DCTypeHITAGS_bool
    {
      get
      {
        return _dCTypeHITAGS_bool;
      }
      set
      {
        _dCTypeHITAGS_bool = value;
        OUT_DCType_Handler(_dCTypeHITAGS_bool, ENum_DataCarrier_Type.HltagS);
      }
    }

    private bool _dCTypeBISC32_bool = false;
    [XmlIgnore]
    public bool DCTypeBISC32_bool
    {
      get
      {
        return _dCTypeBISC32_bool;
      }
      set
      {
        _dCTypeBISC32_bool = value;
        OUT_DCType_Handler(_dCTypeBISC32_bool, ENum_DataCarrier_Type.BIS_C_32_Byte);
      }
    }

    private bool _dCTypeBISC64_bool = false;
    [XmlIgnore]
    public bool DCTypeBISC64_bool
    {
      get
      {
        return _dCTypeBISC64_bool;
      }
      set
      {
        _dCTypeBISC64_bool = value;
        OUT_DCType_Handler(_dCTypeBISC64_bool, ENum_DataCarrier_Type.BIS_C_64_Byte);
      }
    }

    private uint _compCount_I = 0;
    [XmlElement("UID_Compare_Counter")]
    public uint CompCount_I
    {
      get
      {
        return _compCount_I;
      }
      set
      {
        // Skipping equal values is enough on a fresh instance, because the field's 0 matches the
        // default "00" in bytes 5..6.
        if (value == _compCount_I)
        {
          return;
        }
        _compCount_I = value;
        string tempstr = "";
        byte[] temba = new byte[POS_CompCount_Length];
        // Written as uppercase hex in two bytes, so 26 becomes "1A". Values above 255 format to
        // more digits, and only the first two are copied.
        tempstr = _compCount_I.ToString("X2");
        temba = Encoding.ASCII.GetBytes(tempstr);
        Array.Copy(temba, 0, _paramBytes_ba, POS_CompCount, POS_CompCount_Length);
      }
    }

    private bool _cPStatus_On_bool = false;
    [XmlElement("Send_Status")]
    public bool CPStatus_On_bool
    {
      get
      {
        return _cPStatus_On_bool;
      }
      set
      {
        _cPStatus_On_bool = value;
        string tempstr = "";
        byte[] temba = new byte[POS_CPStatus_Length];
        // Stored as the character '1' or '0' in byte 7, matching what the ParamBytes_ba parse
        // accepts.
        tempstr = "0";
        if (_cPStatus_On_bool)
        {
          tempstr = "1";
        }
        temba = Encoding.ASCII.GetBytes(tempstr);
        Array.Copy(temba, 0, _paramBytes_ba, POS_CPStatus, POS_CPStatus_Length);
      }
    }

    private bool _headModeTypSrn_bool = false;
    [XmlElement("Send_Type-Serialnumber")]
    public bool HeadModeTypSrn_bool
    {
      get
      {
        return _headModeTypSrn_bool;
      }
      set
      {
        _headModeTypSrn_bool = value;
        OUT_HeadMode_Handler(_headModeTypSrn_bool, ENum_HeadMode.OUTPUT_TYPE);
      }
    }

    private uint _paramStartAddress_I = 0;
    [XmlElement("Autoread_Start_Address")]
    public uint ParamStartAddress_I
    {
      get
      {
        return _paramStartAddress_I;
      }
      set
      {
        if (value == _paramStartAddress_I)
        {
          return;
        }
        _paramStartAddress_I = value;
        string tempstr = "";
        byte[] temba = new byte[POS_StartAddress_Length];
        // Zero-padded to six digits, so 128 becomes "000128"; the field holds 0 to 999999.
        tempstr = _paramStartAddress_I.ToString("d6");
        temba = Encoding.ASCII.GetBytes(tempstr);
        Array.Copy(temba, 0, _paramBytes_ba, POS_StartAddress, POS_StartAddress_Length);
      }
    }

    private uint _paramBytelength_I = 0;
    [XmlElement("Autoread_Data_Length")]
    public uint ParamBytelength_I
    {
      get
      {
        return _paramBytelength_I;
      }
      set
      {
        if (value == _paramBytelength_I)
        {
          return;
        }
        _paramBytelength_I = value;
        string tempstr = "";
        byte[] temba = new byte[POS_NumofBytes_Length];
        // Zero-padded to four digits, so 64 becomes "0064"; the field holds 0 to 9999.
        tempstr = _paramBytelength_I.ToString("d4");
        temba = Encoding.ASCII.GetBytes(tempstr);
        Array.Copy(temba, 0, _paramBytes_ba, POS_NumofBytes, POS_NumofBytes_Length);
      }
    }

    private bool _isCustomCmd_bool = false;
    [XmlElement("Custom_Parameter")]
    public bool IsCustomCmd_bool
    {
      get
      {
        return _isCustomCmd_bool;
      }
      set
      {
        _isCustomCmd_bool = value;
        string tempstr = "";
        byte[] temba = new byte[POS_CustParam_Length];
        // Stored as '1' or '0' in byte 8, the same scheme as the status flag.
        tempstr = "0";
        if (_isCustomCmd_bool)
        {
          tempstr = "1";
        }
        temba = Encoding.ASCII.GetBytes(tempstr);
        Array.Copy(temba, 0, _paramBytes_ba, POS_CustParam, POS_CustParam_Length);
      }
    }

    /// <summary>
    /// Reserved1 and Reserved2 live only in these properties; bytes 19 and 20 of the block keep the
    /// '0' set by the default constructor.
    /// </summary>
    [XmlElement("Reserved_Value1")]
    [XmlIgnore]
    public byte Reserved1
    {
      get;
      set;
    }

    [XmlElement("Reserved_Value2")]
    [XmlIgnore]
    public byte Reserved2
    {
      get;
      set;
    }

    /// <summary>
    /// Filling with '0' gives every field valid digits before any setter runs. The equal-value
    /// early returns in the numeric setters rely on this.
    /// </summary>
    public SharedParamHeadParams()
    {
      //ASCII 0 steht für 0x30
      for (uint i = 0; i < _paramBytes_ba.Length; i++)
        _paramBytes_ba[i] = 0x30;
    }

    public SharedParamHeadParams(byte[] bytearry)
    {
      throw new Exception("not implemented");
    }

    public SharedParamHeadParams(SharedParamHeadParams newData)
      : this()
    {
      // Values go through the setters, so the new block is rebuilt from the source's fields. The
      // new instance gets its own array, and Data_ba is not copied.
      this.HeadNumber = newData.HeadNumber;
      // The mode byte set here is then written to block positions 1..2.
      this.HeadMode = newData.HeadMode;
      // Flag None leaves the mask at 0, and clearing ~0 keeps every bit, so this call only writes
      // the current _headMode as hex into the block.
      OUT_HeadMode_Handler(false, ENum_HeadMode.None);
      // DCType is written to the field, the flag bools and block bytes 3..4.
      this.DCType = newData.DCType;
      this.CompCount_I = newData.CompCount_I;
      this.CPStatus_On_bool = newData.CPStatus_On_bool;
      this.IsCustomCmd_bool = newData.IsCustomCmd_bool;
      this.ParamBytelength_I = newData.ParamBytelength_I;
      this.ParamStartAddress_I = newData.ParamStartAddress_I;
      this.Reserved1 = newData.Reserved1;
      this.Reserved2 = newData.Reserved2;
    }

    public SharedParamHeadParams(  uint _headNumber,
                                byte _headMode,
                                ENum_DataCarrier_Type _dCType,
                                uint _compCount,
                                bool _cPStatus,
                                bool _isCustomCmd,
                                uint _paramStartAddress,
                                uint _paramBytelength
                              )
      : this()
    {
      this.HeadNumber = _headNumber;
      this.HeadMode = _headMode;
      this.DCType = _dCType;
      this.CompCount_I = _compCount;
      this.CPStatus_On_bool = _cPStatus;
      this.IsCustomCmd_bool = _isCustomCmd;
      this.ParamBytelength_I = _paramBytelength;
      this.ParamStartAddress_I = _paramStartAddress;
    }

    public SharedParamHeadParams(  uint _headNumber,
                                byte _headMode,
                                ENum_DataCarrier_Type _dCType,
                                uint _compCount,
                                bool _cPStatus,
                                bool _isCustomCmd,
                                uint _paramStartAddress,
                                uint _paramBytelength,
                                byte _reserved1,
                                byte _reserved2)
      :this( _headNumber,
             _headMode,
             _dCType,
             _compCount,
             _cPStatus,
             _isCustomCmd,
             _paramStartAddress,
             _paramBytelength)
    {
      // The two reserved values are kept on the properties and do not enter the block.
      this.Reserved1 = _reserved1;
      this.Reserved2 = _reserved2;
    }

    public SharedParamHeadParams(uint _headNumber, byte[] tmp_ba)
      : this()
    {
      this.HeadNumber = _headNumber;

      // A null or empty array leaves Data_ba null. Otherwise Data_ba gets its own copy, so later
      // changes to tmp_ba do not reach it.
      int len = 0;
      if (tmp_ba != null)
      {
        len = tmp_ba.Length;
      }
      if (len > 0)
      {
        this.Data_ba = new byte[len];
        tmp_ba.CopyTo(this.Data_ba, 0);
      }
    }

    /// <summary>
    /// Separate from the 21-byte block: none of the parsing or formatting here reads or writes it.
    /// </summary>
    public byte[] Data_ba { get; set; }

    /// <summary>
    /// Clears all eight carrier bools without touching _dCType or the block. IN_DCType_Handler
    /// calls it first, so at most one bool ends up true.
    /// </summary>
    void ResetDCTypes()
    {
      _dCTypeAllTypes_bool = false;
      _dCTypeMifare_bool = false;
      _dCTypeISO15653_bool = false;
      _dCTypeEM4x02_bool = false;
      _dCTypeHITAG1_bool = false;
      _dCTypeHITAGS_bool = false;
      _dCTypeBISC32_bool = false;
      _dCTypeBISC64_bool = false;
    }

    /// <summary>
    /// Writes the bool fields directly, not the properties, so decoding never calls
    /// OUT_HeadMode_Handler and the block text stays as read. For example, 0x12 sets Dynamic and
    /// ReduceTxPower and clears the rest.
    /// </summary>
    void IN_HeadMode_Handler(byte control_byte)
    {
      _headModeCRC16_bool = ((control_byte & 0x01) == 0) ? false : true;
      _headModeDynamic_bool = ((control_byte & 0x02) == 0) ? false : true;
      _headModeTypSrn_bool = ((control_byte & 0x04) == 0) ? false : true;
      _headModeSlowDetection_bool = ((control_byte & 0x08) == 0) ? false : true;
      _headModeReduceTxPower_bool = ((control_byte & 0x10) == 0) ? false : true;
      _headModeLedOnOff_bool = ((control_byte & 0x20) == 0) ? false : true;
    }

    void OUT_HeadMode_Handler(bool onoff, ENum_HeadMode flag)
    {
      // Starts from the current packed byte, so the other flags keep their state.
      byte temp = _headMode;
      ENum_HeadMode mode = ENum_HeadMode.None;
      // The switch maps only single-bit flags. None, or a combined value such as CRC|DYNAMIC,
      // leaves mode at 0, and then neither branch changes any bit.
      switch (flag)
      {
        case ENum_HeadMode.CRC:
          mode = ENum_HeadMode.CRC;
          break;
        case ENum_HeadMode.DYNAMIC:
          mode = ENum_HeadMode.DYNAMIC;
          break;
        case ENum_HeadMode.OUTPUT_TYPE:
          mode = ENum_HeadMode.OUTPUT_TYPE;
          break;
        case ENum_HeadMode.SLOW_DETECT:
          mode = ENum_HeadMode.SLOW_DETECT;
          break;
        case ENum_HeadMode.REDUCED_POW:
          mode = ENum_HeadMode.REDUCED_POW;
          break;
        case ENum_HeadMode.TURN_OFF_LED:
          mode = ENum_HeadMode.TURN_OFF_LED;
          break;
      }

      // For example, _headMode 0x05 with DYNAMIC on gives 0x07; turning CRC off afterwards gives
      // 0x06.
      if (onoff)
      {
        temp |= (byte)mode;
      }
      else
      {
        temp &= (byte)~mode;
      }
      _headMode = temp;
      string tempstr = "";
      byte[] temba = new byte[POS_HeadParam_Length];
      // Written as lowercase two-digit hex, so 0x2A becomes "2a"; the HexNumber parse reads either
      // case.
      tempstr = _headMode.ToString("x2");
      temba = Encoding.ASCII.GetBytes(tempstr);
      Array.Copy(temba, 0, _paramBytes_ba, POS_HeadParam, POS_HeadParam_Length);
    }

    //Handler für Typ
    void IN_DCType_Handler(ENum_DataCarrier_Type typein)
    {
      ResetDCTypes();
      // Values outside the listed cases, such as None or an unknown parsed code like 99, leave
      // every carrier bool false.
      switch (typein)
      {
        case ENum_DataCarrier_Type.All:
          _dCTypeAllTypes_bool = true;
          break;
        case ENum_DataCarrier_Type.Mifare:
          _dCTypeMifare_bool = true;
          break;
        case ENum_DataCarrier_Type.ISO_15693:
          _dCTypeISO15653_bool = true;
          break;
        case ENum_DataCarrier_Type.EM4x02:
          _dCTypeEM4x02_bool = true;
          break;
        case ENum_DataCarrier_Type.Hltag1:
          _dCTypeHITAG1_bool = true;
          break;
        case ENum_DataCarrier_Type.HltagS:
          _dCTypeHITAGS_bool = true;
          break;
        case ENum_DataCarrier_Type.BIS_C_32_Byte:
          _dCTypeBISC32_bool = true;
          break;
        case ENum_DataCarrier_Type.BIS_C_64_Byte:
          _dCTypeBISC64_bool = true;
          break;
      }
    }

    void OUT_DCType_Handler(bool onoff, ENum_DataCarrier_Type flag)
    {
      // A false flag is ignored, so turning a carrier bool off never clears _dCType or bytes 3..4.
      if (!onoff)
        return;

      UInt16 temp2 = 0;
      // All codes are below 256, so the byte cast keeps them whole; BIS_C_64_Byte (31) is written
      // as "31".
      temp2 |= (byte)flag;
      // Set through the field, not through DCType, so the DCType setter and this handler do not
      // call each other.
      _dCType = flag;
      string tempstr = "";
      byte[] temba = new byte[POS_DCType_Length];
      tempstr = temp2.ToString("d2"); ;
      temba = Encoding.ASCII.GetBytes(tempstr);
      Array.Copy(temba, 0, _paramBytes_ba, POS_DCType, POS_DCType_Length);
    }

    public override string ToString()
    {
      // Builds one diagnostic line: the raw block via Utility.ConvertBytesToHEXString, then the
      // decoded values in groups separated by '|', reading each through its public property.
      string temp = "";
      temp += "Head parameters: " + Helpers.Utility.ConvertBytesToHEXString(false, ParamBytes_ba);
      temp += "| HeadNumber: " + HeadNumber.ToString();
      temp += "| Head mode: CRC: " + HeadModeCRC16_bool.ToString();
      temp += ", DYNAMIC: " + HeadModeDynamic_bool.ToString();
      temp += ", OUTPUT_TYPE: " + HeadModeTypSrn_bool.ToString();
      temp += ", SLOW_DETECT: " + HeadModeSlowDetection_bool.ToString();
      temp += ", REDUCED_POW: " + HeadModeReduceTxPower_bool.ToString();
      temp += ", TURN_OFF_LED: " + HeadModeLedOnOff_bool.ToString();
      temp += "| DataCarrier_Type: " + DCType.ToString();
      temp += ", Compare Count: " + CompCount_I.ToString();
      if (CPStatus_On_bool)
      {
        temp += ", CPStatus : ON";
      }
      else
      {
        temp += ", CPStatus : OFF";
      }
      if (IsCustomCmd_bool)
      {
        temp += ", Custom-Parameter : YES";
      }
      else
      {
        temp += ", Custom-Parameter : NO";
      }
      temp += "| Startaddress: " + ParamStartAddress_I.ToString();
      temp += "| Number of bytes: " + ParamBytelength_I.ToString();
      return temp;
    }
  }
}
