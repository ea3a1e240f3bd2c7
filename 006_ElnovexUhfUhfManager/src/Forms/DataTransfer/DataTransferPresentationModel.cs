/*
 * Runs a progress dialog that sends or receives a ParameterSet array, one set after another, away
 * from the calling thread. SendParametersAsync or ReceiveParametersAsync captures the caller's
 * SynchronizationContext, resets the display properties and starts a worker thread. The worker
 * starts set 0, and each set's completion handler starts the next one through the shared
 * paramSetIndex. Per-set progress is scaled into one overall percentage, and every property update
 * and the final ShouldClose go back through the captured context. An error stops the chain and
 * shows the failing parameter in red.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Properties;


namespace Elnovex.Uhf.UhfManager.Forms.DataTransfer
{
    public class DataTransferPresentationModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for ForeColor_cl: green while transfers succeed, red once a set reports an
        /// error.
        /// </summary>
        public Color _foreColor_cl = Color.Green;
        /// <summary>
        /// Index of the set now transferring; reset by the workers, advanced by the completion
        /// handlers and read by the progress handlers.
        /// </summary>
        private int paramSetIndex;
        /// <summary>
        /// The handlers call Send on this, so a start method must be called on a thread whose
        /// SynchronizationContext.Current is set.
        /// </summary>
        private SynchronizationContext UI_Context;

        public virtual event PropertyChangedEventHandler PropertyChanged;
        public virtual event EventHandler ShouldClose;

        public virtual string Title { get; set; }

        public virtual string MainInstruction { get; set; }

        public virtual Color ForeColor_cl
        {
            get { return _foreColor_cl; }
            set { _foreColor_cl = value; }
        }

        public virtual string SupplementalInstruction
        {
            get;
            set;
        }

        public virtual int Progress { get; set; }

        /// <summary>
        /// Must be assigned and non-empty before a start method runs, because element 0 is used
        /// unconditionally.
        /// </summary>
        internal ParameterSet[] ParameterSets { get; set; }

        /// <summary>
        /// Returns at once: the display is reset on the caller's thread, and the transfer runs on a
        /// new thread that is given the caller's culture and UI culture.
        /// </summary>
        public void SendParametersAsync()
        {
            UI_Context = SynchronizationContext.Current;
            Title = Resources.UploadingSettings;
            MainInstruction = Resources.PleaseWait;
            SupplementalInstruction = Resources.UploadingSettings;
            Progress = 0;
            ForeColor_cl = Color.Green;
            Thread m_thread;
            m_thread = new Thread(new ThreadStart(SendParametersWorker));
            m_thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            m_thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            m_thread.Start();
        }

        private void SendParametersWorker()
        {
            // Reset on every run so a second transfer starts again at the first set.
            paramSetIndex = 0;
            SendParameterSet();
        }

        /// <summary>
        /// Handlers are attached before SendAsync so that a completion raised quickly is not
        /// missed; the next set is started from OnParamSetSendCompleted, not from a loop.
        /// </summary>
        private void SendParameterSet()
        {
            ParameterSets[paramSetIndex].SendCompleted += OnParamSetSendCompleted;
            ParameterSets[paramSetIndex].SendProgressChanged += OnParamSetSendProgressChanged;
            ParameterSets[paramSetIndex].SendAsync();
        }

        public void OnParamSetSendProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Each set owns an equal share of 0–100. For example, with 4 sets, index 2 and 50 %,
            // step is 25 and progress is 50 + 12.5 = 62.5, which Convert.ToInt32 rounds to even,
            // giving 62.
            double step = 100d / ParameterSets.Length;
            double progress = step * paramSetIndex;
            progress += (step / 100) * e.ProgressPercentage;

            // Send blocks this thread until the UI thread has applied the value.
            UI_Context.Send(delegate (object state) { Progress = Convert.ToInt32(progress); }, null);
        }
        /// <summary>
        /// On success it advances to the next set or, after the last one, raises ShouldClose on the
        /// UI thread. On error the chain stops, ShouldClose is not raised, and the dialog shows the
        /// error text.
        /// </summary>
        protected void OnParamSetSendCompleted(object sender, SendOrReceiveCompletedEventArgs e)
        {
            // remove our event handler cause we don't want to be called again by this paramSet
            (sender as ParameterSet).SendCompleted -= OnParamSetSendCompleted;
            (sender as ParameterSet).SendProgressChanged -= OnParamSetSendProgressChanged;

            if (e.Error != null)
            {
                UI_Context.Send(delegate (object state) { MainInstruction = Resources.Error; }, null);

                // Builds "ParameterName: error message", which fills the placeholder in
                // ErrorWritingValue.
                string mess = e.ParameterName;
                mess += ": ";
                mess += e.Error.Message;
                UI_Context.Send(delegate (object state) { SupplementalInstruction = string.Format(Resources.ErrorWritingValue, mess); }, null);

                UI_Context.Send(delegate (object state) { ForeColor_cl = Color.Red; }, null);
            }
            else
            {
                UI_Context.Send(delegate (object state) { ForeColor_cl = Color.Green; }, null);

                // Incremented before the bounds test, so after the last set paramSetIndex equals
                // ParameterSets.Length.
                paramSetIndex++;
                if (paramSetIndex < ParameterSets.Length)
                    SendParameterSet();
                else
                    UI_Context.Send(delegate (object state) { RaiseShouldClose(); }, null);
            }
        }

        /// <summary>
        /// Writes Progress directly without going through UI_Context, so it only updates the UI
        /// correctly when called on the UI thread.
        /// </summary>
        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Progress = e.ProgressPercentage;
        }

        /// <summary>
        /// Shows the error message if there is one; otherwise asks the view to close.
        /// </summary>
        private void OnOperationCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MainInstruction = Resources.Error;
                SupplementalInstruction = e.Error.Message;
            }
            else
            {
                RaiseShouldClose();
            }
        }

        /// <summary>
        /// The event is raised with null EventArgs and does nothing when there are no subscribers.
        /// </summary>
        private void RaiseShouldClose()
        {
            if (ShouldClose != null)
            {
                ShouldClose(this, null);
            }
        }

        /// <summary>
        /// Receiving counterpart of SendParametersAsync, with the same reset, culture copy and
        /// worker start.
        /// </summary>
        public void ReceiveParametersAsync()
        {
            UI_Context = SynchronizationContext.Current;
            Title = Resources.RetrievingSettings;
            MainInstruction = Resources.PleaseWait;
            SupplementalInstruction = Resources.RetrievingSettings;
            Progress = 0;
            ForeColor_cl = Color.Green;
            Thread m_thread;
            m_thread = new Thread(new ThreadStart(ReceiveParametersWorker));
            m_thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            m_thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            m_thread.Start();
        }

        private void ReceiveParametersWorker()
        {
            paramSetIndex = 0;
            ReceiveParameterSet();
        }

        private void ReceiveParameterSet()
        {
            ParameterSets[paramSetIndex].ReceiveCompleted += OnParamSetReceiveCompleted;
            ParameterSets[paramSetIndex].ReceiveProgressChanged += OnParamSetReceiveProgressChanged;
            // Unlike SendAsync, ReceiveAsync is given the captured UI context.
            ParameterSets[paramSetIndex].ReceiveAsync(UI_Context);
        }
        public void OnParamSetReceiveProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Same scaling as the send path: each set's 0–100 % maps into its 100 / Length slice.
            double step = 100d / ParameterSets.Length;
            double progress = step * paramSetIndex;
            progress += (step / 100) * e.ProgressPercentage;

            UI_Context.Send(delegate (object state) { Progress = Convert.ToInt32(progress); }, null);
        }
        /// <summary>
        /// Same flow as OnParamSetSendCompleted, but errors use ErrorReadingValue and success
        /// starts ReceiveParameterSet.
        /// </summary>
        protected void OnParamSetReceiveCompleted(object sender, SendOrReceiveCompletedEventArgs e)
        {
            // remove our event handler cause we don't want to be called again by this paramSet
            (sender as ParameterSet).ReceiveCompleted -= OnParamSetReceiveCompleted;
            (sender as ParameterSet).ReceiveProgressChanged -= OnParamSetReceiveProgressChanged;

            if (e.Error != null)
            {
                UI_Context.Send(delegate (object state) { MainInstruction = Resources.Error; }, null);

                string mess = e.ParameterName;
                mess += ": ";
                mess += e.Error.Message;
                UI_Context.Send(delegate (object state) { SupplementalInstruction = string.Format(Resources.ErrorReadingValue, mess); }, null);

                UI_Context.Send(delegate (object state) { ForeColor_cl = Color.Red; }, null);
            }
            else
            {
                UI_Context.Send(delegate (object state) { ForeColor_cl = Color.Green; }, null);
                paramSetIndex++;
                if (paramSetIndex < ParameterSets.Length)
                    ReceiveParameterSet();
                else
                    UI_Context.Send(delegate (object state) { RaiseShouldClose(); }, null);
            }
        }
    }
}
