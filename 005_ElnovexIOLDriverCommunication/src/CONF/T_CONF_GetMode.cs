/*
 * Decodes a port-mode reply into the header, service result, port mode, master cycle,
 * communication mode, sensor state, and vendor and device ID bytes. Unlike the classes derived
 * from result bases, it declares every field itself. Each byte property with a setter stores the
 * raw value and its enum cast together, so Decode_Packet assigns through those setters to keep
 * both in step. The constructor decodes at once, and ToString joins the enum names into one line.
 */
using System;

namespace Elnovex.IOL_Driver.Communication.CONF
{
    public class T_CONF_GetMode : IF_EVNT
    {

        #region vars

        /// <summary>
        /// Cast from one byte, so it can hold a value with no named member, in which case ToString
        /// prints the number.
        /// </summary>
        ENum_CommandTypes _command_Type;
        ushort _portNum;



        private string _name = "GetMode";
        public string Name
        {
            get { return _name; }
        }



        public ENum_CommandTypes Command_Type
        {
            get { return _command_Type; }
        }



        private ushort _length = 6;
        public ushort Length
        {
            get { return _length; }
        }



        /// <summary>
        /// The length and revision defaults stand only until Decode_Packet overwrites them from the
        /// header.
        /// </summary>
        private ushort _revision = 2;
        public ushort Revision
        {
            get { return _revision; }
        }



        public ushort PortNum
        {
            get { return _portNum; }
        }



        /// <summary>
        /// The value is 0xff, with Result_en undefined and _isErr false, until a result byte is
        /// decoded.
        /// </summary>
        private byte _result_b = 0xff;
        public byte Result_b
        {
            get { return _result_b; }
            // Setting the result also sets IsErr: every code except SUCCESS counts as an error.
            set
            {
                _result_b = value;
                _result_en = (ENum_Result_Service)_result_b;
                if (_result_en == ENum_Result_Service.SUCCESS) _isErr = false;
                else _isErr = true;
            }
        }

        private ENum_Result_Service _result_en = ENum_Result_Service.undefined;
        public ENum_Result_Service Result_en
        {
            get { return _result_en; }
        }



        bool _isErr;
        public bool IsErr
        {
            get { return _isErr; }
        }


        private Byte[] _receivedBytes = new Byte[0];
        public Byte[] ReceivedBytes
        {
            get { return _receivedBytes; }
        }



        /// <summary>
        /// The setter keeps PortMode_en in step with the raw byte; writing _portMode directly would
        /// leave the enum stale.
        /// </summary>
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

        private ENum_PortMode _portMode_en = ENum_PortMode.SM_MODE_NC;
        public ENum_PortMode PortMode_en
        {
            get { return _portMode_en; }
        }

        /// <summary>
        /// Decode_Packet fills this from a single byte (index 7), so decoded values stay within
        /// 0..255 despite the ushort type.
        /// </summary>
        private ushort _masterCycle = 0;
        public ushort MasterCycle
        {
            get { return _masterCycle; }
        }

        private byte _comMode = 0;
        public byte ComMode
        {
            get { return _comMode; }
            set
            {
                _comMode = value;
                _comMode_en = (ENum_ComMode)_comMode;
            }
        }

        private ENum_ComMode _comMode_en = ENum_ComMode.KBaud_0048;
        public ENum_ComMode ComMode_en
        {
            get { return _comMode_en; }
        }

        private byte _sensorState = 0;
        public byte SensorState
        {
            get { return _sensorState; }
            set
            {
                _sensorState = value;
                _sensorState_en = (ENum_SensorState)_sensorState;
            }
        }

        private ENum_SensorState _sensorState_en = ENum_SensorState.no_device_connected;
        public ENum_SensorState SensorState_en
        {
            get { return _sensorState_en; }
        }

        private byte[] _vendorId_ba = new byte[2];
        public byte[] VendorId_ba
        {
            get { return _vendorId_ba; }
        }

        private byte[] _deviceId_ba = new byte[3];
        public byte[] DeviceId_ba
        {
            get { return _deviceId_ba; }
        }
        #endregion



        public T_CONF_GetMode(Byte[] data_ba)
        {
            _receivedBytes = data_ba;
            Decode_Packet();
        }



        /// <summary>
        /// Needs at least 15 bytes: the header at 0..4, single bytes at 5..9, the vendor ID at
        /// 10..11 and the device ID at 12..14. Shorter input throws partway, with some fields
        /// already changed.
        /// </summary>
        public void Decode_Packet()
        {
            if (_receivedBytes == null || _receivedBytes.Length == 0) return;



            _length = _receivedBytes[0];
            _length += (ushort)(_receivedBytes[1] << 8);



            _revision = (_receivedBytes[2]);



            _command_Type = (ENum_CommandTypes)(_receivedBytes[3]);



            _portNum = (_receivedBytes[4]);



            // The result, port mode, communication mode and sensor state go through their setters
            // so that the enum values and IsErr are refreshed. For example, a result byte equal to
            // SUCCESS clears IsErr.
            Result_b = _receivedBytes[5];
            PortMode = _receivedBytes[6];
            _masterCycle = _receivedBytes[7];
            ComMode = _receivedBytes[8];
            SensorState = _receivedBytes[9];
            Array.Copy(_receivedBytes, 10, _vendorId_ba, 0, 2);
            Array.Copy(_receivedBytes, 12, _deviceId_ba, 0, 3);
        }



        public override string ToString()
        {
            string szRet = "";
            szRet = Name + ",";
            szRet += "| Type: " + Command_Type.ToString();
            szRet += ", Length: " + Length.ToString();
            szRet += ", Rev: " + Revision.ToString();
            szRet += ", Port: " + PortNum.ToString();
            szRet += ",| Result: " + Result_en.ToString();

            szRet += ",| PortMode: " + PortMode_en.ToString();
            szRet += ",| MasterCycle: " + MasterCycle.ToString();
            szRet += ", ComMode: " + ComMode_en.ToString();

            szRet += ",| SensorState: " + SensorState_en.ToString();

            // Same hex layout as the other replies: {0x01, 0x02} prints as "0x01 0x02".
            szRet += ",| VendorId: { 0x" + BitConverter.ToString(VendorId_ba).Replace("-", " 0x") + " }";
            szRet += ", DeviceId: { 0x" + BitConverter.ToString(DeviceId_ba).Replace("-", " 0x") + " }";

            return szRet;
        }
    }
}
