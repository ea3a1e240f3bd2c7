/*
 * Holds parameter ids in decimal groups by hundreds: 1 to 4 for baud rate, parity, stop bits and
 * terminator, then 101 to 106, 201 to 205, and 300 and 304. Some names reappear in
 * T_ParameterIds_BIS_V with other values; for example, TidLength is 106 here but 0x0004 there, and
 * ExpectedTagCount is 202 versus 0x0002.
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
    internal static class T_ParameterIds
    {
        
        public const Int32 BaudRate = 1;
        public const Int32 Parity = 2;
        public const Int32 StopBits = 3;
        public const Int32 MessageTerminatorType = 4;
        public const Int32 UserDataStartAddress = 101;
        public const Int32 UserDataLength = 102;
        public const Int32 EpcFormat = 103;
        public const Int32 AdvancedParameterSetType = 104;
        public const Int32 Filtering = 105;
        public const Int32 TidLength = 106;
        public const Int32 DeviceConfig = 201;
        public const Int32 ExpectedTagCount= 202;
        public const Int32 EnvironmentalCondition=203;
        public const Int32 CarrierFollowUpTime = 204;
        public const Int32 AvailableEtsiChannels = 205;
        public const Int32 PortParameters = 300;
        public const Int32 AntennaTypeCableTypeAndRange=304;
    }
}
