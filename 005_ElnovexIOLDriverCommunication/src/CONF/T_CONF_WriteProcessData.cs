/*
 * Decodes the acknowledgement of a process-data write, which carries only the five-byte header:
 * length, revision, command type and port. The class declares its own header fields instead of
 * deriving from a result base. No decoded byte feeds IsErr, so it keeps its default false. The
 * constructor stores the array and decodes at once, and ToString prints the header as one line.
 */
using System;

namespace Elnovex.IOL_Driver.Communication.CONF
{
    public class T_CONF_WriteProcessData : IF_EVNT
    {

        #region vars

        ENum_CommandTypes _command_Type;
        ushort _portNum;
        bool _isErr;

        private string _name = "WriteProcessData";
        public string Name
        {
            get { return _name; }
        }



        public ENum_CommandTypes Command_Type
        {
            get { return _command_Type; }
        }



        private ushort _length = 6;
        public ushort Length
        {
            get { return _length; }
        }



        private ushort _revision = 2;
        public ushort Revision
        {
            get { return _revision; }
        }



        public ushort PortNum
        {
            get { return _portNum; }
        }



        public bool IsErr
        {
            get { return _isErr; }
        }

        private Byte[] _receivedBytes = new Byte[0];
        public Byte[] ReceivedBytes
        {
            get { return _receivedBytes; }
        }
        #endregion



        public T_CONF_WriteProcessData(Byte[] data_ba)
        {
            _receivedBytes = data_ba;
            Decode_Packet();
        }



        /// <summary>
        /// Reads indices 0..4 only, so five bytes suffice. A null or empty array leaves length 6,
        /// revision 2, port 0 and the default command type.
        /// </summary>
        public void Decode_Packet()
        {
            if (_receivedBytes == null || _receivedBytes.Length == 0) return;



            // Little-endian: bytes 0x06, 0x00 give length 6.
            _length = _receivedBytes[0];
            _length += (ushort)(_receivedBytes[1] << 8);



            _revision = (_receivedBytes[2]);



            _command_Type = (ENum_CommandTypes)(_receivedBytes[3]);



            _portNum = (_receivedBytes[4]);
        }



        public override string ToString()
        {
            string szRet = "";
            szRet = Name + ",";
            szRet += "| Type: " + Command_Type.ToString();
            szRet += ", Length: " + Length.ToString();
            szRet += ", Rev: " + Revision.ToString();

            szRet += ", Port: " + PortNum.ToString();
            return szRet;
        }
    }
}
