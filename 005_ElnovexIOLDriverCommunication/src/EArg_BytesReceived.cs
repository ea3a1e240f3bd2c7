using System;
using System.ComponentModel;


namespace Elnovex.IOL_Driver.Communication
{
    internal class EArg_BytesReceived : AsyncCompletedEventArgs
    {
        private byte[] data;

        /// <summary>
        /// The byte array is stored as passed, not copied; later changes by the sender show through
        /// Data.
        /// </summary>
        public EArg_BytesReceived(Exception error, bool cancelled, object userState, byte[] data)
            : base(error, cancelled, userState)
        {
            this.data = data;
        }

        public byte[] Data
        {
            get
            {
                // Raise a .NET exception if an asynchronous operation error was reported.
                RaiseExceptionIfNecessary();

                // If the operation was successful, return the property value.
                return data;
            }
            private set
            {
                data = value;
            }
        }
    }
}
