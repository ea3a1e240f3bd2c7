/*
 * Holds system setup parameter ids in the 0x8000 range: 0x8001 to 0x800e without gaps, then
 * 0x8011, leaving 0x800f and 0x8010 unused here. The same values appear in decimal elsewhere; for
 * example, cnfSerNum 0x8001 is 32769 in AdvancedParameterIds_BIS_U6127.
 */
using System;

namespace Elnovex.Uhf.Driver.Parameters.SytemSetup
{
    internal static class SystemSetupParameterIds
    {
        public const Int32 cnfSerNum = 0x8001;
        public const Int32 cnfRadioStd = 0x8002;
        public const Int32 cnfMaxPwr = 0x8003;
        public const Int32 cnfCalTx = 0x8004;
        public const Int32 cnfAntYield= 0x8005;
        public const Int32 cnfCableAtt= 0x8006;
        public const Int32 cnfAntPol= 0x8007;
        public const Int32 cnfAntAng = 0x8008;
        public const Int32 cnfSetupMarg = 0x8009;
        public const Int32 cnfSetupDist = 0x800a;
        public const Int32 cnfCarFlwUpTm = 0x800b;
        public const Int32 cnfKey = 0x800c;
        public const Int32 cnfValidStd = 0x800d;
        public const Int32 cnfHwVer = 0x800e;
        public const Int32 ListenBeforeTalk_Threshold = 0x8011;
    }
}
