namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Serialization;

    /// <summary>
    ///     Set the multiplexing sequence of a port and the corresponding exposure time.
    /// </summary>
    internal class SetPortMultiplexSequenceAndExposureTimeResponse : ReaderModuleResponse
    {
        /// <summary>
        /// Reply to request 12: 12 + 32768 = 32780.
        /// </summary>
        public override int CommandId
        {
            get
            {
                return 32780;
            }
        }

        /// <summary>
        /// One result byte mapped onto ResultFlagEnum.
        /// </summary>
        [EnumSerialization]
        [IntSerialization(SerializedBytesCount = 1)]
        public ResultFlagEnum Result { get; set; }
    }
}
