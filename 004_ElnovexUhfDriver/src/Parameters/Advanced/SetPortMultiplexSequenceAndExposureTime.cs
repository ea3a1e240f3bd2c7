namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using System.Collections.ObjectModel;

    using Serialization;

    /// <summary>
    ///     Set the multiplexing sequence of a port and the corresponding exposure time.
    /// </summary>
    internal class SetPortMultiplexSequenceAndExposureTime : ReaderModuleRequest
    {
        public override string Name
        {
            get
            {
                return "SetPortMultiplexSequenceAndExposureTime";
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetPortMultiplexSequenceAndExposureTime"/> class.
        /// </summary>
        public SetPortMultiplexSequenceAndExposureTime()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetPortMultiplexSequenceAndExposureTime"/> class.
        /// </summary>
        /// <param name="ports">
        /// The ports.
        /// </param>
        public SetPortMultiplexSequenceAndExposureTime(Collection<PortData> ports)
        {
            this.Ports = ports;
        }

        /// <summary>
        /// Request id 12. The reply id is 12 + 0x8000 = 32780.
        /// </summary>
        public override int CommandId
        {
            get
            {
                return 12;
            }
        }

        /// <summary>
        ///     Gets or sets the ports.
        /// </summary>
        [ListSerialization]
        [ClassSerialization]
        public Collection<PortData> Ports { get; set; }
    }
}
