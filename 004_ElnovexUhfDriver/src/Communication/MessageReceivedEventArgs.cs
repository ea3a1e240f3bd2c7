/*
 * Carries one received message object to event handlers; the message is set only in the
 * constructor.
 */
using System;

namespace Elnovex.Uhf.Driver.Communication
{
    internal class MessageReceivedEventArgs : EventArgs
    {
        public MessageReceivedEventArgs(object message)
        {
            Message = message;
        }
        public object Message { get; private set; }
    }
}
