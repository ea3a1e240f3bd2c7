/*
 * Holds numeric parameter identifiers for each device family. The BIS_U6127 and BIS_V ids are
 * grouped into a range below 0x1000, a 0x1000 range and a 0x8000 range. The IO-Link classes hold
 * parameter indices and the subindices used with them. Several values repeat across classes under
 * different names, so the class that matches the connected family decides what an id means.
 */
using System;
using Elnovex.Uhf.Driver.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Parameters.SytemSetup;


namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    /// <summary>
    /// NormalParameter specific enums
    /// </summary>
    public static class T_ParameterIds_BIS_U6127
    {
        /// <summary>
        /// The ids below 0x1000 run from 0x0002 to 0x0030 with gaps, such as 0x000C to 0x000E,
        /// 0x0010 and 0x0021.
        /// </summary>
        public const Int32 cnfInitQ = 0x0002;
        public const Int32 cnfMaxEpcLen = 0x0003;
        public const Int32 cnfTidLen = 0x0004;
        public const Int32 cnfAntRdPwrDef = 0x0008;
        public const Int32 cnfAntWrAmp = 0x0009;
        public const Int32 cnfRdRetry = 0x000A;
        public const Int32 cnfActChn = 0x000B;
        public const Int32 AutoScanTime = 0x000f;
        public const Int32 dev_AsyncScanLoopTime = 0x0011;
        public const Int32 cnfActAnts = 0x0012;
        public const Int32 cnfAntYieldUsr = 0x0013;
        public const Int32 cnfCableAttUsr = 0x0014;
        public const Int32 cnfAntPolUsr = 0x0015;
        public const Int32 cnfAntAngUsr = 0x0016;
        public const Int32 cnfAntType = 0x0017;
        public const Int32 cnfCableType = 0x0018;
        public const Int32 net_IPADDRESS = 0x0019;
        public const Int32 net_NETMASK = 0x001A;
        public const Int32 net_IsDHCP = 0x001B;
        public const Int32 net_HOSTNAME = 0x001C;
        public const Int32 net_GATEWAY = 0x001D;
        public const Int32 dev_Location = 0x001F;
        public const Int32 dev_TimeZone = 0x0020;
        public const Int32 dev_DateTime = 0x0022;
        public const Int32 dev_DefNumOfReads = 0x0023;
        public const Int32 dev_DefNumOfNoReads = 0x0024;
        public const Int32 dev_DefTagDataFormat = 0x0025;
        public const Int32 dev_DefPrefix = 0x0026;
        public const Int32 dev_DefSuffix = 0x0027;
        public const Int32 dev_DefWaitTime = 0x0029;
        public const Int32 dev_Def_EPC_Filter = 0x002D;
        public const Int32 dev_Def_TID_Filter = 0x002E;
        public const Int32 dev_Def_RSSI_Min_Filter = 0x002F;
        public const Int32 dev_Def_RSSI_Max_Filter = 0x0030;

        /// <summary>
        /// A second range: 0x1001 to 0x1004 have the same names and values in T_ParameterIds_BIS_V,
        /// while AsyncOperation at 0x1006 has no BIS_V counterpart and 0x1005 is not assigned.
        /// </summary>
        public const Int32 cnfAntRdPwr = 0x1001;
        public const Int32 cnfAccPwd = 0x1002;
        public const Int32 cnfAutoSetup = 0x1003;
        public const Int32 cnfMemBank = 0x1004;
        public const Int32 AsyncOperation = 0x1006;


        /// <summary>
        /// 0x8003 equals SystemSetupParameterIds.cnfMaxPwr and the decimal 32771 in
        /// AdvancedParameterIds_BIS_U6127.
        /// </summary>
        public const Int32 cnfMaxPwr = 0x8003;
        /// <summary>
        /// 0x8010 lies in the same 0x8000 range but is absent from SystemSetupParameterIds, which
        /// jumps from 0x800e to 0x8011.
        /// </summary>
        public const Int32 net_MacAddress = 0x8010;
    }

    public static class T_ParameterIds_BIS_V
    {
        /// <summary>
        /// BIS_V gives some low ids different names than BIS_U6127: 0x0002 is ExpectedTagCount here
        /// but cnfInitQ there, and 0x0003 is EpcFormat versus cnfMaxEpcLen.
        /// </summary>
        public const Int32 ExpectedTagCount = 0x0002;
        public const Int32 EpcFormat = 0x0003;
        public const Int32 TidLength = 0x0004;
        public const Int32 cnfAntRdPwrDef = 0x0008;
        /// <summary>
        /// The same value, 0x0009, is cnfAntWrAmp in the BIS_U6127 class.
        /// </summary>
        public const Int32 cnfAntWrAtt = 0x0009;
        public const Int32 EnvironmentalCondition = 0x000A;
        public const Int32 AvailableEtsiChannels = 0x000B;
        public const Int32 AutoScanTime = 0x000F;
        public const Int32 AutoSetupActive = 0x0010;
        /// <summary>
        /// Written as 0x011, this is 0x0011 (17), the same value as dev_AsyncScanLoopTime in the
        /// BIS_U6127 class.
        /// </summary>
        public const Int32 AutoScanResolution = 0x011;

        public const Int32 cnfAntRdPwr = 0x1001;
        public const Int32 cnfAccPwd = 0x1002;
        public const Int32 cnfAutoSetup = 0x1003;
        public const Int32 cnfMemBank = 0x1004;
        
        
        public const Int32 cnfMaxPwr = 0x8003;
    }
    public static class T_ParameterIds_IOL
    {
		/// <summary>
		/// The identification indices 0x0010 to 0x001A are contiguous, one per name, in the order
		/// listed.
		/// </summary>
		public const Int32 VENDOR_NAME = 0x0010;						// 16; 
		public const Int32 VENDOR_TEXT = 0x0011;						// 17;
		public const Int32 PRODUCT_NAME = 0x0012;						// 18;
		public const Int32 PRODUCT_ID = 0x0013; 						// 19;
		public const Int32 PRODUCT_TEXT = 0x0014;						// 20;
		public const Int32 SERIAL_NUMBER = 0x0015;						// 21;
		public const Int32 HARDWARE_REVISION = 0x0016;					// 22;  Basic_HW_Ver_ParamIndex
		public const Int32 FIRMWARE_REVISION = 0x0017;					// 23;  Basic_SW_Ver_ParamIndex
		public const Int32 APPLICATION_SPECIFIC_TAG = 0x0018;			// 24;
		public const Int32 FUNCTION_TAG = 0x0019;						// 25;
		public const Int32 LOCATION_TAG = 0x001A;						// 26;
		/// <summary>
		/// The two product codes sit at 0x0700 and 0x0701, well above the identification block.
		/// </summary>
		public const Int32 PRODUCT_TYPE_CODE=	0x0700;
		public const Int32 PRODUCT_ORDER_CODE = 0x0701;

		/// <summary>
		/// From here on the indices are written in decimal; 22 and 23 are the same values as
		/// HARDWARE_REVISION (0x0016) and FIRMWARE_REVISION (0x0017) above.
		/// </summary>
		public const int Basic_HW_Ver_ParamIndex = 22;
		public const int Basic_SW_Ver_ParamIndex = 23;
		public const int OpTemp_ParamIndex = 82;
		public const int OpHours_ParamIndex = 87;
		public const int User_ParamIndex = 132;
		public const int UserTemp_ParamIndex = 133;
		public const int System_ParamIndex = 134;
		public const int Diag_ParamIndex = 136;
		public const int Production_Mode = 96;
	}

	/// <summary>
	/// Subindex constants in four blocks whose numbering restarts, so one value has several names:
	/// 0x01 is Radio_Profile, Tr_CurrPower, RadioStandard and Diag_AutoSelect. The value alone does
	/// not tell which block it came from.
	/// </summary>
	public static class T_ParameterIds_IOL_Sub
	{
		
        /// <summary>
        /// The first block runs without gaps from 0x00 to 0x10 (17 entries). Where names
        /// correspond, its values match AdvancedParameterIds_BIS_V; for example, Session and
        /// cnfSession are both 0x05, and UseBlockWrite and cnfBlkWrite are both 0x0C.
        /// </summary>
        public const Int32 UserConfig = 0x00;
        public const Int32 Radio_Profile = 0x01;
        public const Int32 InitQ_Value = 0x02;
        public const Int32 MaxEPC_Length = 0x03;
        public const Int32 TID_Length = 0x04;
        public const Int32 Session = 0x05;
        public const Int32 Trext = 0x06;
        public const Int32 Modulation = 0x07;
        public const Int32 Tr_PowerRead_Default = 0x08;
        public const Int32 Tr_PowerWrite_Incr = 0x09;
        public const Int32 NumofReadingAttempts = 0x0A;
        public const Int32 ActiveChannels = 0x0B;
        public const Int32 UseBlockWrite = 0x0C;
        public const Int32 MaxWriteLen = 0x0D;
        public const Int32 MaxReadLen = 0x0E;
        public const Int32 AutoTagSearch = 0x0F;
        public const Int32 AutoScanRes = 0x10;

        /// <summary>
        /// The second block restarts at 0x01 and has no 0x00 entry, unlike the first and third
        /// blocks; the diagnostic block below also starts at 0x01.
        /// </summary>
        public const Int32 Tr_CurrPower = 0x01;
        public const Int32 AccPw = 0x02;
        public const Int32 AutoSetup_State = 0x03;
        public const Int32 MemBank = 0x04;
        public const Int32 ReceiverGain = 0x05;

		 public const Int32 SystemConfig = 0x00;
        /// <summary>
        /// From RadioStandard to HW_Version, each subindex is one less than the low byte of the
        /// matching SystemSetupParameterIds id; for example, Key is 0x0B against cnfKey 0x800C.
        /// ListenBeforeTalk_Threshold breaks this pattern, 0x0E against 0x8011.
        /// </summary>
        public const Int32 RadioStandard = 0x01;
        public const Int32 MaxTrPower = 0x02;
        public const Int32 AdjustVal_ETSI = 0x03;
        public const Int32 Ant_Gain = 0x04;
        public const Int32 Cable_Attenuation = 0x05;
        public const Int32 Ant_Polarization = 0x06;
        public const Int32 Ant_Angle = 0x07;
        public const Int32 AutoSetup_Margin = 0x08;
        public const Int32 AutoSetup_Distance = 0x09;
        public const Int32 CarrierFollowUpTime = 0x0A;
        public const Int32 Key = 0x0B;
        public const Int32 Allowed_Standards = 0x0C;
        public const Int32 HW_Version = 0x0D;
        public const Int32 ListenBeforeTalk_Threshold = 0x0E;
        public const Int32 AdjustVal_FCC = 0x0F;
        public const Int32 SelfJammerCanceler = 0x10;

        public const Int32 Diag_AutoSelect = 0x01;
        public const Int32 Diag_ReflectPOw = 0x02;
        public const Int32 Diag_PC_CurrTag = 0x03;
        public const Int32 Diag_TempApml = 0x04;
	}

}
