/*
 * Describes the reply to SetProfile, holding only a result flag marked as a one-byte enum.
 */
namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Elnovex.Uhf.Driver.Serialization;
	
    /// <summary>
    ///     Sets a new profile.
    /// </summary>
    internal class SetProfileResponse : ReaderModuleResponse
    {
        public override int CommandId
        {
            get
            {
                // 32789 is the request's command id 21 plus 32768.
                return 32789;
            }
        }

        [EnumSerialization]
        [IntSerialization(SerializedBytesCount = 1)]
        public ResultFlagEnum Result { get; set; }
    }
}
