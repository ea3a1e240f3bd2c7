/*
 * Holds the result of a discovery: network identity (MAC, IP address, net mask, address mode),
 * station name, master and IOL stack revision strings, reserved, vendor and device id bytes, and
 * master configuration status. Every value sits in a protected field behind a read-only property,
 * so only a subclass or the field initializers give it content. IP_ADDRESS_Mode_en is the only
 * property with a public setter. ToString flattens the values into one '|'-separated line for
 * logging.
 */
using System;
using System.Collections.Generic;
using Elnovex.IOL_Driver.Communication.CONF;

namespace Elnovex.IOL_Driver.Communication
{
	public class T_Result_Discovery
	{
		private string _name = "T_Result_Discovery";
		public string Name { get { return _name; } }

		protected ENum_CommandTypes _command_Type;
		public ENum_CommandTypes Command_Type { get { return _command_Type; } }

		protected ushort _revision = 0;
		public ushort Revision { get { return _revision; } }

		protected ushort _portNum = 0;
		public ushort PortNum { get { return _portNum; } }

		protected ushort _verDiscProt = 0;
		public ushort VerDiscProt { get { return _verDiscProt; } }

		protected string _mAC_ADDRESS_str = "";
		public string MAC_ADDRESS_str { get { return _mAC_ADDRESS_str; } }

		protected string _iP_ADDRESS_str = "";
		public string IP_ADDRESS_str { get { return _iP_ADDRESS_str; } }

		protected string _nET_MASK_str = "";
		public string NET_MASK_str { get { return _nET_MASK_str; } }

		protected ENum_IP_Address_Mode _iP_ADDRESS_Mode_en = ENum_IP_Address_Mode.undefined;
		public ENum_IP_Address_Mode IP_ADDRESS_Mode_en
		{
			set { _iP_ADDRESS_Mode_en = value; }
			get { return _iP_ADDRESS_Mode_en; }
		}

		protected string _station_Name = "";
		public string Station_Name { get { return _station_Name; } }

		protected string _master_Major_Revision = "";
		public string Master_Major_Revision { get { return _master_Major_Revision; } }

		protected string _master_Minor_Revision = "";
		public string Master_Minor_Revision { get { return _master_Minor_Revision; } }

		protected string _master_Build_Revision = "";
		public string Master_Build_Revision { get { return _master_Build_Revision; } }

		/// <summary>
		/// These arrays are 3, 2 and 3 bytes long unless a subclass replaces them. The getters hand
		/// out the same array instance, so a caller that writes into one changes this result.
		/// </summary>
		protected byte[] _reserved_ba = new byte[3];
		public byte[] Reserved_ba { get { return _reserved_ba; } }

		protected byte[] _vendorId_ba = new byte[2];
		public byte[] VendorId_ba { get { return _vendorId_ba; } }

		protected byte[] _deviceId_ba = new byte[3];
		public byte[] DeviceId_ba { get { return _deviceId_ba; } }

		protected string _iOL_Stack_Major_Revision = "";
		public string IOL_Stack_Major_Revision { get { return _iOL_Stack_Major_Revision; } }

		protected string _iOL_Stack_Minor_Revision = "";
		public string IOL_Stack_Minor_Revision { get { return _iOL_Stack_Minor_Revision; } }

		protected string _iOL_Stack_Build_Revision = "";
		public string IOL_Stack_Build_Revision { get { return _iOL_Stack_Build_Revision; } }

		protected ENum_MasterConfigStatus _masterConfigStatus_en = ENum_MasterConfigStatus.undefined;
		public ENum_MasterConfigStatus MasterConfigStatus_en { get { return _masterConfigStatus_en; } }

		/// <summary>
		/// Starts with the undefined status. ToString reports the configuration status through this
		/// object's Description, not through MasterConfigStatus_en.
		/// </summary>
		protected STRUCT_MasterConfig _masterinfo_obj = new STRUCT_MasterConfig(ENum_MasterConfigStatus.undefined);
		public STRUCT_MasterConfig Masterinfo_obj { get { return _masterinfo_obj; } }

		protected bool _isErr = false;
		public bool IsErr { get { return _isErr; } }

        /// <summary>
        /// Internal, so this type can be created only inside this assembly.
        /// </summary>
        internal T_Result_Discovery() { }
		

		/// <summary>
		/// PortNum is not part of this text. Each byte array goes through BitConverter: {0x01,
		/// 0xA2} gives "01-A2", each dash becomes " 0x", and a leading "0x" is added, which yields
		/// "{ 0x01 0xA2 }".
		/// </summary>
		public override string ToString()
		{
			return Name
				+ ",| Type: " + Command_Type.ToString() 
				+ ", Rev: " + Revision.ToString() 
				+ "| Discovery Rev: 0x" + VerDiscProt.ToString("X2") 
				+ "| MAC-Address:     " + MAC_ADDRESS_str 
				+ "| IP-Address:      " + IP_ADDRESS_str 
				+ "| Network mask:    " + NET_MASK_str 
				+ "| IP ADDRESS Mode: " + IP_ADDRESS_Mode_en.ToString() 
				+ "| Station Name:"    + Station_Name 
				+ "| Master Rev: " + Master_Major_Revision 
				+ "." + Master_Minor_Revision 
				+ "." + Master_Build_Revision 
				+ "| Reserved: { 0x" + BitConverter.ToString(Reserved_ba).Replace("-", " 0x") + " }"
				+ ", VendorId: { 0x" + BitConverter.ToString(VendorId_ba).Replace("-", " 0x") + " }"
				+ ", DeviceId: { 0x" + BitConverter.ToString(DeviceId_ba).Replace("-", " 0x") + " }"
				+ "| IOL Stack Rev: " + IOL_Stack_Major_Revision
				+ "." + IOL_Stack_Minor_Revision
				+ "." + IOL_Stack_Build_Revision
				+ "| MasterConfigStatus: " + Masterinfo_obj.Description;

		}

    }
}
