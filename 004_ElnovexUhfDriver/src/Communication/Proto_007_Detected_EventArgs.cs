/*
 * Event data for the transport's 007 protocol detection, adding the received bytes to the usual
 * async completion fields. Reading Data first calls RaiseExceptionIfNecessary, so it throws when
 * the event carries an error or was cancelled.
 */
using System;
using System.ComponentModel;
using Elnovex.Uhf.Driver.Parameters;

namespace Elnovex.Uhf.Driver.Communication
{
    internal class Proto_007_Detected_EventArgs : AsyncCompletedEventArgs
    {
        public Proto_007_Detected_EventArgs(Exception error, bool cancelled,
          object userState, byte[] data) : base(error, cancelled, userState)
        {
            this.data = data;
        }

        private byte[] data;

        public byte[] Data
        {
            get
            {
                RaiseExceptionIfNecessary();
                return this.data;
            }
            private set
            {
                this.data = value;
            }
        }
    }
}
