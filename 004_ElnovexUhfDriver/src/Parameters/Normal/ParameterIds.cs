/*
 * Holds integer identifiers for internal driver parameters, grouped by hundreds: 1 to 4 for serial
 * line settings, 101 to 106 for tag data settings, 201 to 205 for device and radio settings, and
 * 300 and 304 for port and antenna settings.
 */
namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    internal static class ParameterIds
    {
        public const int BaudRate               = 1;
        public const int Parity                 = 2;
        public const int StopBits               = 3;
        public const int MessageTerminatorType  = 4;

        public const int UserDataStartAddress   = 101;
        public const int UserDataLength         = 102;
        public const int EpcFormat              = 103;
        public const int AdvancedParameterSetType = 104;
        public const int Filtering              = 105;
        public const int TidLength              = 106;

        public const int DeviceConfig           = 201;
        /// <summary>
        /// These numbers are separate from the per-head identifiers in ParameterIds_BIS_V, where
        /// ExpectedTagCount is 2 rather than 202.
        /// </summary>
        public const int ExpectedTagCount       = 202;
        public const int EnvironmentalCondition = 203;
        public const int CarrierFollowUpTime    = 204;

        public const int AvailableEtsiChannels  = 205;

        public const int PortParameters         = 300;

        public const int AntennaTypeCableTypeAndRange  = 304;
    }
}
