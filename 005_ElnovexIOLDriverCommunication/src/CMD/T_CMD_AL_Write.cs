/*
 * Builds the request frame that writes a parameter, addressed by Index and SubIndex, to the device
 * on one port. Assigning Payload_Bytes stores the data and recomputes both Payload_Length and
 * Length, so it has to happen before Create_Packet. Create_Packet then allocates BytesToSend at
 * Length bytes, fills the nine header bytes and appends the payload. The first five header bytes
 * follow the same layout as the read request.
 */
using System;

namespace Elnovex.IOL_Driver.Communication.CMD
{
    public class T_CMD_AL_Write : IF_Command
    {
        #region Constant Members
        /// <summary>
        /// Header size before the payload: length (2), revision, command type, port, index (2),
        /// subindex and payload length.
        /// </summary>
        private const UInt16 FRAME_LENGTH = (UInt16)9;
        #endregion Constant Members


        #region Private Members
        private string _name = "WriteISDU";
        private ENum_CommandTypes _command_Type = ENum_CommandTypes.CMD_ALWRITEREQ;
        private UInt16 _length = 8;
        private UInt16 _revision = (UInt16)2;

        private byte[] _bytesToSend = new byte[0];
        private byte[] _payload_Bytes = new byte[0];

        private UInt16 _portNum;

        private UInt16 _index;
        private UInt16 _subIndex;
        #endregion Private Members


        #region IF_Command Implementation

        //Name
        //Command_Type
        //Length
        //Revision
        //PortNum
        //BytesToSend
        public string Name
        {
            get { return _name; }
        }
        public ENum_CommandTypes Command_Type
        {
            get { return _command_Type; }
        }
        public UInt16 Length
        {
            get { return _length; }
            set { _length = value; }
        }
        public ushort Revision
        {
            get { return _revision; }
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
        #endregion IF_Command Implementation


        public ushort Index
        {
            get { return _index; }
            set { _index = value; }
        }


        public ushort SubIndex
        {
            get { return _subIndex; }
            set { _subIndex = value; }
        }


        public UInt16 Payload_Length { get; private set; }
        public byte[] Payload_Bytes
        {
            get { return _payload_Bytes; }
            set
            {
                _payload_Bytes = value;
                
                // A null payload is replaced by an empty array, so the frame length becomes
                // exactly FRAME_LENGTH.
                if (_payload_Bytes == null)
                {
                    _payload_Bytes = new byte[0];
                }

                Payload_Length = (UInt16)_payload_Bytes.Length;
                // For example, a 4-byte payload gives Payload_Length 4 and Length 13.
                Length = (UInt16)(Payload_Length + FRAME_LENGTH);
            }
        }



        public void Create_Packet()
        {
            Int32 l = Length;
            _bytesToSend = new byte[l];

            _bytesToSend[0] = (byte)((l >> 0) & 0xFF);
            _bytesToSend[1] = (byte)((l >> 8) & 0xFF);
            _bytesToSend[2] = (byte)Revision;
            _bytesToSend[3] = (byte)Command_Type;
            _bytesToSend[4] = (byte)PortNum;
            _bytesToSend[5] = (byte)(_index & 0xFF);
            _bytesToSend[6] = (byte)((_index >> 8) & 0xFF);
            _bytesToSend[7] = (byte)(_subIndex & 0xFF);
            // Only the low byte of Payload_Length fits in this header field, so it can describe at
            // most 255 bytes.
            _bytesToSend[8] = (byte)Payload_Length;

            // The payload starts right after the header at offset 9; in the 4-byte example it
            // fills bytes 9 to 12.
            Array.Copy(Payload_Bytes, 0, _bytesToSend, FRAME_LENGTH, Payload_Length);
        }

        public override string ToString()
        {
            return "" + Name + ",| Type: " + Command_Type.ToString() + ", Length: " + Length.ToString() + ", Rev: " + Revision.ToString() + ", PortNum: " + PortNum.ToString();
        }

    }
}
