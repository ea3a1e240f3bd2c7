/*
 * Decodes the plain receipt for a command: the five-byte header plus one service result byte, with
 * the header fields inherited from T_Result_Standard. Assigning the result through its setter
 * derives Result_en and sets IsErr for every result other than SUCCESS, so callers can check IsErr
 * right after construction. The constructor decodes at once; null or empty input leaves Result_b
 * at 0xff.
 */
using System;

namespace Elnovex.IOL_Driver.Communication.CONF
{
    public class T_CONF_Standard : T_Result_Standard, IF_EVNT
    {

        #region vars

        private string _name = "Standard_Receipt";
        public string Name
        {
            get { return _name; }
        }

        private ushort _length = 6;
        public ushort Length
        {
            get { return _length; }
        }

        private byte _result_b = 0xff;
        public byte Result_b
        {
            get { return _result_b; }
            set
            {
                _result_b = value;
                _result_en = (ENum_Result_Service)_result_b;
                if (_result_en == ENum_Result_Service.SUCCESS) _isErr = false;
                else _isErr = true;
            }
        }

        private Byte[] _receivedBytes = new Byte[0];
        public Byte[] ReceivedBytes
        {
            get { return _receivedBytes; }
        }
        #endregion



        public T_CONF_Standard(Byte[] data_ba)
        {
            _receivedBytes = data_ba;
            Decode_Packet();
        }



        /// <summary>
        /// Needs at least 6 bytes because the result is read from index 5; a shorter array throws
        /// after the header fields are set.
        /// </summary>
        public void Decode_Packet()
        {
            if (_receivedBytes == null || _receivedBytes.Length == 0) return;



            _length = _receivedBytes[0];
            _length += (ushort)(_receivedBytes[1] << 8);



            _revision = (_receivedBytes[2]);



            _command_Type = (ENum_CommandTypes)(_receivedBytes[3]);



            _portNum = (_receivedBytes[4]);



            // Assigned through the setter rather than the field, so Result_en and IsErr follow the
            // byte.
            Result_b = _receivedBytes[5];
        }



        public override string ToString()
        {
            string szRet = "";
            szRet = Name + ",";
            szRet += "| Type: " + Command_Type.ToString();
            szRet += ", Length: " + Length.ToString();
            szRet += ", Rev: " + Revision.ToString();
            szRet += ", Port: " + PortNum.ToString();
            szRet += ",| Result: " + Result_en.ToString();
            return szRet;
        }
    }
}
