/*
 * Holds hex parameter identifiers for the BIS_V advanced settings. Every id here except cnfTagPc
 * has the same name and value in AdvancedParameterIds_BIS_U6127, where it is written in decimal,
 * e.g. 0x2009 is 8201.
 */
using System;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    internal static class AdvancedParameterIds_BIS_V
    {
        public const Int32 cnfRadioProf = 0x0001;
        public const Int32 cnfInitQ = 0x0002;
        public const Int32 cnfSession = 0x0005;
        public const Int32 cnfTrext = 0x0006;
        public const Int32 cnfMod = 0x0007;
        public const Int32 cnfBlkWrite = 0x000C;
        public const Int32 cnfMaxBlks = 0x000D;
        public const Int32 cnfMaxWrds = 0x000E;
        public const Int32 cnfHwVariant = 0x2002;
        public const Int32 cnfSwVer = 0x2003;
        public const Int32 cnfUptime = 0x2004;

        public const Int32 cnfTagPc = 0x2008;
        public const Int32 cnfTemp = 0x2009;
    }
}
