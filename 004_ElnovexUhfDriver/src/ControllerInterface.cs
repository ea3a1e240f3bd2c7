/*
 * Manages one connection to a UHF reader, over a serial port, a TCP socket or an IOL link, and
 * sends requests to it one at a time. The constructors choose a transport and subscribe to its
 * Disconnected event. Open connects and sets the timeout and message settings for the protocol in
 * use; on the legacy path it also reads lengths and formats back from the device.
 * SendAndUnwrapResponse serializes requests, waits on a ManualResetEvent that a one-shot
 * completion handler sets, and then returns the response, returns null or throws. Close and
 * Dispose release waiting threads before closing the transports. Several flags are static and
 * therefore shared by every instance; each one is guarded by its own lock and traced when it
 * changes.
 */
using System;
using System.Globalization;
using System.Threading;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;

using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Parameters;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Parameters.Normal;

using Classless.Hasher;

namespace Elnovex.Uhf.Driver
{
    public partial class Controller : IAdvancedParameters, INormalParameters, IDisposable, ISystemSetupParameters
    {

        #region Communication Properties

        private object lockDoSkipCommandCycles = new object();

        /// <summary>
        /// Fixed table of profile numbers and text descriptions. It is filled in the parameterless
        /// constructor, which every public constructor chains to, so each instance holds its own
        /// copy of the twelve entries.
        /// </summary>
        private Collection<ProfileData> BIS_V_Profiles = new Collection<ProfileData>();

        private int LastEPC_Format = -1;

        /// <summary>
        /// Completion signal for SendAndUnwrapResponse and starts unsignaled. It is reset before
        /// each send and set by OnSyncSendCompleted when a response or error arrives. Close and
        /// Dispose also set it so that a waiting sender is released early.
        /// </summary>
        private ManualResetEvent SendCompleted_obj = new ManualResetEvent(false);

        /// <summary>
        /// Starts signaled so that driver commands pass straight through. SendAndUnwrapResponse
        /// resets it after each reader-module command, and OnReaderModuleCommandTimerElapsed sets
        /// it again when the one-shot timer runs out. Driver commands and Close wait on it in
        /// between.
        /// </summary>
        private ManualResetEvent ReaderModuleCommandTimerElapsed = new ManualResetEvent(true);
        #endregion



        #region Connection States

        /// <summary>
        /// Static, so the protocol type is shared by every Controller instance. A constructor or
        /// Close on one instance changes what Open and SendAndUnwrapResponse see on all the others.
        /// </summary>
        public static ENum_ProtocolType Curr_ProtocolType
        {
            get
            {
                lock (Lock_ICurr_ProtocolType)
                {
                    return Controller._curr_ProtocolType;
                }
            }
            private set
            {
                lock (Lock_ICurr_ProtocolType)
                {
                    Controller._curr_ProtocolType = value;
                }
            }
        }
        // Is true when Command sending and in observation time !!! Mailbox commands only, Elnovex only
        public static bool IsCommandSending
        {
            get
            {
                lock (Controller.Lock_CommandSending)
                {
                    return Controller._isCommandSending;
                }
            }
            // Set to true at the start of the locked block in SendAndUnwrapResponse and set back
            // to false before each return and throw in that block. Because it is static, it
            // reflects a send by any instance.
            private set
            {
                lock (Controller.Lock_CommandSending)
                {
                    Controller._isCommandSending = value;
                }
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                    , "Controller"
                    , "IsCommandSending"
                    , ""
                    , value.ToString());
            }
        }


        private object Lock_ConnectionAlive = new object();

