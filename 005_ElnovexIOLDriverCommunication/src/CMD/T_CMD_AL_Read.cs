/*
 * Builds the 8-byte request frame that reads one indexed parameter from the device on a given
 * port. A caller sets PortNum, Index and SubIndex, then calls Create_Packet, which rebuilds
 * BytesToSend from the current property values; BytesToSend stays an empty array until that call.
 * The header follows the layout the other commands in this namespace share: two length bytes,
 * revision, command type and port number.
 */
using System;



namespace Elnovex.IOL_Driver.Communication.CMD
{
    public class T_CMD_AL_Read : IF_Command
    {
        private string _name = "ReadISDU";
        private ENum_CommandTypes _command_Type = ENum_CommandTypes.CMD_ALREADREQ;
        /// <summary>
        /// Total frame size in bytes, header included; Create_Packet writes up to index 7, so
        /// Length must be at least 8.
        /// </summary>
        private UInt16 _length = 8;
        private UInt16 _revision = (UInt16)2;

        private byte[] _bytesToSend = new byte[0];
        private UInt16 _portNum;

        private UInt16 _index;
        private UInt16 _subIndex;


        #region IF_Command implementation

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
        #endregion IF_Command implementation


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



        #region IF_Command methods

        public void Create_Packet()
        {
            Int32 l = Length;
            _bytesToSend = new byte[l];

            // Length goes out little-endian: 8 becomes 0x08, 0x00.
            _bytesToSend[0] = (byte)((l >> 0) & 0xFF);
            _bytesToSend[1] = (byte)((l >> 8) & 0xFF);
            _bytesToSend[2] = (byte)Revision;
            _bytesToSend[3] = (byte)Command_Type;
            _bytesToSend[4] = (byte)PortNum;
            // Index is little-endian too, so 0x1234 is sent as 0x34, 0x12; only the low byte of
            // SubIndex is kept.
            _bytesToSend[5] = (byte)((_index >> 0) & 0xFF);
            _bytesToSend[6] = (byte)((_index >> 8) & 0xFF);
            _bytesToSend[7] = (byte)(_subIndex & 0xFF);

        }

        public override string ToString()
        {
            return "" + Name + ",| Type: " + Command_Type.ToString() + ", Length: " + Length.ToString() + ", Rev: " + Revision.ToString() + ", PortNum: " + PortNum.ToString();
        }


        #endregion IF_Command methods

    }
}
