/*
 * Describes the reader module's reply to setting the default parameter set, which carries only a
 * result flag marked as an enum held in one byte.
 */
namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Serialization;
    /// <summary>
    ///     Response to setting the default parameter set.
    /// </summary>
    internal class SetDefaultParamsetResponse : ReaderModuleResponse
    {
        public override int CommandId
        {
            get
            {
                // 32796 is 28 plus 32768 (bit 15 set), the same offset each reply in this folder
                // adds to its request's command id.
                return 32796;
            }
        }

        [EnumSerialization]
        [IntSerialization(SerializedBytesCount = 1)]
        public ResultFlagEnum Result { get; set; }
    }
}
