/*
 * Runs each subscriber callback on a thread-pool worker, so InvokeAction returns as soon as the
 * work item is queued rather than after the handler finishes.
 */
using System;
using System.Threading;

namespace Elnovex.Uhf.UhfManager.Events
{
    public class BackgroundEventSubscription<TPayload> : EventSubscription<TPayload>
    {
        public BackgroundEventSubscription(IDelegateReference actionReference, IDelegateReference filterReference) : base(actionReference, filterReference)
        {
        }

        public override void InvokeAction(Action<TPayload> action, TPayload argument)
        {
            // The queue's state argument is ignored; action and argument reach the worker through
            // the closure.
            ThreadPool.QueueUserWorkItem((o) =>
            {
                action(argument);
            });
        }
    }
}
