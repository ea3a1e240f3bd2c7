/*
 * Delivers subscriber callbacks through the SynchronizationContext supplied at subscription time,
 * or directly when none was supplied.
 */
using System;
using System.Threading;

namespace Elnovex.Uhf.UhfManager.Events
{
    public class CompositeEventSubscription<TPayload> : EventSubscription<TPayload>
    {
        private readonly SynchronizationContext _context;

        public CompositeEventSubscription(IDelegateReference actionReference, IDelegateReference filterReference, SynchronizationContext context) : base(actionReference, filterReference)
        {
            _context = context;
        }

        public override void InvokeAction(Action<TPayload> action, TPayload argument)
        {
            if (_context != null)
            {
                SendOrPostCallback callback = (arg) => action(argument);
                // Post is asynchronous, so the action runs later on the context and InvokeAction
                // returns at once; the callback's state argument is unused.
                _context.Post(callback, null);
            }
            else
            {
                // Without a context the action runs synchronously on whichever thread called
                // InvokeAction.
                action(argument);
            }
        }
    }
}
