/*
 * Immutable payload for one LED change: which LED, its color, its status, and how long that status
 * holds before a timer inverts or ends it.
 */
namespace Elnovex.Uhf.UhfManager.Forms.LedRow
{
    public class LedChangeEventArgs
    {
        /// <summary>
        /// Without an interval the state is kept (Timeout.Infinite).
        /// </summary>
        public LedChangeEventArgs(LedTypeEnum type, LedColorEnum color, LedStatusEnum status)
            : this(type, color, status, System.Threading.Timeout.Infinite)
        {
        }

        /// <summary>
        /// Interval is a due time in milliseconds handed to Timer.Change. With Timeout.Infinite
        /// (-1) the timer never fires, so the status is kept.
        /// </summary>
        public LedChangeEventArgs(LedTypeEnum type, LedColorEnum color, LedStatusEnum status, int interval)
        {
            this.Type = type;
            this.Color = color;
            this.Status = status;
            this.Interval = interval;
        }

        public LedTypeEnum Type { get; private set; }

        public LedColorEnum Color { get; private set; }

        public LedStatusEnum Status { get; private set; }

        public int Interval { get; private set; }
    }
}
