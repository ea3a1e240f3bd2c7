namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using System.Collections.Generic;

    using Serialization;

    /// <summary>
    ///     Sets the channel list for an ETSI port
    /// </summary>
    internal class SetETSIPortChannelList : ReaderModuleRequest
    {
        /// <summary>
        /// This name identifies the request by text only; the module recognises it by CommandId.
        /// </summary>
        public override string Name
        {
            get
            {
                return "SetETSIPortChannelList";
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetETSIPortChannelList"/> class.
        /// </summary>
        public SetETSIPortChannelList()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="SetETSIPortChannelList"/> class.
        /// </summary>
        /// <param name="antennaPort">The antenna port.</param>
        /// <param name="channels">The channels.</param>
        public SetETSIPortChannelList(int antennaPort, IEnumerable<int> channels)
        {
            this.AntennaPort = antennaPort;
            this.Channels = channels;
        }

        /// <summary>
        /// Request id 16. The matching reply is SetETSIPortChannelListResponse with id 32784, which
        /// is 16 + 0x8000.
        /// </summary>
        public override int CommandId
        {
            get
            {
                return 16;
            }
        }

        /// <summary>
        /// The port goes first as one byte, so port numbers above 255 do not fit.
        /// </summary>
        [IntSerialization(SerializedBytesCount = 1, Order = 1)]
        public int AntennaPort { get; set; }

        /// <summary>
        /// Channels follow the port as a list of one-byte entries, so each channel number must be 0
        /// to 255.
        /// </summary>
        [ListSerialization(Order = 2)]
        [IntSerialization(SerializedBytesCount = 1, Order = 2)]
        public IEnumerable<int> Channels { get; set; }
    }
}
