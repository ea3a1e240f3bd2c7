/*
 * A typed publish/subscribe event. Every Subscribe overload funnels into the five-argument
 * version, which defaults to the publisher thread, keepSubscriberReferenceAlive false and an
 * accept-all filter. That version wraps the action and the filter in delegate references and picks
 * a subscription class by thread option. It then registers the subscription through the base
 * event's InternalSubscribe. Publish forwards the payload to the base publish, and Unsubscribe and
 * Contains search the shared Subscriptions list, by action, under a lock on that list.
 */
using System;
using System.Linq;
using System.Threading;

namespace Elnovex.Uhf.UhfManager.Events
{
    public class CompositeEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            return Subscribe(action, ThreadOption.PublisherThread);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            return Subscribe(action, threadOption, false);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            return Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            // The filter returns true for every payload, so no publish is filtered out for this
            // subscriber.
            return Subscribe(action, threadOption, keepSubscriberReferenceAlive, a => true);
        }

        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            // Action and filter get the same keep-alive flag, so both references are held the same
            // way.
            IDelegateReference actionReference = new DelegateReference(action, keepSubscriberReferenceAlive);
            IDelegateReference filterReference = new DelegateReference(filter, keepSubscriberReferenceAlive);
            EventSubscription<TPayload> subscription;

            switch (threadOption)
            {
                case ThreadOption.PublisherThread:
                    subscription = new EventSubscription<TPayload>(actionReference, filterReference);
                    break;
                case ThreadOption.BackgroundThread:
                    subscription = new BackgroundEventSubscription<TPayload>(actionReference, filterReference);
                    break;
                case ThreadOption.SubscriberAffinityThread:
                    // SynchronizationContext.Current is read now, on the subscribing thread; if
                    // that thread has none, null is passed and delivery falls back to a direct
                    // call.
                    subscription = new CompositeEventSubscription<TPayload>(actionReference, filterReference, SynchronizationContext.Current);
                    break;
                // Any unrecognized option falls back to publisher-thread delivery.
                default:
                    subscription = new EventSubscription<TPayload>(actionReference, filterReference);
                    break;
            }

            return base.InternalSubscribe(subscription);
        }

        public virtual void Publish(TPayload payload)
        {
            base.InternalPublish(payload);
        }
        
        public virtual void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (Subscriptions)
            {
                // Cast expects every entry to be an EventSubscription<TPayload>; only the first
                // entry whose Action equals the subscriber is removed, so a subscriber added twice
                // needs two calls.
                IEventSubscription eventSubscription = Subscriptions.Cast<EventSubscription<TPayload>>().FirstOrDefault(evt => evt.Action == subscriber);
                if (eventSubscription != null)
                {
                    Subscriptions.Remove(eventSubscription);
                }
            }
        }

        public virtual bool Contains(Action<TPayload> subscriber)
        {
            IEventSubscription eventSubscription;
            // The lock covers only the search; the null test after it uses the captured result.
            lock (Subscriptions)
            {
                eventSubscription = Subscriptions.Cast<EventSubscription<TPayload>>().FirstOrDefault(evt => evt.Action == subscriber);
            }

            return (eventSubscription != null);
        }
    }
}
