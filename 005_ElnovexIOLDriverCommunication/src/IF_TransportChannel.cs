using System.Net.Sockets;
using System.Timers;
using System;
using System.ComponentModel;

namespace Elnovex.IOL_Driver.Communication
{
    /// <summary>
    /// Owners dispose the channel, which should also end any listening started by Open.
    /// </summary>
    internal interface IF_TransportChannel : IDisposable
    { 
        /// <summary>
        /// This event is fired each time a message is received.
        /// </summary>
        event EventHandler<EArg_BytesReceived> Transport_BytesReceived_event;

        /// <summary>
        /// This event is fires whenever the channel is closed
        /// </summary>
        event EventHandler<AsyncCompletedEventArgs> Transport_Disconnected_event;


        /// <summary>
        /// Sends bytes over this channel.
        /// </summary>
        void Send(byte[] data);

        /// <summary>
        /// Opens the channel to start listing for incoming messages and sending
        /// messages.
        /// </summary>
        void Open();

        /// <summary>
        /// Closes, terminating any listens on this channel.
        /// </summary>
        void Close();

        /// <summary>
        /// Reports whether Open has run without a later Close or disconnect.
        /// </summary>
        bool IsOpened();
   }


}
