/*
 * Builds the request that selects the reader module's modulation type from a single enum value
 * marked to go out as one byte; SetModulationTypeResponse models its reply.
 */
namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Elnovex.Uhf.Driver.Serialization;

    internal class SetModulationType : ReaderModuleRequest
    {
        public override string Name
        {
            get
            {
                return "SetModulationType";
            }
        }

        /// <summary>
        /// The parameterless constructor leaves ModulationType at the enum's default value.
        /// </summary>
        public SetModulationType()
        {
        }

        public SetModulationType(ModulationTypeEnum modulationType)
        {
            this.ModulationType = modulationType;
        }

        public override int CommandId
        {
            get
            {
                // SetModulationTypeResponse uses this id plus 32768.
                return 23;
            }
        }

        [EnumSerialization]
        [IntSerialization(SerializedBytesCount = 1)]
        public ModulationTypeEnum ModulationType { get; set; }
    }
}
