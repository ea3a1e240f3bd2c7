/*
 * Decodes a port-configuration reply whose layout grows with the header revision. Revisions below
 * 3 end after the configured in/out byte counts at offset 36; later revisions add a unique ID, an
 * SA ID, a retry count and a two-byte IMA timeout. Multi-byte IDs are kept both as raw arrays and
 * as little-endian integers, and the integers live in fields inherited from T_Result_PortConfig.
 * Several bytes are assigned through setters that derive enum values, and the order of two of them
 * matters. ToString applies the same revision cut as the decoder.
 */
using System;

namespace Elnovex.IOL_Driver.Communication.CONF
{
    public class T_CONF_GetPortConfig : T_Result_PortConfig, IF_EVNT
    {

        #region vars

        private string _name = "GetPortConfig";
        public string Name
        {
            get { return _name; }
        }



        private Byte[] _receivedBytes = new Byte[0];
        public Byte[] ReceivedBytes
        {
            get { return _receivedBytes; }
        }



        private ushort _length = 0;
        public ushort Length
        {
            get { return _length; }
        }



        /// <summary>
        /// Keeps the raw command byte; _command_Type holds its enum cast.
        /// </summary>
        private ushort _cMD_ID = 0;
        public ushort CMD_ID
        {
            get { return _cMD_ID; }
        }



        /// <summary>
        /// The value is 0xff until decoded. The setter derives Result_en and sets IsErr for every
        /// code other than SUCCESS.
        /// </summary>
        private byte _result_b = 0xff;
        public byte Result_b
        {
            get { return _result_b; }
            set
            {
                _result_b = value;
                _result_en = (ENum_Result_Service)_result_b;
                if (_result_en == ENum_Result_Service.SUCCESS) _isErr = false;
                else _isErr = true;
            }
        }



        /// <summary>
        /// The setter reads _portMode_en, so PortMode must already be set when it runs. A zero
        /// details byte leaves PortModeDetails_en as undefined in every branch, whatever the port
        /// mode.
        /// </summary>
        private byte _portModeDetails = 0;
        public byte PortModeDetails
        {
            get { return _portModeDetails; }
            set
            {
                _portModeDetails = value;
                _portModeDetails_en = (ENum_PortModeDetails)_portModeDetails;
                if (_portModeDetails == 0)
                {
                    if (_portMode_en == ENum_PortMode.SM_MODE_SIO_INPUT) { _portModeDetails_en = ENum_PortModeDetails.undefined; }
                    else if (_portMode_en == ENum_PortMode.SM_MODE_SIO_OUTPUT) { _portModeDetails_en = ENum_PortModeDetails.undefined; }
                    else _portModeDetails_en = ENum_PortModeDetails.undefined;
                }
            }
        }



        private byte _portMode = 0;
        public byte PortMode
        {
            get { return _portMode; }
            set
            {
                _portMode = value;
                _portMode_en = (ENum_PortMode)_portMode;
            }
        }



        private byte _dSConfig = 0;
        public byte DSConfig
        {
            get { return _dSConfig; }
            set { _dSConfig = value; _dSConfig_en = (ENum_DSConfigure)_dSConfig; }
        }



        /// <summary>
        /// Raw little-endian bytes; the combined value is written to _functionID.
        /// </summary>
        private byte[] _functionID_ba = new byte[2];
        public byte[] FunctionID_ba
        {
            get { return _functionID_ba; }
        }



        private byte _inspectionLevel = 0;
        public byte InspectionLevel
        {
            get { return _inspectionLevel; }
            set
            {
                _inspectionLevel = value;
                _inspectionLevel_en = (ENum_InspectionLevel)_inspectionLevel;
            }
        }



        private byte[] _vendorID_ba = new byte[2];
        public byte[] VendorID_ba
        {
            get { return _vendorID_ba; }
        }



        private byte[] _deviceID_ba = new byte[3];
        public byte[] DeviceID_ba
        {
            get { return _deviceID_ba; }
        }



        /// <summary>
        /// Filled only for revision 3 and above; otherwise it keeps its freshly allocated zero
        /// bytes.
        /// </summary>
        private byte[] _iMA_Timeout_ba = new byte[2];
        public byte[] IMA_Timeout_ba
        {
            get { return _iMA_Timeout_ba; }
        }
        #endregion



        public T_CONF_GetPortConfig(Byte[] data_ba)
        {
            _receivedBytes = data_ba;
            Decode_Packet();
        }



