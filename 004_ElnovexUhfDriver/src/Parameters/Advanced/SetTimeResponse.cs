/*
 * Describes the reply to SetTime, holding only a result flag marked as a one-byte enum.
 */
namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Serialization;
	
    /// <summary>
    ///     Sets the time.
    /// </summary>
    internal class SetTimeResponse : ReaderModuleResponse
    {
        public override int CommandId
        {
            get
            {
                // 32807 is the request's command id 39 plus 32768.
                return 32807;
            }
        }

        [EnumSerialization]
        [IntSerialization(SerializedBytesCount = 1)]
        public ResultFlagEnum Result { get; set; }
    }
}
