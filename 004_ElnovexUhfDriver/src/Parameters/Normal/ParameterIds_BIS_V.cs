/*
 * Holds public constant parameter identifiers in three bands: small numbers, 0x1001 to 0x1004, and
 * 0x8003. Where the small numbers carry different names than in ParameterIds_BIS_U6127, they mean
 * different parameters; for example, 9 is cnfAntWrAtt here but cnfAntWrAmp there.
 */
namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    public static class ParameterIds_BIS_V
    {
        #region @@@@@@@@@@ COMMON @@@@@@@@@@ 
        public const int     ExpectedTagCount                = 2;
        public const int     EpcFormat                       = 3;
        public const int     TidLength                       = 4;

        public const int     cnfAntRdPwrDef                  = 8;     
        public const int     cnfAntWrAtt                     = 9;
        public const int     EnvironmentalCondition          = 10;

        /// <summary>
        /// Here 11 is AvailableEtsiChannels, while ParameterIds uses 205 for the same name.
        /// </summary>
        public const int     AvailableEtsiChannels           = 11;

        public const int     AutoScanTime                    = 15;
        public const int     AutoSetupActive                 = 16;




        public const int     cnfAntRdPwr                 = 0x1001;
        public const int     cnfAccPwd                   = 0x1002;
        public const int     cnfAutoSetup                = 0x1003;
        public const int     cnfMemBank                  = 0x1004;


        public const int     cnfMaxPwr                   = 0x8003;
        #endregion @@@@@@@@@@ COMMON @@@@@@@@@@
    }
}
