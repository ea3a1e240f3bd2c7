/*
 * Decodes a process-data read reply in one of two layouts, chosen by the port byte. A single port
 * carries one payload followed by a validity byte. Port 255 marks a reply for all ports, whose
 * body is a sequence of length-prefixed blocks, each turned into a T_PortData_CONF entry in
 * PortList. The header length bounds every read, and inconsistent lengths raise an exception. The
 * constructor decodes at once; ToString prints either the port list or the single payload.
 */
using System;
using System.Collections.Generic;

namespace Elnovex.IOL_Driver.Communication.CONF
{
    public class T_CONF_ReadProcessData : IF_EVNT
    {

        #region vars

        ENum_CommandTypes _command_Type;
        ushort _portNum;
        private byte _pDValid;
        private bool _isErr;
        /// <summary>
        /// Serves both as the port value that selects all-port decoding and as the upper bound
        /// checked for a block length.
        /// </summary>
        private const int MAX_PORT_BUFFER_SIZE = 255;

        private string _name = "ReadProcessData";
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
            // Assigning 255 turns IsAllPort on and nothing turns it off, so the port byte must go
            // through this setter before the layout branch is chosen.
            private set
            {
                _portNum = value;
                if (_portNum == MAX_PORT_BUFFER_SIZE) IsAllPort = true;
            }
        }

        public ushort Payload_Length
        {
            get;
            private set;
        }

        private ENum_EVNT_PDValid _PDValid_en = ENum_EVNT_PDValid.PI_STATUS_INVALID;
        public byte PDValid
        {
            get { return _pDValid; }
            // Any status other than PI_STATUS_VALID sets IsErr. Nothing here resets it.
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

        /// <summary>
        /// In all-port mode this stays false because PDValid is never set; per-port errors are on
        /// each PortList entry's IsErr.
        /// </summary>
        public bool IsErr
        {
            get { return _isErr; }
        }

        private Byte[] _receivedBytes = new Byte[0];
        public Byte[] ReceivedBytes
        {
            get { return _receivedBytes; }
        }

        private Byte[] _payload_Bytes = new Byte[0];
        public Byte[] Payload_Bytes
        {
            get { return _payload_Bytes; }
        }

        private bool _isAllPort = false;
        public bool IsAllPort
        {
            get { return _isAllPort; }
            private set { _isAllPort = value; }
        }

        private List<T_PortData_CONF> _portList = new List<T_PortData_CONF>();
        public List<T_PortData_CONF> PortList
        {
            get { return _portList; }
        }
        #endregion



        public T_CONF_ReadProcessData(Byte[] data_ba)
        {
            _receivedBytes = data_ba;
            Decode_Packet();
        }



        /// <summary>
        /// Throws on inconsistent lengths. Fields decoded before the throw keep their new values,
        /// and blocks already added to PortList remain.
        /// </summary>
        public void Decode_Packet()
        {
            if (_receivedBytes == null || _receivedBytes.Length == 0) return;

            Int32 boundary = 0;
            _length = _receivedBytes[0];
            _length += (ushort)(_receivedBytes[1] << 8);
            boundary = (int)_length;
            // The header length must not exceed the received byte count, so the later reads up to
            // boundary - 1 stay in range.
            if (boundary > _receivedBytes.Length) throw new Exception("Inconsistent Data!");

            _revision = (_receivedBytes[2]);

            _command_Type = (ENum_CommandTypes)(_receivedBytes[3]);

            PortNum = (_receivedBytes[4]);

            int dataLength = 0;
            if (!IsAllPort)
            {
                // The header (5 bytes) and the validity byte (1) leave length - 6 payload bytes. A
                // length of 10 gives 4 payload bytes at offsets 5..8 and PDValid at offset 9.
                dataLength = _length - 6;
                if (dataLength < 0) throw new Exception("Inconsistent Data!");
                Payload_Length = (ushort)(dataLength);
                _payload_Bytes = new byte[dataLength];
                Array.Copy(_receivedBytes, 5, _payload_Bytes, 0, dataLength);

                PDValid = _receivedBytes[boundary - 1];
            }
            else
            {
                int index = 5;
                ushort port_num = 0;
                ushort port_data_length = 0;
                // Blocks are read until index reaches boundary - 1, so the byte at boundary - 1
                // never starts a block.
                while (index < (boundary - 1))
                {
                    // The count byte covers the port's data plus its validity byte, so the whole
                    // block is count + 1 bytes. For example, a count of 3 at index 5 takes bytes
                    // 5..8, and the next block starts at 9.
                    port_data_length = _receivedBytes[index];
                    if (port_data_length > MAX_PORT_BUFFER_SIZE) throw new Exception("Inconsistent Data!");
                    if (index + port_data_length + 1 > boundary) throw new Exception("Inconsistent Data!");

                    byte[] port_data_ba = new byte[port_data_length + 1];
                    Array.Copy(_receivedBytes, index, port_data_ba, 0, port_data_length + 1);
                    // Ports are numbered by position, starting at 0 for the first block.
                    T_PortData_CONF port = new T_PortData_CONF(port_num, port_data_ba);
                    _portList.Add(port);
                    port_num++;
                    // + 1: data[0] contains the number of data_bytes BUT stores total byte number AFTER it (Payload_Length + 1 Data_Bytes Length bytes)
                    index = index + port_data_length + 1;
                }
            }
        }



        public override string ToString()
        {
            string szRet = "";
            szRet = Name;
            szRet += ",| Type: " + Command_Type.ToString();
            szRet += ", Length: " + Length.ToString();
            szRet += ", Rev: " + Revision.ToString();
            szRet += ", Port: " + PortNum.ToString();
            if (IsAllPort)
            {
                for (int i = 0; i < PortList.Count; i++)
                {
                    szRet += PortList[i].ToString();
                }
            }
            else
            {
                szRet += ",| Payload Data Length: " + Payload_Length.ToString();
                szRet += ",| Payload Data Bytes:| " + Constants.FormatWith_LineBreak(Payload_Bytes);
                szRet += ",| PDValid: " + PDValid_en.ToString();
            }

            return szRet;
        }
    }
}
