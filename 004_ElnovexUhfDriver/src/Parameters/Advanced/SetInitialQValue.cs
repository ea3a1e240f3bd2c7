namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Serialization;

    /// <summary>
    ///     Sets the Q value.
    /// </summary>
    internal class SetInitialQValue : ReaderModuleRequest
    {
        /// <summary>
        /// This name identifies the request by text only; the module recognises it by CommandId.
        /// </summary>
        public override string Name
        {
            get
            {
                return "SetInitialQValue";
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetInitialQValue"/> class.
        /// </summary>
        public SetInitialQValue()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetInitialQValue"/> class.
        /// </summary>
        /// <param name="qValue">
        ///     The QValue.
        /// </param>
        public SetInitialQValue(int qValue)
        {
            this.QValue = qValue;
        }

        /// <summary>
        /// Request id 131. The reply id is 131 + 0x8000 = 32899.
        /// </summary>
        public override int CommandId
        {
            get
            {
                return 131;
            }
        }

        /// <summary>
        /// The Q value is sent as one byte. Values above 255 do not fit in the single byte sent.
        /// </summary>
        [IntSerialization(SerializedBytesCount = 1)]
        public int QValue { get; set; }
    }
}
