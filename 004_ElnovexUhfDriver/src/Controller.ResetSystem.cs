/*
 * Sends a single ResetSystem request and passes its result flag to ThrowExceptionIfNecessary
 * between Start and Stop traces; it checks no arguments.
 */
namespace Elnovex.Uhf.Driver
{
    using System.Diagnostics;
    using Elnovex.Uhf.Driver.Parameters.Advanced;

    public partial class Controller
    {
        #region Public methods

        public void ResetSystem()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, new string[] {"Controller", "ResetSystem", ""});
            ThrowExceptionIfNecessary(
                ((ResetSystemResponse)this.SendAndUnwrapResponse(new ResetSystem(), true)).Result);
            Tracer.TraceMessDateTime(TraceEventType.Stop, new string[] {"Controller", "ResetSystem", ""});
        }

        #endregion
    }
}
