/*
 * Describes the reply to SetModulationType, holding only a one-byte result flag.
 */
namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Elnovex.Uhf.Driver.Serialization;

    internal class SetModulationTypeResponse : ReaderModuleResponse
    {
        public override int CommandId
        {
            get
            {
                // 32791 is the request's command id 23 plus 32768.
                return 32791;
            }
        }

        [EnumSerialization]
        [IntSerialization(SerializedBytesCount = 1)]
        public ResultFlagEnum Result { get; set; }
    }
}
