/*
 * Builds the five-byte request that asks for the mode of the port given by PortNum. The frame is
 * header only: length little-endian, revision, command type and port. Callers set PortNum before
 * calling Create_Packet, because the packet is a snapshot of the properties at that moment.
 */
using System;

namespace Elnovex.IOL_Driver.Communication.CMD
{
    public class T_CMD_GetMode : IF_Command
    {
        private string _name = "GetMode";
        private ENum_CommandTypes _command_Type = ENum_CommandTypes.CMD_GETMODE;
        /// <summary>
        /// Header size; indices 0 to 4 are written, so Length must be at least 5 for Create_Packet
        /// to succeed.
        /// </summary>
        private UInt16 _length = 5;
        private UInt16 _revision = (UInt16)2;

        private byte[] _bytesToSend = new byte[0];
        private UInt16 _portNum;


        #region IF_Command implementation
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
        #endregion IF_Command implementation


        #region IF_Command methods

        public void Create_Packet()
        {
            Int32 l = Length;
            // A new array is allocated on each call, so references to an earlier BytesToSend keep
            // their old contents.
            _bytesToSend = new byte[l];

            

            _bytesToSend[0] = (byte)((l >> 0) & 0xFF);
            _bytesToSend[1] = (byte)((l >> 8) & 0xFF);
            _bytesToSend[2] = (byte)Revision;
            _bytesToSend[3] = (byte)Command_Type;

            
            // PortNum is a 16-bit value but only its low byte is sent, so port 256 would go out as
            // 0.
            _bytesToSend[4] = (byte)PortNum;
            
        }

        public override string ToString()
        {
            return "" + Name + ",| Type: " + Command_Type.ToString() + ", Length: " + Length.ToString() + ", Rev: " + Revision.ToString() + ", PortNum: " + PortNum.ToString();
        }

        #endregion IF_Command methods


    }
}
