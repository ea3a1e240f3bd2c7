/*
 * Reads and writes ETSI-related antenna port settings: the channel switching mode, the port
 * multiplex sequence with exposure times, and per-port channel lists. Each method traces Start,
 * validates its arguments through Guard, sends one request via SendAndUnwrapResponse and traces
 * Stop, and setters pass the result flag to ThrowExceptionIfNecessary. Getters return Mode0 or
 * null when no response object comes back. Port numbers must be 1..4 in the multiplex sequence but
 * 0..4 for channel lists.
 */
namespace Elnovex.Uhf.Driver
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;

    using Elnovex.Uhf.Driver.Parameters.Advanced;

    public partial class Controller
    {
        #region Public methods

        /// <summary>
        /// Falls back to Mode0 when the response is null; the result flag is not checked.
        /// </summary>
        public EtsiPortChannelSwitchingModeEnum GetEtsiPortChannelSwitchingMode()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "GetEtsiPortChannelSwitchingMode", ""});
            var result = EtsiPortChannelSwitchingModeEnum.Mode0;
            var response =
                (GetETSIPortChannelSwitchingModeResponse)
                this.SendAndUnwrapResponse(new GetETSIPortChannelSwitchingMode(), true);
            if (response != null)
            {
                result = response.ChannelSwitchingMode;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "GetEtsiPortChannelSwitchingMode", ""});
            return result;
        }

        public void SetEtsiPortChannelSwitchingMode(EtsiPortChannelSwitchingModeEnum mode)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "SetEtsiPortChannelSwitchingMode", ""});
            // Only values defined in EtsiPortChannelSwitchingModeEnum pass, so an integer cast to
            // the enum but outside it is rejected before sending.
            Guard.EnumArgumentIsDefined(mode, "mode");
            var response =
                (SetETSIPortChannelSwitchingModeResponse)
                this.SendAndUnwrapResponse(new SetETSIPortChannelSwitchingMode(mode), true);
            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "SetEtsiPortChannelSwitchingMode", ""});
        }

        /// <summary>
        /// Returns the Ports collection from the response as is, or null on a null response.
        /// </summary>
        public Collection<PortData> GetPortMultiplexSequenceAndExposureTime()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "GetPortMultiplexSequenceAndExposureTime", ""});
            Collection<PortData> result = null;
            var response =
                (GetPortMultiplexSequenceAndExposureTimeResponse)
                this.SendAndUnwrapResponse(new GetPortMultiplexSequenceAndExposureTime(), true);
            if (response != null)
            {
                result = response.Ports;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "GetPortMultiplexSequenceAndExposureTime", ""});
            return result;
        }

        public void SetPortMultiplexSequenceAndExposureTime(Collection<PortData> ports)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "SetPortMultiplexSequenceAndExposureTime", ""});
            Guard.ArgumentNotNull(ports, "ports");
            // At least one port entry is required, so an empty collection fails here with Count 0.
            Guard.ArgumentIsInRange(ports.Count, 1, Int32.MaxValue, "ports");

            // Each entry is checked for null and for a port number in 1..4. The argument name
            // carries the index, so a null third entry is reported as ports[2]. Duplicate port
            // numbers are not rejected here.
            for (var i = 0; i < ports.Count; i++)
            {
                var argumentName = "ports[" + i.ToString() + "]";
                Guard.ArgumentNotNull(ports[i], argumentName);
                Guard.ArgumentIsInRange(ports[i].PortNumber, 1, 4, argumentName);
            }

            ThrowExceptionIfNecessary(
                ((SetPortMultiplexSequenceAndExposureTimeResponse)
                 this.SendAndUnwrapResponse(new SetPortMultiplexSequenceAndExposureTime(ports), true)).Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "SetPortMultiplexSequenceAndExposureTime", ""});
        }

        public Collection<int> GetETSIPortChannelList(int antennaPort)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "GetETSIPortChannelList", ""});
            Collection<int> result = null;
            // antennaPort allows 0 as well as 1..4, a wider range than SetAntenna accepts.
            Guard.ArgumentIsInRange(antennaPort, 0, 4, "antennaPort");
            var response =
                (GetETSIPortChannelListResponse)
                this.SendAndUnwrapResponse(new GetETSIPortChannelList(antennaPort), true);
            if (response != null)
            {
                result = response.Channels;
            }

            // The result flag is checked after the collection is taken, so an error flag throws
            // and the channels are not returned.
            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "GetETSIPortChannelList", ""});
            return result;
        }

        public void SetETSIPortChannelList(int antennaPort, IEnumerable<int> channels)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "SetETSIPortChannelList", ""});
            Guard.ArgumentIsInRange(antennaPort, 0, 4, "antennaPort");
            Guard.ArgumentNotNull(channels, "channels");
            // Every channel must lie in 4..13, so 3 or 14 fails. An empty sequence passes the loop
            // and is sent as is.
            foreach (var channel in channels)
            {
                Guard.ArgumentIsInRange(channel, 4, 13, "channels' element");
            }

            var request = new SetETSIPortChannelList(antennaPort, channels);
            ThrowExceptionIfNecessary(
                ((SetETSIPortChannelListResponse)this.SendAndUnwrapResponse(request, true)).Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "SetETSIPortChannelList", ""});
        }

        #endregion
    }
}
