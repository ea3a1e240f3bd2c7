namespace Elnovex.IOL_Driver
{
    /// <summary>Fasade for traces, already set when master is used, so that developer of drivers don't have to bother with that, but don't be fooled - require**s a declared slave! That means that of course the master code can be used without the master being used, but then this when WriteLine() is tried to execute, require** that the slave had made some setting...
    /// 
    /// </summary>
    static public class T_TracerSlave
    {

        #region delegate declarations

        public delegate void TraceMessDateTimeCLLB(System.Diagnostics.TraceEventType eType, params string[] mess2Write);


        #endregion

        #region delegate definitions

        /// <summary>
        /// Discards every message, so a call is never a null delegate invocation while no real
        /// tracer is set.
        /// </summary>
        private static void DummyTraceMessDateTime(System.Diagnostics.TraceEventType eType, params string[] mess2Write)
        {
            return;
        }

        #endregion

        #region delegate instantiations
        /// <summary>
        /// Starts as a no-op so tracing works even when nothing has been assigned. Any caller may
        /// overwrite this public static field; the last assignment wins for the whole process.
        /// </summary>
        static public TraceMessDateTimeCLLB TraceMessDateTime = DummyTraceMessDateTime;
        #endregion
    }   //public static class T_TracerSlave
}   //namespace Elnovex.IOL_Driver