        /// <summary>
        /// Public static setter. Open clears it at the start of every open, and the value is shared
        /// across instances. Each change is traced at Verbose level.
        /// </summary>
        public static bool Is007_Protocol
        {
            get
            {
                lock (Controller.Lock_Is007_Protocol)
                {
                    return Controller._is007_Protocol;
                }
            }
            set
            {
                lock (Controller.Lock_Is007_Protocol)
                {
                    Controller._is007_Protocol = value;
                }
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                    , "Controller"
                    , "Is007_Protocol"
                    , ""
                    , value.ToString());
            }
        }

        /// <summary>
        /// Open clears this flag. Close uses it, together with IsConnectionAlive and IsReboot_proc,
        /// to decide whether to send the loop-filter and logout commands before closing the
        /// transport.
        /// </summary>
        public static bool IsBIS_U_61xx_Connected
        {
            get
            {
                lock (Controller.Lock_BIS_U61xx_Connected)
                {
                    return Controller._isBIS_U_61xx_Connected;
                }
            }
            set
            {
                lock (Controller.Lock_BIS_U61xx_Connected)
                {
                    Controller._isBIS_U_61xx_Connected = value;
                }
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                    , "Controller"
                    , "IsBIS_U_61xx_Connected"
                    , ""
                    , value.ToString());
            }
        }

        /// <summary>
        /// Same locked and traced pattern as IsBIS_U_61xx_Connected, with its own static lock.
        /// </summary>
        public static bool IsBIS_U_61xx_AsyncMode
        {
            get
            {
                lock (Controller.Lock_BIS_U61xx_AsyncMode)
                {
                    return Controller._isBIS_U_61xx_AsyncMode;
                }
            }
            set
            {
                lock (Controller.Lock_BIS_U61xx_AsyncMode)
                {
                    Controller._isBIS_U_61xx_AsyncMode = value;
                }
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                    , "Controller"
                    , "IsBIS_U_61xx_AsyncMode"
                    , ""
                    , value.ToString());
            }
        }

        #endregion



        #region Normal Commands

        object Lock_TID_Length = new object();
        /// <summary>
        /// Default 8 until Open reads the TID length from the device on the legacy protocol path.
        /// </summary>
        private int _current_TID_Length = 8;

        object Lock_EPC_Length = new object();
        /// <summary>
        /// Default 64. It changes only through the private setter of Current_EPC_Length.
        /// </summary>
        private int _current_EPC_Length = 64;

        object Lock_MaxTagCount = new object();
        /// <summary>
        /// Default 0xFF, which is 255.
        /// </summary>
        private int _maxTagCount = 0xFF;

        object Lock_EPC_type = new object();


        public int Current_TID_Length
        {
            get
            {
                lock (Lock_TID_Length)
                {
                    return _current_TID_Length;
                }
            }
            // The private setter keeps the field and the Configuration.Instance singleton in step.
            // It writes TidLength after releasing the lock, so the two are updated one after the
            // other rather than atomically.
            private set
            {
                lock (Lock_TID_Length)
                {
                    _current_TID_Length = value;
                }
                Elnovex.Uhf.Driver.Configuration.Instance.TidLength = value;
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                    , "Controller"
                    , "Current_TID_Length"
                    , ""
                    , value.ToString());
            }
        }

        public int Current_EPC_Length
        {
            get
            {
                lock (Lock_EPC_Length)
                {
                    return _current_EPC_Length;
                }
            }
            // Same pattern as Current_TID_Length: field under the lock, then
            // Configuration.Instance.EpcLength, then a Verbose trace.
            private set
            {
                lock (Lock_EPC_Length)
                {
                    _current_EPC_Length = value;
                }
                Elnovex.Uhf.Driver.Configuration.Instance.EpcLength = value;
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                    , "Controller"
                    , "Current_EPC_Length"
                    , ""
                    , value.ToString());
            }
        }


        public int Current_MaxTagCount 
        {
            get
            {
                lock (Lock_MaxTagCount)
                {
                    return _maxTagCount;
                }
            }
            // Same pattern, mirrored into Configuration.Instance.MaxTagCount.
            private set
            {
                lock (Lock_MaxTagCount)
                {
                    _maxTagCount = value;
                }
                Elnovex.Uhf.Driver.Configuration.Instance.MaxTagCount = value;
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                    , "Controller"
                    , "Current_MaxTagCount"
                    , ""
                    , value.ToString());
            }
        }

        public EpcTypeEnum Current_EPC_type
        {
            get
            {
                lock (Lock_EPC_type)
                {
                    return _current_EPC_type;
                }
            }
            // Set by Open from InnerReadEpcFormat on the legacy protocol path and mirrored into
            // Configuration.Instance.EpcType.
            private set
            {
                lock (Lock_EPC_type)
                {
                    _current_EPC_type = value;
                }
                Elnovex.Uhf.Driver.Configuration.Instance.EpcType = value;
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                    , "Controller"
                    , "Current_EPC_type"
                    , ""
                    , value.ToString());
            }
        }
        /// <summary>
        /// Default wait in milliseconds for a response in SendAndUnwrapResponse. Open overwrites it
        /// with a per-protocol constant.
        /// </summary>
        private int command_Timeout = 23000;

        public int CommandTimeout
        {
            get
            {
                return command_Timeout;
            }
            set
            {
                // Returning early on an unchanged value avoids a trace line. For example, the
                // constructor assigns 23000, which equals the field's initial value, so that
                // assignment returns here without tracing.
                if (value == command_Timeout)
                {
                    return;
                }
                command_Timeout = value;
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                    , "Controller"
                    , "CommandTimeout"
                    , ""
                    , "value set to: " + command_Timeout.ToString() + " [ms]");
            }
        }

        /// <summary>
        /// Serializes SendAndUnwrapResponse per instance, so only one request at a time uses
        /// SendCompleted_obj and SendCompletedEventArgs_obj.
        /// </summary>
        private object SendAndUnwrapResponseLock = new object();

        private object PSW_STR_Lock = new object();

        #endregion



        #region Construction and Destruction

        /// <summary>
        /// Shared setup that every public constructor runs first through this(). It resets the
        /// static protocol type and the reboot flag, creates the reader-module timer and fills the
        /// profile table. No transport is created here.
        /// </summary>
        protected Controller()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start
                , "Controller"
                , "Controller1"
                , "");
            Curr_ProtocolType = ENum_ProtocolType.undefined;
            IsReboot_proc = false;

            if (this.SendCompleted_obj == null)
            {
                this.SendCompleted_obj = new ManualResetEvent(false);
            }

            if (this.ReaderModuleCommandTimerElapsed == null)
            {
                this.ReaderModuleCommandTimerElapsed = new ManualResetEvent(true);
            }

            this.CommandTimeout = 23000;

            // A dueTime of Timeout.Infinite keeps the timer stopped, so the period given here
            // never fires on its own. SendAndUnwrapResponse later arms it as a one-shot with
            // Change(RFMODULE_TIMEOUT_MS, Timeout.Infinite).
            this.ReaderModuleCommandTimer = new System.Threading.Timer(this.OnReaderModuleCommandTimerElapsed, null, Timeout.Infinite, RFMODULE_TIMEOUT_MS);

            // Builds a trace line with the timeout figures; it is logged at Verbose level after
            // the profile table has been filled.
            string str = "WakeUpTimeout_MS: ";
            str += 23000.ToString("D", CultureInfo.InvariantCulture);
            str += ", RFMODULE_TIMEOUT_MS:";
            str += RFMODULE_TIMEOUT_MS.ToString("D", CultureInfo.InvariantCulture);

            
            // Each entry pairs a profile number with a text description, and the entries are
            // stored in the order they are added here.
            BIS_V_Profiles.Add(new Elnovex.Uhf.Driver.Parameters.Advanced.ProfileData() {
                ProfileNumber = (int)0, Description = "040 kHz/040 kHz/FM0" });
            BIS_V_Profiles.Add(new Elnovex.Uhf.Driver.Parameters.Advanced.ProfileData() {
                ProfileNumber = (int)0x000002, Description = "040 kHz/040 kHz/M4" });
            BIS_V_Profiles.Add(new Elnovex.Uhf.Driver.Parameters.Advanced.ProfileData() {
                ProfileNumber = (int)0x000600, Description = "040 kHz/160 kHz/FM0" });
            BIS_V_Profiles.Add(new Elnovex.Uhf.Driver.Parameters.Advanced.ProfileData() {
                ProfileNumber = (int)0x000602, Description = "040 kHz/160 kHz/M4" });
            BIS_V_Profiles.Add(new Elnovex.Uhf.Driver.Parameters.Advanced.ProfileData() {
                ProfileNumber = (int)0x030600, Description = "080 kHz/160 kHz/FM0" });
            BIS_V_Profiles.Add(new Elnovex.Uhf.Driver.Parameters.Advanced.ProfileData() {
                ProfileNumber = (int)0x030602, Description = "080 kHz/160 kHz/M4" });
            BIS_V_Profiles.Add(new Elnovex.Uhf.Driver.Parameters.Advanced.ProfileData() {
                ProfileNumber = (int)0x000902, Description = "040 kHz/250 kHz/M4" });
            BIS_V_Profiles.Add(new Elnovex.Uhf.Driver.Parameters.Advanced.ProfileData() {
                ProfileNumber = (int)0x030902, Description = "080 kHz/250 kHz/M4" });
            BIS_V_Profiles.Add(new Elnovex.Uhf.Driver.Parameters.Advanced.ProfileData() {
                ProfileNumber = (int)0x030C01, Description = "080 kHz/320 kHz/M2" });
            BIS_V_Profiles.Add(new Elnovex.Uhf.Driver.Parameters.Advanced.ProfileData() {
                ProfileNumber = (int)0x030C02, Description = "080 kHz/320 kHz/M4" });
            BIS_V_Profiles.Add(new Elnovex.Uhf.Driver.Parameters.Advanced.ProfileData() {
                ProfileNumber = (int)0x030C03, Description = "080 kHz/320 kHz/M8" });
            BIS_V_Profiles.Add(new Elnovex.Uhf.Driver.Parameters.Advanced.ProfileData() {
                ProfileNumber = (int)0x060F02, Description = "160 kHz/640 kHz/M4" });

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                , "Controller"
                , "Controller1"
                , ""
                , str);

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                , "Controller"
                , "Controller1"
                , "");
        }


        // serial port
        public Controller(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
            : this()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start
                , "Controller"
                , "Controller2"
                , "");

            // Repeats the reset already done in the chained constructor. Since the value is
            // static, creating a new serial controller clears the protocol type for any existing
            // instance as well.
            Curr_ProtocolType = ENum_ProtocolType.undefined;

            string str = "portName: ";
            str += portName;
            str += ", baudRate: ";
            str += baudRate.ToString("D", CultureInfo.InvariantCulture);
            str += ", parity: ";
            str += parity.ToString();
            str += ", dataBits: ";
            str += dataBits.ToString("D", CultureInfo.InvariantCulture);
            str += ", stopBits: ";
            str += stopBits.ToString();

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                , "Controller"
                , "Controller2"
                , ""
                , str);

            if (this.SendCompleted_obj == null)
            {
                this.SendCompleted_obj = new ManualResetEvent(false);
            }

            if (this.ReaderModuleCommandTimerElapsed == null)
            {
                this.ReaderModuleCommandTimerElapsed = new ManualResetEvent(true);
            }

            // The port object is only constructed here; nothing in this constructor opens it.
            SerialPort port = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
            this.CommController_obj = new CommunicationController(new SerialPortTransportChannel(port));
            // Subscribing OnDisconnected lets a transport drop reach this controller's
            // Disconnected event and clear IsConnectionAlive. Dispose removes the subscription
            // again.
            this.CommController_obj.Disconnected += new EventHandler<AsyncCompletedEventArgs>(OnDisconnected);

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                , "Controller"
                , "Controller2"
                , ""
                , "OnDisconnected+");

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                , "Controller"
                , "Controller2"
                , "");
        }

        // tcp serial device ports
        public Controller(IPEndPoint endpoint)
            : this()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start
                , "Controller"
                , "Controller3"
                , "");

            Curr_ProtocolType = ENum_ProtocolType.undefined;

            string str = "endpoint: ";
            str += endpoint.ToString();

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                , "Controller"
                , "Controller3"
                , ""
                , str);

            if (this.SendCompleted_obj == null)
            {
                this.SendCompleted_obj = new ManualResetEvent(false);
            }

            if (this.ReaderModuleCommandTimerElapsed == null)
            {
                this.ReaderModuleCommandTimerElapsed = new ManualResetEvent(true);
            }

            // The socket is created for the endpoint's address family but is not connected in this
            // constructor.
            Socket socket = new Socket(endpoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            var ch = new SocketTransportChannel(socket, endpoint);
            this.CommController_obj = new CommunicationController(ch);
            this.CommController_obj.Disconnected += new EventHandler<AsyncCompletedEventArgs>(OnDisconnected);
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                , "Controller"
                , "Controller3"
                , ""
                , "OnDisconnected+");

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                , "Controller"
                , "Controller3"
                , "");
        }

        // tcp connection wrapper
        public Controller(Socket socket, IPEndPoint endpoint)
            : this()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start
                , "Controller"
                , "Controller4"
                , "");

            Curr_ProtocolType = ENum_ProtocolType.undefined;

            string str = "socket: ";
            str += socket.ToString();
            str += ", endpoint: ";
            str += endpoint.ToString();

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                , "Controller"
                , "Controller4"
                , ""
                , str);

            if (this.SendCompleted_obj == null)
            {
                this.SendCompleted_obj = new ManualResetEvent(false);
            }

            if (this.ReaderModuleCommandTimerElapsed == null)
            {
                this.ReaderModuleCommandTimerElapsed = new ManualResetEvent(true);
            }

            // Wraps a socket supplied by the caller together with its endpoint.
            this.CommController_obj = new CommunicationController(new SocketTransportChannel(socket, endpoint));
            this.CommController_obj.Disconnected += new EventHandler<AsyncCompletedEventArgs>(OnDisconnected);

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                , "Controller"
                , "Controller4"
                , "");
        }

        // BIS U-620 with IOL
        public Controller(IPEndPoint sender_endPoint
            , IPEndPoint listener_endpoint
            , ushort portnum_ui)
            : this()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start
                , "Controller"
                , "Controller5"
                , "");

            // Installs the IOL driver's trace callback on a static delegate, so it applies to the
            // whole process and not only to this instance.
            Elnovex.IOL_Driver.T_TracerSlave.TraceMessDateTime = new Elnovex.IOL_Driver.T_TracerSlave.TraceMessDateTimeCLLB(Tracer.TraceMessDateTime_IOL);
            CommController_IOL_obj = new Elnovex.IOL_Driver.T_IOL_Controller();
            // Only the IOL controller is created here; CommController_obj stays unassigned.
            // SendAndUnwrapResponse returns null for the UHF_IOL protocol type instead of using
            // it.
            CommController_IOL_obj.Disconnected += new EventHandler<AsyncCompletedEventArgs>(OnDisconnected);

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                , "Controller"
                , "Controller5"
                , ""
                , "OnDisconnected+");
            // Static, so this marks the protocol as UHF_IOL for all instances; Open uses the value
            // to take the IOL branch. The endpoints and port number are stored for Open.
            Curr_ProtocolType = ENum_ProtocolType.UHF_IOL;
            this.Sender_EndPoint = sender_endPoint;
            this.Listener_Endpoint = listener_endpoint;
            this.IOL_PortNum_ui = portnum_ui;

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                , "Controller"
                , "Controller5"
                , "");
        }

        /// <summary>
        /// Finalizer path. It calls Dispose(false), which only marks the object disposed and
        /// touches no managed members.
        /// </summary>
        ~Controller()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start
                , "Controller"
                , "~Controller"
                , "");
            Dispose(false);
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                , "Controller"
                , "~Controller"
                , "");
        }

        /// <summary>
        /// Performs the full cleanup, then calls GC.SuppressFinalize so the finalizer does not run
        /// again for this object.
        /// </summary>
        public void Dispose()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start
                , "Controller"
                , "Dispose1"
                , "");
            Dispose(true);
            GC.SuppressFinalize(this);
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                , "Controller"
                , "Dispose1"
                , "");
        }

        /// <summary>
        /// Guarded by disposed, so a second call only writes trace lines. With disposing true it
        /// calls Close first, while the events and timer still exist, because Close sets
        /// SendCompleted_obj and waits on ReaderModuleCommandTimerElapsed. Only after that are the
        /// controllers disposed and the events closed and set to null.
        /// </summary>
        private void Dispose(bool disposing)
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start
                , "Controller"
                , "Dispose2"
                , "");
            if (!this.disposed)
            {
                if (disposing)
                {
                    Thread.Sleep(1);
                    this.Close();
                        
                    if (this.CommController_obj != null)
                    {
                        this.CommController_obj.Dispose();
                        // Removal works even though a new delegate instance is created, because C#
                        // delegates compare equal when they share the same target and method.
                        this.CommController_obj.SendCompleted -= new SendCompletedEventHandler(OnSyncSendCompleted);
                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                            , "Controller"
                            , "Dispose2"
                            , ""
                            , "OnSyncSendCompleted-");
                        this.CommController_obj.Disconnected -= new EventHandler<AsyncCompletedEventArgs>(OnDisconnected);
                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                            , "Controller"
                            , "Dispose2"
                            , ""
                            , "OnDisconnected-");
                    }
                    if (this.CommController_IOL_obj != null)
                    {
                        this.CommController_IOL_obj.Dispose();
                        this.CommController_IOL_obj.Disconnected -= new EventHandler<AsyncCompletedEventArgs>(OnDisconnected);
                    }

                    if (this.SendCompleted_obj != null)
                    {
                        // Setting the event before closing it releases any thread still blocked in
                        // SendCompleted_obj.WaitOne instead of leaving it waiting on a closed
                        // handle.
                        this.SendCompleted_obj.Set();
                        this.SendCompleted_obj.Close();
                        // Once the field is null, the null checks in SendAndUnwrapResponse and
                        // Close skip this handle.
                        this.SendCompleted_obj = null;
                    }

                    if (this.ReaderModuleCommandTimerElapsed != null)
                    {
                        this.ReaderModuleCommandTimerElapsed.Close();
                        this.ReaderModuleCommandTimerElapsed = null;
                    }

                    if (ReaderModuleCommandTimer != null)
                    {
                        this.ReaderModuleCommandTimer.Dispose();
                    }
                   
                }

                // Set for both values of disposing, so the finalizer path also marks the object
                // disposed.
                disposed = true;
            }
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                , "Controller"
                , "Dispose2"
                , "");
        }
        #endregion



        #region Events

        /// <summary>
        /// Raised from OnDisconnected with this controller as sender; the transport's
        /// AsyncCompletedEventArgs is passed through unchanged.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> Disconnected;

        #endregion



        #region Internal Properties



        /// <summary>
        /// Static auto-property without a lock, unlike the other static state here, and shared
        /// across instances.
        /// </summary>
        public static int ExpectedPackLength { get; set; }


        /// <summary>
        /// Holds the Name of the last request passed to SendAndUnwrapResponse. Because it is
        /// static, with several instances it reflects whichever one sent last.
        /// </summary>
        public static string CurrentRequestTypeName { 
            get
            {
                lock (Controller.Lock_CurrentRequestTypeNam)
                {
                   return Controller._currentRequestTypeName;
                }
            }
            private set
            {
                lock (Controller.Lock_CurrentRequestTypeNam)
                {
                     Controller._currentRequestTypeName = value;
                }
            }
        }
        
        
        #endregion



        #region Event Handling

        /// <summary>
        /// Runs when either CommController_obj or CommController_IOL_obj disconnects. Subscribers
        /// of Disconnected run before IsConnectionAlive is cleared, so they still read it as true.
        /// After this, SendAndUnwrapResponse returns null without sending.
        /// </summary>
        private void OnDisconnected(object sender, AsyncCompletedEventArgs e_obj)
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start
                , "Controller"
                , "OnDisconnected"
                , "");

            // Forward the event
            if (this.Disconnected != null)
            {
                this.Disconnected(this, e_obj);
            }

            this.IsConnectionAlive = false;
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                , "Controller"
                , "OnDisconnected"
                , "");
        }

        /// <summary>
        /// Timer callback that runs on a thread-pool thread. It signals
        /// ReaderModuleCommandTimerElapsed, which releases driver commands held in
        /// SendAndUnwrapResponse and the wait in Close.
        /// </summary>
        private void OnReaderModuleCommandTimerElapsed(object state)
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start
                , "Controller"
                , "OnReaderModuleCommandTimerElapsed"
                , "");
            this.ReaderModuleCommandTimerElapsed.Set();
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                , "Controller"
                , "OnReaderModuleCommandTimerElapsed"
                , "");
        }

        /// <summary>
        /// One-shot completion handler. SendAndUnwrapResponse subscribes it before each send, and
        /// it unsubscribes itself on the first completion so that a later completion does not reach
        /// a stale wait.
        /// </summary>
        private void OnSyncSendCompleted(object sender, SendCompletedEventArgs e)
        {
            this.CommController_obj.SendCompleted -= new SendCompletedEventHandler(OnSyncSendCompleted);
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                , "Controller"
                , "OnSyncSendCompleted"
                , ""
                , "OnSyncSendCompleted-");

            // The arguments are stored before the event is set, so the thread returning from
            // WaitOne in SendAndUnwrapResponse finds them in SendCompletedEventArgs_obj.
            this.SendCompletedEventArgs_obj = e;

            if (this.SendCompleted_obj != null)
            {
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                    , "Controller"
                    , "OnSyncSendCompleted"
                    , ""
                    , "sendCompleted.Set()");
                this.SendCompleted_obj.Set();
            }
        }
        #endregion



        #region Communication IOL

        /// <summary>
        /// Static current head number, written by Open from IOL_PortNum_ui on the UHF_IOL path; the
        /// ushort value widens to int without loss.
        /// </summary>
        public static int Current_UHF_Head
        {
            get
            {
                lock (Controller.Lock_UHF_Head)
                {
                    return Controller._current_UHF_Head;
                }
            }
            private set
            {
                lock (Controller.Lock_UHF_Head)
                {
                    Controller._current_UHF_Head = value;
                }
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                    , "Controller"
                    , "Current_UHF_Head"
                    , ""
                    , value.ToString());
            }
        }

        #endregion



        #region Service Methods

        /// <summary>
        /// Sends one request and waits for its completion, then returns the response object. It
        /// returns null when the connection is not alive, when the protocol type is UHF_IOL, or
        /// when the device replies with a protocol error whose code is '0'. Any other completion
        /// error is rethrown, and no completion within the timeout throws TimeoutException.
        /// isReaderModuleCommand selects both the request type for the cast and the timing rules.
        /// </summary>
        private object SendAndUnwrapResponse(IRequest request, bool isReaderModuleCommand = false)
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start
                , "Controller"
                , "SendAndUnwrapResponse"
                , "");

            // Both early returns happen before the lock is taken and before IsCommandSending is
            // set, so nothing is sent.
            if (IsConnectionAlive == false)
            {
                return null;
            }

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                return null;
            }

            lock (this.SendAndUnwrapResponseLock)
            {
                
                Controller.IsCommandSending = true;
                if (this.SendCompleted_obj != null)
                {
                    // Resetting the event and clearing the stored arguments ensure that a signal
                    // or result left over from an earlier request cannot satisfy this wait.
                    this.SendCompleted_obj.Reset();
                }
                this.SendCompletedEventArgs_obj = null;

                string mess = "Request: ";

                if (isReaderModuleCommand)
                {
                    // The cast must match the flag. A request of the other type passed with the
                    // wrong flag throws InvalidCastException here, before anything is sent.
                    ReaderModuleRequest readerModuleRequest = (ReaderModuleRequest)request;
                    mess += readerModuleRequest.CommandId;
                    Controller.CurrentRequestTypeName = readerModuleRequest.Name;
                }
                else
                {
                    ElnovexRequest driverModuleRequest = (ElnovexRequest)request;
                    mess += driverModuleRequest.CommandId;
                    Controller.CurrentRequestTypeName = driverModuleRequest.Name;
                }

                mess += ", ";
                mess += Controller.CurrentRequestTypeName;

                // Subscribing before SendAsync ensures that a completion arriving very quickly is
                // not missed.
                this.CommController_obj.SendCompleted += new SendCompletedEventHandler(OnSyncSendCompleted);
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                    , "Controller"
                    , "SendAndUnwrapResponse"
                    , ""
                    , "OnSyncSendCompleted+");
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                    , "Controller"
                    , "SendAndUnwrapResponse"
                    , ""
                    , "CurrentRequestTypeName: " + Controller.CurrentRequestTypeName);

                if (isReaderModuleCommand)
                {
                    Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                        , "Controller"
                        , "SendAndUnwrapResponse"
                        , ""
                        , mess
                        , "RFModuleCommand");
            
                    // Reader-module commands do not wait for the hold event. After the send, the
                    // one-shot timer is armed for RFMODULE_TIMEOUT_MS and the hold event is reset,
                    // so a driver command that follows blocks until that time has passed. Two
                    // reader-module commands in a row do not wait for each other.
                    this.CommController_obj.SendAsync(request, true);
                    this.ReaderModuleCommandTimer.Change(RFMODULE_TIMEOUT_MS, Timeout.Infinite);
                    this.ReaderModuleCommandTimerElapsed.Reset();
                }
                else
                {
                    Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                        , "Controller"
                        , "SendAndUnwrapResponse"
                        , ""
                        , mess
                        , "DriverCommand");
            
                    // Driver commands wait here, with no timeout, until no reader-module hold is
                    // pending. Because the event starts signaled, the first driver command passes
                    // at once.
                    this.ReaderModuleCommandTimerElapsed.WaitOne();
                    this.CommController_obj.SendAsync(request, false);
                }

                // UseLongCommand_TimeOut is a one-shot override. For example, with CommandTimeout
                // at 23000 and the flag set, this request waits up to 60000 ms and the flag is
                // cleared, so the next request waits 23000 ms again.
                int timeOutMillis = this.CommandTimeout;
                if (this.UseLongCommand_TimeOut)
                {
                    timeOutMillis = 60000;
                    this.UseLongCommand_TimeOut = false;
                }
            
                // All three conditions must hold: the handle exists, it was signaled in time, and
                // a completion was stored. When Close or Dispose sets the event without a
                // completion, SendCompletedEventArgs_obj is still null, so the request ends in the
                // timeout path below.
                if (this.SendCompleted_obj != null && this.SendCompleted_obj.WaitOne(timeOutMillis)
                    && this.SendCompletedEventArgs_obj != null)
                {
                    // Command has completed
                    if (this.SendCompletedEventArgs_obj.Error == null)
                    {
                        mess = "response: ";
                        mess += this.SendCompletedEventArgs_obj.Response.ToString();

                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                            , "Controller"
                            , "SendAndUnwrapResponse"
                            , ""
                            , mess);

                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                            , "Controller"
                            , "SendAndUnwrapResponse"
                            , "");

                        Controller.IsCommandSending = false;
                        return this.SendCompletedEventArgs_obj.Response;
                    }
                    
                    // A protocol exception with error code '0' ends the request with null as the
                    // result rather than an exception.
                    ElnovexProtocolException elnovex_exeption = this.SendCompletedEventArgs_obj.Error as ElnovexProtocolException;
                    if (elnovex_exeption != null && elnovex_exeption.ErrorCode == '0')
                    {
                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose
                            , "Controller"
                            , "SendAndUnwrapResponse"
                            , ""
                            , elnovex_exeption.Message);
                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                            , "Controller"
                            , "SendAndUnwrapResponse"
                            , "");

                        Controller.IsCommandSending = false;
                        return null;
                    }

                    mess = "throw sendCompletedEventArgs.Error: ";
                    mess += this.SendCompletedEventArgs_obj.Error.Message;

                    Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning
                        , "Controller"
                        , "SendAndUnwrapResponse"
                        , ""
                        , mess);

                    Controller.IsCommandSending = false;
                    // Throwing the stored exception object with throw resets its stack trace to
                    // this point.
                    throw this.SendCompletedEventArgs_obj.Error;
                }

                // Command has timed-out
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning
                    , "Controller"
                    , "SendAndUnwrapResponse"
                    , ""
                    , "throw TimeoutException()");

                // On timeout the handler may still be subscribed, so it is removed here; the
                // self-removal in OnSyncSendCompleted covers the completed case.
                this.CommController_obj.SendCompleted -= new SendCompletedEventHandler(OnSyncSendCompleted);
                Controller.IsCommandSending = false;
                throw new TimeoutException();
            }
        }
        #endregion




        #region Helper Methods

       
        /// <summary>
        /// Turns a device result flag into an exception. Any value other than
        /// RRUI4RESULTFLAG_NOERROR throws InvalidOperationException, using the text from
        /// Utility.ConvertToString as the message; the no-error value returns normally.
        /// </summary>
        private static void ThrowExceptionIfNecessary(ResultFlagEnum result)
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start
                , "Controller"
                , "ThrowExceptionIfNecessary"
                , "");

            if (result != ResultFlagEnum.RRUI4RESULTFLAG_NOERROR)
            {
                string mess = "throw InvalidOperationException: ";
                string message = Utility.ConvertToString(result);
                mess += message;

                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning
                    , "Controller"
                    , "ThrowExceptionIfNecessary"
                    , ""
                    , mess);
                throw new InvalidOperationException(message);
            }
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                , "Controller"
                , "ThrowExceptionIfNecessary"
                , "");
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Connects and then configures the connection for its protocol. The UHF_IOL path opens the
        /// IOL controller, selects the port and starts its job; any other protocol type opens
        /// CommController_obj. The timeout and message settings are then chosen by protocol, and on
        /// the legacy path several values are read back from the device.
        /// </summary>
        public void Open()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start
                , "Controller"
                , "Open"
                , "");
            // Both static flags are cleared on every open, so values from a previous session or
            // another instance do not carry over.
            Is007_Protocol = false;
            IsBIS_U_61xx_Connected = false;
            Elnovex.IOL_Driver.Communication.X_UHF_Exception x_UHF_ExceptionObj = null;
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                try
                {
                    // An exception from opening the IOL link is held rather than thrown, so the
                    // port selection and job setup below still run. It is rethrown after the IOL
                    // settings have been applied.
                    this.CommController_IOL_obj.Open(this.Sender_EndPoint, this.Listener_Endpoint);
                }
                catch (Elnovex.IOL_Driver.Communication.X_UHF_Exception x_UHF_Exception)
                {
                    x_UHF_ExceptionObj = x_UHF_Exception;
                    Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning
                        , "Controller"
                        , "Controller5"
                        , ""
                        , x_UHF_Exception.Message);
                }
                this.CommController_IOL_obj.SetPort(IOL_PortNum_ui);
                Current_UHF_Head = IOL_PortNum_ui;
                this.CommController_IOL_obj.InitJob();

                // The alive state follows the IOL controller's IsOpened, so it can be false after
                // a failed open.
                this.IsConnectionAlive = CommController_IOL_obj.IsOpened;
            }
            else
            {
                this.CommController_obj.Open();
                // Set before the reads in the legacy branch below, because SendAndUnwrapResponse
                // returns null without sending while IsConnectionAlive is false.
                this.IsConnectionAlive = true;
            }

            // Every open starts with standby turned off.
            this.standby_mode = StandByModeEnum.Off;

            // Is007_Protocol was cleared at the start of Open, so this branch is taken only if it
            // was set again during the open calls above. It returns early and skips the user-data
            // and length setup done in the other branches.
            if (Is007_Protocol)
            {
                CommandTimeout = Constants.Command_Timeout_Proto_007;
                Configuration.Instance.MessageTerminatorType = MessageTerminatorTypeEnum.BCC;
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                    , "Controller"
                    , "Open"
                    , ""
                    , "007 protocol");
                return;
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                CommandTimeout = Constants.Command_Timeout_Proto_IOL;
                Configuration.Instance.MessageTerminatorType = MessageTerminatorTypeEnum.None;
                // The IOL path uses a fixed user data length of 64 instead of reading it from the
                // device.
                Configuration.Instance.UserDataLength = 64;

                if (x_UHF_ExceptionObj != null)
                {
                    throw x_UHF_ExceptionObj;
                }
            }
            else
            {
                // Each branch assigns CommandTimeout, and the setter traces only when the value
                // actually changes.
                CommandTimeout = Constants.Command_Timeout_Proto_Legacy_UHF;
                // Each value is read from the device through an InnerRead call. The first two are
                // stored in the Configuration singleton directly; the TID length and EPC type go
                // through setters that also mirror them there.
                Configuration.Instance.MessageTerminatorType = this.InnerReadMessageTerminatorType();
                Configuration.Instance.UserDataLength = this.InnerReadUserDataLength();
                Current_TID_Length = this.InnerReadTidLength();
                Current_EPC_type = this.InnerReadEpcFormat();                
            }

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                , "Controller"
                , "Open"
                , "");
        }

        /// <summary>
        /// Shuts down in a fixed order: it sets DoSkipCommandCycles, pauses, releases a waiting
        /// sender, waits out any reader-module hold, logs out a connected 61xx device and then
        /// closes the transports. Errors from logout or from closing the transports are traced as
        /// warnings and not thrown. The alive flag and the static protocol type are reset at the
        /// end whether or not those steps failed.
        /// </summary>
        public void Close()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start
                , "Controller"
                , "Close"
                , "");
            this.DoSkipCommandCycles = true;
            Thread.Sleep(200);

            if (this.SendCompleted_obj != null)
            {
                // Setting the event wakes a SendAndUnwrapResponse call blocked on it. If no
                // completion has been stored, that call ends with TimeoutException instead of
                // waiting out the full command timeout.
                this.SendCompleted_obj.Set();
            }

            if (this.ReaderModuleCommandTimerElapsed != null)
            {
                // Blocks, with no timeout, until a pending reader-module hold ends, which is at
                // most RFMODULE_TIMEOUT_MS after the last reader-module command. With no hold
                // pending the event is already set and this returns at once.
                this.ReaderModuleCommandTimerElapsed.WaitOne();
            }

            try
            {               

                // Logout is attempted only on a live 61xx connection outside a reboot.
                // SetParam_UseLoopFilter(false) is sent before Logout_BIS_U61xx, and a failure in
                // either is traced and does not stop the close.
                if (IsBIS_U_61xx_Connected
                    && this.IsConnectionAlive
                    && this.IsReboot_proc == false)
                {
                    try
                    {
                        this.SetParam_UseLoopFilter(false);
                        this.Logout_BIS_U61xx();
                    }
                    catch (Exception logoutException)
                    {
                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning
                            , "Controller"
                            , "Close"
                            , ""
                            , logoutException.Message);
                    }
                }

                // The reboot flag is cleared on every close, so a later Close can log out again.
                this.IsReboot_proc = false;

                if (this.CommController_obj != null)
                {
                    this.CommController_obj.Close();
                }

                // Both controllers are closed if present. An exception from the first one skips
                // the second and is caught by the outer handler.
                if (CommController_IOL_obj != null)
                {
                    this.CommController_IOL_obj.Close();
                }
            }
            catch (Exception e)
            {
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning
                    , "Controller"
                    , "Close"
                    , ""
                    , e.Message);
            }

            this.IsConnectionAlive = false;
            // Static reset, so closing one instance sets the protocol type to undefined for all
            // instances.
            Curr_ProtocolType = ENum_ProtocolType.undefined;
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop
                , "Controller"
                , "Close"
                , "");
        }

        #endregion
    }
}
