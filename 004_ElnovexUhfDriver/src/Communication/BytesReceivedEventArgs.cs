/*
 * Carries one chunk of received bytes together with the error and cancelled state of the
 * asynchronous receive that produced it, using the standard completed-event argument base.
 */
namespace Elnovex.Uhf.Driver.Communication
{
    using System;
    using System.ComponentModel;

    internal class BytesReceivedEventArgs : AsyncCompletedEventArgs
    {
        public BytesReceivedEventArgs(Exception error, bool cancelled, object userState, byte[] data)
            : base(error, cancelled, userState)
        {
            this.data = data;
        }

        private byte[] data;

        public byte[] Data
        {
            get
            {
                // Reading Data rethrows the stored outcome first: a non-null error comes out
                // wrapped in TargetInvocationException, and a cancelled receive comes out as
                // InvalidOperationException.
                this.RaiseExceptionIfNecessary();
                return data;
            }
            private set
            {
                this.data = value;
            }
        }
    }
}
