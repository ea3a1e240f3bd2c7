/*
 * Holds one port's data for an all-port write request: the port number, a private copy of the
 * bytes and their count. The constructor is the only place these values are set, and
 * T_CMD_WriteProcessData reads Data_Length and Data_Bytes to lay out its length-prefixed entries.
 */
using System;

namespace Elnovex.IOL_Driver.Communication.CMD
{
    public class T_PortData_REQ
    {
        #region Private Members
        private byte[] _data_Bytes = new byte[0];

        private UInt16 _portNum;
        #endregion Private Members


        #region IF_Contract implementation
        public UInt16 PortNum
        {
            get { return _portNum; }
            private set { _portNum = value; }
        }

        public UInt16 Data_Length { get; private set; }
        public byte[] Data_Bytes
        {
            get { return _data_Bytes; }
            private set { _data_Bytes = value;}
        }
        #endregion IF_Contract implementation


        public T_PortData_REQ(UInt16 port_num_i, byte[] raw_ba)
        {
            // Input that is null is ignored, leaving port 0, length 0 and
            // empty data.
            if (raw_ba == null)
            {
                return;
            }

            PortNum = port_num_i;

            Int32 l = raw_ba.Length;
            // An empty array gives length 0 and keeps the initial empty Data_Bytes array.
            Data_Length = (UInt16)l;

            if (l > 0)
            {
                _data_Bytes = new byte[l];
                // Because the bytes are copied, later changes to the caller's array do not alter
                // this entry.
                Array.Copy(raw_ba, 0, _data_Bytes, 0, l);

            }
        }


        public override string ToString()
        {
            String result = "";

            result = "| ---------- ";
            result = result + "| Port: " + PortNum.ToString();
            result = result + ",| Port Data Length: " + Data_Length.ToString();

            // {0x0A, 0xFF} is printed as { 0x0A 0xFF }, and an empty entry as { }.
            if (_data_Bytes.Length != 0)
            {
                result = result + ",| Port Data Bytes: { 0x" + System.BitConverter.ToString(Data_Bytes).Replace("-", " 0x") + " }";
            }
            else
            {
                result += ",| Port Data Bytes: { }";
            }

            return result;
        }

    }
}
