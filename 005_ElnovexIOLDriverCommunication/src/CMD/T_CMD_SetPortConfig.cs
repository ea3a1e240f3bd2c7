/*
 * Builds the port configuration request that sends PortMode, PortModeDetails, DSConfig,
 * InspectionLevel and the expected FunctionID, VendorID and DeviceID for the port in PortNum. The
 * constructor assigns Revision, whose setter fixes Length at 36 bytes below revision 3 and at 44
 * otherwise; the Length setter mirrors that value into Length_ba. Each settable value pairs an
 * enum or number property with a byte or byte-array copy that only its setter refreshes.
 * Create_Packet reads only those copies, so values must go through their setters before the packet
 * is built. Multi-byte identity fields are stored high byte first, while the length stays
 * little-endian.
 */
using System;

namespace Elnovex.IOL_Driver.Communication.CMD
{
    public class T_CMD_SetPortConfig : IF_Command
    {
        #region Private Members

        private string _name = "SetPortConfig";
        private ENum_CommandTypes _command_Type = ENum_CommandTypes.CMD_SETPORTCONFIG;
        private UInt16 _length;
        /// <summary>
        /// Little-endian copy of Length, kept in step by the Length setter; Create_Packet takes
        /// bytes 0 and 1 from here.
        /// </summary>
        private byte[] _length_ba = new byte[2];

        private UInt16 _revision = (UInt16)2;//rev 2.0

        private byte[] _bytesToSend = new byte[0];

        private UInt16 _portNum;


        /// <summary>
        /// These byte fields are written only by the matching enum setters, so until a setter runs
        /// the byte sent is 0, whatever the enum field's initial value.
        /// </summary>
        private byte _portModeDetails;
        private ENum_PortModeDetails _portModeDetails_en;


        private byte _portMode;
        private ENum_PortMode _portMode_en;

        private UInt16 _iOL_Revision = (UInt16)0x11;// defaulted to 1.1


        private byte _dSConfig;
        private ENum_DSConfigure _dSConfig_en = ENum_DSConfigure.undefined;

        /// <summary>
        /// No setter exists, so Synchronization is always sent as 0.
        /// </summary>
        private byte _synchronization;
        private UInt16 _functionID;
        /// <summary>
        /// Big-endian copy of _functionID: index 0 holds the high byte.
        /// </summary>
        private byte[] _functionID_ba = new byte[2];

        private byte _inspectionLevel;
        private ENum_InspectionLevel _inspectionLevel_en = 0;

        private UInt16 _vendorID;
        private byte[] _vendorID_ba = new byte[2];

        private uint _deviceID;
        /// <summary>
        /// Three bytes hold a 24-bit device ID, high byte first.
        /// </summary>
        private byte[] _deviceID_ba = new byte[3];

        private byte[] _serialNum_ba = new byte[16];//serial number field should always be 16 bytes in size

        /// <summary>
        /// Defaults of 32 input and 32 output bytes; no setter changes them, and each goes out as a
        /// single byte.
        /// </summary>
        private UInt16 _numOfConfInBytes = 32;

        private UInt16 _numOfConfOutBytes = 32;

        private byte[] _uniqueID_ba = new byte[4];
        private byte[] _iMA_Timeout_ba = new byte[2];
        private byte _sA_ID;
        private UInt16 _maxRetries;
        private UInt16 _iMA_Timeout;
        #endregion Private Members


        #region IF_Command implementation

        public string Name
        {
            get { return _name; }
        }
        public ENum_CommandTypes Command_Type
        {
            get { return _command_Type; }
        }

        public byte[] Length_ba { get { return _length_ba; } }
        public UInt16 Length
        {
            get { return _length; }
            set
            {
                _length = value;
                // Low byte at index 0 and high byte at index 1, so 36 becomes 0x24, 0x00 and 44
                // becomes 0x2C, 0x00.
                Length_ba[0] = (byte)((_length >> 0) & 0xFF);
                Length_ba[1] = (byte)((_length >> 8));
            }
        }

