/*
 * Event payload and aggregator event type that carry the outcome of one tag scan to subscribers:
 * the tags read, their direction, any error, and whether the scan counts as cancelled.
 */
using System;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Infrastructure;
using System.Collections.ObjectModel;

namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    public class ScanCompletedEventArgs
    {
        public ScanCompletedEventArgs(DirectionEnum direction, Collection<TagData> tagData, Exception ex, bool cancelled)
        {
            Direction = direction;
            TagData = tagData;
            Error = ex;
            Cancelled = cancelled;
        }

        public bool Cancelled { get; private set; }

        public Exception Error { get; private set; }

        public Collection<TagData> TagData { get; private set; }

        /// <summary>
        /// Unlike the other properties, subscribers can reassign this one after the event is
        /// published.
        /// </summary>
        public DirectionEnum Direction { get; set; }
    }


    public class ScanCompletedEvent : CompositeEvent<ScanCompletedEventArgs>
    {
        public ScanCompletedEvent() : base() { }
    }
}
