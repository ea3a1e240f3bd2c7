/*
 * Asks the device for three radio measurements, transmit power, receive power and VSWR, each with
 * one request via SendAndUnwrapResponse, and returns the float from the response. None of the
 * three checks a result flag, and each returns 0 when no response object is returned.
 */
namespace Elnovex.Uhf.Driver
{
    using System.Diagnostics;

    using Elnovex.Uhf.Driver.Parameters.Advanced;

    public partial class Controller
    {
        #region Public methods

        public float MeasureTxPwr()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "MeasureTxPwr", ""});
            // A 0 result cannot be told apart from a missing response, since both yield 0; the
            // same holds for the two methods below.
            float result = 0;
            var response = (MeasureTxPwrResponse)this.SendAndUnwrapResponse(new MeasureTxPwr(), true);
            if (response != null)
            {
                result = response.TxPowerInDBm;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "MeasureTxPwr", ""});
            return result;
        }

        public float MeasureRxPwr()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "MeasureRxPwr", ""});
            float result = 0;
            var response = (MeasureRxPwrResponse)this.SendAndUnwrapResponse(new MeasureRxPwr(), true);
            if (response != null)
            {
                result = response.RxPowerInDBm;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "MeasureRxPwr", ""});
            return result;
        }

        public float MeasureVswr()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "MeasureVswr", ""});
            float result = 0;
            var response = (MeasureVSWRResponse)this.SendAndUnwrapResponse(new MeasureVSWR(), true);
            if (response != null)
            {
                // The Vswr value is returned unchanged from the response.
                result = response.Vswr;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "MeasureVswr", ""});
            return result;
        }

        #endregion
    }
}
