/*
 * Keeps the latest status for StatusView: the constructor subscribes to StatusChangeEvent, and
 * each publication overwrites StatusMessage and StatusMessageType before raising StatusChanged.
 */
using System;
using Elnovex.Uhf.UhfManager.Events;

namespace Elnovex.Uhf.UhfManager.Forms.Status
{
    public class StatusPresentationModel
    {
        private IEventAggregator eventAggregator;

        /// <summary>
        /// SubscriberAffinityThread delivers publications on the thread that subscribed, so
        /// building this model on the UI thread lets StatusView's handler set label properties
        /// directly.
        /// </summary>
        public StatusPresentationModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            (eventAggregator.GetEvent<StatusChangeEvent>()).Subscribe(OnStatusChanged, ThreadOption.SubscriberAffinityThread);
        }

        public string StatusMessage { get; private set; }
        public StatusMessageTypeEnum StatusMessageType { get; private set; }

        private void OnStatusChanged(StatusChangeEventArgs args)
        {
            StatusMessage = args.StatusMessage;
            StatusMessageType = args.StatusMessageType;
            RaiseStatusChanged();
        }

        public event EventHandler StatusChanged;

        /// <summary>
        /// Raised with null EventArgs; listeners read the new values from this model's properties.
        /// </summary>
        private void RaiseStatusChanged()
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, null);
            }
        }
    }
}
