/*
 * Decodes a device-discovery reply with a fixed layout into MAC, IP address, network mask, address
 * mode, station name, revision strings, ID bytes and master configuration status. Fields that this
 * class does not declare, such as _revision and _station_Name, come from T_Result_Discovery. The
 * constructor keeps the received array and decodes it at once, so every property reflects the
 * packet from construction on. A null or empty array leaves the initial defaults. ToString renders
 * the decoded values as one pipe-separated line.
 */
using System;

namespace Elnovex.IOL_Driver.Communication.CONF
{
    public class T_CONF_DeviceDiscovery3 : T_Result_Discovery, IF_EVNT
    {

        #region vars

        private string _name = "DeviceDiscovery_3";
        public string Name
        {
            get { return _name; }
        }



        /// <summary>
        /// This is only the default before decoding; Decode_Packet replaces it with the length read
        /// from the packet header.
        /// </summary>
        private ushort _length = 277;
        public ushort Length
        {
            get { return _length; }
        }



        byte[] _mAC_ADDRESS_Bytes = new byte[6];
        public byte[] MAC_ADDRESS_Bytes
        {
            get { return _mAC_ADDRESS_Bytes; }
        }



        byte[] _iP_ADDRESS_Bytes = new byte[4];
        public byte[] IP_ADDRESS_Bytes
        {
            get { return _iP_ADDRESS_Bytes; }
        }



        byte[] _nET_MASK_Bytes = new byte[4];
        public byte[] NET_MASK_Bytes
        {
            get { return _nET_MASK_Bytes; }
        }



        /// <summary>
        /// The value is 0xff until a packet is decoded. The public setter changes only this byte,
        /// not the IP_ADDRESS_Mode_en value that Decode_Packet sets alongside it.
        /// </summary>
        private byte _iP_ADDRESS_Mode_b = 0xff;
        public byte IP_ADDRESS_Mode_b
        {
            get { return _iP_ADDRESS_Mode_b; }
            set { _iP_ADDRESS_Mode_b = value; }
        }



        private byte _masterConfigStatus_b = 0;
        public byte MasterConfigStatus_b
        {
            get { return _masterConfigStatus_b; }
        }



        /// <summary>
        /// Holds the caller's array itself, not a copy. Later changes the caller makes show up here
        /// but not in the decoded fields, which Decode_Packet copied out.
        /// </summary>
        private Byte[] _receivedBytes = new Byte[0];
        public Byte[] ReceivedBytes
        {
            get { return _receivedBytes; }
        }

        #endregion



        public T_CONF_DeviceDiscovery3(Byte[] data_ba)
        {
            _receivedBytes = data_ba;
            Decode_Packet();
        }



