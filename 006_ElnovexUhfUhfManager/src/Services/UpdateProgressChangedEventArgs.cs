namespace Elnovex.Uhf.UhfManager.Services
{
    using System.ComponentModel;

    /// <summary>
    /// Provides data for the ProgressChanged event when updating a firmware.
    /// </summary>
    public class UpdateProgressChangedEventArgs : ProgressChangedEventArgs
    {
        /// <summary>
        /// Message carries the text for the current step next to the percentage from the base
        /// class.
        /// </summary>
        public UpdateProgressChangedEventArgs(string message, int progressPercentage, object userState)
            : base(progressPercentage, userState)
        {
            this.Message = message;
        }

        public string Message
        {
            get;
            set;
        }
    }
}
