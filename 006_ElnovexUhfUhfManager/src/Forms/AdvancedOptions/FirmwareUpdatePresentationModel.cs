using System.ComponentModel;
using System.Threading;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Services;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    /// <summary>
    /// Presentation model of the firmware update: the file to send, the progress of the update and
    /// its message, which ends as the outcome (success, cancelled or the error).
    /// </summary>
    public class FirmwareUpdatePresentationModel : INotifyPropertyChanged
    {
        private readonly IFirmwareUpdateService firmwareUpdateService;
        /// <summary>
        /// Captured when an update of this model starts and cleared when it ends; the service
        /// reports on its own thread.
        /// </summary>
        private SynchronizationContext UI_Context;

        public FirmwareUpdatePresentationModel(IFirmwareUpdateService firmwareUpdateService)
        {
            this.firmwareUpdateService = firmwareUpdateService;
            firmwareUpdateService.ProgressChanged += OnProgressChanged;
            firmwareUpdateService.UpdateCompleted += OnUpdateCompleted;
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        public virtual string FilePath { get; set; }

        public virtual int Progress { get; set; }

        public virtual string Message { get; set; }

        /// <summary>
        /// Must be called on the UI thread. The service is shared, so this model handles its events
        /// only while its own update runs.
        /// </summary>
        public void Update()
        {
            UI_Context = SynchronizationContext.Current;
            Progress = 0;
            Message = "";
            firmwareUpdateService.UpdateAsync(FilePath);
        }

        public void Cancel()
        {
            firmwareUpdateService.UpdateAsyncCancel();
        }

        private void OnProgressChanged(object sender, UpdateProgressChangedEventArgs e)
        {
            var context = UI_Context;
            if (context == null)
                return;
            context.Send(state => { Progress = e.ProgressPercentage; Message = e.Message; }, null);
        }

        /// <summary>
        /// The service's progress stops below 100 before flashing, so success fills the bar.
        /// </summary>
        private void OnUpdateCompleted(object sender, AsyncCompletedEventArgs e)
        {
            var context = UI_Context;
            if (context == null)
                return;
            UI_Context = null;
            context.Send(state =>
            {
                if (e.Error == null && !e.Cancelled)
                    Progress = 100;
                Message = e.Error != null ? e.Error.Message : e.Cancelled ? Resources.Cancelled : Resources.FwUpdateSucceeded;
            }, null);
        }
    }
}
