namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using Serialization;

    /// <summary>
    ///     Sets the power for a specific port.
    /// </summary>
    internal class SetPortPower : ReaderModuleRequest
    {
        public override string Name
        {
            get
            {
                return "SetPortPower";
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetPortPower"/> class.
        /// </summary>
        public SetPortPower()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetPortPower"/> class.
        /// </summary>
        /// <param name="portNumber">
        /// The port number.
        /// </param>
        /// <param name="portPower">
        /// The port power.
        /// </param>
        public SetPortPower(int portNumber, int portPower)
        {
            this.PortNumber = portNumber;
            this.PortPower = portPower;
        }

        /// <summary>
        ///     Gets the command id.
        /// </summary>
        public override int CommandId
        {
            get
            {
                return 6;
            }
        }

        /// <summary>
        /// The port number is a mandatory single byte and is sent before the power.
        /// </summary>
        [IntSerialization(SerializedBytesCount = 1, IsOptional = false)]
        public int PortNumber { get; set; }

        /// <summary>
        /// The power is a mandatory single byte, so its range is 0 to 255 in the units the module
        /// uses.
        /// </summary>
        [IntSerialization(SerializedBytesCount = 1, IsOptional = false)]
        public int PortPower { get; set; }
    }
}
