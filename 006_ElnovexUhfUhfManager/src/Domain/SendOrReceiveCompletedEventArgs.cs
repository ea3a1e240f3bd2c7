/*
 * Completion arguments for a parameter send or receive; they add the step's parameter name to the
 * standard error, cancellation and user state.
 */
using System;
using System.ComponentModel;

namespace Elnovex.Uhf.UhfManager.Domain
{
    public class SendOrReceiveCompletedEventArgs : AsyncCompletedEventArgs
    {
        public SendOrReceiveCompletedEventArgs(Exception exception, bool cancelled, object userState, String parameterName)
            : base(exception, cancelled, userState)
        {
            ParameterName = parameterName;
        }

        public String ParameterName { get; set; }
    }
}
