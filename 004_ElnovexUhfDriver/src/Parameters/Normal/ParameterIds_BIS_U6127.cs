/*
 * Holds public constant parameter identifiers in three bands: small numbers for configuration,
 * antenna, network and device defaults, then 0x1000-range values and 0x8000-range values. Several
 * numbers match ParameterIds_BIS_V under the same names (8, 15, 0x1001 to 0x1004, 0x8003). Others
 * reuse a number under a different name, such as 2, so an identifier only has meaning together
 * with its class. Because the values are public const, they are copied into calling assemblies at
 * compile time, so changing one requires rebuilding those assemblies.
 */
namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    public static class ParameterIds_BIS_U6127
    {
        #region @@@@@@@@@@ COMMON @@@@@@@@@@
        /// <summary>
        /// The sequence has gaps, such as 1, 5 to 7 and 12 to 14; a missing number has no constant
        /// here.
        /// </summary>
        public const int     cnfInitQ                    = 2;
        public const int     cnfMaxEpcLen                = 3;
        public const int     cnfTidLen                   = 4;
        public const int     cnfAntRdPwrDef              = 8;     
        public const int     cnfAntWrAmp                 = 9;
        public const int     cnfRdRetry                  = 10;
        public const int     cnfActChn                   = 11;
        public const int     AutoScanTime                = 15;
        public const int     dev_AsyncScanLoopTime       = 17;
        public const int     cnfActAnts                  = 18;
        public const int     cnfAntYieldUsr              = 19;   
        public const int     cnfCableAttUsr              = 20;       
        public const int     cnfAntPolUsr                = 21;
        public const int     cnfAntAngUsr                = 22;
        public const int     cnfAntType                  = 23;
        public const int     cnfCableType                = 24;       


        /// <summary>
        /// Network settings sit at 25 to 29, between the antenna settings and the device defaults.
        /// </summary>
        public const int     net_IPADDRESS               = 25;   
        public const int     net_NETMASK                 = 26;  
        public const int     net_IsDHCP                  = 27;
        public const int     net_HOSTNAME                = 28;    
        public const int     net_GATEWAY                 = 29;
        public const int     dev_Location                = 31;

        public const int     dev_TimeZone                = 32;
        public const int     dev_DateTime                = 34;
        public const int     dev_DefNumOfReads           = 35;         
        public const int     dev_DefNumOfNoReads         = 36;          
        public const int     dev_DefTagDataFormat        = 37;          
        public const int     dev_DefPrefix               = 38;    
        public const int     dev_DefSuffix               = 39;
        public const int     dev_DefWaitTime             = 41;
        public const int     dev_Def_EPC_Filter          = 45;      
        public const int     dev_Def_TID_Filter          = 46;       
        public const int     dev_Def_RSSI_Min_Filter     = 47;
        public const int     dev_Def_RSSI_Max_Filter     = 48;

        public const int     cnfAntRdPwr                 = 0x1001;
        public const int     cnfAccPwd                   = 0x1002;
        public const int     cnfAutoSetup                = 0x1003;
        public const int     cnfMemBank                  = 0x1004;

        /// <summary>
        /// 0x1005 is skipped; AsyncOperation takes 0x1006.
        /// </summary>
        public const int     AsyncOperation              = 0x1006;

        public const int     cnfMaxPwr                   = 0x8003;
        public const int     net_MacAddress              = 0x8010;
        #endregion @@@@@@@@@@ COMMON @@@@@@@@@@
    }
}
