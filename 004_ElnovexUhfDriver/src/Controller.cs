/*
 * Reads and writes reader settings over one of several protocols: legacy UHF commands, numbered
 * BIS parameters, or IO-Link index/subindex reads. Most methods follow one pattern: trace Start,
 * check arguments with Guard, build a request object, pass it to SendAndUnwrapResponse, cast the
 * reply to the matching response type, convert units, hand the result flag to
 * ThrowExceptionIfNecessary, then trace Stop. Getters that differ by device branch on
 * Curr_ProtocolType and call ReadParameter or ReadParameter_IOL instead. Power, loss and gain
 * travel as integers in quarter-dB steps. GetCommStandard caches its reply in
 * commStandardResponse, and SetPortPower reads that cache to choose its upper limit, so the
 * standard should be read before power is set.
 */
using System;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using Elnovex.IOL_Driver;
using System.Diagnostics;
using Microsoft.Win32;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.Driver.Properties;
using System.Globalization;
using System.Linq;


namespace Elnovex.Uhf.Driver
{
    /// <inheritdoc/>
    public partial class Controller : IAdvancedParameters, IDisposable, INormalParameters, ISystemSetupParameters
    {
        //Private Member-Vars - Common
        private Elnovex.Uhf.Driver.Parameters.Advanced.GetCommStandardResponse commStandardResponse = null;
        private bool IsReboot_proc = false;
        private bool _doSkipCommandCycles;
        private bool IsInt16_TXPower_IOL_Mode;
        private StandByModeEnum standby_mode;
        private bool UseLongCommand_TimeOut = false;
        private LoginLevelEnum CurrLoginLevel_en = LoginLevelEnum.unknown;

        /// <inheritdoc/>
        public Elnovex.Uhf.Driver.Parameters.Advanced.FunctionModeEnum GetMode()
        {
            // Start and Stop traces bracket every method here; when a method throws, only the
            // Start trace and any Warning are written.
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetMode", "");
            // Returned unchanged when SendAndUnwrapResponse gives back null, so a missing reply
            // reads as Direct mode.
            Elnovex.Uhf.Driver.Parameters.Advanced.FunctionModeEnum theValueToReturn = Elnovex.Uhf.Driver.Parameters.Advanced.FunctionModeEnum.Direct;

            // The explicit cast throws InvalidCastException if the reply object is of another
            // response type; a null reply passes the cast and is handled below.
            Elnovex.Uhf.Driver.Parameters.Advanced.GetModeResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.GetModeResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.GetMode(), true);
            if (response != null)
            {
                theValueToReturn = response.Mode;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetMode", "");
            return theValueToReturn;
        }

        /// <inheritdoc/>
        public void SetMode(Elnovex.Uhf.Driver.Parameters.Advanced.FunctionModeEnum mode)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetMode", "");
            // [-]constraint
            Guard.EnumArgumentIsDefined(mode, "mode");