        public ushort Revision {
            get { return _revision; }
            set {
                _revision = value;
                // Revision 2 or below selects the 36-byte frame, and 3 or above selects 44;
                // changing Revision later also overwrites any Length set by hand.
                if (_revision < 3) {
                    Length = (UInt16)36;
                }
                else {
                    Length = (UInt16)44;
                }
            }
        }
        public ushort PortNum
        {
            get { return _portNum; }
            set { _portNum = value; }
        }
        public byte[] BytesToSend
        {
            get { return _bytesToSend; }
        }
        #endregion IF_Command implementation

        public byte PortModeDetails
        {
            get { return _portModeDetails; }
        }

        public ENum_PortModeDetails PortModeDetails_en
        {
            get { return _portModeDetails_en; }
            set 
            {
                _portModeDetails_en = value;
                // Keeps the byte sent at index 5 equal to the enum's value.
                _portModeDetails = (byte)PortModeDetails_en;
            }
        }

        public byte PortMode
        {
            get { return _portMode; }
        }



        public ENum_PortMode PortMode_en
        {
            get { return _portMode_en; }
            set 
            { 
                _portMode_en = value;
                // Mirrors the enum into the byte sent at index 6.
                _portMode = (byte)_portMode_en;
            }
        }

        public UInt16 IOL_Revision
        {
            get { return _iOL_Revision; }
        }

		
        public byte DSConfig
        {
            get { return _dSConfig; }
        }

        public ENum_DSConfigure DSConfig_en
        {
            get { return _dSConfig_en; }
            set
            {
                _dSConfig_en = value;
                // Mirrors the enum into the byte sent at index 8.
                _dSConfig = (byte)_dSConfig_en;
            }
        }

        public byte Synchronization
        {
            get { return _synchronization; }
        }



        //Function ID
        public byte[] FunctionID_ba
        {
            get { return _functionID_ba; }
        }

        public UInt16 FunctionID
        {
            get { return _functionID; }
            set
            {
                _functionID = value;
                // Big-endian split: 0x0123 gives _functionID_ba = {0x01, 0x23}, the opposite order
                // to Length_ba.
                _functionID_ba[1] = (byte)((_functionID >> 0) & 0xFF);
                _functionID_ba[0] = (byte)((_functionID >> 8));
            }
        }

        //InspectionLevel
        public byte InspectionLevel
        {
            get { return _inspectionLevel; }
        }

        public ENum_InspectionLevel InspectionLevel_en
        {
            get { return _inspectionLevel_en; }
            set 
            {
                _inspectionLevel_en = value;
                // Mirrors the enum into the byte sent at index 12.
                _inspectionLevel = (byte)_inspectionLevel_en;
            }
        }

        //Vendor ID
        public byte[] VendorID_ba
        {
            get { return _vendorID_ba; }
        }

        public UInt16 VendorID
        {
            get { return _vendorID; }
            set
            {
                _vendorID = value;
                // Same big-endian split as FunctionID, sent at indices 13 and 14.
                _vendorID_ba[1] = (byte)((_vendorID >> 0) & 0xFF);
                _vendorID_ba[0] = (byte)((_vendorID >> 8));
            }
        }

        //Device ID
        public byte[] DeviceID_ba
        {
            get { return _deviceID_ba; }
        }

        public uint DeviceID
        {
            get { return _deviceID; }
            set
            {
                _deviceID = value;
                // 0x123456 gives {0x12, 0x34, 0x56}; the byte casts drop any bits above bit 23.
                _deviceID_ba[2] = (byte)((_deviceID >> 0) & 0xFF);
                _deviceID_ba[1] = (byte)((_deviceID >> 8) & 0xFF);
                _deviceID_ba[0] = (byte)((_deviceID >> 16));
            }
        }

        //Serial Number - always 16 bytes
        public byte[] SerialNum_ba
        {
            get { return _serialNum_ba; }
        }

        //numOfConfInBytes - amount of input bytes needed by the configured device
        public UInt16 NumOfConfInBytes
        {
            get { return _numOfConfInBytes; }
        }

        //numOfConfOutBytes - amount of output bytes needed by the configured device
        public UInt16 NumOfConfOutBytes
        {
            get { return _numOfConfOutBytes; }
        }

        public byte[] UniqueID_ba
        {
            get { return _uniqueID_ba; }
        }
        public byte SA_ID
        {
            get { return _sA_ID; }
        }
        public UInt16 MaxRetries {
            get { return _maxRetries; }
        }
        
