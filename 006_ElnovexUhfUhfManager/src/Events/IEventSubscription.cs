using System;

namespace Elnovex.Uhf.UhfManager.Events
{
    /// <summary>
    /// Defines an interface to get information on how an event subscription must be handled and the 
    /// associated action to be performed when the event is published.
    /// </summary>
    public interface IEventSubscription
    {
        /// <summary>
        /// Gets or sets the subscription token.
        /// </summary>
        /// <value>The subscription token.</value>
        SubscriptionToken SubscriptionToken { get; set; }

        /// <summary>
        /// Gets the execution strategy to use when publishing an event.
        /// </summary>
        /// <returns>Returns an <see cref="Action{T}"/> delegate to invoke when publishing an event.</returns>
        Action<object[]> GetExecutionStrategy();
    }
}
