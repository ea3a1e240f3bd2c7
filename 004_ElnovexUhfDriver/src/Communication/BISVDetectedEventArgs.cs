using System;
using System.ComponentModel;

namespace Elnovex.Uhf.Driver.Communication
{
    //********************* Class for using in BIS-V detected event  *******************************
    internal class BISVDetectedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Received bytes carried with the detection event.
        /// </summary>
        byte[] data;

        /// <summary>
        /// Error and cancellation are passed to the base class so that reading Data rethrows them.
        /// </summary>
        public BISVDetectedEventArgs(Exception error, bool cancelled, object userState, byte[] data)
            : base(error, cancelled, userState)
        {
            this.data = data;
        }

        public byte[] Data
        {
            get
            {
                // Raise an exception if the operation failed or 
                // was canceled.
                RaiseExceptionIfNecessary();

                // If the operation was successful, return the 
                // property value.
                return data;
            }
            // The private setter is never called here. The value is fixed by the constructor.
            private set { data = value; }
        }
    }
}
