/*
 * Keeps one shared event instance per event type. GetEvent returns the stored event whose runtime
 * type matches the request exactly, or creates one with the parameterless constructor on first
 * request and stores it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elnovex.Uhf.UhfManager.Events
{
    public class EventAggregator : IEventAggregator
    {
        private readonly List<EventBase> _events = new List<EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase
        {
            // The exact type comparison means a stored subclass of TEventType does not satisfy a
            // request for the base type.
            TEventType existingEvent = _events.FirstOrDefault(evt => evt.GetType() == typeof(TEventType)) as TEventType;

            if (existingEvent == null)
            {
                existingEvent = Activator.CreateInstance<TEventType>();
                _events.Add(existingEvent);
            }

            return existingEvent;
        }
    }
}
