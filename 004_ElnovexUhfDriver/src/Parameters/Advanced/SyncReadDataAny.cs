namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Serialization;

    /// <summary>
    ///     Reads a number of words from the currently detected transponders memory.
    ///     If several transponders are in the field of the antenna only the first (detected) transponder
    ///     reads the data. If the ReaderModule is in filtered mode it works with the selected tag type.
    /// </summary>
    internal class SyncReadDataAny : ReaderModuleRequest
    {
        public override string Name
        {
            get
            {
                return "SyncReadDataAny";
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SyncReadDataAny"/> class.
        /// </summary>
        public SyncReadDataAny()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SyncReadDataAny"/> class.
        /// </summary>
        /// <param name="password">
        /// The password.
        /// </param>
        /// <param name="memoryBank">
        /// The memory bank.
        /// </param>
        /// <param name="wordPointer">
        /// The word pointer.
        /// </param>
        /// <param name="wordsToRead">
        /// The words to read.
        /// </param>
        public SyncReadDataAny(long password, byte memoryBank, long wordPointer, byte wordsToRead)
        {
            this.Password = password;
            this.MemoryBank = memoryBank;
            this.WordPointer = wordPointer;
            this.WordsToRead = wordsToRead;
        }

        /// <summary>
        /// Request id 259. The reply id is 259 + 0x8000 = 33027.
        /// </summary>
        public override int CommandId
        {
            get
            {
                return 259;
            }
        }

        /// <summary>
        /// The password is sent first as 4 bytes, so only its low 32 bits are used.
        /// </summary>
        [IntSerialization(SerializedBytesCount = 4, Order = 1)]
        public long Password { get; set; }

        /// <summary>
        /// The memory bank is sent as one byte after the password.
        /// </summary>
        [IntSerialization(SerializedBytesCount = 1, Order = 2)]
        public byte MemoryBank { get; set; }

        /// <summary>
        /// The word pointer is sent as 4 bytes; it counts 16-bit words, not bytes.
        /// </summary>
        [IntSerialization(SerializedBytesCount = 4, Order = 3)]
        public long WordPointer { get; set; }

        /// <summary>
        /// This is a one-byte word count, so at most 255 words can be requested at once.
        /// </summary>
        [IntSerialization(SerializedBytesCount = 1, Order = 4)]
        public byte WordsToRead { get; set; }
    }
}
