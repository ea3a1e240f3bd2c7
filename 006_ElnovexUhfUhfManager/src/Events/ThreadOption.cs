namespace Elnovex.Uhf.UhfManager.Events
{
    /// <summary>
    /// Specifies on which thread a event handler should be executed.
    /// </summary>
    public enum ThreadOption
    {
        /// <summary>
        /// The event handler is invoked on same thread that <see cref="EventBase.Publish(object[])"/> method is executed.
        /// </summary>
        PublisherThread,

        /// <summary>
        /// The event handler is invoked on the <see cref="System.Windows.Threading.DispatcherObject.Dispatcher"/> the subscriber is associated with.
        /// </summary>
        SubscriberAffinityThread,

        /// <summary>
        /// The event handler is invoked on background thread.
        /// </summary>
        BackgroundThread
    }
}
