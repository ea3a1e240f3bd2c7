/*
 * Decodes an event indication of at least twelve bytes. It reads the five-byte header, then one
 * byte each for instance, mode, type, process-data validity and local flag at offsets 5 to 9, then
 * a little-endian 16-bit event code at offsets 10 and 11. Each setter for these byte values also
 * casts the raw value into its matching enum, so the raw and enum properties always agree. The
 * event code setter raises IsErr for any code other than No_malfunction. ToString lists the enum
 * views and shows the code as four hex digits.
 */
using System;

namespace Elnovex.IOL_Driver.Communication.EVNT
{
    public class T_AL_EventInd : IF_EVNT
    {
        #region VARs
        private string _name = "AL_EventInd";
        public string Name { get { return _name; } }

        private ENum_CommandTypes _command_Type;
        public ENum_CommandTypes Command_Type { get { return _command_Type; } }

        private UInt16 _length = 0x0006;
        public UInt16 Length { get { return _length; } }

        private UInt16 _revision = 0x02;
        public UInt16 Revision { get { return _revision; } }

        private UInt16 _portNum;
        public UInt16 PortNum { get { return _portNum; } }

        private bool _isErr;
        public bool IsErr { get { return _isErr; } }

        private byte[] _receivedBytes = new byte[0];
        public byte[] ReceivedBytes { get { return _receivedBytes; } }

        private byte _instance;
        public byte Instance 
        {
            get { return _instance; }
            private set 
            {
                _instance = value;
                // Casting does not check the value, so a byte with no named member shows as its
                // number in ToString.
                _Instance_en = (ENum_EVNT_Instance)_instance;
            }
        }

        private ENum_EVNT_Instance _Instance_en;
        public ENum_EVNT_Instance Instance_en { get { return _Instance_en; } }

        private byte _mode;
        public byte Mode 
        { 
            get { return _mode; }
            // This is the only decoded property with a public setter, so callers can change Mode
            // after decoding and Mode_en follows the change.
            set 
            {
                _mode = value;
                _mode_en = (ENum_EVNT_Mode)_mode;
            }
        }

        /// <summary>
        /// These enum defaults remain when the packet is too short to decode, because the matching
        /// raw bytes are never set.
        /// </summary>
        private ENum_EVNT_Mode _mode_en = ENum_EVNT_Mode.EVNT_MODE_SINGLE;
        public ENum_EVNT_Mode Mode_en { get { return _mode_en; } }

        private byte _type;
        public byte Type
        {
            get { return _type; }
            private set 
            {
                _type = value;
                _type_en = (ENum_EVNT_Type)_type;
            }
        }

        private ENum_EVNT_Type _type_en = ENum_EVNT_Type.EVNT_TYPE_MESSAGE;
        public ENum_EVNT_Type Type_en { get { return _type_en; } }

        private byte _pDValid;
        public byte PDValid
        {
            get { return _pDValid; }
            private set 
            {
                _pDValid = value;
                _PDValid_en = (ENum_EVNT_PDValid)_pDValid;
            }
        }

        private ENum_EVNT_PDValid _PDValid_en = ENum_EVNT_PDValid.PI_STATUS_INVALID;
        public ENum_EVNT_PDValid PDValid_en { get { return _PDValid_en; } }

        private byte _local;
        public byte Local
        {
            get { return _local; }
            private set 
            {
                _local = value;
                _local_en = (ENum_EVNT_Local)_local;
            }
        }

        private ENum_EVNT_Local _local_en = ENum_EVNT_Local.PD_STATUS_INVALID;
        public ENum_EVNT_Local Local_en { get { return _local_en; } }

        private UInt16 _eventCode;
        public UInt16 EventCode
        {
            get { return _eventCode; }
            private set 
            {
                _eventCode = value;
                _eventCode_en = (ENum_EVNT_Code)_eventCode;

                // Nothing clears the flag, so IsErr stays true once any malfunction code has been
                // decoded.
                if (_eventCode_en != ENum_EVNT_Code.No_malfunction)
                {
                    _isErr = true;
                }
            }
        }

        private ENum_EVNT_Code _eventCode_en = ENum_EVNT_Code.No_malfunction;
        public ENum_EVNT_Code EventCode_en { get { return _eventCode_en; } }
        #endregion

        #region CTORs
        public T_AL_EventInd(byte[] data_ba)
        {
            _receivedBytes = data_ba;
            Decode_Packet();
        }
        #endregion

        #region Methods
        public void Decode_Packet()
        {
            // Shorter packets leave every field at its default, including EventCode_en as
            // No_malfunction and IsErr false.
            if (_receivedBytes == null || _receivedBytes.Length < 12)
            {
                return;
            }

            _length = (UInt16)((UInt16)_receivedBytes[0] + ((UInt16)_receivedBytes[1] << 8));
            _revision = _receivedBytes[2];
            _command_Type = (ENum_CommandTypes)_receivedBytes[3];
            _portNum = _receivedBytes[4];
            Instance = _receivedBytes[5];
            Mode = _receivedBytes[6];
            Type = _receivedBytes[7];
            PDValid = _receivedBytes[8];
            Local = _receivedBytes[9];

            // Low byte first: 0x00 at offset 10 and 0x18 at offset 11 give 0x1800.
            UInt16 evt_code = 0;
            evt_code = (UInt16)_receivedBytes[10];
            evt_code += (UInt16)(_receivedBytes[11] << 8);
            EventCode = evt_code;
        }

        public override string ToString()
        {
            return Name + @",| Command Type: " + Command_Type.ToString() +
                                @", Length: " + Length.ToString() +
                                @", Rev: " + Revision.ToString() +
                                @", Port: " + PortNum.ToString() +
                                @",| Instance: " + Instance_en.ToString() +
                                @",| Mode: " + Mode_en.ToString() +
                                @",| Event Type: " + Type_en.ToString() +
                                @",| PDValid: " + PDValid_en.ToString() +
                                @",| Local: " + Local_en.ToString() +
                                @",| EventCode: (0x" + EventCode.ToString("X4") + "), " +
                                EventCode_en.ToString();
        }
        #endregion
    }
}
