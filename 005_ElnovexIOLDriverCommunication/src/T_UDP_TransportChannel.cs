/*
 * Carries datagrams over UDP, using one socket to send to a fixed endpoint and a UdpClient bound
 * to a local port to receive. Open recreates the sockets as needed, starts a background listener
 * thread and connects the sender. The listener loops until SkipCycles is set and hands each
 * received datagram to Transport_BytesReceived_event. On a receive timeout it pings the sender
 * address, and a failed ping closes both sockets, ends the loop and raises
 * Transport_Disconnected_event. CloseThreads, Close and Dispose stop the loop through SkipCycles
 * and wait for the thread, and IsOpen and SkipCycles each have their own lock because both threads
 * read and write them.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.ComponentModel;
using System.Net.NetworkInformation;

namespace Elnovex.IOL_Driver.Communication
{
    class T_UDP_TransportChannel : IF_TransportChannel, IDisposable
    {
        #region CONSTS
        const string CL_Name_str = "T_UDP_TransportChannel";
        const int ThreadClosing_Wait_MS = 10000;
        /// <summary>
        /// Only the first allocation has this size; each Receive call replaces RecBuffer with the
        /// array it returns.
        /// </summary>
        const int RECEIVE_BUFFER_SIZE = 0x00020000; // 128 kB
        /// <summary>
        /// Used only by CheckConnection to test whether the sender address answers.
        /// </summary>
        private Ping Ping_obj = new Ping();
        // time to delay UDP listener for potential changes in settings
        const int DELAY_LISTENER_MS = 10;
        // time for the UDP connection timeout (ms)
        const int REC_TIMEOUT_LISTENER_MS = 1000;
        #endregion

        #region Properties
        private Socket Sender_obj;
        private UdpClient Listener_obj;
        private IPEndPoint Endpoint_Sender;
        private IPEndPoint Endpoint_Listener;
        private int Listener_Port;
        private byte[] RecBuffer = new byte[RECEIVE_BUFFER_SIZE];

        private bool Disposed;
        /// <summary>
        /// When true, the listener loop stops. Open clears it before starting a new thread, and
        /// CloseThreads and a failed ping set it.
        /// </summary>
        private bool _skipCycles;
        internal bool SkipCycles
        {
            get
            {
                lock (Lock_SkipCycles)
                {
                    return this._skipCycles;
                }
            }
            set
            {
                lock (Lock_SkipCycles)
                {
                    this._skipCycles = value;
                }
            }
        }
        private Object Lock_SkipCycles = new Object();
        /// <summary>
        /// The listener reads only while this is true. Open sets it last, after the sender is
        /// connected.
        /// </summary>
        private bool _isOpen;
        internal bool IsOpen
        {
            get
            {
                lock (Lock_IsOpen)
                {
                    return this._isOpen;
                }
            }
            set
            {
                lock (Lock_IsOpen)
                {
                    this._isOpen = value;
                }
            }
        }
        private Object Lock_IsOpen = new Object();

        private Thread UDP_Listener_Thread_obj;
        #endregion

        #region Ctor & Destructor
        /// <summary>
        /// Ctor of the class
        /// </summary>
        /// <param name="sender_endPoint"></param>
        /// <param name="listener_endpoint"></param>
        internal T_UDP_TransportChannel(IPEndPoint sender_endPoint, IPEndPoint listener_endpoint)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, CL_Name_str, "");

            // Both sockets are created here, but nothing is sent or received until Open starts the
            // listener and connects the sender.
            Sender_obj = new Socket(sender_endPoint.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            Endpoint_Sender = sender_endPoint;

            // Binds the port of listener_endpoint, and received datagrams may come from any remote
            // address.
            Listener_obj = new UdpClient(listener_endpoint.Port);
            Listener_obj.Client.ReceiveTimeout = REC_TIMEOUT_LISTENER_MS;
            Endpoint_Listener = listener_endpoint;
            Listener_Port = listener_endpoint.Port;

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, CL_Name_str, "");
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~T_UDP_TransportChannel()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "~T_UDP_TransportChannel", "");

            // Passing false stops the listener thread but leaves the socket objects alone, because
            // the finalizer must not touch other managed objects.
            Dispose(false);

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "~T_UDP_TransportChannel", "");
        }

        /// <summary>
        /// Dispose by GC
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Dispose2", "");

            // The Disposed flag makes repeated calls harmless. Dispose() already calls
            // CloseThreads before this, so the second call returns early because SkipCycles is
            // already set.
            if(Disposed == false)
            {
                CloseThreads();

                if (disposing == true)
                {
                    if(Sender_obj != null)
                    {
                        Sender_obj.Dispose();
                        Sender_obj = null;
                    }

                    if (Listener_obj != null)
                    {
                        Listener_obj.Close();
                        Listener_obj = null;
                    }

                    GC.Collect();
                }

                Disposed = true;
            }
        
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Dispose2", "");
        }
        #endregion

        #region Events
        /// <summary>
        /// Event, will be raised if message is received
        /// </summary>
        public event EventHandler<EArg_BytesReceived> Transport_BytesReceived_event;

        /// <summary>
        /// Event will be raised if port is disconnected
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> Transport_Disconnected_event;
        #endregion

        #region Methods
        /// <summary>
        /// Pings the sender address with a 200 ms timeout, and a PingException counts as no reply.
        /// On failure it raises the disconnected event carrying winEx, closes both sockets, clears
        /// IsOpen and sets SkipCycles so the listener loop ends, then returns false. winEx is null
        /// for the startup check.
        /// </summary>
        private bool CheckConnection(Win32Exception winEx)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "CheckConnection", "");
            bool isConn = false;
            PingReply reply = null;
            try
            {
                reply = Ping_obj.Send(Endpoint_Sender.Address, 200);
            }
            catch (PingException)
            {
                reply = null;
            }
            if (reply != null && reply.Status == IPStatus.Success)
            {
                isConn = true;
            }
            else
            {
                isConn = false;
                // event to upper layer
                Transport_Disconnected_event?.Invoke(this, new AsyncCompletedEventArgs(winEx, false, null));
                Sender_obj.Close();
                Listener_obj.Close();
                this.IsOpen = false;
                this.SkipCycles = true;
                T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "CheckConnection", "", winEx != null ? winEx.Message : "");
            }

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "CheckConnection", "");
            return isConn;
        }

        /// <summary>
        /// receive UDP message
        /// </summary>
        private void UDP_Listener()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "UDP_Listener", "");

            // check connection first
            if (CheckConnection(null) == false)
            {
                return;
            }

            Console.WriteLine("\tListener has started!");

            while (this.SkipCycles == false)
            {
                // While IsOpen is false the loop only sleeps, so nothing is read before Open has
                // connected the sender.
                if(IsOpen == true)
                {
                    try
                    {
                        // start receiving UDP messages
                        RecBuffer = Listener_obj.Receive(ref Endpoint_Listener);
                        // Empty datagrams and datagrams whose first byte is zero are dropped
                        // without any event.
                        if(RecBuffer != null && RecBuffer.Length != 0 && RecBuffer[0] > 0)
                        {
                            T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "UDP_Listener", "", "<- data: | 0x" + BitConverter.ToString(RecBuffer).Replace("-", " 0x"));
                            RaiseBytesReceived(null, RecBuffer);
                        }
                    }
                    catch (Exception ex)
                    {
                        // SocketException derives from Win32Exception, and a receive timeout
                        // arrives as one whose ErrorCode is SocketError.TimedOut. Only that case
                        // leads to the reachability check.
                        Win32Exception win32Ex = ex as Win32Exception;
                        if((win32Ex != null) && ((int)SocketError.TimedOut == win32Ex.ErrorCode))
                        {
                            if (CheckConnection(win32Ex) == false)
                            {
                                return;
                            }                            
                        }
                        else
                        {
                            // Any other exception is passed on together with the last buffer
                            // received, so subscribers may get stale data alongside the error.
                            RaiseBytesReceived(ex, RecBuffer);
                        }   
                    }
                }
                Thread.Sleep(DELAY_LISTENER_MS);
            }

            // event to upper layer
            Transport_Disconnected_event?.Invoke(this, new AsyncCompletedEventArgs(null, false, null));

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "UDP_Listener", "");
        }
        #endregion

        #region IF_TransportChannel Methods
        /// <summary>
        /// select the event which is raised if the message is received
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="data"></param>
        protected void RaiseBytesReceived(Exception ex, byte[] data)
        {
            // After disposal no event is raised, even for data already received.
            if (Disposed == true)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "RaiseBytesReceived", "", "UDP Transport Channel is closed!");
                return;
            }

            // A null buffer only traces the exception, if there is one, and raises nothing.
            if (data == null)
            {
                if (ex != null)
                {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "RaiseBytesReceived", "", ex.Message);
                }
                
                return;
            }

            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "RaiseBytesReceived", "");

            // The warning text is also traced when data is present but no handler is subscribed.
            if ((Transport_BytesReceived_event != null) && (data.Length > 0))
            {
                Transport_BytesReceived_event(this, new EArg_BytesReceived(ex, false, null, data));
            }
            else
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "RaiseBytesReceived", "", "zero length data");
            }           

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "RaiseBytesReceived", "");
        }

        /// <summary>
        /// close the thread gracefully
        /// </summary>
        public void CloseThreads()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "CloseThreads", "");

            // A second or later call returns at once. A failed ping has already set SkipCycles, so
            // in that case the thread reference is also kept until Open replaces it.
            if (SkipCycles == true)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "CloseThreads", "", "cycles already skipped");
                return;
            }

            // skip all other thread cycles
            SkipCycles = true;
            T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "CloseThreads", "", "close thread gracefully");

            // The thread notices SkipCycles only after its current Receive returns or times out.
            if ((UDP_Listener_Thread_obj != null) && (UDP_Listener_Thread_obj.IsAlive))
            {
                UDP_Listener_Thread_obj.Join(new TimeSpan(ThreadClosing_Wait_MS));
                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "CloseThreads", "", "thread joined");
            }

            // check if listener thread is closed gracefully
            int attempts = 0;
            if(UDP_Listener_Thread_obj != null)
            {
                // Polls up to 100 times at 100 ms, roughly ten seconds, before the thread is
                // aborted.
                while((UDP_Listener_Thread_obj.IsAlive) && (attempts < 100))
                {
                    Thread.Sleep(100);
                    attempts = attempts + 1;
                }

                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "CloseThreads", "", "attempt count: " + attempts.ToString());

                if (UDP_Listener_Thread_obj.IsAlive == true)
                {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "CloseThreads", "", "Abort thread!");
                    UDP_Listener_Thread_obj.Abort();
                }

                UDP_Listener_Thread_obj = null;
            }

            DateTime dtNow = DateTime.Now;
            DateTime dtFuture = DateTime.Now;
            long ticksDurance = dtFuture.Ticks - dtNow.Ticks;
            ticksDurance /= TimeSpan.TicksPerMillisecond;
            Console.WriteLine(@"	Listener has been closed after: " + ticksDurance.ToString() + "[ms]");

            UDP_Listener_Thread_obj = null;

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "CloseThreads", "");
        }

        /// <summary>
        /// Disposing of the class
        /// </summary>
        public void Dispose()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Dispose1", "");

            // CloseThreads runs first so the listener has stopped before Dispose(true) closes the
            // sockets it reads from.
            CloseThreads();
            Dispose(true);
            GC.SuppressFinalize(this);

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Dispose1", "");
        }

        /// <summary>
        /// open transport channel
        /// </summary>
        public void Open()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Open", "");

            bool isOpen = false;
            // A Thread object cannot be started twice, so any existing one is aborted and replaced
            // with a fresh thread.
            if (UDP_Listener_Thread_obj == null)
            {
                UDP_Listener_Thread_obj = new Thread(new ThreadStart(UDP_Listener));
            }
            else
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Open", "", "UDP Listener thread is alive!");
                UDP_Listener_Thread_obj.Abort();
                UDP_Listener_Thread_obj = new Thread(new ThreadStart(UDP_Listener));
            }

            // The sender is always replaced, so a socket closed by Close or CheckConnection is
            // never reused. If Sender_obj is null, as after Dispose, nothing is created and IsOpen
            // stays false.
            if (Sender_obj != null)
            {
                Sender_obj.Close();
                Sender_obj = new Socket(Endpoint_Sender.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            }

            // The listener is rebuilt only when its Client is null, and is not rebuilt at all when
            // Listener_obj itself is null.
            if (Listener_obj != null && Listener_obj.Client == null)
            {
                Listener_obj = new UdpClient(Listener_Port);
                Listener_obj.Client.ReceiveTimeout = REC_TIMEOUT_LISTENER_MS;
            }

            if (UDP_Listener_Thread_obj != null)
            {
                // Cleared before Start so that the new thread enters its loop instead of leaving
                // at once.
                SkipCycles = false;
                UDP_Listener_Thread_obj.Start();
            }

            if (Sender_obj != null)
            {
                // Connect fixes the default destination, so Send can call Socket.Send without an
                // address.
                Sender_obj.Connect(Endpoint_Sender);
                isOpen = true;
                Console.WriteLine(@"	Sender is opened!");
            }

            // Set only after the thread has started, so the running listener idles until this
            // point.
            this.IsOpen = isOpen;

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Open", "");
        }

        /// <summary>
        /// check if the channel is opened
        /// </summary>
        /// <returns>true - if open; false - if not</returns>
        public bool IsOpened()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "IsOpened", "");
            bool result = false;

            result = IsOpen;

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "IsOpened", "");
            return result;
        }

        /// <summary>
        /// close the channel
        /// </summary>
        public void Close()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Close", "");

            // Stops the listener thread and closes the sender but leaves the listening UdpClient
            // open, so a later Open reuses it.
            CloseThreads();
            IsOpen = false;

            Sender_obj.Close();

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Close", "");
        }

        /// <summary>
        /// sending API for this channel
        /// </summary>
        /// <param name="data">bytes to send</param>
        public void Send(byte[] data)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Send", "");

            //send the data
            if (data == null || data.Length == 0)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Send", "", "NO DATA!");
                return;
            }

            Sender_obj.Send(data);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "Send", "", "data: | 0x" + BitConverter.ToString(data).Replace("-", " 0x"));

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Send", "");
        }
        #endregion
    }
}
