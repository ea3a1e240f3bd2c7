/*
 * Composite event for status-line updates; its payload holds the message text and a
 * StatusMessageTypeEnum that decides the label's colour.
 */
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Infrastructure;

namespace Elnovex.Uhf.UhfManager.Forms.Status
{
    public class StatusChangeEvent : CompositeEvent<StatusChangeEventArgs> { }

    public class StatusChangeEventArgs
    {
        public StatusChangeEventArgs(string statusMessage, StatusMessageTypeEnum statusMessageType)
        {
            StatusMessage = statusMessage;
            StatusMessageType = statusMessageType;
        }

        public string StatusMessage { get; private set; }
        public StatusMessageTypeEnum StatusMessageType { get; private set; }
    }
}