        public byte[] IMA_Timeout_ba {
            get { return _iMA_Timeout_ba; }
        }

        public UInt16 IMA_Timeout
        {
            get { return _iMA_Timeout; }
        }

        #region IF_Command methods
        public T_CMD_SetPortConfig(UInt16 rev_ui) {
            // Going through the property setter also sets Length and Length_ba; without it Length
            // would stay 0 and Create_Packet would allocate an empty array.
            Revision = rev_ui;
        }
        public void Create_Packet()
        {
            Int32 l = Length;
            _bytesToSend = new byte[l];

            // Taken from Length_ba rather than recomputed from l; the two agree because the Length
            // setter updates them together.
            _bytesToSend[0] = Length_ba[0];
            _bytesToSend[1] = Length_ba[1];
            _bytesToSend[2] = (byte)Revision;
            _bytesToSend[3] = (byte)Command_Type;
            _bytesToSend[4] = (byte)PortNum;
            _bytesToSend[5] = PortModeDetails;
            _bytesToSend[6] = PortMode;
            // The 0x11 default is sent unchanged, since IOL_Revision has no setter.
            _bytesToSend[7] = (byte)IOL_Revision;
            _bytesToSend[8] = DSConfig;
            _bytesToSend[9] = Synchronization;
            _bytesToSend[10] = FunctionID_ba[0];
            _bytesToSend[11] = FunctionID_ba[1];
            _bytesToSend[12] = InspectionLevel;
            _bytesToSend[13] = VendorID_ba[0];
            _bytesToSend[14] = VendorID_ba[1];
            _bytesToSend[15] = DeviceID_ba[0];
            _bytesToSend[16] = DeviceID_ba[1];
            _bytesToSend[17] = DeviceID_ba[2];

            // Bytes 18 to 33, the serial number, are left zero.
            _bytesToSend[34] = (byte)NumOfConfInBytes;
            _bytesToSend[35] = (byte)NumOfConfOutBytes;

        }

        public override string ToString()
        {
            String result = "";

            result = Name;
            result = result + ",| Type: " + Command_Type.ToString();
            result = result + ", Length: " + Length.ToString();
            result = result + ", Rev: " + Revision.ToString();
            result = result + ", Port: " + PortNum.ToString();
            // Each enum-backed value is shown both as the byte actually sent, in hex, and as the
            // enum name.
            result = result + ",| PortModeDetails: \t (" + PortModeDetails.ToString("X2") + ") " + PortModeDetails_en.ToString();
            result = result + ",| PortMode: \t\t (" + PortMode.ToString("X2") + ") " + PortMode_en.ToString();

            result = result + ",| DSConfig: \t\t (" + DSConfig.ToString("X2") + ") " + DSConfig_en.ToString();
            result = result + ",| InspectionLevel: \t (" + InspectionLevel.ToString("X2") + ") " + InspectionLevel_en.ToString();

            result = result + ",| IOL_Revision: " + IOL_Revision.ToString();
            result = result + ", Synchronization: 0x" + Synchronization.ToString("X2");
            result = result + ",| FunctionID: " + FunctionID.ToString();

            result = result + ", VendorID: " + VendorID.ToString();
            result = result + ", DeviceID: " + DeviceID.ToString();

            // BitConverter joins hex pairs with dashes, for example 01-02, and the Replace turns
            // that into { 0x01 0x02 }.
            result = result + ",| SerialNum: { 0x" + System.BitConverter.ToString(SerialNum_ba).Replace("-", " 0x") + " }";
            result = result + ",| NumOfConfInBytes: " + NumOfConfInBytes.ToString();
            result = result + ", NumOfConfOutBytes: " + NumOfConfOutBytes.ToString();


            // The revision-3 fields are appended only when Revision is above 2, the same point at
            // which Length switches to 44.
            if (Revision > 2)
            {
                result = result + ",| UniqueID: { 0x" + System.BitConverter.ToString(UniqueID_ba).Replace("-", " 0x") + " }";
                result = result + ",| SA_ID: 0x" + SA_ID.ToString("X2");
                result = result + ", MaxRetries: " + MaxRetries.ToString();
                result = result + ", IMA_Timeout: " + IMA_Timeout.ToString();
            }

            return result;
        }


        #endregion IF_Command methods
    }
}
