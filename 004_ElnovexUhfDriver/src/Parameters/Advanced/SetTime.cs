namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Serialization;

    /// <summary>
    ///     Sets the time.
    /// </summary>
    internal class SetTime : ReaderModuleRequest
    {
        public override string Name
        {
            get
            {
                return "SetTime";
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetTime"/> class.
        /// </summary>
        public SetTime()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetTime"/> class.
        /// </summary>
        /// <param name="timestamp">The timestamp.</param>
        public SetTime(long timestamp)
        {
            this.Timestamp = timestamp;
        }
        /// <summary>
        /// Request id 39. The reply id is 39 + 0x8000 = 32807.
        /// </summary>
        public override int CommandId
        {
            get
            {
                return 39;
            }
        }
        /// <summary>
        ///     Gets or sets the timestamp.
        /// </summary>
        [IntSerialization(SerializedBytesCount = 4)]
        public long Timestamp { get; set; }
    }
}
