/*
 * Holds the decoded process data of one port from an all-port read reply, laid out as a count
 * byte, the data bytes and a trailing validity byte. The constructor checks that the count agrees
 * with the block size before copying the data out. The PDValid setter derives the enum value and
 * the error flag. ToString renders the entry as a block to append to the reply's line.
 */
using System;

namespace Elnovex.IOL_Driver.Communication.CONF
{
    public class T_PortData_CONF
    {
        #region vars

        private ushort _portNum;

        public ushort PortNum
        {
            get { return _portNum; }
            private set { _portNum = value; }
        }



        private byte[] _data_Bytes = new byte[0];

        public ushort Data_Length
        {
            get;
            private set;
        }

        public byte[] Data_Bytes
        {
            get { return _data_Bytes; }
            private set { _data_Bytes = value; }
        }

        private byte _pDValid;
        private ENum_EVNT_PDValid _PDValid_en = ENum_EVNT_PDValid.PI_STATUS_INVALID;
        private bool _isErr;

        public byte PDValid
        {
            get { return _pDValid; }
            private set
            {
                _pDValid = value;
                _PDValid_en = (ENum_EVNT_PDValid)_pDValid;
                if (_PDValid_en != ENum_EVNT_PDValid.PI_STATUS_VALID) _isErr = true;
            }
        }

        public ENum_EVNT_PDValid PDValid_en
        {
            get { return _PDValid_en; }
        }

        public bool IsErr
        {
            get { return _isErr; }
        }
        #endregion

        /// <summary>
        /// raw_ba[0] counts the bytes after it (data plus validity), so Data_Length = raw_ba[0] - 1
        /// must equal raw_ba.Length - 2. For example, {3, a, b, v} gives two data bytes a and b and
        /// validity v.
        /// </summary>
        public T_PortData_CONF(ushort port_num_i, byte[] raw_ba)
        {
            // A block shorter than 3 bytes returns before anything is assigned, leaving port 0, no
            // data, PDValid_en INVALID and IsErr false.
            if (raw_ba == null || raw_ba.Length < 3) return;

            PortNum = port_num_i;
            int dataLength = raw_ba.Length - 2;
            // A count of 0 makes raw_ba[0] - 1 equal -1, which becomes 65535 as a ushort and fails
            // the check below.
            Data_Length = (ushort)(raw_ba[0] - 1);
            if (Data_Length != (ushort)dataLength) throw new Exception("Inconsistent Data length!");

            if (dataLength > 0)
            {
                _data_Bytes = new byte[dataLength];
                Array.Copy(raw_ba, 1, _data_Bytes, 0, dataLength);
            }

            // The validity byte is the last one in the block, at index dataLength + 1, which
            // equals raw_ba.Length - 1.
            PDValid = raw_ba[dataLength + 1];
        }


        public override string ToString()
        {
            string szRet = "";
            string lineBreak = string.Empty;
            lineBreak = "| ---------- ";
            szRet = lineBreak;
            szRet += "| Port: " + PortNum.ToString();
            szRet += ",| Port Data Length: " + Data_Length.ToString();
            if (_data_Bytes.Length != 0)
            {
                szRet += ",| Port Data Bytes: { 0x" + BitConverter.ToString(Data_Bytes).Replace("-", " 0x") + " }";
            }
            else
            {
                szRet += ",| Port Data Bytes: { }";
            }

            szRet += ",| PDValid: " + PDValid_en.ToString();


            return szRet;
        }
    }
}
