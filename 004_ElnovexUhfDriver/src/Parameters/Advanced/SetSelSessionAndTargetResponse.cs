/*
 * Describes the reply to SetSelSessionAndTarget, holding only a result flag marked as a one-byte
 * enum.
 */
namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Serialization;
	
    /// <summary>
    ///     Sets the Sel, Session and Target flags.
    /// </summary>
    internal class SetSelSessionAndTargetResponse : ReaderModuleResponse
    {
        public override int CommandId
        {
            get
            {
                // 32897 is the request's command id 129 plus 32768.
                return 32897;
            }
        }

        [EnumSerialization]
        [IntSerialization(SerializedBytesCount = 1)]
        public ResultFlagEnum Result { get; set; }
    }
}
