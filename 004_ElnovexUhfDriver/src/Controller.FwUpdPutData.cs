/*
 * Sends one block of firmware data to the device in a single FwUpdPutData request. A FWREJECTED
 * result becomes an ArgumentException on firmwareData with the InvalidFirmware text, and other
 * flags go through ThrowExceptionIfNecessary.
 */
namespace Elnovex.Uhf.Driver
{
    using System;
    using System.Diagnostics;

    using Elnovex.Uhf.Driver.Parameters.Advanced;
    using Elnovex.Uhf.Driver.Properties;

    public partial class Controller
    {
        #region Public methods

        public void FwUpdPutData(byte[] firmwareData)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "FwUpdPutData", ""});
            Guard.ArgumentNotNull(firmwareData, "firmwareData");
            // The block must hold 1 to 63998 bytes, so an empty or longer array is rejected before
            // anything is sent.
            Guard.ArrayArgumentLengthIsInRange(firmwareData, 1, 63998, "firmwareData");
            var response = (FwUpdPutDataResponse)SendAndUnwrapResponse(new FwUpdPutData(firmwareData), true);
            if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_FWREJECTED)
            {
                var innerMessage = "ArgumentException(firmwareData: ";
                innerMessage += Resources.InvalidFirmware.ToString();
                innerMessage += ")";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new string[] {"Controller", "FwUpdPutData", "", innerMessage});
                throw new ArgumentException(Resources.InvalidFirmware, "firmwareData");
            }

            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "FwUpdPutData", ""});
        }

        #endregion
    }
}
