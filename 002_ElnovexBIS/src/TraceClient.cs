using System;
using System.Diagnostics;

namespace Elnovex.BIS
{
    /// <summary>
    /// Trace output of the driver. TraceMessDateTime takes the event type followed by class,
    /// method, a spare field and an optional message; it writes them with the time to
    /// System.Diagnostics.Trace. A host may replace the delegate.
    /// </summary>
    public static class TraceClient
    {
        public delegate void TraceMessDateTimeHandler(TraceEventType EventType, params string[] Texts);

        public static TraceMessDateTimeHandler TraceMessDateTime = (EventType, Texts) =>
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + EventType + " " + string.Join(" | ", Texts));
    }
}
