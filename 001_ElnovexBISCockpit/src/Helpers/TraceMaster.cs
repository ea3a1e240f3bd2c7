/*
 * Writes timestamped rows to a TraceSource, one per call, with columns for date, time,
 * milliseconds since the previous row and up to three caller texts. The first call checks the log
 * path by creating the file and, if that fails, switches logging off for the rest of the process.
 * The first row is preceded by a header row and a version row. The static fields hold the source,
 * the on/off flag and the time of the last row, shared by all callers.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Elnovex.BISCockpit.Helpers
{
    public static class TraceMaster
    {
        /// <summary>
        /// Once set false, every later call returns at once without retrying.
        /// </summary>
        internal static bool LogAvailable = true;

        const string logfilepath = @"c:\logs\Elnovex.BISCockpit.csv";

        internal static TraceSource trace;

        static public DateTime lastDateTime { get; private set; }

        public static void TraceMessDateTime(TraceEventType eType, params string[] mess2write)
        {
            if (LogAvailable == false) return;
            if (trace == null)
            {
                try
                {
                    Stream teststream = null;
                    // File.Create creates or truncates the file, so an existing log at this path
                    // is emptied; any exception, such as a missing log directory, disables
                    // logging.
                    teststream = File.Create(logfilepath);
                    teststream.Close();
                    // Where rows go depends on the listeners configured for the source named "-".
                    trace = new TraceSource("-");
                }
                catch
                {
                    LogAvailable = false;
                    return;
                }
            }

            var tdt = DateTime.Now;

            string myDate = tdt.ToString("yyyy_MM_dd");
            string myTime = tdt.ToString("HH:mm:ss.fff");
            long elapsed = 0;

            // lastDateTime is zero only before the first row, which is when the header and version
            // rows are written and elapsed stays 0.
            if (lastDateTime.Ticks > 0)
                elapsed = (tdt.Ticks - lastDateTime.Ticks);
            else
            {
                trace.TraceData(eType, 2, "Date", "Time", "elapsed_time", "Class", "Method", "mess1", "mess2");
                trace.TraceData(TraceEventType.Information, 2, myDate, myTime, 0, "-", "-", "Elnovex.BISCockpit version: V" + System.Reflection.Assembly.GetEntryAssembly().GetName().Version);
            }
            // Ticks are 100 ns, so dividing by 10000 gives milliseconds; 1.5 s between rows is
            // 15,000,000 ticks, logged as 1500.
            elapsed = elapsed / 10000;

            switch (mess2write.Length)
            {
                case 1:
                    trace.TraceData(eType, 2, myDate, myTime, elapsed, mess2write[0]);
                    break;

                case 2:
                    trace.TraceData(eType, 2, myDate, myTime, elapsed, mess2write[0], mess2write[1]);
                    break;

                // An empty or null third text is left out of the row.
                case 3:
                    if ((mess2write[2] == null) || (mess2write[2] == ""))
                        trace.TraceData(eType, 2, myDate, myTime, elapsed, mess2write[0], mess2write[1]);
                    else
                        trace.TraceData(eType, 2, myDate, myTime, elapsed, mess2write[0], mess2write[1], mess2write[2]);
                    break;

                // Callers pass class, method, an empty text and the message; index 2 is dropped,
                // and line breaks in the message become commas and tabs spaces so the row stays on
                // one line.
                case 4:
                    if (mess2write[3] != null && mess2write[3].IndexOf('\n') > -1)
                        mess2write[3] = mess2write[3].Replace('\n', ',');
                    if (mess2write[3] != null && mess2write[3].IndexOf('\r') > -1)
                    {
                        mess2write[3] = mess2write[3].Replace('\r', ',');
                    }
                    if (mess2write[3] != null && mess2write[3].IndexOf('\t') > -1)
                    {
                        mess2write[3] = mess2write[3].Replace('\t', ' ');
                    }
                    // If class, method or message is null the row is skipped.
                    if (mess2write[0] != null && mess2write[1] != null && mess2write[3] != null)
                    {
                        trace.TraceData(eType, 2, myDate, myTime, elapsed, mess2write[0], mess2write[1], mess2write[3]);
                    }
                    break;

                case 5:
                    // Index 2 is dropped here as well; a null among the other four skips the row.
                    if (mess2write[0] != null && mess2write[1] != null && mess2write[3] != null && mess2write[4] != null)
                    {
                        trace.TraceData(eType, 2, myDate, myTime, elapsed, mess2write[0], mess2write[1], mess2write[3], mess2write[4]);
                    }
                    break;

            }
            // Counts other than 1 to 5 write nothing, yet the flush and the timestamp update still
            // run.
            trace.Flush();
            lastDateTime = tdt;
        }

    }
}
