/*
 * Builds the seven-byte request that sends a port command, chosen through PortCommand_Mode, to the
 * port in PortNum. Create_Packet writes the shared five-byte header, a fixed zero byte and then
 * the mode as one byte. Both PortNum and PortCommand_Mode have to be set before Create_Packet,
 * since the frame copies their values at call time.
 */
using System;

namespace Elnovex.IOL_Driver.Communication.CMD
{
    public class T_CMD_SetCommand : IF_Command
    {
        private string _name = "SetCommand";
        private ENum_CommandTypes _command_Type = ENum_CommandTypes.CMD_SETCOMMAND;
        /// <summary>
        /// Header (5) plus the zero byte and the mode byte.
        /// </summary>
        private UInt16 _length = 7;
        private UInt16 _revision = (UInt16)2;

        private byte[] _bytesToSend = new byte[0];
        private UInt16 _portNum;

        /// <summary>
        /// Holds the enum's zero value until it is set.
        /// </summary>
        private ENum_PortCommandMode _portCommand_Mode;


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


        public ENum_PortCommandMode PortCommand_Mode
        {
            get { return _portCommand_Mode; }
            set { _portCommand_Mode = value; }
        }





        #region IF_Command methods

        public void Create_Packet()
        {
            Int32 l = Length;
            _bytesToSend = new byte[l];

            _bytesToSend[0] = (byte)((l >> 0) & 0xFF);
            _bytesToSend[1] = (byte)((l >> 8) & 0xFF);
            _bytesToSend[2] = (byte)Revision;
            _bytesToSend[3] = (byte)Command_Type;

            _bytesToSend[4] = (byte)PortNum;
            // Always zero; the mode follows at index 6.
            _bytesToSend[5] = 0x00;
            // The enum's numeric value is truncated to one byte.
            _bytesToSend[6] = (byte)PortCommand_Mode;


        }

        public override string ToString()
        {
            String result = "" + Name + ",| Type: " + Command_Type.ToString() + ", Length: " + Length.ToString() + ", Rev: " + Revision.ToString() + ", PortNum: " + PortNum.ToString();
            // The mode is printed by its enum name rather than its number.
            result = result + "| PortCommand_Mode: " + PortCommand_Mode.ToString();

            return result;
        }


        #endregion IF_Command methods

    }
}
