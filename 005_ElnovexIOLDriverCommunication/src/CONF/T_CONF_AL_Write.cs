/*
 * Decodes a write confirmation, which carries only the five-byte header: a little-endian length at
 * offsets 0 and 1, then revision, command type and port. Packets shorter than five bytes leave the
 * defaults in place, and this class never sets IsErr.
 */
using System;

namespace Elnovex.IOL_Driver.Communication.CONF
{
    public class T_CONF_AL_Write : IF_EVNT
    {
        #region VARs
        private string _name = "WriteISDU";
        public string Name { get { return _name; } }

        private ENum_CommandTypes _command_Type;
        public ENum_CommandTypes Command_Type { get { return _command_Type; } }

        private UInt16 _length = 0x0006;
        public UInt16 Length { get { return _length; } }

        private UInt16 _revision = 0x02;
        public UInt16 Revision { get { return _revision; } }

        private UInt16 _portNum;
        public UInt16 PortNum { get { return _portNum; } }

        private byte[] _receivedBytes = new byte[0];
        public byte[] ReceivedBytes { get { return _receivedBytes; } }

        private bool _isErr;
        public bool IsErr { get { return _isErr; } }
        #endregion

        #region CTORs
        public T_CONF_AL_Write(byte[] data_ba)
        {
            _receivedBytes = data_ba;
            Decode_Packet();
        }
        #endregion

        #region Methods
        public void Decode_Packet()
        {
            // With fewer than five bytes nothing is decoded, so Length stays 6, Revision stays 2
            // and PortNum stays 0.
            if (_receivedBytes == null || _receivedBytes.Length < 5)
            {
                return;
            }

            // Little-endian order: bytes 0x06 then 0x00 give 6.
            _length = (UInt16)((UInt16)_receivedBytes[0] + ((UInt16)_receivedBytes[1] << 8));
            _revision = _receivedBytes[2];
            _command_Type = (ENum_CommandTypes)_receivedBytes[3];
            _portNum = _receivedBytes[4];
        }

        public override string ToString()
        {
            return Name + @",| Type: " + Command_Type.ToString() +
                                @", Length: " + Length.ToString() +
                                @", Rev: " + Revision.ToString() +
                                @", Port: " + PortNum.ToString();
        }
        #endregion
    }
}
