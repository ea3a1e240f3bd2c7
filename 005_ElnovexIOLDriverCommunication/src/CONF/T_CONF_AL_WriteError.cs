/*
 * Decodes a write-error confirmation. It uses the same five header bytes as the write
 * confirmation: little-endian length, revision, command type and port. A result code byte follows
 * at offset 5 and an additional code byte at offset 6. Packets shorter than seven bytes are
 * ignored, which leaves Result_en at NOK_ERROR and IsErr false. ToString reports the result and
 * the additional code, the code as two hex digits.
 */
using System;

namespace Elnovex.IOL_Driver.Communication.CONF
{
    public class T_CONF_AL_WriteError : IF_EVNT
    {
        #region VARs
        private string _name = "WriteISDU_ERR";
        public string Name { get { return _name; } }

        private ENum_CommandTypes _command_Type;
        public ENum_CommandTypes Command_Type { get { return _command_Type; } }

        private UInt16 _length = 0x0006;
        public UInt16 Length { get { return _length; } }

        private UInt16 _revision = 0x02;
        public UInt16 Revision { get { return _revision; } }

        private UInt16 _portNum;
        public UInt16 PortNum 
        { 
            get { return _portNum; }
            private set { 
                _portNum = value;
            }
        }

        private bool _isErr;
        public bool IsErr { get { return _isErr; } }

        private byte[] _receivedBytes = new byte[0];
        public byte[] ReceivedBytes { get { return _receivedBytes; } }

        /// <summary>
        /// This default is what callers see when the packet is too short to decode.
        /// </summary>
        private E_ResultCode _result_en = E_ResultCode.NOK_ERROR;
        public E_ResultCode Result_en { get { return _result_en; } }

        private UInt16 _additionalCode;
        public UInt16 AdditionalCode { get { return _additionalCode; } }
        #endregion

        #region CTORs
        public T_CONF_AL_WriteError(byte[] data_ba)
        {
            _receivedBytes = data_ba;
            Decode_Packet();
        }
        #endregion

        #region Methods
        public void Decode_Packet()
        {
            if (_receivedBytes == null || _receivedBytes.Length < 7)
            {
                return;
            }

            // Little-endian order: bytes 0x07 then 0x00 give 7.
            _length = (UInt16)((UInt16)_receivedBytes[0] + ((UInt16)_receivedBytes[1] << 8));
            _revision = _receivedBytes[2];
            _command_Type = (ENum_CommandTypes)_receivedBytes[3];
            PortNum = _receivedBytes[4];

            _result_en = (E_ResultCode)_receivedBytes[5];
            // Any result other than the six listed OK variants counts as an error, and that
            // includes a byte that matches no named enum value.
            if((_result_en != E_ResultCode.OK) && (_result_en != E_ResultCode.OK_APPID) && (_result_en != E_ResultCode.OK_CAM_INFO) && (_result_en != E_ResultCode.OK_DATETIME) && (_result_en != E_ResultCode.OK_RESULTS) && (_result_en != E_ResultCode.OK_VERSION))
            {
                _isErr = true;
            }

            // Only one byte is read, so the value stays in 0 to 255 even though the field is
            // 16-bit.
            _additionalCode = _receivedBytes[6];
        }

        public override string ToString()
        {
            return Name + @",| Type: " + Command_Type.ToString() +
                                @", Length: " + Length.ToString() +
                                @", Rev: " + Revision.ToString() +
                                @", Port: " + PortNum.ToString() +
                                @",| Result: " + Result_en.ToString() +
                                @", Add.Code: " + AdditionalCode.ToString("X2");
        }
        #endregion
    }
}
