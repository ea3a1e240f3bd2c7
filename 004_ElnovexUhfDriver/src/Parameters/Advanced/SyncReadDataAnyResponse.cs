namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using System.Collections.ObjectModel;

    using Serialization;

    /// <summary>
    ///     Reads a number of words from the currently detected transponders memory.
    ///     If several transponders are in the field of the antenna only the first (detected) transponder
    ///     reads the data. If the ReaderModule is in filtered mode it works with the selected tag type.
    /// </summary>
    internal class SyncReadDataAnyResponse : ReaderModuleResponse
    {
        /// <summary>
        /// Reply to request 259: 259 + 32768 = 33027.
        /// </summary>
        public override int CommandId
        {
            get
            {
                return 33027;
            }
        }

        [EnumSerialization]
        [IntSerialization(SerializedBytesCount = 1, Order = 1)]
        public ResultFlagEnum Result { get; set; }

        /// <summary>
        /// This shares Order 1 with Result and is optional, so a reply may end after the result
        /// byte.
        /// </summary>
        [EnumSerialization]
        [IntSerialization(SerializedBytesCount = 1, Order = 1, IsOptional = true)]
        public DetailedResultFlagEnum DetailedResult { get; set; }

        /// <summary>
        /// The data is an optional list of bytes. It may be absent, for example when the read
        /// fails.
        /// </summary>
        [ListSerialization(Order = 2, IsOptional = true)]
        [IntSerialization(SerializedBytesCount = 1, Order = 2, IsOptional = true)]
        public Collection<byte> Data { get; set; }
    }
}
