/*
 * Builds the connect request, whose body is a fixed ASCII identification string followed by a zero
 * byte. Unlike most commands here, Length starts at zero: Create_Packet computes it from the
 * string size and stores it before allocating BytesToSend. As a result, ToString shows Length 0
 * until the packet has been built. TimeOut is sent as a single byte.
 */
using System;
using System.Text;

namespace Elnovex.IOL_Driver.Communication.CMD
{
    public class T_CMD_Connect : IF_Command
    {
        private const string Connection_str = "IO-Link-Device-Tool";

        private string _name = "Connect";
        private ENum_CommandTypes _command_Type = ENum_CommandTypes.CMD_CONNECT;
        private UInt16 _length;
        private UInt16 _revision = (UInt16)2;//rev 2.0

        private byte[] _bytesToSend = new byte[0];
        private UInt16 _portNum;

        private UInt16 _timeOut;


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

        public UInt16 TimeOut
        {
            get { return _timeOut; }
            set { _timeOut = value; }
        }

        #region IF_Command methods

        public void Create_Packet()
        {
            Int32 l = 0;
            Int32 c = 0;

            // ASCII encoding gives one byte per character, so c equals the string's character
            // count.
            Byte[] cb = System.Text.Encoding.ASCII.GetBytes(Connection_str);
            c = cb.Length;

            // Six header bytes plus the string plus one terminating zero: 19 characters give l =
            // 26.
            l = c + 7;
            Length = (UInt16)l;
            _bytesToSend = new byte[l];

            _bytesToSend[0] = (byte)((l >> 0) & 0xFF);
            _bytesToSend[1] = (byte)((l >> 8) & 0xFF);
            _bytesToSend[2] = (byte)Revision;
            _bytesToSend[3] = (byte)Command_Type;
            _bytesToSend[4] = (byte)PortNum;
            // Only the low byte of TimeOut is sent, so values above 255 wrap.
            _bytesToSend[5] = (byte)TimeOut;

            Array.Copy(cb, 0, _bytesToSend, 6, c);
            // With l = 26 the string occupies bytes 6 to 24, and byte 25 holds the zero
            // terminator.
            _bytesToSend[l - 1] = 0;

        }

        public override string ToString()
        {
            String result = "" + Name + ",| Type: " + Command_Type.ToString() + ", Length: " + Length.ToString() + ", Rev: " + Revision.ToString() + ", Port: " + PortNum.ToString();
            result = result + ",| Connection_string: " + Connection_str.ToString();

            return result;
        }


        #endregion IF_Command methods
    }
}
