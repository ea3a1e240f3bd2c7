/*
 * Describes the reply to SetETSIPortChannelList: a one-byte result flag, then one byte echoing the
 * antenna port the request named.
 */
namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Serialization;

    /// <summary>
    ///     Sets the channel list for an ETSI port
    /// </summary>
    internal class SetETSIPortChannelListResponse : ReaderModuleResponse
    {
        public override int CommandId
        {
            get
            {
                // 32784 is the request's command id 16 plus 32768.
                return 32784;
            }
        }

        [EnumSerialization]
        [IntSerialization(SerializedBytesCount = 1, Order = 1)]
        public ResultFlagEnum Result { get; set; }

        /// <summary>
        /// Order 2 puts this byte after the result flag, which has Order 1.
        /// </summary>
        [IntSerialization(SerializedBytesCount = 1, Order = 2)]
        public byte AntennaPort { get; set; }
    }
}
