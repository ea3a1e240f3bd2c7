/*
 * Holds the master information result: master and IOL stack revision strings, reserved, vendor and
 * device id bytes, and master configuration status. The command type is preset to
 * CMD_GETMASTERINFO. Values live in protected fields behind read-only properties, so only a
 * subclass or the initializers give them content. ToString joins them into one line for logging.
 */
using System;
using System.Collections.Generic;
using Elnovex.IOL_Driver.Communication.CONF;

namespace Elnovex.IOL_Driver.Communication
{
	public class T_Result_MasterInfo
	{
		private string _name = "T_Result_MasterInfo";
		public string Name { get { return _name; } }
	
		protected ENum_CommandTypes _command_Type = ENum_CommandTypes.CMD_GETMASTERINFO;
		public ENum_CommandTypes Command_Type { get { return _command_Type; } }

		protected ushort _revision = 0;
		public ushort Revision { get { return _revision; } }

		protected ushort _portNum = 0;
		public ushort PortNum { get { return _portNum; } }

		protected string _master_Major_Revision = "";
		public string Master_Major_Revision { get { return _master_Major_Revision; } }

		protected string _master_Minor_Revision = "";
		public string Master_Minor_Revision { get { return _master_Minor_Revision; } }

		protected string _master_Build_Revision = "";
		public string Master_Build_Revision { get { return _master_Build_Revision; } }

		/// <summary>
		/// These arrays are 3, 2 and 3 bytes long unless a subclass replaces them. The getters
		/// return the same array instance, so a caller's writes alter this result.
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

		/// <summary>
		/// This is an auto-property rather than a field, so it starts as null instead of empty.
		/// String concatenation in ToString prints null as nothing.
		/// </summary>
		protected string _iOL_Stack_Build_Revision { set; get; }
		public string IOL_Stack_Build_Revision { get { return _iOL_Stack_Build_Revision; } }

		protected ENum_MasterConfigStatus _masterConfigStatus_en = ENum_MasterConfigStatus.undefined;
		public ENum_MasterConfigStatus MasterConfigStatus_en { get { return _masterConfigStatus_en; } }

		protected STRUCT_MasterConfig _masterinfo_obj = new STRUCT_MasterConfig(ENum_MasterConfigStatus.undefined);
		public STRUCT_MasterConfig Masterinfo_obj { get { return _masterinfo_obj; } }

		protected bool _isErr = false;
		public bool IsErr { get { return _isErr; } }

		internal T_Result_MasterInfo() { }


		/// <summary>
		/// PortNum is printed under the label "N/A". Byte arrays appear as, for example, "{ 0x01
		/// 0xA2 }": BitConverter yields "01-A2", each dash becomes " 0x", and one "0x" is prefixed.
		/// The configuration status comes from Masterinfo_obj.Description, not from
		/// MasterConfigStatus_en.
		/// </summary>
		public override string ToString()
		{
			return Name 
				+ ",| Type: " + Command_Type.ToString() 
				+ ", Rev: " + Revision.ToString() 
				+ ", N/A: " + PortNum.ToString()
				+ ",| Master Rev: " + Master_Major_Revision + "." + Master_Minor_Revision + "." + Master_Build_Revision
				+ ",| IOL Stack Rev: " + IOL_Stack_Major_Revision + "." + IOL_Stack_Minor_Revision + "." + IOL_Stack_Build_Revision
				+ ",| Reserved: { 0x" + BitConverter.ToString(Reserved_ba).Replace("-", " 0x") + " }"
				+ ", VendorId: { 0x" + BitConverter.ToString(VendorId_ba).Replace("-"," 0x") + " }"
				+ ", DeviceId: { 0x" + BitConverter.ToString(DeviceId_ba).Replace("-", " 0x") + " }"
				+ ",| MasterConfigStatus: " + Masterinfo_obj.Description;

		}

	}
}
