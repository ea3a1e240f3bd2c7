/*
 * Wraps the reader's air-interface settings in Controller methods. Each method traces a Start
 * event, sends one request through SendAndUnwrapResponse, checks the result flag and traces Stop;
 * the session and target calls on non-legacy protocols instead read or write parameter 5 directly.
 * Session and target access branches on Curr_ProtocolType, so the same call takes different paths
 * and carries different data for each protocol. Setters map chosen result flags to specific
 * exceptions, logging a Warning trace first, and pass any other flag to ThrowExceptionIfNecessary.
 * Getters fall back to a default value when no response object comes back, and a thrown exception
 * skips the Stop trace.
 */
namespace Elnovex.Uhf.Driver
{
    using System;
    using System.Diagnostics;
    using Elnovex.Uhf.Driver.Parameters.Advanced;

    public partial class Controller
    {
        #region Public methods

        /// <summary>
        /// Returns the Sel, Session and Target query settings by the path for the current protocol.
        /// On UHF_Legacy the three fields come from the device response, and null is returned if
        /// that response is null. On the three parameter-based protocols, the first byte of
        /// parameter 5 fills both QuerySel and QuerySession, and Target is fixed at A. For any
        /// other protocol value the method returns null.
        /// </summary>
        public SelSessionAndTargetInfo GetSelSessionAndTarget()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "GetSelSessionAndTarget", ""});
            SelSessionAndTargetInfo sst = null;
            // SST holds the raw legacy response; sst, which differs only in case, is the value
            // returned.
            GetSelSessionAndTargetResponse SST = null;
            
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                SST = (GetSelSessionAndTargetResponse)this.SendAndUnwrapResponse(new GetSelSessionAndTarget(), true);
                if (SST != null)
                {
                    sst = new SelSessionAndTargetInfo()
                    {
                        QuerySel = SST.QuerySel,
                        QuerySession = SST.QuerySession,
                        QueryTarget = (TargetEnum)SST.QueryTarget
                    };
                }
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                int readbyte = 0;
                // Parameter 5 is read with -1 as its last argument and only byte 0 is used, so an
                // empty array throws IndexOutOfRangeException here.
                byte[] data = this.ReadParameter(5, -1);
                readbyte = data[0];
                // The same byte goes into both QuerySel and QuerySession on this path, and the
                // target is always A.
                sst = new SelSessionAndTargetInfo()
                {
                    QuerySel = readbyte,
                    QuerySession = readbyte,
                    QueryTarget = TargetEnum.A
                };
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                int readbyte = 0;
                // Same read and mapping as the BIS_V_007 branch.
                byte[] data = this.ReadParameter(5, -1);
                readbyte = data[0];
                sst = new SelSessionAndTargetInfo()
                {
                    QuerySel = readbyte,
                    QuerySession = readbyte,
                    QueryTarget = TargetEnum.A
                };

            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                int readbyte = 0;
                // The IO-Link variant reads parameter 5 through ReadParameter_IOL with the extra
                // leading argument 132; byte 0 is mapped as in the other parameter-based branches.
                byte[] data = this.ReadParameter_IOL(132,5, -1);
                readbyte = data[0];
                sst = new SelSessionAndTargetInfo()
                {
                    QuerySel = readbyte,
                    QuerySession = readbyte,
                    QueryTarget = TargetEnum.A
                };
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "GetSelSessionAndTarget", ""});
            return sst;
        }

        /// <summary>
        /// querySession is checked to lie in 0..3 for every protocol before branching. Only the
        /// UHF_Legacy path validates and sends querySel and queryTarget. The other paths write
        /// querySession alone as a one-byte parameter 5, so querySel and queryTarget are ignored
        /// there, and an unmatched protocol sends nothing.
        /// </summary>
        public void SetSelSessionAndTarget(int querySel, int querySession, TargetEnum queryTarget)
        {
            
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "SetSelSessionAndTarget", ""});
            Guard.ArgumentIsInRange(querySession, 0, 3, "querySession");
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                Guard.ArgumentIsInRange(querySel, 0, 3, "querySel");
                Guard.EnumArgumentIsDefined(queryTarget, "queryTarget");
                // Legacy sends all three values, the target as its integer value, and
                // ThrowExceptionIfNecessary turns the returned result flag into any exception.
                ThrowExceptionIfNecessary(
                ((SetSelSessionAndTargetResponse)
                 this.SendAndUnwrapResponse(new SetSelSessionAndTarget(querySel, querySession, (int)queryTarget), true))
                    .Result);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                byte[] data = new byte[1];
                // The cast to byte keeps the value because querySession was already limited to
                // 0..3; for example, 2 becomes 0x02.
                data[0] = (byte)querySession;
                this.WriteParameter(5, data, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                byte[] data = new byte[1];
                data[0] = (byte)querySession;
                this.WriteParameter(5, data, -1);

            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                byte[] data = new byte[1];
                data[0] = (byte)querySession;
                // IO-Link writes the same single byte through WriteParameter_IOL with leading
                // argument 132, matching the read path in GetSelSessionAndTarget.
                this.WriteParameter_IOL(132,5, data, -1);
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "SetSelSessionAndTarget", ""});
        }

        /// <summary>
        /// Returns the device's MaxAirCommErrors value, or 0 when no response object is returned.
        /// The result flag is not examined, so 0 can mean either a stored zero or no response.
        /// </summary>
        public int GetMaxAirCommErrors()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "GetMaxAirCommErrors", ""});
            var result = 0;
            var response = (GetMaxAirCommErrorsResponse)this.SendAndUnwrapResponse(
                new GetMaxAirCommErrors(), true);
            if (response != null)
            {
                result = response.MaxAirCommErrors;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "GetMaxAirCommErrors", ""});
            return result;
        }

        /// <summary>
        /// No local range check is made on maxAirCommErrors; any rejection arrives only through the
        /// returned result flag, which ThrowExceptionIfNecessary converts.
        /// </summary>
        public void SetMaxAirCommErrors(int maxAirCommErrors)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "SetMaxAirCommErrors", ""});
            var response = (SetMaxAirCommErrorsResponse)this.SendAndUnwrapResponse(
                new SetMaxAirCommErrors(maxAirCommErrors), true);
            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "SetMaxAirCommErrors", ""});
        }

        public void SetAntenna(int antennaPortNumber)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "SetAntenna", ""});
            // Ports are numbered 1 to 4, so 0 or 5 is rejected by Guard before any request is
            // sent.
            Guard.ArgumentIsInRange(antennaPortNumber, 1, 4, "antennaPortNumber");
            var response = (SetAntennaResponse)this.SendAndUnwrapResponse(new SetAntenna(antennaPortNumber), true);
            // WRONGCFM is checked first, so it yields an InvalidOperationException without a
            // message, after a Warning trace, instead of whatever ThrowExceptionIfNecessary would
            // raise for it.
            if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_WRONGCFM)
            {
                var innerMessage = "InvalidOperationException()";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new string[] {"Controller", "SetAntenna", "", innerMessage});
                throw new InvalidOperationException();
            }

            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "SetAntenna", ""});
        }

        public void SetFrequency(int frequency)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "SetFrequency", ""});
            // The frequency must lie in 0..16777215, which is 2^24 − 1, the largest value that
            // fits in three unsigned bytes.
            Guard.ArgumentIsInRange(frequency, 0, 16777215, "frequency");
            var response = (SetFrequencyResponse)this.SendAndUnwrapResponse(new SetFrequency(frequency), true);
            // Two flags are mapped explicitly: WRONGCFM becomes InvalidOperationException and
            // OUTOFRANGE becomes ArgumentOutOfRangeException naming frequency. This means a value
            // the local guard accepts can still be refused by the device.
            if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_WRONGCFM)
            {
                var innerMessage = "InvalidOperationException(RRUI4RESULTFLAG_WRONGCFM)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new string[] {"Controller", "SetFrequency", "", innerMessage});
                throw new InvalidOperationException();
            }

            if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_OUTOFRANGE)
            {
                var innerMessage = "ArgumentOutOfRangeException(frequency: RRUI4RESULTFLAG_OUTOFRANGE)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new string[] {"Controller", "SetFrequency", "", innerMessage});
                throw new ArgumentOutOfRangeException("frequency");
            }

            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "SetFrequency", ""});
        }

        /// <summary>
        /// Reads OutValue from the device. A non-null response with WRONGCFM, NOANTENNA or
        /// NOFREQUENCY throws InvalidOperationException after a Warning trace. Other flags go
        /// through ThrowExceptionIfNecessary before OutValue is read, and a null response returns
        /// 0.
        /// </summary>
        public int GetNoiseValue()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "GetNoiseValue", ""});
            var result = 0;
            var response = (GetNoiseValueResponse)this.SendAndUnwrapResponse(new GetNoiseValue(), true);
            if (response != null)
            {
                if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_WRONGCFM)
                {
                    var innerMessage = "InvalidOperationException(RRUI4RESULTFLAG_WRONGCFM)";
                    Tracer.TraceMessDateTime(TraceEventType.Warning, new string[] {"Controller", "GetNoiseValue", "", innerMessage});
                    throw new InvalidOperationException();
                }

                if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_NOANTENNA)
                {
                    var innerMessage = "InvalidOperationException(RRUI4RESULTFLAG_NOANTENNA)";
                    Tracer.TraceMessDateTime(TraceEventType.Warning, new string[] {"Controller", "GetNoiseValue", "", innerMessage});
                    throw new InvalidOperationException();
                }

                if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_NOFREQUENCY)
                {
                    var innerMessage = "InvalidOperationException(RRUI4RESULTFLAG_NOFREQUENCY)";
                    Tracer.TraceMessDateTime(TraceEventType.Warning, new string[] {"Controller", "GetNoiseValue", "", innerMessage});
                    throw new InvalidOperationException();
                }

                ThrowExceptionIfNecessary(response.Result);
                result = response.OutValue;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "GetNoiseValue", ""});
            return result;
        }

        /// <summary>
        /// Returns ReferenceValue, or 0 on a null response; as in GetMaxAirCommErrors, no result
        /// flag is checked.
        /// </summary>
        public int GetEtsiLbtReferenceNoiseValue()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "GetEtsiLbtReferenceNoiseValue", ""});
            var result = 0;
            var response = (GetETSILBTReferenceNoiseValueResponse)this.SendAndUnwrapResponse(new GetETSILBTReferenceNoiseValue(), true);
            if (response != null)
            {
                result = response.ReferenceValue;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "GetEtsiLbtReferenceNoiseValue", ""});
            return result;
        }

        public void CarrierOnOff(bool switchOn)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "CarrierOnOff", ""});
            // On is sent as 255 and off as 0; for example, CarrierOnOff(true) sends byte 0xFF.
            byte isOn = switchOn ? (byte)255 : (byte)0;
            var response = (CarrierOnOffResponse)this.SendAndUnwrapResponse(new CarrierOnOff(isOn), true);
            // Five flags map to InvalidOperationException without a message, in this order:
            // WRONGCFM, NOANTENNA, NOFREQUENCY, NOPROFILE, ANTENNAERROR. Each first logs its flag
            // name in a Warning trace, which is the only place the cause is recorded.
            if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_WRONGCFM)
            {
                var innerMessage = "InvalidOperationException(RRUI4RESULTFLAG_WRONGCFM)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new string[] {"Controller", "CarrierOnOff", "", innerMessage});
                throw new InvalidOperationException();
            }

            if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_NOANTENNA)
            {
                var innerMessage = "InvalidOperationException(RRUI4RESULTFLAG_NOANTENNA)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new string[] {"Controller", "CarrierOnOff", "", innerMessage});
                throw new InvalidOperationException();
            }

            if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_NOFREQUENCY)
            {
                var innerMessage = "InvalidOperationException(RRUI4RESULTFLAG_NOFREQUENCY)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new string[] {"Controller", "CarrierOnOff", "", innerMessage});
                throw new InvalidOperationException();
            }

            if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_NOPROFILE)
            {
                var innerMessage = "InvalidOperationException(RRUI4RESULTFLAG_NOPROFILE)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new string[] {"Controller", "CarrierOnOff", "", innerMessage});
                throw new InvalidOperationException();
            }

            if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_ANTENNAERROR)
            {
                var innerMessage = "InvalidOperationException(RRUI4RESULTFLAG_ANTENNAERROR)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new string[] {"Controller", "CarrierOnOff", "", innerMessage});
                throw new InvalidOperationException();
            }

            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "CarrierOnOff", ""});
        }

        public void RandomModulationOnOff(bool switchOn)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "RandomModulationOnOff", ""});
            // Uses the same 255/0 on/off encoding as CarrierOnOff.
            byte isOn = switchOn ? (byte)255 : (byte)0;
            var response = (RandomModulationOnOffResponse)this.SendAndUnwrapResponse(
                new RandomModulationOnOff(isOn), true);
            if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_WRONGCFM)
            {
                var innerMessage = "InvalidOperationException(RRUI4RESULTFLAG_WRONGCFM)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new string[] {"Controller", "RandomModulationOnOff", "", innerMessage});
                throw new InvalidOperationException();
            }

            // NOCARRIER is mapped explicitly, so a request answered with that flag throws
            // InvalidOperationException rather than reaching ThrowExceptionIfNecessary.
            if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_NOCARRIER)
            {
                var innerMessage = "InvalidOperationException(RRUI4RESULTFLAG_NOCARRIER)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new string[] {"Controller", "RandomModulationOnOff", "", innerMessage});
                throw new InvalidOperationException();
            }

            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "RandomModulationOnOff", ""});
        }

        #endregion
    }
}
