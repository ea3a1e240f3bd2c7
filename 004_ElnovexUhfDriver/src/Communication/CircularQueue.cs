/*
 * A queue with a fixed limit that drops its oldest item to make room, so it keeps only the most
 * recent items up to that limit.
 */
namespace Elnovex.Uhf.Driver.Communication
{
    using System.Collections.Generic;

    internal class CircularQueue<T> : Queue<T>
    {
        private int size = -1;

        public int Size
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
            }
        }

        public CircularQueue(int limit)
            : base(limit)
        {
            this.Size = limit;
        }

        /// <summary>
        /// `new` hides Queue.Enqueue, so items are dropped only when the call goes through a
        /// CircularQueue reference. With limit 2, enqueueing 1, 2 and 3 leaves 2 and 3.
        /// </summary>
        public new void Enqueue(T item)
        {
            if (this.Count >= this.Size)
            {
                base.Dequeue();
            }
            base.Enqueue(item);
        }
    }
}
