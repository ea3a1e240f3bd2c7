/*
 * Event data carrying one BisTagElement, set once in the constructor and read-only to handlers
 * afterwards.
 */
using System;

using Elnovex.BISCockpit.Model;

namespace Elnovex.BISCockpit.DataAccess
{
    public class BisTagElementAddedEventArgs : EventArgs
    {
        public BisTagElement NewBisTagElement { get; private set; }

        public BisTagElementAddedEventArgs(BisTagElement newBisTagElement)
        {
            this.NewBisTagElement = newBisTagElement;
        }
    }
}
