/*
 * Describes the reply to SetInitialQValue, holding only a result flag marked as a one-byte enum.
 */
namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Serialization;
	
    /// <summary>
    ///     Sets the Q value.
    /// </summary>
    internal class SetInitialQValueResponse : ReaderModuleResponse
    {
        public override int CommandId
        {
            get
            {
                // 32899 is the request's command id 131 plus 32768.
                return 32899;
            }
        }

        [EnumSerialization]
        [IntSerialization(SerializedBytesCount = 1)]
        public ResultFlagEnum Result { get; set; }
    }
}
