/*
 * Carries the byte array from a completed read or write, along with any error or cancellation, to
 * completion event handlers.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    #region ReadWriteCompletedEventArgs

    public class ReadWriteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private byte[] content;
        public ReadWriteCompletedEventArgs(byte[] content, Exception error, bool cancelled, object userState) :
            base(error, cancelled, userState)
        {
            Content = content;
        }

        /// <summary>
        /// Marks the operation as not cancelled and with no user state.
        /// </summary>
        public ReadWriteCompletedEventArgs(byte[] content, Exception error) : this(content, error, false, null)
        {
        }

        public byte[] Content
        {
            get
            {
                // Throws if the operation failed or was cancelled, so the bytes are only returned
                // after a successful operation.
                RaiseExceptionIfNecessary();
                return content;
            }
            private set { content = value; }
        }
    }

    #endregion

}