            // The mode has already been checked against the enum's defined values, so only
            // device-side rejection remains for ThrowExceptionIfNecessary to report.
            Elnovex.Uhf.Driver.Parameters.Advanced.SetModeResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.SetModeResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.SetMode(mode), true);
            // The device's result flag decides whether the call fails; the method itself returns
            // nothing, so this is the only way a rejected setting reaches the caller.
            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetMode", "");
        }

        /// <inheritdoc/>
        public Elnovex.Uhf.Driver.Parameters.Advanced.CommunicationsStandardEnum GetCommStandard()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetCommStandard", "");
            // Returned when no reply arrives; in that case commStandardResponse is also left null,
            // and SetPortPower then falls back to its default 17–33 dBm range.
            Elnovex.Uhf.Driver.Parameters.Advanced.CommunicationsStandardEnum theValueToReturn = Elnovex.Uhf.Driver.Parameters.Advanced.CommunicationsStandardEnum.None;

            // The reply is stored in a field rather than a local so that SetPortPower can later
            // widen the allowed power range for FCC, Brazil and South Korea.
            commStandardResponse = (Elnovex.Uhf.Driver.Parameters.Advanced.GetCommStandardResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.GetCommStandard(), true);
            if (commStandardResponse != null)
            {
                theValueToReturn = commStandardResponse.CommunicationsStandard;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetCommStandard", "");
            return theValueToReturn;
        }

        /// <inheritdoc/>
        public void SetCommStandard(Elnovex.Uhf.Driver.Parameters.Advanced.CommunicationsStandardEnum standard)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetCommStandard", "");
            // [-]constraint
            Guard.EnumArgumentIsDefined(standard, "standard");

            Elnovex.Uhf.Driver.Parameters.Advanced.SetCommStandardResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.SetCommStandardResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.SetCommStandard(standard), true);
            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetCommStandard", "");
        }

        /// <inheritdoc/>
        public double GetPortPower(int portNumber)
        {
            // Port numbers 1 to 4 are accepted; anything else is rejected by the Guard before any
            // request is sent.
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetPortPower", "");
            double theValueToReturn = 0;

            // [-]constraint
            Guard.ArgumentIsInRange(portNumber, 1, 4, "portNumber");

            Elnovex.Uhf.Driver.Parameters.Advanced.GetPortPowerResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.GetPortPowerResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.GetPortPower(portNumber), true);
            if (response != null)
            {
                // The device reports power in quarter-dB units: a raw value of 100 becomes 25.0
                // dBm, and 66 becomes 16.5 dBm.
                theValueToReturn = (double)response.PortPower / 4.0;
            }
            // The result flag is checked after the value is taken, so a reply carrying an error
            // flag can still fail the call here.
            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetPortPower", "");
            return theValueToReturn;
        }

        /// <inheritdoc/>
        public void SetPortPower(int portNumber, double portPower)
        {
            // Limits start at 17–33 dBm and widen only from a standard cached by an earlier
            // GetCommStandard call.
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetPortPower", "");
            // Default lower limit in dBm, used for every standard.
            double minval = 17;
            // Default upper limit in dBm; raised to 34 only for the three standards tested below.
            double maxval = 33;

            // If GetCommStandard has not run yet, or its reply was null, the default 33 dBm
            // ceiling applies even on a device set to FCC.
            if (commStandardResponse != null)
            {
                if ((commStandardResponse.CommunicationsStandard == Elnovex.Uhf.Driver.Parameters.Advanced.CommunicationsStandardEnum.FCC) ||
                    (commStandardResponse.CommunicationsStandard == Elnovex.Uhf.Driver.Parameters.Advanced.CommunicationsStandardEnum.Brazil) ||
                    (commStandardResponse.CommunicationsStandard == Elnovex.Uhf.Driver.Parameters.Advanced.CommunicationsStandardEnum.SouthKorea))
                {
                    // for FCC/Brazil/SK, up to 34dBm
                    minval = 17;
                    // With FCC cached, 33.75 dBm passes the check below; without it, the same
                    // value throws ArgumentOutOfRangeException.
                    maxval = 34;
                }
            }

            // [-]constraint
            Guard.ArgumentIsInRange(portNumber, 1, 4, "portNumber");
            // A power of exactly 0 skips the range check and is sent as the raw value 0.
            if (portPower != 0)
            {
                // With the default range, 16.75 and 33.25 both throw, while 17.0 and 33.0 are
                // accepted because both bounds are inclusive.
                if ((portPower < minval) || (portPower > maxval))
                {
                    // The trace message repeats the rejected value with two decimals and the
                    // allowed range before the exception is thrown.
                    String messageTrc3 = "ArgumentOutOfRangeException(portPower: ";
                    messageTrc3 += portPower.ToString("F2");
                    messageTrc3 += " ";
                    // The limits are formatted with the invariant culture, so the range reads the
                    // same on every machine locale.
                    messageTrc3 += string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.ArgumentOutOfRange, minval, maxval);
                    messageTrc3 += ")";
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "Controller", "SetPortPower", "", messageTrc3);
                    // The exception carries the rejected value and the same range text that was
                    // traced.
                    throw new ArgumentOutOfRangeException("portPower", portPower, string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.ArgumentOutOfRange, minval, maxval));
                }
            }
            // -64 ... +63.75dBm in 0.25dBm (y=x*4)
            int powervalue = Convert.ToInt32(Math.Round(portPower * 4.0));
            // The value is sent in quarter-dB steps: 20.1 dBm gives 80.4, which rounds to 80 (20.0
            // dBm). Math.Round rounds halves to even, so 20.125 gives 80.5, which becomes 80, not
            // 81.
            Elnovex.Uhf.Driver.Parameters.Advanced.SetPortPowerResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.SetPortPowerResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.SetPortPower(portNumber, powervalue), true);
            // Port and power were valid locally, but the device can still refuse the value, and
            // its result flag is checked here.
            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetPortPower", "");
        }

        /// <inheritdoc/>
        public int GetCarrierFollowUpTime()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetCarrierFollowUpTime", "");
            // Stays 0 when no reply arrives, which looks the same as a configured time of 0.
            int theValueToReturn = 0;

            Elnovex.Uhf.Driver.Parameters.Advanced.GetCarrierFollowUpTimeResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.GetCarrierFollowUpTimeResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.GetCarrierFollowUpTime(), true);
            if (response != null)
            {
                // Convert.ToInt32 throws OverflowException if the reported value does not fit an
                // int.
                theValueToReturn = Convert.ToInt32(response.TimeInSec);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetCarrierFollowUpTime", "");
            return theValueToReturn;
        }

        /// <inheritdoc/>
        public void SetCarrierFollowUpTime(int timeInSec)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetCarrierFollowUpTime", "");
            // [-]constraint
            Guard.ArgumentIsInRange(timeInSec, 0, 65535, "timeInSec");

            // The 0–65535 range checked above is inclusive at both ends, so 0 is a valid setting.
            Elnovex.Uhf.Driver.Parameters.Advanced.SetCarrierFollowUpTimeResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.SetCarrierFollowUpTimeResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.SetCarrierFollowUpTime(timeInSec), true);
            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetCarrierFollowUpTime", "");
        }

        /// <inheritdoc/>
        public Elnovex.Uhf.Driver.Parameters.Advanced.AntennaMode GetAntennaMode()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetAntennaMode", "");
            // Null is returned when the device gives no reply, so callers must check before
            // reading SyncMode or AsyncMode.
            Elnovex.Uhf.Driver.Parameters.Advanced.AntennaMode theValueToReturn = null;

            Elnovex.Uhf.Driver.Parameters.Advanced.GetAntennaModeResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.GetAntennaModeResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.GetAntennaMode(), true);
            if (response != null)
            {
                // Both modes come from one reply and are returned together in a new AntennaMode
                // object.
                theValueToReturn = new Elnovex.Uhf.Driver.Parameters.Advanced.AntennaMode() { SyncMode = response.SyncMode, AsyncMode = response.AsyncMode };
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetAntennaMode", "");
            return theValueToReturn;
        }

        /// <inheritdoc/>
        public void SetAntennaMode(Elnovex.Uhf.Driver.Parameters.Advanced.AntennaModeEnum syncMode, Elnovex.Uhf.Driver.Parameters.Advanced.AntennaModeEnum asyncMode)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetAntennaMode", "");
            // [-]constraint
            Guard.EnumArgumentIsDefined(syncMode, "syncMode");
            // Each mode is checked separately, so an undefined asyncMode is rejected even when
            // syncMode is valid.
            Guard.EnumArgumentIsDefined(asyncMode, "asyncMode");

            Elnovex.Uhf.Driver.Parameters.Advanced.SetAntennaModeResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.SetAntennaModeResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.SetAntennaMode(syncMode, asyncMode), true);
            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetAntennaMode", "");
        }

        /// <inheritdoc/>
        public Elnovex.Uhf.Driver.Parameters.Advanced.CableLossAndAntennaGain GetCableLossAndAntennaGain(int portNumber)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetCableLossAndAntennaGain", "");
            // Null is returned when there is no reply, as in GetAntennaMode.
            Elnovex.Uhf.Driver.Parameters.Advanced.CableLossAndAntennaGain theValueToReturn = null;

            // [-]constraint
            Guard.ArgumentIsInRange(portNumber, 1, 4, "portNumber");

            Elnovex.Uhf.Driver.Parameters.Advanced.GetCableLossAndAntennaGainResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.GetCableLossAndAntennaGainResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.GetCableLossAndAntennaGain(portNumber), true);
            if (response != null)
            {
                // Unlike GetPortPower, the result flag is checked before any value is converted,
                // so a failed reply never produces a CableLossAndAntennaGain.
                ThrowExceptionIfNecessary(response.Result);
                // Both fields are quarter-dB counts: raw gain -8 becomes -2.0 dB, and raw loss 10
                // becomes 2.5 dB.
                theValueToReturn = new Elnovex.Uhf.Driver.Parameters.Advanced.CableLossAndAntennaGain() { AntennaGain = (double)response.AntennaGain / 4.0, CableLoss = (double)response.CableLoss / 4.0 };
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetCableLossAndAntennaGain", "");
            return theValueToReturn;
        }

        /// <summary>
        /// Validates the port (1–4), cable loss (0–63.75) and antenna gain (-32–31.75), then sends
        /// both as quarter-dB integers. Those bounds map to 0–255 for loss and -128–127 for gain,
        /// so each value fits a single byte, unsigned and signed respectively.
        /// </summary>
        public void SetCableLossAndAntennaGain(int portNumber, double cableLoss, double antennaGain)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetCableLossAndAntennaGain", "");
            // [-]constraint
            Guard.ArgumentIsInRange(portNumber, 1, 4, "portNumber");
            // 0dBm ... +63.75 dBm (y=x*4)
            Guard.ArgumentIsInRange(cableLoss, 0.0, 63.75, "cableLoss");
            // -32dBm ... +31.75 dBm (y=x*4)
            Guard.ArgumentIsInRange(antennaGain, -32.0, 31.75, "antennaGain");
            // in 0.25dBm steps (y=x*4)
            int cableLossvalue = Convert.ToInt32(Math.Round(cableLoss * 4.0));
            // Rounding uses Math.Round's half-to-even rule: a gain of 1.125 gives 4.5, which is
            // sent as 4 (1.0 dB).
            int antennaGainvalue = Convert.ToInt32(Math.Round(antennaGain * 4.0));

            // Loss and gain for one port travel in a single request and share one result flag.
            Elnovex.Uhf.Driver.Parameters.Advanced.SetCableLossAndAntennaGainResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.SetCableLossAndAntennaGainResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.SetCableLossAndAntennaGain(portNumber, cableLossvalue, antennaGainvalue), true);
            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetCableLossAndAntennaGain", "");
        }

        /// <inheritdoc/>
        public long GetParameterById(long parameterId)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetParameterById", "");
            // Stays 0 when no reply arrives, so a real parameter value of 0 cannot be told apart
            // from a missing reply.
            long theValueToReturn = 0;

            Elnovex.Uhf.Driver.Parameters.Advanced.GetParameterByIdResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.GetParameterByIdResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.GetParameterById(parameterId), true);
            if (response != null)
            {
                // An out-of-range flag from the device becomes an ArgumentOutOfRangeException on
                // parameterId, so an unknown ID is reported as a caller error and not as a device
                // fault.
                if (response.Result == Elnovex.Uhf.Driver.Parameters.Advanced.ResultFlagEnum.RRUI4RESULTFLAG_OUTOFRANGE)
                {
                    String messageTrc2 = "ArgumentOutOfRangeException(parameterId)";
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "Controller", "GetParameterById", "", messageTrc2);
                    throw new System.ArgumentOutOfRangeException("parameterId");
                }
                else
                {
                    // The value is taken as-is, with no unit conversion, because the meaning
                    // depends on the ID.
                    theValueToReturn = response.ParameterValue;
                }
            }
            // Any result flag other than out-of-range goes through the general check.
            ThrowExceptionIfNecessary(response.Result);

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetParameterById", "");
            return theValueToReturn;
        }

        /// <inheritdoc/>
        public void SetParameterById(long parameterId, long parameterValue)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetParameterById", "");

            // No value checks happen locally; only the device decides whether the ID and value are
            // valid.
            Elnovex.Uhf.Driver.Parameters.Advanced.SetParameterByIdResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.SetParameterByIdResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.SetParameterById(parameterId, parameterValue), true);
            // The out-of-range flag is mapped to an exception naming parameterId, whichever of the
            // two arguments the device objected to.
            if (response.Result == Elnovex.Uhf.Driver.Parameters.Advanced.ResultFlagEnum.RRUI4RESULTFLAG_OUTOFRANGE)
            {
                String messageTrc2 = "ArgumentOutOfRangeException(parameterId)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, "Controller", "SetParameterById", "", messageTrc2);
                throw new System.ArgumentOutOfRangeException("parameterId");
            }

            // Every other failure flag goes through the shared check.
            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetParameterById", "");
        }

        /// <inheritdoc/>
        public string GetLicenseKey()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetLicenseKey", "");
            // An empty string is returned when no reply arrives.
            string theValueToReturn = "";

            Elnovex.Uhf.Driver.Parameters.Advanced.GetLicenseKeyResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.GetLicenseKeyResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.GetLicenseKey(), true);
            if (response != null)
            {
                theValueToReturn = response.LicenseKey;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetLicenseKey", "");
            return theValueToReturn;
        }

        /// <inheritdoc/>
        public DateTime GetTime()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetTime", "");
            // The Unix epoch in UTC is both the start point for adding the reply's seconds and the
            // value returned when no reply arrives.
            DateTime theValueToReturn = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            Elnovex.Uhf.Driver.Parameters.Advanced.GetTimeResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.GetTimeResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.GetTime(), true);
            if (response != null)
            {
                // The timestamp is a count of seconds from the epoch: 86400 gives 1970-01-02
                // 00:00:00 UTC.
                TimeSpan offset = TimeSpan.FromSeconds(response.Timestamp);
                // Add returns a new DateTime, so the result has to be assigned back.
                theValueToReturn = theValueToReturn.Add(offset);
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetTime", "");
            return theValueToReturn;
        }

        /// <inheritdoc/>
        public void SetTime(DateTime time)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetTime", "");
            // DateTime comparison looks only at ticks and ignores Kind, so this rejects any value
            // before midnight, 1 January 1970, however it is tagged.
            if (time < new DateTime(1970, 1, 1))
            {
                String messageTrc11 = "ArgumentOutOfRangeException(time)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, "Controller", "SetTime", "", messageTrc11);
                throw new ArgumentOutOfRangeException("time");
            }
            // The reference point is explicitly UTC so that the subtraction below gives true Unix
            // seconds.
            DateTime dateTimeFrom = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // ToUniversalTime treats Unspecified and Local values as local time and leaves Utc
            // values as they are. In a UTC+1 zone, a local 1970-01-01 01:00 gives a span of 0.
            TimeSpan timeSpan = time.ToUniversalTime() - dateTimeFrom;
            // Convert.ToInt64 rounds fractional seconds half to even, so 10.5 s becomes 10 and
            // 11.5 s becomes 12.
            Int64 theTimeStamp = Convert.ToInt64(timeSpan.TotalSeconds);

            Elnovex.Uhf.Driver.Parameters.Advanced.SetTimeResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.SetTimeResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.SetTime(theTimeStamp), true);
            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetTime", "");
        }

        /// <inheritdoc/>
        public uint GetUpTime()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetUpTime", "");
            // Remains 0 for UHF_Legacy and any other protocol not branched on below.
            UInt32 upTime = 0;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                // BIS devices return uptime as parameter 8196, and the first four bytes are read
                // by BitConverter without reordering.
                upTime = BitConverter.ToUInt32(ReadParameter(8196, -1), 0);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // Same parameter and decoding as the BIS_V_007 branch.
                upTime = BitConverter.ToUInt32(ReadParameter(8196, -1), 0);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // IO-Link index 87, subindex 1 holds the uptime.
                byte[] timeValue = ReadParameter_IOL(87, 1, -1);
                // The IO-Link bytes are reversed before conversion, unlike the BIS reply: 00 00 01
                // 2C becomes 2C 01 00 00 and reads as 300 on a little-endian host.
                System.Array.Reverse(timeValue);
                upTime = BitConverter.ToUInt32(timeValue, 0);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetUpTime", "");
            return upTime;
        }

        /// <inheritdoc/>
        public double GetTemp()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetTemp", "");
            // Returned as 0 for protocols with no branch below.
            double temperature = 0;

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                Elnovex.Uhf.Driver.Parameters.Advanced.GetTempResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.GetTempResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.GetTemp(), true);
                if (response != null)
                {
                    // The legacy reply is in hundredths of a degree: 4120 becomes 41.2.
                    temperature = (double)((double)response.Temperature / 100.0); // 1000/10=100 to get celsius
                }
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                // BIS parameter 8201 is read as a signed 16-bit value and used as whole degrees
                // with no scaling, unlike the other two branches.
                temperature = (double)BitConverter.ToInt16(ReadParameter(8201, -1), 0);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // Same parameter and decoding as the BIS_V_007 branch.
                temperature = (double)BitConverter.ToInt16(ReadParameter(8201, -1), 0);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // IO-Link index 82, subindex 1 holds the temperature; its bytes are reversed for
                // the same reason as in GetUpTime.
                byte[] tempValue = ReadParameter_IOL(82, 1, -1);
                System.Array.Reverse(tempValue);
                // The IO-Link head gives centicelsius, scaled to degrees as the legacy reply is:
                // 2350 means 23.5 degrees.
                temperature = (double)BitConverter.ToInt16(tempValue, 0) / 100.0; // integer indcates centicelsius
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetTemp", "");
            return temperature;
        }

        /// <inheritdoc/>
        public Elnovex.Uhf.Driver.Parameters.Advanced.SoftwareVersionInfo GetSWVersion()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetSWVersion", "");
            // Stays null for protocols with no branch and when the legacy reply is missing.
            Elnovex.Uhf.Driver.Parameters.Advanced.SoftwareVersionInfo theValueToReturn = null;
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                Elnovex.Uhf.Driver.Parameters.Advanced.GetSWVersionResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.GetSWVersionResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.GetSWVersion(), true);
                if (response != null)
                {
                    // Only the legacy branch fills all four numeric fields from the reply.
                    theValueToReturn = new Elnovex.Uhf.Driver.Parameters.Advanced.SoftwareVersionInfo()
                    {
                        MajorVersionNumber = response.MajorVersionNumber,
                        MiddleVersionNumber = response.MiddleVersionNumber,
                        MinorVersionNumber = response.MinorVersionNumber,
                        BuildNumber = response.BuildNumber
                    };
                }
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                byte[] rcvData = null;
                // Parameter 8195 gives the major and middle version in its first two bytes, and
                // minor and build are set to 0.
                rcvData = ReadParameter(8195, -1);

                theValueToReturn = new Elnovex.Uhf.Driver.Parameters.Advanced.SoftwareVersionInfo()
                {
                    MajorVersionNumber = rcvData[0],
                    MiddleVersionNumber = rcvData[1],
                    MinorVersionNumber = 0,
                    BuildNumber = 0
                };
            }
            // This starts a new if-chain instead of continuing the one above. Since a protocol
            // type matches only one branch, the result is the same as an else-if.
            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                byte[] rcvData = null;
                rcvData = ReadParameter(8195, -1);

                theValueToReturn = new Elnovex.Uhf.Driver.Parameters.Advanced.SoftwareVersionInfo()
                {
                    MajorVersionNumber = rcvData[0],
                    MiddleVersionNumber = rcvData[1],
                    MinorVersionNumber = 0,
                    BuildNumber = 0
                };

            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                byte[] len_rcvData = null;
                string swVersion = "";

                // IO-Link index 22... is not used here; this reads index 23, subindex 0, which
                // returns the firmware revision as text.
                len_rcvData = ReadParameter_IOL(23, 0, -1);
                // The whole buffer is decoded as ASCII, so the IO-Link result carries only
                // FW_Revision and leaves the numeric fields at their defaults.
                swVersion = System.Text.Encoding.ASCII.GetString(len_rcvData, 0, len_rcvData.Length);

                theValueToReturn = new Elnovex.Uhf.Driver.Parameters.Advanced.SoftwareVersionInfo()
                {
                    FW_Revision = swVersion,
                };
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetSWVersion", "");
            return theValueToReturn;
        }

        /// <inheritdoc/>
        public Elnovex.Uhf.Driver.Parameters.Advanced.HardwareVersionInfo GetHWVersion()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetHWVersion", "");
            // Stays null for protocols with no branch and when the legacy reply is missing.
            Elnovex.Uhf.Driver.Parameters.Advanced.HardwareVersionInfo theValueToReturn = null;
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                Elnovex.Uhf.Driver.Parameters.Advanced.GetHWVersionResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.GetHWVersionResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.GetHWVersion(), true);
                if (response != null)
                {
                    // The legacy reply also fills IOModuleIDs, which no other branch sets.
                    theValueToReturn = new Elnovex.Uhf.Driver.Parameters.Advanced.HardwareVersionInfo() { CpuModuleID = response.CPUModuleId, PAModuleID = response.PAModuleId, IOModuleIDs = response.IOModuleIds };
                }
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                byte[] theValueToReturn_BISV = null;
                string CPUModuleID = "";
                string PAModuleID = "";

                // Parameter 32782 gives the CPU module ID as up to two bytes in hex joined by a
                // dot: 01 0A becomes "01.0A", one byte 07 becomes "07", and an empty reply leaves
                // "".
                theValueToReturn_BISV = ReadParameter(32782, -1);
                if (theValueToReturn_BISV.Length != 0)
                {
                    CPUModuleID = theValueToReturn_BISV[0].ToString("X2");
                }
                if (theValueToReturn_BISV.Length > 1)
                {
                    CPUModuleID += ".";
                    CPUModuleID += theValueToReturn_BISV[1].ToString("X2");
                }

                theValueToReturn_BISV = ReadParameter(8194, -1);
                // Parameter 8194 gives the PA module ID; only its first byte is used, as two hex
                // digits.
                PAModuleID = theValueToReturn_BISV[0].ToString("X2");

                theValueToReturn = new Elnovex.Uhf.Driver.Parameters.Advanced.HardwareVersionInfo() { CpuModuleID = CPUModuleID, PAModuleID = PAModuleID };
            }
            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                byte[] theValueToReturn_BISU61 = null;
                string CPUModuleID = "";
                string PAModuleID = "";

                // Same parameters and formatting as the BIS_V_007 branch.
                theValueToReturn_BISU61 = ReadParameter(32782, -1);
                if (theValueToReturn_BISU61.Length != 0)
                {
                    CPUModuleID = theValueToReturn_BISU61[0].ToString("X2");
                }
                if (theValueToReturn_BISU61.Length > 1)
                {
                    CPUModuleID += ".";
                    CPUModuleID += theValueToReturn_BISU61[1].ToString("X2");
                }

                theValueToReturn_BISU61 = ReadParameter(8194, -1);
                PAModuleID = theValueToReturn_BISU61[0].ToString("X2");

                theValueToReturn = new Elnovex.Uhf.Driver.Parameters.Advanced.HardwareVersionInfo() { CpuModuleID = CPUModuleID, PAModuleID = PAModuleID };
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                byte[] theValueToReturn_IOL = null;
                string CPUModuleID = "";
                string PAModuleID = "";

                // IO-Link index 22, subindex 0 returns the hardware ID as text.
                theValueToReturn_IOL = ReadParameter_IOL(22, 0, -1);
                CPUModuleID = System.Text.Encoding.ASCII.GetString(theValueToReturn_IOL, 0, theValueToReturn_IOL.Length);

                // The IO-Link branch reads no PA module, so PAModuleID is returned as an empty
                // string.
                theValueToReturn = new Elnovex.Uhf.Driver.Parameters.Advanced.HardwareVersionInfo() { CpuModuleID = CPUModuleID, PAModuleID = PAModuleID };
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetHWVersion", "");
            return theValueToReturn;
        }

        /// <inheritdoc/>
        public bool GetAutoSelect()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetAutoSelect", "");
            // Every protocol other than UHF_IOL returns false without contacting the device.
            bool autoSelectState = false;

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // IO-Link index 136, subindex 1 holds the auto-select flag.
                byte[] autoSelectValue = ReadParameter_IOL(136, 1, -1);

                // Only a first byte of exactly 1 counts as enabled; 0 and any other value read as
                // false.
                if (autoSelectValue[0] == 1) autoSelectState = true;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetAutoSelect", "");
            return autoSelectState;
        }

        /// <inheritdoc/>
        public UInt16[] GetLastPC()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetLastPC", "");

            // Starts empty so that protocols without a branch still reach the decoding below.
            byte[] lastPCValue = new byte[0];

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                // BIS_V_007 reads parameter 8200 for the last PC; BIS_U_61xx_007 has no branch
                // here.
                lastPCValue = ReadParameter(8200, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                //Pre-Read Ident Data Last PC
                lastPCValue = ReadParameter_IOL(136, 3, -1);
            }

            // For protocols other than BIS_V_007 and UHF_IOL the buffer stays empty, so a single
            // zero word is returned.
            int lenbytes = lastPCValue.Length;

            UInt16[] value;

            // Zero or one byte still yields one word. With a single byte, pos + 1 is not below the
            // length, so that word stays 0.
            if (lenbytes == 0 || lenbytes == 1)
            {
                value = new UInt16[1];
            }
            else
            {
                // An odd byte count drops the last byte: 5 bytes give 2 words.
                value = new UInt16[lenbytes / 2];
            }

            int pos = 0;
            UInt16 tmpValue = 0;

            for (int i = 0; i < value.Length; i++)
            {
                pos = 2 * i;

                value[i] = 0;
                // The second byte of each pair becomes the low half of the word.
                if (pos + 1 < lastPCValue.Length)
                {
                    tmpValue = lastPCValue[pos + 1];
                    value[i] = tmpValue;
                }
                if (pos + 1 < lastPCValue.Length)
                {
                    // The first byte becomes the high half, so the bytes pair big-endian: 30 00 12
                    // 34 gives {0x3000, 0x1234}.
                    tmpValue = lastPCValue[pos];
                    tmpValue <<= 8;
                    value[i] += tmpValue;
                }

            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetLastPC", "");
            return value;
        }

        /// <inheritdoc/>
        public void LoadFactoryDefaults()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "LoadFactoryDefaults", "");

            // Only legacy devices receive the reset command; for every other protocol the call
            // does nothing and returns without error.
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                Elnovex.Uhf.Driver.Parameters.Advanced.LoadFactoryDefaultsResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.LoadFactoryDefaultsResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.LoadFactoryDefaults(), true);
                ThrowExceptionIfNecessary(response.Result);
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "LoadFactoryDefaults", "");
        }

        /// <inheritdoc/>
        public void FwUpdPrepare()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "FwUpdPrepare", "");
            // Sent without a protocol branch, so every protocol goes through the legacy request
            // path.
            Elnovex.Uhf.Driver.Parameters.Advanced.FwUpdPrepareResponse response = (Elnovex.Uhf.Driver.Parameters.Advanced.FwUpdPrepareResponse)SendAndUnwrapResponse(new Elnovex.Uhf.Driver.Parameters.Advanced.FwUpdPrepare(), true);
            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "FwUpdPrepare", "");
        }
        #region Communication

        //Private Const
        private const int RFMODULE_TIMEOUT_MS = 6000;

        private CommunicationController CommController_obj;
        private Elnovex.IOL_Driver.T_IOL_Controller CommController_IOL_obj;

        /// <summary>
        /// Created at field initialisation, so it is never null before any connection is made.
        /// </summary>
        private Elnovex.Uhf.Driver.Parameters.Normal.UhfVersionInfo Current_UHF_Info_obj = new Elnovex.Uhf.Driver.Parameters.Normal.UhfVersionInfo();
        private bool _isConnectionAlive;

        /// <summary>
        /// EPC-96 is the assumed tag format until something else sets this field.
        /// </summary>
        private EpcTypeEnum _current_EPC_type = EpcTypeEnum.Epc96;


        private System.Net.IPEndPoint Sender_EndPoint = null;
        private System.Net.IPEndPoint Listener_Endpoint = null;
        /// <summary>
        /// IO-Link port 3 is used by default.
        /// </summary>
        private UInt16 IOL_PortNum_ui = 3;
        private System.Threading.Timer ReaderModuleCommandTimer;
        /// <summary>
        /// Created up front with null arguments, so the field is never null before its first use.
        /// </summary>
        private SendCompletedEventArgs SendCompletedEventArgs_obj = new SendCompletedEventArgs(null, null);

        #endregion

        private bool disposed = false;


        //Private Const
        private const bool LSB_bln = true; // LSByte / LSBit First Order
        /// <summary>
        /// Defined as the negation of LSB_bln, so the two flags always hold opposite values and
        /// MSB_bln is false.
        /// </summary>
        private const bool MSB_bln = !LSB_bln; // MSByte / MSBit First Order

        private bool IsEnabledSystemSetupWriting;

        private const string PSW_STR = "mystery";

    }
}
