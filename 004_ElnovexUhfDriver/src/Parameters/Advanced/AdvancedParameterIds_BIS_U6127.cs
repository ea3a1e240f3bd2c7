/*
 * Holds integer parameter identifiers for the BIS_U6127 advanced settings, written in decimal.
 * They fall into separate ranges: low values, values from 8194 (0x2002), and values from 32769
 * (0x8001). The 0x8000 range lines up with SystemSetupParameterIds; for example, 32771 is 0x8003,
 * the same as cnfMaxPwr there.
 */
using System;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    internal static class AdvancedParameterIds_BIS_U6127
    {
        public const Int32 cnfRadioProf = 1;
        public const Int32 cnfInitQ = 2;
        public const Int32 cnfSession = 5;
        public const Int32 cnfTrext = 6;
        public const Int32 cnfMod = 7;
        public const Int32 cnfBlkWrite = 12;
        public const Int32 cnfMaxBlks = 13;
        public const Int32 cnfMaxWrds = 14;
        public const Int32 cnfHwVariant = 8194;
        public const Int32 cnfSwVer = 8195;
        public const Int32 cnfUptime = 8196;
        public const Int32 cnfTemp = 8201;
        public const Int32 cnfSerNum = 32769;
        public const Int32 cnfRadioStd = 32770;
        public const Int32 cnfMaxPwr = 32771;
        public const Int32 cnfSetupMarg = 32777;
        public const Int32 cnfSetupDist = 32778;
        public const Int32 cnfCarFlwUpTm = 32779;
        public const Int32 cnfKey = 32780;
        public const Int32 cnfValidStd = 32781;
        public const Int32 cnfHwVer = 32782;

        /// <summary>
        /// loginlevel is the only hex id here; 0x1007 is 4103, in the 0x1000 range that other id
        /// classes use for cnfAntRdPwr and similar ids.
        /// </summary>
        public const int loginlevel = 0x1007;
    }
}
