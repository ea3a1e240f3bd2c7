using System;
using System.Diagnostics;
using System.Reflection;

namespace Elnovex.Uhf.Driver
{
    /// <summary>
    /// 
    /// implements tracing and logging funtionalities
    /// </summary>
    public static class Tracer
    {
        /// <summary>
        /// <para>delegate that allows a client to tell the logging function for the UHF driver where to log</para>
        /// </summary>
        /// <param name="mess2Write">the message that should be logged</param>
        public delegate void TraceMessDateTimeCLLB(TraceEventType eType, params string[] mess2Write);

        /// <summary>
        /// 
        /// if set by the client it allows to filter the messages to the level of detail thats required for the client
        /// </summary>
        public static TraceMessDateTimeCLLB TraceMessDateTime = new TraceMessDateTimeCLLB(DummyTraceMessDateTime);

        /// <summary>
        /// dummy function to stop errors, if there's no need to know about the logging
        /// </summary>
        /// <param name="mess2Write"></param>
        private static void DummyTraceMessDateTime(TraceEventType eType, params string[] mess2Write)
        {
        }

        /// <summary>
        /// Formats bytes as hex with a separator after every 16 bytes: a newline normally, or "|"
        /// for CSV. A null or empty array gives "null array!" instead of an empty string.
        /// </summary>
        internal static string ByteArrayToStringLineBreak(bool isCSVFormat, byte[] ba)
        {
            String hex = "";
            int cpl = 0;

            if ((ba == null) || (ba.Length == 0))
                return "null array!";
            else
            {
                try
                {
                    foreach (byte b in ba)
                    {
                        hex += b.ToString("X2") + " ";
                        // cpl counts bytes on the current line. When it reaches 15 (the 16th
                        // byte), the separator is added and cpl resets to 0.
                        if (cpl == Constants.CHARACTER_PER_LINE - 1)
                        {
                            cpl = 0;

                            if (isCSVFormat == false)
                            {
                                hex += "\n";
                            }
                            else
                            {
                                hex += "|";
                            }
                        }
                        else
                        {
                            cpl++;
                        }
                    }
                    return hex;
                }
                catch (Exception e)
                {
                    Tracer.TraceMessDateTime(TraceEventType.Warning, MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().GetMethodName(), "", e.Message);
                    return "";
                }
            }
        }

        /// <summary>
        /// Null-checked wrapper, because a client can set the public delegate to null.
        /// </summary>
        internal static void TraceMessDateTime_IOL(TraceEventType eType, params string[] mess2write)
        {
            if (TraceMessDateTime != null)
                TraceMessDateTime(eType, mess2write);
        }
    }
}
