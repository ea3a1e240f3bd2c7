/*
 * Decodes a received read-confirmation packet into header fields and a payload copy, all from
 * within the constructor. The header is six bytes: a little-endian 16-bit length, a revision byte,
 * a command type byte, a port byte and a payload length byte, with the payload after them. Port
 * value 255 marks an all-port packet, and for such a packet no payload is extracted. ToString
 * renders the decoded fields for tracing, including the payload as hex and as ASCII text.
 */
using System;
using System.Text;

namespace Elnovex.IOL_Driver.Communication.CONF
{
    public class T_CONF_AL_Read : IF_EVNT
    {
        #region VARs
        private string _name = "ReadISDU";
        public string Name { get { return _name; } }

        private ENum_CommandTypes _command_Type;
        public ENum_CommandTypes Command_Type { get { return _command_Type; } }

        /// <summary>
        /// The defaults of 6 here and 2 for the revision stay visible when the packet is shorter
        /// than six bytes, because decoding then leaves every field untouched.
        /// </summary>
        private UInt16 _length = 0x0006;
        public UInt16 Length { get { return _length; } }

        private UInt16 _revision = 0x02;
        public UInt16 Revision { get { return _revision; } }

        private UInt16 _portNum;
        public UInt16 PortNum 
        { 
            get { return _portNum; }
            // Only 255 turns IsAllPort on, and nothing turns it off again, so the flag stays true
            // once set.
            private set 
            {
                _portNum = value;

                if (_portNum == 255)
                {
                    IsAllPort = true;
                }
            }
        }

        private bool _isErr;
        public bool IsErr { get { return _isErr; } }

        private byte[] _receivedBytes = new byte[0];
        public byte[] ReceivedBytes { get { return _receivedBytes; } }

        /// <summary>
        /// Read from a single byte, so it never exceeds 255 even though the type is 16-bit.
        /// </summary>
        public UInt16 Payload_Length 
        { get; private set; }

        private byte[] _payload_Bytes = new byte[0];
        public byte[] Payload_Bytes { get { return _payload_Bytes; } }

        private bool _isAllPort;
        public bool IsAllPort 
        { 
            get { return _isAllPort; }
            private set {
                _isAllPort = value;
            }
        }
        #endregion

        #region CTORs
        public T_CONF_AL_Read(byte[] data_ba)
        {
            _receivedBytes = data_ba;
            Decode_Packet();
        }
        #endregion

        #region Methods
        public void Decode_Packet()
        {
            if (_receivedBytes == null || _receivedBytes.Length < 6)
            {
                return;
            }

            // Little-endian order: bytes 0x0A then 0x01 give 0x010A, which is 266.
            _length = (UInt16)((UInt16)_receivedBytes[0] + ((UInt16)_receivedBytes[1] << 8));
            _revision = _receivedBytes[2];
            _command_Type = (ENum_CommandTypes)_receivedBytes[3];
            PortNum = _receivedBytes[4];
            Payload_Length = _receivedBytes[5];

            int payload_length_int = 0;
            if (IsAllPort == false)
            {
                payload_length_int = Payload_Length;
                // When the declared length exceeds what follows the header, the copy is cut to the
                // bytes that arrived and IsErr is set; a declared 10 in a 12-byte array copies 6
                // bytes.
                int available_int = _receivedBytes.Length - 6;
                if (payload_length_int > available_int)
                {
                    payload_length_int = available_int;
                    _isErr = true;
                }
                _payload_Bytes = new byte[payload_length_int];
                Array.Copy(_receivedBytes, 6, _payload_Bytes, 0, payload_length_int);
            }
        }

        public override string ToString()
        {
            string strInfo = @"";

            strInfo = Name;
            strInfo += @",| Type: " + Command_Type.ToString();
            strInfo += @", Length: " + Length.ToString();
            strInfo += @", Rev: " + Revision.ToString();
            strInfo += @", Port: " + PortNum.ToString();
            // All-port packets have no decoded payload, so the payload lines are left out.
            if (IsAllPort == false)
            {
                strInfo += @",| Payload Data Length: " + Payload_Length.ToString();
                strInfo += @",| Payload Data Bytes:| " + Constants.FormatWith_LineBreak(Payload_Bytes);
                strInfo += @",| Payload Data as ASCII: {" + Encoding.ASCII.GetString(Payload_Bytes)+"}";
            }

            return strInfo;
        }
        #endregion
    }
}
