/*
 * Decodes a master-info reply: the five-byte header, the master and IO-Link stack revision
 * characters, reserved bytes, vendor and device ID bytes, and the master configuration status. It
 * writes into fields that this class does not declare, which therefore come from
 * T_Result_MasterInfo. The constructor decodes at once, a null or empty array keeps the defaults,
 * and ToString prints the result as one line.
 */
using System;

namespace Elnovex.IOL_Driver.Communication.CONF
{
    public class T_CONF_GetMasterInfo : T_Result_MasterInfo, IF_EVNT
    {

        #region vars

        private string _name = "GetMasterInfo";
        public string Name
        {
            get { return _name; }
        }



        /// <summary>
        /// This is only the default before decoding; a decoded packet overwrites it from bytes
        /// 0..1.
        /// </summary>
        private ushort _length = 6;
        public ushort Length
        {
            get { return _length; }
        }




        private byte _masterConfigStatus_b = 0;
        public byte MasterConfigStatus_b
        {
            get { return _masterConfigStatus_b; }
        }

        private Byte[] _receivedBytes = new Byte[0];
        public Byte[] ReceivedBytes
        {
            get { return _receivedBytes; }
        }
        #endregion

        public T_CONF_GetMasterInfo(Byte[] data_ba)
        {
            _receivedBytes = data_ba;
            Decode_Packet();
        }

        /// <summary>
        /// Follows the discovery reply's field order without the network block, so the offsets are
        /// packed. The array needs at least 20 bytes because index 19 is read last; a shorter array
        /// throws after the earlier fields are set.
        /// </summary>
        public void Decode_Packet()
        {
            if (_receivedBytes == null || _receivedBytes.Length == 0) return;

            _length = _receivedBytes[0];
            _length += (ushort)(_receivedBytes[1] << 8);

            _revision = (_receivedBytes[2]);

            _command_Type = (ENum_CommandTypes)(_receivedBytes[3]);

            _portNum = (_receivedBytes[4]);

            // Master Revision
            byte[] ba = new byte[3];
            Array.Copy(_receivedBytes, 5, ba, 0, 3);
            string szTmp = System.Text.Encoding.ASCII.GetString(ba);

            // Each revision is three ASCII characters split one per part, so "215" prints as 2.1.5
            // in ToString.
            _master_Major_Revision = szTmp.Substring(0, 1);
            _master_Minor_Revision = szTmp.Substring(1, 1);
            _master_Build_Revision = szTmp.Substring(2, 1);

            //  Reserved
            Array.Copy(_receivedBytes, 8, _reserved_ba, 0, 3);

            // VendorId
            Array.Copy(_receivedBytes, 11, _vendorId_ba, 0, 2);

            // DeviceId
            Array.Copy(_receivedBytes, 13, _deviceId_ba, 0, 3);

            // IOLInfo Revision
            ba = new byte[3];
            Array.Copy(_receivedBytes, 16, ba, 0, 3);
            szTmp = System.Text.Encoding.ASCII.GetString(ba);

            _iOL_Stack_Major_Revision = szTmp.Substring(0, 1);
            _iOL_Stack_Minor_Revision = szTmp.Substring(1, 1);
            _iOL_Stack_Build_Revision = szTmp.Substring(2, 1);

            // MasterConfigStatus
            _masterConfigStatus_b = _receivedBytes[19];
            // Resolve receives the enum just assigned, and its Description is what ToString prints
            // for the status.
            _masterConfigStatus_en = (ENum_MasterConfigStatus)_masterConfigStatus_b;
            _masterinfo_obj.Resolve(_masterConfigStatus_en);
        }



        public override string ToString()
        {
            string szRet = "";
            szRet = Name + ",";
            szRet += "| Type: " + Command_Type.ToString();
            szRet += ", Length: " + Length.ToString();
            szRet += ", Rev: " + Revision.ToString();
            szRet += ", N/A: " + PortNum.ToString();

            szRet += ",| Master Rev: " + Master_Major_Revision + "." + Master_Minor_Revision + "." + Master_Build_Revision;

            szRet += ",| IOL Stack Rev: " + IOL_Stack_Major_Revision + "." + IOL_Stack_Minor_Revision + "." + IOL_Stack_Build_Revision;

            szRet += ",| Reserved: { 0x" + BitConverter.ToString(Reserved_ba).Replace("-", " 0x") + " }";
            szRet += ", VendorId: { 0x" + BitConverter.ToString(VendorId_ba).Replace("-", " 0x") + " }";
            szRet += ", DeviceId: { 0x" + BitConverter.ToString(DeviceId_ba).Replace("-", " 0x") + " }";

            szRet += ",| MasterConfigStatus: " + Masterinfo_obj.Description;

            return szRet;
        }
    }
}
