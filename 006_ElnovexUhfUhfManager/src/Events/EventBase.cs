/*
 * Keeps the subscriptions of one event in a single list under a lock and runs them when the event
 * is published. Publish first collects each subscription's execution strategy under the lock and
 * drops those that return none. It then runs the strategies outside the lock.
 */
using System;
using System.Collections.Generic;

namespace Elnovex.Uhf.UhfManager.Events
{
    /// <summary>
    /// Base of the events the aggregator hands out: keeps the subscriptions and runs them on Publish.
    /// Subscriptions whose subscriber is gone are dropped when the event is published.
    /// </summary>
    public abstract class EventBase
    {
        private readonly List<IEventSubscription> _subscriptions = new List<IEventSubscription>();

        protected ICollection<IEventSubscription> Subscriptions
        {
            get { return _subscriptions; }
        }

        protected virtual SubscriptionToken InternalSubscribe(IEventSubscription eventSubscription)
        {
            eventSubscription.SubscriptionToken = new SubscriptionToken();
            // Subscriptions returns _subscriptions itself, so every lock in this class is on the
            // same list.
            lock (Subscriptions)
            {
                Subscriptions.Add(eventSubscription);
            }
            return eventSubscription.SubscriptionToken;
        }

        protected virtual void InternalPublish(params object[] arguments)
        {
            List<Action<object[]>> executionStrategies = new List<Action<object[]>>();
            lock (Subscriptions)
            {
                // The list is walked backwards so that RemoveAt does not shift entries that are
                // still to be visited.
                for (int i = _subscriptions.Count - 1; i >= 0; i--)
                {
                    Action<object[]> strategy = _subscriptions[i].GetExecutionStrategy();
                    if (strategy == null)
                        _subscriptions.RemoveAt(i);
                    else
                        executionStrategies.Add(strategy);
                }
            }

            // The strategies run outside the lock, so a handler can subscribe or unsubscribe
            // without touching a list that is being walked.
            foreach (Action<object[]> strategy in executionStrategies)
            {
                strategy(arguments);
            }
        }

        public virtual void Unsubscribe(SubscriptionToken token)
        {
            lock (Subscriptions)
            {
                // Every entry holding this token is removed, and an unknown token removes nothing.
                _subscriptions.RemoveAll(evt => evt.SubscriptionToken == token);
            }
        }
    }
}
