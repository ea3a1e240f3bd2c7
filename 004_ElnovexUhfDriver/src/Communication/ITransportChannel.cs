/*
 * Declares a disposable byte transport that is opened, sent through and closed, and that raises
 * BytesReceived, Proto_007_Detected and Disconnected events.
 */
using System;
using System.ComponentModel;

namespace Elnovex.Uhf.Driver.Communication
{
    internal interface ITransportChannel : IDisposable
    {
        event EventHandler<BytesReceivedEventArgs> BytesReceived;
        event EventHandler<Proto_007_Detected_EventArgs> Proto_007_Detected;
        event EventHandler<AsyncCompletedEventArgs> Disconnected;
        void Send(byte[] data);
        void Open();
        void Close();
    }
}
