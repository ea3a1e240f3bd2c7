/*
 * Carries bytes to and from a reader over a TCP socket and tells listeners when the link is lost.
 * Open connects and arms an asynchronous receive loop: OnDataReceived copies each chunk out of the
 * shared buffer, traces it as hex, hands it on through RaiseBytesReceived and re-arms itself. Open
 * also starts a background thread that polls the connection and, for some protocol types, pings
 * the reader. That thread raises the disconnected event when it stops. SkipCycles is the
 * lock-guarded flag that CloseThreads and Dispose use to stop that thread.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using Elnovex.Uhf.Driver.Parameters.Normal;

namespace Elnovex.Uhf.Driver.Communication
{
    internal class SocketTransportChannel : TransportChannel
    {
        /// <summary>
        /// 128 KiB buffer reused by every BeginReceive. Each chunk is copied out before it is
        /// raised, so the next receive may overwrite it.
        /// </summary>
        private const int RECEIVE_BUFFER_SIZE = 128 * 1024;
        private Socket Socket_obj;
        private IPEndPoint Endpoint_obj;
        private byte[] ReceiveBuffer_ar = new byte[RECEIVE_BUFFER_SIZE];
        private bool Disposed;
        private bool _skipCycles;
        public bool SkipCycles { 
            get{
                lock (Lock_SkipCycles)
                {
                    return _skipCycles;
                }
            }
            set
            {
                lock (Lock_SkipCycles)
                {
                    _skipCycles = value;
                }
            }
        }
        /// <summary>
        /// Guards _skipCycles, which is written by the closing thread and read by the detection
        /// thread.
        /// </summary>
        private object Lock_SkipCycles = new object();
        private Thread ConnectDetect_Thread_obj;

        public SocketTransportChannel(Socket socket, IPEndPoint endPoint)
        {
            Socket_obj = socket;
            Endpoint_obj = endPoint;
        }

        ~SocketTransportChannel()
        {
            // A finalizer run still stops the detection thread, but leaves the socket itself
            // unclosed.
            Dispose(false);
        }

        public override void Send(byte[] data)
        {
            int lastbyte = 0;
            // Socket.Send may accept fewer bytes than offered, so the loop resends from the first
            // unsent byte until the whole array has gone.
            while (lastbyte < data.Length)
            {
                lastbyte += Socket_obj.Send(data, lastbyte, data.Length - lastbyte, SocketFlags.None);
            }
            string str = "sent data length:" + data.Length + " |";
            for (int i = 0; i < data.Length; i++)
            {
                byte b = data[i];
                str += "0x";
                str += b.ToString("X", CultureInfo.InvariantCulture).PadLeft(2, '0');
                str += ", ";
                // Puts a "|" after every eighth byte. For example, 10 bytes trace as "0x01, …
                // 0x08, |0x09, 0x0A, ".
                if ((i % 8) == 7)
                {
                    str += "|";
                }
            }
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "SocketTransportChannel", "Send", str);
        }

        /// <summary>
        /// Callback function called when data received on the socket
        /// </summary>
        /// <param name="asyncResult"></param>
        private void OnDataReceived(IAsyncResult asyncResult)
        {
            if (Socket_obj.Connected)
            {
               
                string str = "";
                try
                {
                    int cnt_obj = Socket_obj.EndReceive(asyncResult);

                    // Check to see if the number of bytes received is 0 (no data received)
                    // If the count is zero you can assume that the connection has been closed.
                    if (cnt_obj == 0)
                    {
                        return;
                    }

                    // Copies only the received count out of the shared buffer. Listeners get a
                    // private array, and the next BeginReceive can safely reuse ReceiveBuffer_ar.
                    byte[] buffer_ar = new byte[cnt_obj];
                    Array.Copy(ReceiveBuffer_ar, buffer_ar, cnt_obj);

                    str = "rec count: ";
                    str += buffer_ar.Length.ToString("D", CultureInfo.InvariantCulture);
                    str += ", data: |";
                    int cnt_index = 0;
                    foreach (byte Buffer_obj in buffer_ar)
                    {
                        str += "0x";
                        str += Buffer_obj.ToString("X", CultureInfo.InvariantCulture).PadLeft(2, '0');
                        str += ", ";
                        if ((cnt_index % 8) == 7)
                        {
                            str += "|";
                        }
                        cnt_index += 1;
                    }
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "SocketTransportChannel", "OnDataReceived", str);
                    RaiseBytesReceived(null, buffer_ar);
                }
                catch (Exception ex)
                {
                    str = "catch exception: ";
                    str += ex.Message;
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "SocketTransportChannel", "OnDataReceived", str);
                    // On failure, listeners get the exception and a null payload in place of data.
                    // The receive is still re-armed below.
                    RaiseBytesReceived(ex, null);
                }

                // As soon as the data event is processed, the code should set 
                // up the callback again for the next available data
                try
                {
                    Socket_obj.BeginReceive(ReceiveBuffer_ar, 0, RECEIVE_BUFFER_SIZE, 0,
                        new AsyncCallback(OnDataReceived), Socket_obj);
                }
                catch (Exception ex)
                {
                    str = "catch exception: ";
                    str += ex.Message;
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "SocketTransportChannel", "OnDataReceived", str);
                }
            }
            else
            {
                Tracer.TraceMessDateTime(TraceEventType.Warning, "SocketTransportChannel", "OnDataReceived", "socket not connected!");
            }
        }

        /// <summary>
        /// Connects to the reader / opens the channel.
        /// </summary>
        public override void Open()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "SocketTransportChannel", "Open");
            // Does nothing on an already connected socket, so a repeated Open neither reconnects
            // nor starts a second receive loop.
            if (!Socket_obj.Connected)
            {
                string tmp_str = "socket connect to: ";
                tmp_str += Endpoint_obj.ToString();
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "SocketTransportChannel", "Open", tmp_str);
                Socket_obj.Connect(Endpoint_obj);
                // The receive loop is armed before ShakeHands runs, so any bytes that arrive
                // during the handshake are delivered through OnDataReceived.
                Socket_obj.BeginReceive(ReceiveBuffer_ar, 0, RECEIVE_BUFFER_SIZE, 0,
                        new AsyncCallback(OnDataReceived), Socket_obj);
                ShakeHands();

                if ((ConnectDetect_Thread_obj == null) || !ConnectDetect_Thread_obj.IsAlive)
                {
                    // Cleared first, because a flag still set by an earlier CloseThreads would end
                    // the new thread at its first wait.
                    SkipCycles = false;
                    ConnectDetect_Thread_obj = new Thread(Detect_Disconnection);
                    ConnectDetect_Thread_obj.Start();
                }
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "SocketTransportChannel", "Open");
        }

        public override void Close()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "SocketTransportChannel", "Close");
            
            if (Socket_obj.Connected)
            {
                string tmp_str = "close socket: ";
                tmp_str += Endpoint_obj.ToString();
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "SocketTransportChannel", "Open", tmp_str);
                // Disconnect(false) marks the socket as not reusable. The detection thread then
                // sees Connected as false on its next pass, ends and raises the disconnected
                // event.
                Socket_obj.Shutdown(SocketShutdown.Both);
                Socket_obj.Disconnect(false);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "SocketTransportChannel", "Close");
        }

        public override void Dispose()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "SocketTransportChannel", "Dispose");
            Dispose(true);
            GC.SuppressFinalize(this);
            Tracer.TraceMessDateTime(TraceEventType.Start, "SocketTransportChannel", "Dispose");
        }

        private void Dispose(bool disposing)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "SocketTransportChannel", "Dispose2");

            if (!this.Disposed)
            {
                // Stops the detection thread before the socket is closed, so the thread's
                // connection check does not run against a closed socket.
                CloseThreads();
                if (disposing)
                {
                    if (Socket_obj != null)
                    {
                        this.Socket_obj.Close();
                    }
                }
                // waitHandle is not declared in this class. It is closed whether or not disposing
                // is true.
                if (waitHandle != null)
                {
                    waitHandle.Close();
                }
                Disposed = true;
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "SocketTransportChannel", "Dispose2");
        }

        /// <summary>
        /// Can Run a Thread: Detect if UHF Reader or ETH Port unplugged (Tx DATA of ETH to transmit unkmore)
        /// </summary>
        private void Detect_Disconnection()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "SocketTransportChannel", "Detect_Disconnection");
            bool loop = true;
            Ping pingSender = new Ping();
            do
            {
                // A cancelled wait ends the loop; the connection check below is then skipped so it
                // cannot keep the loop running.
                if (!WaitForSkipCycles(500))
                {
                    loop = false;
                }
                if (loop && this.Socket_obj != null && this.Socket_obj.Connected)
                {
                    // after disconnect the attribute "connected" is still true on ETH
                    // we must detect the disconnection by demanding a transaction.
                    loop = this.Socket_obj.Connected;
                    // For other protocol types, the Connected flag alone decides whether the loop
                    // goes on.
                    if (loop && (Controller.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007 
                        || Controller.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
                        )
                    {
                        Thread.Sleep(1800);
                        // The Ping reply detects a reader or cable that has gone silent while
                        // Connected is still true. Any status other than Success ends the loop.
                        PingReply reply = pingSender.Send(this.Endpoint_obj.Address, 200);
                        if (reply.Status != IPStatus.Success)
                        {
                            loop = false;
                        }
                    }
                }
                else
                {
                    loop = false;
                }
                
            } while (loop);
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "SocketTransportChannel",
                "Detect_Disconnection", "connected: " + loop.ToString());
            // Raised however the loop ended, including a stop requested through CloseThreads.
            Raise_Disconnected();
            Tracer.TraceMessDateTime(TraceEventType.Stop, "SocketTransportChannel", "Detect_Disconnection");
        }
        /// <summary>
        /// Waits for a defined time with period = 1 ms
        /// </summary>
        /// <param name="time_ms">Time in ms to sleep</param>
        /// <returns>true if wait time is ok, false if wait cycle was canceled by SkipCycles</returns>
        private bool WaitForSkipCycles(int time_ms)
        {
            bool ok = false;
            // Polls the flag once per Sleep(1), so cancellation is seen within about one sleep
            // period. Because each sleep can last longer than 1 ms, the whole wait can exceed
            // time_ms.
            for (int i = 0; i < time_ms; i++)
            {
                if (SkipCycles)
                {
                    return ok;
                }
                Thread.Sleep(1);
            }
            ok = true;
            return ok;
        }
        /// <summary>
        /// Close all threads if exists
        /// </summary>
        public void CloseThreads()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "SocketTransportChannel", "CloseThreads");
            // Setting the flag only cancels a WaitForSkipCycles in progress. It does not interrupt
            // a running Sleep(1800) or Ping in the detection thread.
            SkipCycles = true;
            if (ConnectDetect_Thread_obj != null && ConnectDetect_Thread_obj.IsAlive)
            {
                ConnectDetect_Thread_obj.Join(new TimeSpan(1000));
            }

            int i = 0;
            if (ConnectDetect_Thread_obj != null)
            {
                // Polls up to 100 times at 100 ms, about 10 s in all. This outlasts one
                // sleep-and-ping pass of the detection thread before Abort is used.
                while (ConnectDetect_Thread_obj.IsAlive && (i < 100))
                {
                    System.Threading.Thread.Sleep(100);
                    i++;
                }
                Tracer.TraceMessDateTime(TraceEventType.Information, "SocketTransportChannel",
                    "CloseThreads", "attempt count: " + i.ToString());

                if (ConnectDetect_Thread_obj.IsAlive)
                {
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "SocketTransportChannel",
                        "CloseThreads", "Abort thread!");
                    ConnectDetect_Thread_obj.Abort();
                }
                // Cleared, so a later Open starts a fresh detection thread.
                ConnectDetect_Thread_obj = null;
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "SocketTransportChannel", "CloseThreads");
        }
    }
}
