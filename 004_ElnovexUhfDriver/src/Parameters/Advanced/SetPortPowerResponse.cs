/*
 * Describes the reply to SetPortPower, holding only a result flag marked as a one-byte enum.
 */
namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Serialization;

    /// <summary>
    ///     Sets the power for a specific port.
    /// </summary>
    internal class SetPortPowerResponse : ReaderModuleResponse
    {
        public override int CommandId
        {
            get
            {
                // 32774 is the request's command id 6 plus 32768.
                return 32774;
            }
        }

        [EnumSerialization]
        [IntSerialization(SerializedBytesCount = 1)]
        public ResultFlagEnum Result { get; set; }
    }
}
