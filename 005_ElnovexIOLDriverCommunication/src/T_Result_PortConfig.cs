/*
 * Holds one port's configuration result: service result, port mode and its details, DS setting,
 * inspection level, device identity (vendor, device id, serial number, function id) and configured
 * input and output byte counts. A second group carries a unique id, SA_ID, retry count and IMA
 * timeout. Values sit in protected fields behind read-only properties, so only a subclass or the
 * initializers set them. ToString prints the second group only when Revision is at least 3.
 */
using System;
using Elnovex.IOL_Driver.Communication.CONF;

namespace Elnovex.IOL_Driver.Communication
{
	public class T_Result_PortConfig
	{
		private string _name = "T_Result_PortConfig";
		public string Name { get { return _name; } }

		protected ENum_CommandTypes _command_Type = ENum_CommandTypes.CMD_GETPORTCONFIG;
		public ENum_CommandTypes Command_Type { get { return _command_Type; } }

		protected ushort _revision = 0;
		public ushort Revision { get { return _revision; } }

		protected ushort _portNum = 0;
		public ushort PortNum { get { return _portNum; } }

		protected ENum_Result_Service _result_en = ENum_Result_Service.undefined;
		public ENum_Result_Service Result_en { get { return _result_en; } }

		protected ENum_PortModeDetails _portModeDetails_en;
		public ENum_PortModeDetails PortModeDetails_en { get { return _portModeDetails_en; } }

		protected ENum_PortMode _portMode_en;
		public ENum_PortMode PortMode_en { get { return _portMode_en; } }

		protected ushort _iOL_Revision = 0;
		public ushort IOL_Revision { get { return _iOL_Revision; } }

		/// <summary>
		/// Defaults to S_CFG_ENABLED. The other enum fields start at their enum's default value.
		/// </summary>
		protected ENum_DSConfigure _dSConfig_en = ENum_DSConfigure.S_CFG_ENABLED;
		public ENum_DSConfigure DSConfig_en { get { return _dSConfig_en; } }

		protected byte _synchronization = 0;
		public byte Synchronization { get { return _synchronization; } }

		protected ushort _functionID = 0;
		public ushort FunctionID { get { return _functionID; } }

		protected ENum_InspectionLevel _inspectionLevel_en;
		public ENum_InspectionLevel InspectionLevel_en { get { return _inspectionLevel_en; } }

		protected ushort _vendorID = 0;
		public ushort VendorID { get { return _vendorID; } }

		protected uint _deviceID = 0;
		public uint DeviceID { get { return _deviceID; } }

		/// <summary>
		/// The serial number has 16 bytes and the unique id has 4, unless a subclass replaces the
		/// arrays. ToString prints every byte, so at these sizes it shows 16 and 4 values.
		/// </summary>
		protected byte[] _serialNum_ba = new byte[16];
		public byte[] SerialNum_ba { get { return _serialNum_ba; } }

		protected ushort _numOfConfInBytes = 0;
		public ushort NumOfConfInBytes { get { return _numOfConfInBytes; } }

		protected ushort _numOfConfOutBytes = 0;
		public ushort NumOfConfOutBytes { get { return _numOfConfOutBytes; } }

		protected byte[] _uniqueID_ba = new byte[4];
		public byte[] UniqueID_ba { get { return _uniqueID_ba; } }

		protected byte _sA_ID = 0;
		public byte SA_ID { get { return _sA_ID; } }

		protected ushort _maxRetries = 0;
		public ushort MaxRetries { get { return _maxRetries; } }

		protected ushort _iMA_Timeout = 0;
		public ushort IMA_Timeout { get { return _iMA_Timeout; } }

		protected bool _isErr = false;
		public bool IsErr { get { return _isErr; } }

		internal T_Result_PortConfig() { }

		/// <summary>
		/// Resets only Revision to 0, and every other value stays. ToString then leaves out the
		/// second group of fields.
		/// </summary>
		internal void Clear()
		{
			_revision = 0;
		}


		/// <summary>
		/// Builds the text in two stages. The first stage prints the fields present at every
		/// revision.
		/// </summary>
		public override string ToString()
		{
			string ret = "";
			ret = Name;
			ret += ",| Type: " + Command_Type.ToString();
			ret += ", Rev: " + Revision.ToString();
			ret += ", port: " + PortNum.ToString();
			ret += ",| Result: " + Result_en.ToString();
			ret += ",| PortModeDetails: \t" + PortModeDetails_en.ToString();
			ret += ",| PortMode: \t\t" + PortMode_en.ToString();
			ret += ",| DSConfig: \t\t" + DSConfig_en.ToString();
			ret += ",| InspectionLevel: \t" + InspectionLevel_en.ToString();
			ret += ",| IOL_Revision: " + IOL_Revision.ToString();
			ret += ", Synchronization: 0x" + Synchronization.ToString("X2");
			ret += ",| FunctionID: " + FunctionID.ToString();
			ret += ", VendorID: " + VendorID.ToString();
			ret += ", DeviceID: " + DeviceID.ToString();
			ret += ",| SerialNum: { 0x" + BitConverter.ToString(SerialNum_ba).Replace("-", " 0x") + " }"; 
			ret += ",| NumOfConfInBytes: " + NumOfConfInBytes.ToString();
			ret += ", NumOfConfOutBytes: " + NumOfConfOutBytes.ToString();

			// Revisions 0 to 2 stop here. For example, Revision 2 ends after NumOfConfOutBytes,
			// while Revision 3 adds UniqueID, SA_ID, MaxRetries and IMA_Timeout.
			if (Revision < 3)
			{
				return ret;
			}

			ret += ",| UniqueID: { 0x" + BitConverter.ToString(UniqueID_ba).Replace("-", " 0x") + " }"; 
			ret += ",| SA_ID: 0x" + SA_ID.ToString("X2");
			ret += ", MaxRetries: " + MaxRetries.ToString();
			ret += ", IMA_Timeout: " + IMA_Timeout.ToString();

			return ret;
		}
	}
}
