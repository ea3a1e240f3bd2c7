namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Elnovex.Uhf.Driver.Serialization;

    /// <summary>
    ///     Sets a new profile.
    /// </summary>
    internal class SetProfile : ReaderModuleRequest
    {
        public override string Name
        {
            get
            {
                return "SetProfile";
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetProfile"/> class.
        /// </summary>
        public SetProfile()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetProfile"/> class.
        /// </summary>
        /// <param name="profileNumber">
        ///     The ProfileNumber.
        /// </param>
        public SetProfile(int profileNumber)
        {
            this.ProfileNumber = profileNumber;
        }

        /// <summary>
        /// Request id 21. The reply id is 21 + 0x8000 = 32789.
        /// </summary>
        public override int CommandId
        {
            get
            {
                return 21;
            }
        }

        /// <summary>
        /// The profile number is sent as one byte.
        /// </summary>
        [IntSerialization(SerializedBytesCount = 1)]
        public int ProfileNumber { get; set; }
    }
}
