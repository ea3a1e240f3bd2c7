/*
 * Asks the device to flash firmware with one FwUpdFlash request. A FWREJECTED result becomes an
 * InvalidOperationException carrying the InvalidFirmware resource text, and any other flag is left
 * to ThrowExceptionIfNecessary.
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

        public void FwUpdFlash()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "FwUpdFlash", ""});
            var response = (FwUpdFlashResponse)SendAndUnwrapResponse(new FwUpdFlash(), true);
            // The Warning trace is written before the throw, so the rejection is logged even if
            // the caller catches the exception.
            if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_FWREJECTED)
            {
                var innerMessage = "InvalidOperationException(Resources.InvalidFirmware: ";
                innerMessage += Resources.InvalidFirmware.ToString();
                innerMessage += ")";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new string[] {"Controller", "FwUpdFlash", "", innerMessage});
                throw new InvalidOperationException(Resources.InvalidFirmware);
            }

            ThrowExceptionIfNecessary(response.Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "FwUpdFlash", ""});
        }

        #endregion
    }
}
