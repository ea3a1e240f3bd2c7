/*
 * Builds the request that writes output process data, either for one port from a raw byte array or
 * for all ports from a list of per-port entries. Each constructor first sets PortNum, which
 * decides IsAllPort, and then sets the payload or port list, whose setters compute Length. It then
 * calls Create_Packet, so a new object already holds its frame in BytesToSend. In all-port mode
 * each entry is sent as one length byte followed by that many data bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elnovex.IOL_Driver.Communication.CMD
{
    public class T_CMD_WriteProcessData : IF_Command
    {
        #region Constant Members
        /// <summary>
        /// Header size before the data: two length bytes, revision, command type and port.
        /// </summary>
        private const UInt16 FRAME_LENGTH = (UInt16)5;
        #endregion Constant Members


        #region Private Members
        private string _name = "WriteProcessData";
        private ENum_CommandTypes _command_Type = ENum_CommandTypes.CMD_WRITEPROCESSDATA;
        private UInt16 _length = 5;
        private UInt16 _revision = (UInt16)2;//rev 2.0

        private byte[] _bytesToSend = new byte[0];
        private UInt16 _portNum;

        private byte[] _payload_Bytes = new byte[0];

        private bool _isAllPort;

        private List<T_PortData_REQ> _portList = new List<T_PortData_REQ>();
        #endregion Private Members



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
            private set { _length = value; }
        }
        public ushort Revision
        {
            get { return _revision; }
        }
        public ushort PortNum
        {
            get { return _portNum; }

            private set
            {
                _portNum = value;

                // Port numbers of 0xFF (255) and above select all-port mode.
                if(_portNum >= 0xFF){
                    IsAllPort = true;
                }else{
                    IsAllPort = false;
                }
            }
        }

        public byte[] BytesToSend
        {
            get { return _bytesToSend; }
        }
        #endregion IF_Command implementation


        public UInt16 Payload_Length { get; private set; }
        public byte[] Payload_Bytes
        {
            get { return _payload_Bytes; }
            private set
            {
                _payload_Bytes = value;
                
                if (_payload_Bytes == null)
                {
                    _payload_Bytes = new byte[0];
                }

                Payload_Length = (UInt16)_payload_Bytes.Length;


                // IsAllPort must already be set here, which is why both constructors assign
                // PortNum before the data.
                if (IsAllPort)
                {
                    // All-port frames reserve 8 bytes beyond the header and the entries; two
                    // entries of 2 and 3 bytes give a payload of 7 and Length 7 + 5 + 8 = 20.
                    Length = (UInt16)(Payload_Length + FRAME_LENGTH + 8);
                }
                else
                {
                    // Single-port example: 4 data bytes give Length 9.
                    Length = (UInt16)(Payload_Length + FRAME_LENGTH);
                }
                
            }
        }

        public bool IsAllPort
        {
            get { return _isAllPort; }
            private set {  _isAllPort = value; }
        }

        public List<T_PortData_REQ> PortList
        {
            get { return _portList; }
            private set
            {
                _portList = value;
                // A null list is treated as empty, which gives an empty payload and, in all-port
                // mode, Length 13.
                if (_portList == null)
                {
                    _portList = new List<T_PortData_REQ>();
                }


                //Create Payload from subcommands - for all port call
                Int32 numOfBytes = 0;
                {
                foreach(T_PortData_REQ p in _portList)
                    numOfBytes += p.Data_Length + 1;
                }

                byte[] p_ba = new byte[numOfBytes];

                Int32 startI = 0;
                {
                foreach(T_PortData_REQ p in _portList){
                    // Each entry starts with its length byte followed by its data, so entries of 2
                    // and 3 bytes occupy offsets 0 to 2 and 3 to 6.
                    p_ba[startI] = (byte)p.Data_Length;
                    Array.Copy(p.Data_Bytes, 0, p_ba, startI + 1, p.Data_Length);
                    startI += (p.Data_Length + 1);
                }
                }

                // Going through the Payload_Bytes setter updates Payload_Length and Length for the
                // new list.
                Payload_Bytes = p_ba;
            }
        }


        #region Constructors
        public T_CMD_WriteProcessData(UInt16 port_num_i, byte[] data_ba)
        {
            // Order matters: PortNum sets IsAllPort, which the Payload_Bytes setter reads when
            // computing Length.
            PortNum = port_num_i;
            Payload_Bytes = data_ba;

            Create_Packet();
        }

        public T_CMD_WriteProcessData(UInt16 port_num_i, List<T_PortData_REQ> portlist_obj)
        {
            PortNum = port_num_i;
            PortList = portlist_obj;

            Create_Packet();
        }
        #endregion Constructors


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

            // In all-port mode the entries are written straight from PortList, in the same layout
            // as the payload built by its setter, starting at index 5; the 8 extra bytes counted
            // in Length stay zero.
            if (IsAllPort)
            {
                Int32 curPos = FRAME_LENGTH;

                int numOfBytes = 0;
                foreach (T_PortData_REQ p in PortList)
                {
                    numOfBytes = p.Data_Length;
                    _bytesToSend[curPos] = (byte)numOfBytes;
                    Array.Copy(p.Data_Bytes, 0, _bytesToSend, curPos + 1, numOfBytes);

                    // Advance past the length byte and the data: after a 2-byte entry at index 5,
                    // the next entry starts at 8.
                    curPos += numOfBytes + 1;
                }
            }
            else
            {
                // Single-port data is copied whole into the bytes after the header.
                Array.Copy(Payload_Bytes, 0, _bytesToSend, FRAME_LENGTH, Payload_Length);
            }

        }

        public override string ToString()
        {
            String result = "";

            result = Name;
            result = result + ",| Type: " + Command_Type.ToString();
            result = result + ", Length: " + Length.ToString();
            result = result + ", Rev: " + Revision.ToString();
            result = result + ", PortNum: " + PortNum.ToString();
           
            // All-port text lists every entry through its own ToString; single-port text shows the
            // payload size and the bytes formatted by Constants.FormatWith_LineBreak.
            if (IsAllPort)
            {
                for (int i = 0; i < PortList.Count; i++)
                {
                    result = result + PortList[i].ToString();
                }
            }
            else
            {
                result = result + ",| Payload Data Length: " + Payload_Length.ToString();
                result = result + ",| Payload Data Bytes:| " + Constants.FormatWith_LineBreak(Payload_Bytes);
            }

            return result;
        }
        #endregion IF_Command methods
    }
}