        /// <summary>
        /// Reads the packet at fixed offsets, so the array must hold at least 277 bytes (the last
        /// index read is 276). A shorter array makes indexing or Array.Copy throw partway, with the
        /// earlier fields already overwritten.
        /// </summary>
        public void Decode_Packet()
        {
            if (_receivedBytes == null || _receivedBytes.Length == 0) return;

            byte[] ba = null;
            string szTmp = "";
            int n = 0;
            int i = 0;



            // The length is little-endian over bytes 0 and 1: bytes 0x15, 0x01 give 0x15 + 0x0100
            // = 277.
            _length = _receivedBytes[0];
            _length += (ushort)(_receivedBytes[1] << 8);



            _revision = (_receivedBytes[2]);



            _command_Type = (ENum_CommandTypes)(_receivedBytes[3]);



            _portNum = (_receivedBytes[4]);



            i = 6;
            n = 6;
            // The MAC address is copied from bytes 6..11 and rendered as colon-separated two-digit
            // hex, so {0x0A, 0x1B, ...} becomes "0A:1B:...".
            Array.Copy(_receivedBytes, i, _mAC_ADDRESS_Bytes, 0, n);
            _mAC_ADDRESS_str = "";
            for (int j = 0; j < n; j++)
            {
                if (j > 0) _mAC_ADDRESS_str += ":";
                _mAC_ADDRESS_str += _mAC_ADDRESS_Bytes[j].ToString("X2");
            }



            i = 12;
            n = 4;
            Array.Copy(_receivedBytes, i, _iP_ADDRESS_Bytes, 0, n);
            _iP_ADDRESS_str = "";
            for (int j = 0; j < n; j++)
            {
                if (j > 0) _iP_ADDRESS_str += ".";
                _iP_ADDRESS_str += _iP_ADDRESS_Bytes[j].ToString();
            }



            i = 16;
            n = 4;
            Array.Copy(_receivedBytes, i, _nET_MASK_Bytes, 0, n);
            _nET_MASK_str = "";
            for (int j = 0; j < n; j++)
            {
                if (j > 0) _nET_MASK_str += ".";
                _nET_MASK_str += _nET_MASK_Bytes[j].ToString();
            }



            i = 20;
            // The raw byte is kept next to its enum cast, so a value with no named
            // ENum_IP_Address_Mode member still survives as a number.
            _iP_ADDRESS_Mode_b = _receivedBytes[i];
            _iP_ADDRESS_Mode_en = (ENum_IP_Address_Mode)_iP_ADDRESS_Mode_b;



            // Station Name
            i = 21;
            n = 240;
            ba = new byte[n];
            // The 240-byte name field (bytes 21..260) is decoded as ASCII without trimming, so any
            // zero padding remains as NUL characters in Station_Name.
            Array.Copy(_receivedBytes, i, ba, 0, n);
            _station_Name = System.Text.Encoding.ASCII.GetString(ba);



            // Master Revision
            i = 262;
            n = 3;
            ba = new byte[n];



            Array.Copy(_receivedBytes, i, ba, 0, n);
            // Three ASCII characters give one character per revision part: "123" yields major "1",
            // minor "2" and build "3". ASCII decoding yields one character per byte, so the three
            // Substring calls cannot run short.
            szTmp = System.Text.Encoding.ASCII.GetString(ba);



            _master_Major_Revision = szTmp.Substring(0, 1);
            _master_Minor_Revision = szTmp.Substring(1, 1);
            _master_Build_Revision = szTmp.Substring(2, 1);






            //  Reserved
            i = 265;
            n = 3;
            Array.Copy(_receivedBytes, i, _reserved_ba, 0, n);






            // VendorId
            i = 268;
            n = 2;
            Array.Copy(_receivedBytes, i, _vendorId_ba, 0, n);



            // DeviceId
            i = 270;
            n = 3;
            ba = new byte[n];
            Array.Copy(_receivedBytes, i, _deviceId_ba, 0, n);



            // IOLInfo Revision
            i = 273;
            n = 3;
            ba = new byte[n];



            // The IO-Link stack revision is split the same way as the master revision, from bytes
            // 273..275.
            Array.Copy(_receivedBytes, i, ba, 0, n);
            szTmp = System.Text.Encoding.ASCII.GetString(ba);





            _iOL_Stack_Major_Revision = szTmp.Substring(0, 1);
            _iOL_Stack_Minor_Revision = szTmp.Substring(1, 1);
            _iOL_Stack_Build_Revision = szTmp.Substring(2, 1);






            // MasterConfigStatus
            i = 276;
            // The final byte is stored raw, cast to the enum and then passed to Resolve. ToString
            // later reads the result as Masterinfo_obj.Description, and Resolve must run after the
            // enum field is assigned because it takes that field as its argument.
            _masterConfigStatus_b = _receivedBytes[i];
            _masterConfigStatus_en = (ENum_MasterConfigStatus)_masterConfigStatus_b;
            _masterinfo_obj.Resolve(_masterConfigStatus_en);
        }



        /// <summary>
        /// Reads only the decoded state through the properties and joins it with "|" and ","
        /// separators.
        /// </summary>
        public override string ToString()
        {
            string szRet = "";
            szRet = Name + ",";
            szRet += "| Type: " + Command_Type.ToString();
            szRet += ", Length: " + Length.ToString();
            szRet += ", Rev: " + Revision.ToString();
            szRet += ", N/A: " + PortNum.ToString();

            szRet += "| Discovery Rev: " + "0x" + VerDiscProt.ToString("X2");

            szRet += "| MAC-Address:     " + MAC_ADDRESS_str;
            szRet += "| IP-Address:      " + IP_ADDRESS_str;
            szRet += "| Network mask:    " + NET_MASK_str;
            szRet += "| IP ADDRESS Mode: " + IP_ADDRESS_Mode_en.ToString();

            szRet += "| Station Name:" + Station_Name;
            szRet += "| Master Rev: " + Master_Major_Revision + "." + Master_Minor_Revision + "." + Master_Build_Revision;
            // BitConverter.ToString gives "01-02-03"; replacing each dash with " 0x" and adding
            // the leading "0x" yields "0x01 0x02 0x03".
            szRet += "| Reserved: { 0x" + BitConverter.ToString(Reserved_ba).Replace("-", " 0x") + "}";
            szRet += ", VendorId: { 0x" + BitConverter.ToString(VendorId_ba).Replace("-", " 0x") + " }";
            szRet += ", DeviceId: { 0x" + BitConverter.ToString(DeviceId_ba).Replace("-", " 0x") + " }";

            szRet += "| IOL Stack Rev: " + IOL_Stack_Major_Revision + "." + IOL_Stack_Minor_Revision + "." + IOL_Stack_Build_Revision;

            szRet += "| MasterConfigStatus: " + Masterinfo_obj.Description;

            return szRet;
        }
    }
}
