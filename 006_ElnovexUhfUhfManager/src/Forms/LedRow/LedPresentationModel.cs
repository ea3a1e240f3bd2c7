namespace Elnovex.Uhf.UhfManager.Forms.LedRow
{
    using System;
    using System.ComponentModel;
    using System.Threading;

    using Elnovex.Uhf.UhfManager;
    using Elnovex.Uhf.UhfManager.Events;
    using SyriLin;

    using System.Diagnostics;


    /// <summary>
    /// Presentation model for the <see cref="LedView"/>.
    /// </summary>
    public class LedPresentationModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Event aggregator.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Event subscription token.
        /// </summary>
        private readonly SubscriptionToken eventToken;

        /// <summary>
        /// Led status.
        /// </summary>
        private LedStatusEnum ledStatus;

        /// <summary>
        /// Blink interval.
        /// </summary>
        private int interval;

        /// <summary>
        /// Timer for blinking.
        /// </summary>
        private System.Threading.Timer timer;

        /// <summary>
        /// Led off/on blink timer.
        /// </summary>
        private System.Threading.Timer blinkTimer;

        /// <summary>
        /// Is object disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="LedPresentationModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">Event aggregator.</param>
        public LedPresentationModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            this.IsOn = false;
            this.LedColor = LedColorEnum.Green;

            // SubscriberAffinityThread delivers events on the thread that built this model,
            // normally the UI thread, so IsOn changes raised from here are safe for bound
            // controls.
            this.eventToken = eventAggregator.GetEvent<LedChangeEvent>().Subscribe(this.OnLedChanged, ThreadOption.SubscriberAffinityThread);
            // Both timers are created stopped (Infinite due time) and are started only by
            // OnLedChanged.
            this.timer = new System.Threading.Timer(OnTimerTick, null, Timeout.Infinite, Timeout.Infinite);
            this.blinkTimer = new System.Threading.Timer(OnBlinkTimerTick, null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="LedPresentationModel"/> class.
        /// </summary>
        ~LedPresentationModel()
        {
            // The finalizer passes false and so never touches the aggregator or the timers, which
            // may already have been finalized.
            this.Dispose(false);
        }

        /// <summary>
        /// This event is raised if any of the properties on the object change.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the type of the led which will be changed by this presentation model.
        /// </summary>
        public LedTypeEnum LedType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the led is on or off.
        /// </summary>
        public virtual bool IsOn { get; set; }

        /// <summary>
        /// Gets or sets the color of the led.
        /// </summary>
        public virtual LedColorEnum LedColor { get; set; }

        /// <summary>
        /// Handles led change event.
        /// </summary>
        /// <param name="e">Event data.</param>
        private void OnLedChanged(LedChangeEventArgs e)
        {
            // Every LED receives every change event; any whose type is not this LED's are ignored.
            if (e.Type != this.LedType)
            {
                return;
            }

            this.ledStatus = e.Status;
            this.interval = e.Interval;
            // The colour from the event replaces the colour set on load, so the LED keeps the new
            // colour after it reverts.
            this.LedColor = e.Color;

            switch (e.Status)
            {
                case LedStatusEnum.Off:
                    this.IsOn = false;
                    break;
                case LedStatusEnum.On:
                    this.IsOn = true;
                    break;
                case LedStatusEnum.Blinking:
                    this.IsOn = true;
                    // Starts blinking with a 200 ms toggle. A second Blinking event only
                    // reschedules this same timer, so blinking never runs twice as fast.
                    blinkTimer.Change(Constants.BlinkFrequency, Timeout.Infinite);
                    break;
                default:
                    Program.TraceMessDateTime(TraceEventType.Warning, new[] { "LedPresentationModel", "OnLedChanged", "", @"throw - InvalidOperationException()" });
                    // Throws on the subscriber thread for any status value outside Off, On and
                    // Blinking.
                    throw new InvalidOperationException();
            }

            // Schedules the revert after the given interval, replacing any revert that was
            // pending; a new event therefore restarts the countdown.
            this.timer.Change(interval, Timeout.Infinite);
        }

        /// <summary>
        /// Handles timer tick event.
        /// </summary>
        /// <param name="state">Event data</param>
        private void OnTimerTick(object state)
        {
            // Stops the revert timer so it fires once per event and never repeats.
            this.timer.Change(Timeout.Infinite, Timeout.Infinite);
            switch (ledStatus)
            {
                case LedStatusEnum.Off:
                    // Off reverts to on and On reverts to off, so a timed state lasts only for the
                    // interval, e.g. On with 500 lights the LED for 0.5 s.
                    this.IsOn = true;
                    break;
                case LedStatusEnum.On:
                    this.IsOn = false;
                    break;
                case LedStatusEnum.Blinking:
                    // Blinking ends as Off. Changing ledStatus also makes the next blink tick stop
                    // rescheduling itself.
                    ledStatus = LedStatusEnum.Off;
                    this.IsOn = false;

                    break;
                default:
                    // This runs on a thread-pool timer thread, so an exception thrown here is not
                    // caught by the subscriber and can end the process.
                    Program.TraceMessDateTime(TraceEventType.Warning, new[] { "LedPresentationModel", "OnTimerTick", "", @"throw - InvalidOperationException()" });
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Handles blink timer tick event.
        /// </summary>
        /// <param name="state">Event data.</param>
        private void OnBlinkTimerTick(object state)
        {
            // Each tick is one-shot: it stops the timer, then re-arms for 200 ms only while the
            // status is still Blinking. With a 1000 ms interval that gives about five toggles.
            this.blinkTimer.Change(Timeout.Infinite, Timeout.Infinite);
            if (this.ledStatus == LedStatusEnum.Blinking)
            {
                // Runs on a timer thread, not the subscriber thread, so listeners bound to IsOn
                // get this change from a background thread.
                this.IsOn = !this.IsOn;
                blinkTimer.Change(Constants.BlinkFrequency, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Clean up resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clean up resources.
        /// </summary>
        /// <param name="disposing">Dispose all resources flag.</param>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Unsubscribes before disposing the timers, so that no event can re-arm a
                    // timer that has already been disposed.
                    this.eventAggregator.GetEvent<LedChangeEvent>().Unsubscribe(this.eventToken);
                    this.timer.Dispose();
                    this.blinkTimer.Dispose();
                }

                this.disposed = true;
            }
        }
    }
}
