// Stand-in for the outside library Enterprise Library Exception Handling, written from the
// project's callers: every policy logs the exception to Trace and asks for no rethrow.
using System;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    public static class ExceptionPolicy
    {
        /// <summary>Writes the exception under the policy name to Trace; returns whether to rethrow.</summary>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            Trace.TraceError("{0}: {1}", policyName, exceptionToHandle);
            return false;
        }
    }
}