        /// <summary>
        /// Minimum sizes are 37 bytes below revision 3 (last index 36) and 45 bytes from revision 3
        /// on (last index 44). A shorter array throws after some fields are already written.
        /// </summary>
        public void Decode_Packet()
        {
            if (_receivedBytes == null || _receivedBytes.Length == 0) return;

            _length = _receivedBytes[0];
            _length += (ushort)(_receivedBytes[1] << 8);
            _revision = (_receivedBytes[2]);
            _cMD_ID = _receivedBytes[3];
            _command_Type = (ENum_CommandTypes)_cMD_ID;
            _portNum = (_receivedBytes[4]);
            Result_b = _receivedBytes[5];
            // The port mode at byte 7 is decoded before the details at byte 6 because the
            // PortModeDetails setter consults _portMode_en.
            PortMode = _receivedBytes[7];
            PortModeDetails = _receivedBytes[6];
            _iOL_Revision = _receivedBytes[8];
            // Assigned through the setter so the DSConfig_en view is refreshed as well.
            DSConfig = _receivedBytes[9];
            _synchronization = _receivedBytes[10];
            _functionID_ba[0] = _receivedBytes[11];
            _functionID_ba[1] = _receivedBytes[12];
            // Little-endian: bytes 0x34, 0x12 give 0x1234 = 4660.
            _functionID = _functionID_ba[0];
            _functionID += (ushort)(_functionID_ba[1] << 8);
            InspectionLevel = _receivedBytes[13];
            _vendorID_ba[0] = _receivedBytes[14];
            _vendorID_ba[1] = _receivedBytes[15];
            _vendorID = _vendorID_ba[0];
            _vendorID += (ushort)(_vendorID_ba[1] << 8);
            _deviceID_ba[0] = _receivedBytes[16];
            _deviceID_ba[1] = _receivedBytes[17];
            _deviceID_ba[2] = _receivedBytes[18];
            // Three bytes little-endian: 0x01, 0x02, 0x03 give 0x030201 = 197121.
            _deviceID = _deviceID_ba[0];
            _deviceID += (uint)(_deviceID_ba[1] << 8);
            _deviceID += (uint)(_deviceID_ba[2] << 16);

            // The serial number occupies bytes 19..34 (16 bytes) and is written into the inherited
            // array in place.
            for (int i = 0; i < 16; i++)
            {
                _serialNum_ba[i] = _receivedBytes[19 + i];
            }

            _numOfConfInBytes = _receivedBytes[35];
            _numOfConfOutBytes = _receivedBytes[36];

            // Revision is the header byte read above. Older revisions stop here and leave the
            // later fields at their defaults.
            if (Revision < 3) return;

            for (int i = 0; i < 4; i++)
            {
                _uniqueID_ba[i] = _receivedBytes[37 + i];
            }

            _sA_ID = _receivedBytes[41];
            _maxRetries = _receivedBytes[42];

            _iMA_Timeout_ba[0] = _receivedBytes[43];
            _iMA_Timeout_ba[1] = _receivedBytes[44];
            _iMA_Timeout = _iMA_Timeout_ba[0];
            // Follows the same little-endian rule: bytes 0xE8, 0x03 give 1000.
            _iMA_Timeout += (ushort)(_iMA_Timeout_ba[1] << 8);
        }



        public override string ToString()
        {
            string szRet = "";
            szRet = Name;
            szRet += ",| Type: " + Command_Type.ToString();
            szRet += ", Length: " + Length.ToString();
            szRet += ", Rev: " + Revision.ToString();
            szRet += ", port: " + PortNum.ToString();
            szRet += ",| Result: " + Result_en.ToString();

            szRet += ",| PortModeDetails: \t (" + PortModeDetails.ToString("X2") + ") " + PortModeDetails_en.ToString();
            szRet += ",| PortMode: \t\t (" + PortMode.ToString("X2") + ") " + PortMode_en.ToString();
            szRet += ",| DSConfig: \t\t (" + DSConfig.ToString("X2") + ") " + DSConfig_en.ToString();
            szRet += ",| InspectionLevel: \t (" + InspectionLevel.ToString("X2") + ") " + InspectionLevel_en.ToString();

            szRet += ",| IOL_Revision: " + IOL_Revision.ToString();
            szRet += ", Synchronization: 0x" + Synchronization.ToString("X2");
            szRet += ",| FunctionID: " + FunctionID.ToString();

            szRet += ", VendorID: " + VendorID.ToString();
            szRet += ", DeviceID: " + DeviceID.ToString();

            szRet += ",| SerialNum: { 0x" + BitConverter.ToString(SerialNum_ba).Replace("-", " 0x") + " }";


            szRet += ",| NumOfConfInBytes: " + NumOfConfInBytes.ToString();
            szRet += ", NumOfConfOutBytes: " + NumOfConfOutBytes.ToString();

            // Mirrors the decoder's revision cut, so fields that were never read are not printed.
            if (Revision < 3) return szRet;
            szRet += ",| UniqueID: { 0x" + BitConverter.ToString(UniqueID_ba).Replace("-", " 0x") + " }";
            szRet += ",| SA_ID: 0x" + SA_ID.ToString("X2");
            szRet += ", MaxRetries: " + MaxRetries.ToString();
            szRet += ", IMA_Timeout: " + IMA_Timeout.ToString();
            return szRet;
        }
    }
}
