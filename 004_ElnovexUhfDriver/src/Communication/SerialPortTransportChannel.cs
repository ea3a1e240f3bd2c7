/*
 * Carries bytes over a serial port for the transport layer. Incoming data arrives on the port's
 * DataReceived event, is read completely into one array and is passed on through
 * RaiseBytesReceived together with any read error, while Send writes straight to the port. Open
 * starts a background thread that polls IsOpen every half second and raises the disconnected event
 * once the port closes. CloseThreads stops that thread through the SkipCycles flag, and both
 * Dispose paths call it before the event handler is detached and the port closed.
 */
namespace Elnovex.Uhf.Driver.Communication
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO.Ports;
    using System.Threading;

    internal class SerialPortTransportChannel : TransportChannel
    {
        private SerialPort Port_obj;
        private bool disposed = false;
        /// <summary>
        /// Guards _skipCycles, which the polling thread reads while Close or Dispose sets it from
        /// another thread.
        /// </summary>
        private object Lock_SkipCycles = new object();
        private Boolean _skipCycles;
        /// <summary>
        /// Set by Open and set back to null by CloseThreads once the thread has ended or been
        /// aborted.
        /// </summary>
        private Thread ConnectDetect_Thread_obj;


        /// <summary>
        /// Using this the com-port cycle can be skiped. This is need for fast close of com-port.
        /// </summary>
        public Boolean SkipCycles
        {
            get
            {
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
        /// Destructor
        /// </summary>
        ~SerialPortTransportChannel()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "SerialPortTransportChannel", "~SerialPortTransportChannel", "");
            // Passing false still runs CloseThreads, but the event handler is not detached and the
            // port is not closed.
            Dispose(false);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "SerialPortTransportChannel", "~SerialPortTransportChannel", "");
        }

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="port"></param>
        public SerialPortTransportChannel(SerialPort port)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "SerialPortTransportChannel", "SerialPortTransportChannel", "");
            this.Port_obj = port;
            // The handler stays attached for the object's whole life, and only Dispose(true)
            // removes it.
            this.Port_obj.DataReceived += new SerialDataReceivedEventHandler(this.OnDataReceived);
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "SerialPortTransportChannel", "SerialPortTransportChannel", "", "OnDataReceived+");
            Tracer.TraceMessDateTime(TraceEventType.Stop, "SerialPortTransportChannel", "SerialPortTransportChannel", "");
        }

        public override void Send(byte[] data)
        {
            // The write runs before anything is traced, so a write exception leaves no trace entry
            // from this method.
            this.Port_obj.Write(data, 0, data.Length);

            string txt = "sent data length:" + data.Length.ToString() + " |";
            int count = 0;
            foreach (byte item in data)
            {
                txt += "0x";
                txt += item.ToString("X", CultureInfo.InvariantCulture).PadLeft(2, '0');
                txt += ", ";
                // A bar follows every eighth octet, so 10 octets get one bar after the eighth.
                if ((count % 8) == 7) txt += "|";
                count++;
            }
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "SerialPortTransportChannel", "Send", "", txt);
        }

        private void OnDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "SerialPortTransportChannel", "OnDataReceived", "");

            string mess = "";
            Exception exception = null;
            byte[] data = null;
            try
            {
                // The current implementation doesn't regard a buffer growing, because we need
                // a defined number of answered bytes for making a decision if data transfer is complette. 
                int toAnswerBytes = this.Port_obj.BytesToRead;
                // Octets that arrive after the BytesToRead snapshot stay in the port buffer for a
                // later DataReceived event.
                int Answered_ByteCount = 0;
                data = new byte[toAnswerBytes];
                while (Answered_ByteCount < toAnswerBytes)
                {
                    // Read may return fewer octets than asked for, so the offset advances by each
                    // return value; asking for 10 might yield 6 and then 4.
                    Answered_ByteCount += this.Port_obj.Read(data, Answered_ByteCount, toAnswerBytes - Answered_ByteCount);
                }

                mess = "rec count: ";
                mess += data.Length.ToString("D", CultureInfo.InvariantCulture);
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "SerialPortTransportChannel", "OnDataReceived", "", mess);

                mess = ", data: |";
                int count = 0;
                foreach (byte item in data)
                {
                    mess += "0x";
                    mess += item.ToString("X", CultureInfo.InvariantCulture).PadLeft(2, '0');
                    mess += ", ";
                    if ((count % 8) == 7) mess += "|";
                    count++;
                }
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "SerialPortTransportChannel", "OnDataReceived", "", mess);
            }
            catch (Exception ex)
            {
                // The error is kept rather than rethrown so the event below still runs; data may
                // then be null or only partly filled.
                exception = ex;
                mess = "catch exception: ";
                mess += ex.Message;
                Tracer.TraceMessDateTime(TraceEventType.Warning, "SerialPortTransportChannel", "OnDataReceived", "", mess);
            }

            // Raised on success and on failure alike, and the exception argument tells receivers
            // which case they got.
            this.RaiseBytesReceived(exception, data);

            Tracer.TraceMessDateTime(TraceEventType.Stop, "SerialPortTransportChannel", "OnDataReceived", "");
        }

        public override void Open()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "SerialPortTransportChannel", "Open", "");

            // An already open port is skipped, so a second call starts no second polling thread.
            if (Port_obj.IsOpen != true)
            {
                string mess = "Serial port: ";
                mess += this.Port_obj.PortName;
                mess += ", baudRate: ";
                mess += this.Port_obj.BaudRate.ToString("D", CultureInfo.InvariantCulture);
                mess += ", parity: ";
                mess += this.Port_obj.Parity.ToString();
                mess += ", dataBits: ";
                mess += this.Port_obj.DataBits.ToString("D", CultureInfo.InvariantCulture);
                mess += ", stopBits: ";
                mess += this.Port_obj.StopBits.ToString();

                Tracer.TraceMessDateTime(TraceEventType.Verbose, "SerialPortTransportChannel", "Open", "", mess);

                this.Port_obj.Open();

                ShakeHands();

                //Checking a com-port disconnection
                ConnectDetect_Thread_obj = new Thread(new ThreadStart(Detect_Disconnection));
                // The thread is started only after the port is open; otherwise its first IsOpen
                // check half a second later would end the loop and report a disconnection.
                ConnectDetect_Thread_obj.Start();
            }
            else
            {
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "SerialPortTransportChannel", "Open", "", "port is closed");
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "SerialPortTransportChannel", "Open", "");
        }

        public override void Close()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "SerialPortTransportChannel", "Close", "");

            // Only an open port is closed, so Close may be called more than once.
            if (Port_obj.IsOpen)
            {
                string port_name = this.Port_obj.PortName;

                // Close serial port
                this.Port_obj.Close();

                Tracer.TraceMessDateTime(TraceEventType.Verbose, "SerialPortTransportChannel", "Close", "", "port: " + port_name + " is closed!");
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "SerialPortTransportChannel", "Close", "");
        }

        public override void Dispose()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "SerialPortTransportChannel", "Dispose", "");

            Dispose(true);
            // The finalizer is no longer needed once Dispose(true) has stopped the thread and
            // closed the port.
            GC.SuppressFinalize(this);

            Tracer.TraceMessDateTime(TraceEventType.Stop, "SerialPortTransportChannel", "Dispose", "");
        }

        private void Dispose(Boolean disposing)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "SerialPortTransportChannel", "Disposeb", "");

            // The disposed flag turns every call after the first into a no-op.
            if (disposed != true)
            {
                // close thread for checking a disconnection
                this.CloseThreads();

                // Release managed resources
                if (disposing && this.Port_obj != null)
                {
                    // Detaching before Close keeps further DataReceived events from this port from
                    // reaching the channel.
                    this.Port_obj.DataReceived -= new SerialDataReceivedEventHandler(this.OnDataReceived);

                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "SerialPortTransportChannel", "SerialPortTransportChannel", "", "OnDataReceived-");

                    // Close serial port
                    this.Close();
                }
                disposed = true;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "SerialPortTransportChannel", "Disposeb", "");
        }

        /// <summary>
        /// The routine looks at the current state of the serial port with period 0.5 sec. and if the port is closed, it raises the event.
        /// </summary>
        private void Detect_Disconnection()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "SerialPortTransportChannel", "Detect_Disconnection", "");

            Boolean st = true;

            // The loop ends when the wait is cancelled, when the port reports closed or when the
            // port field is null, and each of these reaches the disconnected event below.
            do
            {
                // Wait
                if (WaitForSkipCycles(500) == false)
                {
                    // Cycles are skipped, leave the loop
                    st = false;
                    break;
                }

                // A null port also ends the loop, handled the same as a closed one.
                if (Port_obj != null)
                {
                    st = this.Port_obj.IsOpen;
                }
                else
                {
                    st = false;
                }
            }
            while (st);

            // The port name is only used for the trace and stays empty when the port field is
            // null.
            string port_nm = "";
            if (Port_obj != null)
            {
                port_nm = this.Port_obj.PortName;
            }

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "SerialPortTransportChannel", "Detect_Disconnection", "", "disconnects: " + port_nm);
            // Raised whichever way the loop ended, so cancelling through CloseThreads also reports
            // a disconnection.
            this.Raise_Disconnected();

            Tracer.TraceMessDateTime(TraceEventType.Stop, "SerialPortTransportChannel", "Detect_Disconnection", "");
        }

        /// <summary>
        /// Waits specified time, but it can be cancelled by flag. Returns false if cancelled.
        /// </summary>
        /// <param name="time_ms">Maximum waiting time</param>
        private Boolean WaitForSkipCycles(int time_ms)
        {
            Boolean ret = false;

            // Wait for first cycle
            for (int i = 0; i < time_ms; i++)
            {
                // The flag is checked before each 1 ms sleep, so cancellation is seen within about
                // one sleep. Sleep(1) may take longer than 1 ms, so a full wait lasts at least
                // time_ms milliseconds.
                if (SkipCycles == true) { return ret; }
                Thread.Sleep(1);
            }

            ret = true;

            return ret;
        }

        public void CloseThreads()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "SerialPortTransportChannel", "CloseThreads", "");

            // ConnectDetect_Thread_obj
            SkipCycles = true;
            // SkipCycles is set first so that a thread waiting in WaitForSkipCycles returns false
            // and leaves its loop.
            if ((ConnectDetect_Thread_obj != null) && ConnectDetect_Thread_obj.IsAlive)
            {
                // Join to thread
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "SerialPortTransportChannel", "CloseThreads", "", "join to thread");
                // TimeSpan(1000L) is 1000 ticks, or 0.1 ms, so this join returns almost at once
                // and the polling loop below does the real waiting.
                ConnectDetect_Thread_obj.Join(new TimeSpan(1000L));
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "SerialPortTransportChannel", "CloseThreads", "", "thread has closed!");

            }

            // Checking end of moving thread and kill it
            int st = 0;
            if (ConnectDetect_Thread_obj != null)
            {
                // Polls up to 100 times at 100 ms, about 10 seconds in all, before falling back to
                // Abort.
                for (; ConnectDetect_Thread_obj.IsAlive && (st < 100); st++)
                {
                    // await for closing of thread
                    System.Threading.Thread.Sleep(100);
                }

                Tracer.TraceMessDateTime(TraceEventType.Information, "SerialPortTransportChannel", "CloseThreads", "", "attempt count: " + st.ToString());

                // check thread already stoped
                if (ConnectDetect_Thread_obj.IsAlive)
                {
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "SerialPortTransportChannel", "CloseThreads", "", "Abort thread!");
                    // Reached only when the thread is still alive after the whole polling wait.
                    ConnectDetect_Thread_obj.Abort();
                }
                // With the field cleared, a later CloseThreads call skips both wait steps.
                ConnectDetect_Thread_obj = null;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "SerialPortTransportChannel", "CloseThreads", "");
        }
    }
}
