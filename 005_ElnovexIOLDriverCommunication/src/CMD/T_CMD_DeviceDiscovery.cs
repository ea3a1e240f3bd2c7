/*
 * Builds the fixed-size device discovery request, which carries no port and no caller-supplied
 * data. Create_Packet writes the common header with port 0, then the discovery protocol version
 * byte, then the ASCII identification string returned by Connection_str. With the default Length
 * of 43, each call produces the same bytes.
 */
using System;
using System.Text;

namespace Elnovex.IOL_Driver.Communication.CMD
{
    //Rev 2.0  
    public class T_CMD_DeviceDiscovery : IF_Command
    {
        private string _name = "DeviceDiscovery";
        private ENum_CommandTypes _command_Type = ENum_CommandTypes.CMD_DEVICEDISCOVERYREQ;
        /// <summary>
        /// Covers the 6 header bytes and the 36-character identification string, leaving byte 42 as
        /// a trailing zero.
        /// </summary>
        private UInt16 _length = 43;
        private UInt16 _revision = (UInt16)2;

        private byte[] _bytesToSend = new byte[0];


        private UInt16 _verDiscProt = 0x10;//  should be high set 4 (msb) bits
        #region IF_Command implementation
        //Name
        //Command_Type
        //Length
        //Revision
        //PortNum - always 0 for this command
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
            get { return 0; }
        }
        public byte[] BytesToSend
        {
            get { return _bytesToSend; }
        }
        #endregion IF_Command implementation

        public UInt16 VerDiscProt
        {
            get { return _verDiscProt; }
        }



        public string Connection_str
        {
            get { return "IO-Link-Device-Tool-Device-Discovery";}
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
            // Only the low byte of the 0x10 version value is sent.
            _bytesToSend[5] = (byte)VerDiscProt;

            Byte[] cb = System.Text.Encoding.ASCII.GetBytes(Connection_str);
            // The string fills bytes 6 to 41; because the array was freshly allocated, byte 42
            // stays zero.
            Array.Copy(cb, 0, _bytesToSend, 6, cb.Length);
        }

        public override string ToString()
        {
            // The version is printed as two hex digits, for example 10 for 0x10.
            String result = "" + Name + ",| Type: " + Command_Type.ToString() + ", Length: " + Length.ToString() + ", Rev: " + Revision.ToString() + ", Version Discovery Protocol: " + VerDiscProt.ToString("X2") ;
            result = result + ",| " + Connection_str;

            return result;
        }


        #endregion IF_Command methods
    }
}
