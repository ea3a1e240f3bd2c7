/*
 * Finds devices that answer a UDP broadcast on one network interface, reads each one's network
 * settings, and writes new network and serial-port settings to a chosen device. Discovery
 * broadcasts a fixed request to the interface's subnet and collects replies until 2 seconds pass
 * with no new reply. Each replying address is then asked by unicast for its 120-byte setup record,
 * and the results become XPortDevice objects. Writing settings rediscovers first to check the MAC
 * and the wanted IP, sends two setup commands, waits 15 seconds and rediscovers to confirm. Both
 * receive paths share one ManualResetEvent that async callbacks set and the calling thread waits
 * on, and the Async variants report back through the SynchronizationContext captured when they
 * were called.
 */
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Forms.Status;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;
using SyriLin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace Elnovex.Uhf.UhfManager.Services
{
    /// <summary>
    /// Holds no socket between calls: each query opens, uses and disposes its own UDP socket. The
    /// wait handle and the captured synchronization context are the only state carried from one
    /// call to the next.
    /// </summary>
    public class XPortManager : IDisposable
    {
        #region Constants
        /// <summary>
        /// Discovery uses this as a silence window: it keeps receiving for as long as each reply
        /// arrives within 2000 ms of the previous receive being posted. The configuration query
        /// uses it as a single deadline for its one reply.
        /// </summary>
        private const int SCAN_LOOP_TIMEOUT = 2000;        // ms

        //NOTE:
        //------------------------------------------
        //- 30 bytes for QueryFirmwareVersion
        //- 124 bytes for queryConfigurationData
        //------------------------------------------

        private const int RESP_FW_BUFFER_SIZE = 30;

        /// <summary>
        /// The configuration reply is a 4-byte header followed by the setup record. The record is
        /// copied out of buffer positions 4 through 123, so 4 + 120 = 124 must hold if any of these
        /// three sizes changes.
        /// </summary>
        private const int RESP_CONF_BUFFER_SIZE = 124;
        private const int RESP_SETUPREC_START_POS = 4;
        private const int RESP_SETUPREC_BUFFER_SIZE = 120;

        #endregion

        #region Private Properties
        private readonly IEventAggregator EventAggregator_obj;
        private readonly IConfigurationService ConfigurationService_obj;
        /// <summary>
        /// Sent unchanged as a broadcast, once per discovery. Each reply is received into a buffer
        /// of RESP_FW_BUFFER_SIZE bytes.
        /// </summary>
        private readonly static byte[] queryFirmwareVersionData = { 0x0, 0x1, 0x0, 0xF6  };
        /// <summary>
        /// Sent unchanged by unicast to one device address. Its reply is read into a buffer of
        /// RESP_CONF_BUFFER_SIZE bytes.
        /// </summary>
        private readonly static byte[] queryConfigurationData = { 0x0, 0x1, 0x0, 0xF8 };
        /// <summary>
        /// Shared by both query methods and both receive callbacks. It is reset before each receive
        /// is posted and set by a callback only after a datagram has been fully handled. Because of
        /// this, the discovery loop and the configuration query run one after another in
        /// QueryXPortDevices, never side by side. Dispose sets it to release a blocked waiter.
        /// </summary>
        private ManualResetEvent WaitHandle_obj = new ManualResetEvent(false);
        private bool disposed = false;
        /// <summary>
        /// Overwritten by every Async call, so the completion event goes to the context of the most
        /// recent Async caller.
        /// </summary>
        private SynchronizationContext callerSyncContext = null;
        
        #endregion

        /// <summary>
        /// Raised only from the worker thread started by QueryXPortDevicesAsync. Its error argument
        /// is always null, because failures are reported as status messages instead.
        /// </summary>
        public event QueryXPortDevicesCompletedEventHandler QueryXPortDevicesCompleted;

        /// <summary>
        /// Raised once per SetXPortNetworkConfigurationAsync call. Its error argument carries any
        /// exception thrown by the synchronous method, and it is null on success.
        /// </summary>
        public event AsyncCompletedEventHandler SetXPortNetworkConfigurationCompleted;

        /// <summary>
        /// Only stores the dependencies. No network activity starts until one of the query or set
        /// methods is called.
        /// </summary>
        public XPortManager( IEventAggregator eventAggregator, IConfigurationService configurationService )
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "XPortManager", "");

            EventAggregator_obj = eventAggregator;
            ConfigurationService_obj = configurationService;

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "XPortManager", "");
        }

        /// <summary>
        /// Runs only if Dispose was never called. The false argument makes Dispose(bool) mark the
        /// object as disposed without touching the wait handle.
        /// </summary>
        ~XPortManager()
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "~XPortManager", "");

            Dispose(false);

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "~XPortManager", "");
        }

        /// <summary>
        /// Blocks the calling thread for at least one 2-second discovery window, plus up to 2
        /// seconds per device that does not answer its configuration request. If discovery itself
        /// fails, it publishes a failure status and returns an empty list instead of throwing. If
        /// one device's configuration query fails, that device is still returned with only its IP,
        /// MAC and default values.
        /// </summary>
        public List<XPortDevice> QueryXPortDevices(NetworkInterface networkInterface)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "QueryXPortDevices", "");

            string strInfo = "";
            string strError = "";

            List<QueryFirmwareVersionResponse> qf_response_obj_list = null;
            try
            {
                qf_response_obj_list = QueryFirmwareVersion(networkInterface);
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Information, "XPortManager", "QueryXPortDevices", "", "found devices: " + qf_response_obj_list.Count.ToString());
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "XPortManager", "QueryXPortDevices", "", "1: " + ex.Message);

                // The message combines the resource text with the exception message in braces, for
                // example "<text>\n{Timeout}". It is published on the StatusChangeEvent rather
                // than returned to the caller.
                strError = Resources.XPortDevicesQueryFailed + "\n{" + ex.Message + "}";
                qf_response_obj_list = new List<QueryFirmwareVersionResponse>();

                // spenden wir eine Statusmeldung zuhanden "uns", also Controller, SvcGui.cs durch Abonnieren des StatusChangeEvent
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(strError, StatusMessageTypeEnum.Failure));
            }

            List<XPortDevice> deviceList = new List<XPortDevice>();
            SetupRecord setupRecord = null;

            // Walks the responses from last to first, so the returned list is in reverse arrival
            // order: replies A, B, C become devices C, B, A.
            for (int i = qf_response_obj_list.Count - 1; i >= 0; i--)
            {
                QueryFirmwareVersionResponse qfResp = qf_response_obj_list[i];

                XPortDevice device = new XPortDevice();
                device.IPAddress = qfResp.IPAddress;
                device.MacAddress = qfResp.MacAddress;

                strInfo = "IP: ";
                strInfo += device.IPAddress.ToString();
                strInfo += ", MAC: " + BitConverter.ToString(device.MacAddress);

                try
                {
                    Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Information, "XPortManager", "QueryXPortDevices", "", "Query device config: " + strInfo);

                    // Throws TimeoutException when the device sends no reply within
                    // SCAN_LOOP_TIMEOUT. The catch below handles this so the remaining devices are
                    // still queried.
                    setupRecord = QueryConfiguration(networkInterface, qfResp.IPAddress);

                    device.DefaultGateway = setupRecord.GetDefaultGateway();
                    device.NetworkMask = setupRecord.GetSubnetMask();
                    // The emulation flag comes from the discovery reply, not from the setup
                    // record.
                    device.CanAssignNewIPAddress = !qfResp.IsLantronixEmu;

                    strInfo += "|Def.Gateway: " + device.DefaultGateway.ToString();
                    strInfo += ", Net.Mask: " + device.NetworkMask.ToString();
                    strInfo += ", CanAssignNewIP: " + device.CanAssignNewIPAddress.ToString();

                    Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Information, "XPortManager", "QueryXPortDevices", "", strInfo);
                }
                catch (Exception ex)
                {
                    // NOTE: only one XPort device could be found therefore we suppress the exeception to avoid stop the discovery of XPort devices
                    Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "XPortManager", "QueryXPortDevices", "", "2: " + ex.Message);

                    // The ?. guard keeps message building from throwing when a response has no IP
                    // address, so the status can still be published.
                    strError = Resources.XPortDeviceQueryFailed + ": " + qfResp.IPAddress?.ToString() + "\n{" + ex.Message + "}";
                    // spenden wir eine Statusmeldung zuhanden "uns", also Controller, SvcGui.cs durch Abonnieren des StatusChangeEvent
                    EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(strError, StatusMessageTypeEnum.Failure));
                }

                // Sits outside the try, so a device whose configuration query failed is still
                // listed. Its gateway and mask keep whatever XPortDevice sets by default.
                deviceList.Add(device);
            }

            // Holds the info text of the last device handled, which is the first reply received.
            // It is empty when no device answered.
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "QueryXPortDevices", "", strInfo);
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "QueryXPortDevices", "");

            return deviceList;
        }

        /// <summary>
        /// Returns at once. The result arrives only through QueryXPortDevicesCompleted, which is
        /// delivered through the context captured here. A second call before the first completes
        /// replaces that context for both.
        /// </summary>
        public void QueryXPortDevicesAsync(NetworkInterface networkInterface)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "QueryXPortDevicesAsync", "");

            callerSyncContext = SynchronizationContext.Current;

            // Each call starts a new dedicated thread rather than using the thread pool.
            Thread thread = new Thread(new ParameterizedThreadStart(QueryXPortDevicesWorker));
            thread.Start(networkInterface);

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "QueryXPortDevicesAsync", "");
        }

        /// <summary>
        /// Calls the synchronous query on the worker thread and then hands the list to the caller's
        /// context. RaiseQueryXPortDevicesCompleted uses Send, so this thread waits until the
        /// handlers have run.
        /// </summary>
        private void QueryXPortDevicesWorker(Object threadParameter)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "QueryXPortDevicesWorker", "");

            NetworkInterface networkInterface = threadParameter as NetworkInterface;
            List<XPortDevice> devices = QueryXPortDevices(networkInterface);
            RaiseQueryXPortDevicesCompleted(null, devices);

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "QueryXPortDevicesWorker", "");
        }

        /// <summary>
        /// Order matters here. The device list is fetched first, the IP-conflict and MAC checks run
        /// on it, then the setup commands are sent to the device's current address. After a
        /// 15-second pause, a full rediscovery confirms that the MAC now answers from the new IP.
        /// Any failed step throws, which the Async worker turns into the completion event's error.
        /// </summary>
        public void SetXPortNetworkConfiguration(NetworkInterface networkInterface, byte[] mac, IPAddress ip, IPAddress mask, IPAddress gateway, int dataBits, Parity parity, StopBits stopBits, int baudRate, bool NodeReset)
        {
            string strInfo = "";
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "SetXPortNetworkConfiguration", "");

            // A single discovery pass feeds both the conflict check and the target lookup, so they
            // see the same snapshot of the network.
            List<QueryFirmwareVersionResponse> duplicateDevices = QueryFirmwareVersion(networkInterface);
            QueryFirmwareVersionResponse deviceWithResponseIPAddress = duplicateDevices.FirstOrDefault(response => Equals(response.IPAddress, ip));

            if (deviceWithResponseIPAddress != null && !ArrayHelper.ArrayEquals(deviceWithResponseIPAddress.MacAddress, mac))
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "XPortManager", "SetXPortNetworkConfiguration", "", "throw - ArgumentException(Resources.IPIsInUse)");
                throw new ArgumentException(Resources.IPIsInUse);
            }

            QueryFirmwareVersionResponse deviceToModify = duplicateDevices.FirstOrDefault(response => ArrayHelper.ArrayEquals(response.MacAddress, mac));
            // The target must have answered the discovery above. The exception's argument is the
            // resource text, not a parameter name.
            if (deviceToModify == null)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "XPortManager", "SetXPortNetworkConfiguration", "", "throw - ArgumentNullException(Resources.MacAddressNotFound)");
                throw new ArgumentNullException(Resources.MacAddressNotFound);
            }

            // The NodeReset argument only seeds the record. nodeReset is set to false for the
            // first command and to true for the second, whatever value was passed.
            SetupRecord setupRecord = new SetupRecord(ip, mask, gateway, dataBits, parity, stopBits, baudRate, NodeReset);

            using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                IPEndPoint LocalEP = new IPEndPoint(GetLocalIPAddress(networkInterface), 0);
                s.Bind(LocalEP);
                // DontRoute sends the datagrams directly on the local link. They go to the address
                // the device answered from, because the new IP is not active yet.
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, true);
                IPEndPoint DestinationEP = new IPEndPoint(deviceToModify.IPAddress, Constants.LantronixPort);

                setupRecord.nodeReset = false;

                strInfo = "deviceToModify.IPAddress: ";
                strInfo += deviceToModify.IPAddress.ToString();
                strInfo += ", LantronixPort: ";
                strInfo += Constants.LantronixPort.ToString();
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "SetXPortNetworkConfiguration", "", strInfo);

                // The first command goes out with nodeReset false. The second, built by
                // GetSetConfigurationCommand7, follows on the same socket with nodeReset true. No
                // reply is awaited for either.
                s.SendTo(setupRecord.GetSetConfigurationCommand(), SocketFlags.DontRoute, DestinationEP);

                strInfo = "sent setup record0";
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "SetXPortNetworkConfiguration", "", strInfo);

                setupRecord.nodeReset = true;
                s.SendTo(setupRecord.GetSetConfigurationCommand7(), SocketFlags.DontRoute, DestinationEP);

                strInfo = "send setup record7";
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "SetXPortNetworkConfiguration", "", strInfo);
            }

            // Blocks for 15 seconds before rediscovery. The device must answer from its new
            // address during the discovery window that follows, or the check below fails.
            Thread.Sleep(15000);
            List<XPortDevice> devices = QueryXPortDevices(networkInterface);
            // Success needs a single device whose MAC and IP both match. An empty result throws
            // with the no-response text, while devices present without that pair throw with the
            // failed-assignment text. The rediscovery also queries every device's configuration
            // and may publish failure statuses of its own.
            if (!devices.Exists(device => ArrayHelper.ArrayEquals(device.MacAddress, mac) && Equals(device.IPAddress, ip)))
            {
                if (devices.Count == 0)
                {
                    strInfo = Resources.AssignIPNoResponse;
                }
                else
                {
                    strInfo = Resources.AssignIPFailed;
                }
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "XPortManager", "SetXPortNetworkConfiguration", "", "throw - InvalidOperationException(" + strInfo + ")");
                throw new InvalidOperationException(strInfo);
            }

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "SetXPortNetworkConfiguration", "");
        }

        /// <summary>
        /// Captures the caller's context and starts a worker thread, then returns. Success or
        /// failure arrives only through SetXPortNetworkConfigurationCompleted.
        /// </summary>
        public void SetXPortNetworkConfigurationAsync(NetworkInterface networkInterface, byte[] mac, IPAddress ip, IPAddress mask, IPAddress gateway, int dataBits, Parity parity, StopBits stopBits, int baudRate, bool NodeReset)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "SetXPortNetworkConfigurationAsync", "");

            callerSyncContext = SynchronizationContext.Current;

            try
            {
                Thread thread = new Thread(new ParameterizedThreadStart(SetXPortNetworkConfigurationWorker));

                // The worker unpacks this array by index, so positions 0 through 9 must stay in
                // this order. Changing one side needs the same change on the other.
                thread.Start(new object[] { networkInterface, mac, ip, mask, gateway, dataBits, parity, stopBits, baudRate, NodeReset });
            }
            catch
            {
                throw;
            }
            finally
            {
                  Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "SetXPortNetworkConfigurationAsync", "");
            }
        }

        /// <summary>
        /// The casts assume the exact array built by SetXPortNetworkConfigurationAsync. The
        /// value-type slots are unboxed directly and would throw on a different type.
        /// </summary>
        private void SetXPortNetworkConfigurationWorker(Object threadParameter)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "SetXPortNetworkConfigurationWorker", "");

            object[] parameters = threadParameter as object[];
            NetworkInterface networkInterface = parameters[0] as NetworkInterface;
            byte[] mac = parameters[1] as byte[];
            IPAddress ip = parameters[2] as IPAddress;
            IPAddress mask = parameters[3] as IPAddress;
            IPAddress gateway = parameters[4] as IPAddress;
            int dataBits = (int)parameters[5];
            Parity parity = (Parity)parameters[6];
            StopBits stopBits = (StopBits)parameters[7];
            int baudRate = (int)parameters[8];
            bool NodeReset = (bool)parameters[9];

            // try-catch ist wichtig weil die folgende Exception im Service crasht. Also halten wir hier den Exception-Wert fest und publizieren später die Fehlermeldung
            try
            {
                // Any exception thrown here is caught and passed as the completion event's error
                // instead of escaping the thread.
                SetXPortNetworkConfiguration(networkInterface, mac, ip, mask, gateway, dataBits, parity, stopBits, baudRate, NodeReset);
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "XPortManager", "SetXPortNetworkConfigurationWorker", "", ex.Message);

                RaiseSetXPortNetworkConfigurationCompleted(ex);
                // Returns early so that the success event below is not raised a second time with a
                // null error.
                return;
            }

            RaiseSetXPortNetworkConfigurationCompleted(null);

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "SetXPortNetworkConfigurationWorker", "");
        }

        #region Private Methods

        /// <summary>
        /// Binds to the interface's own IPv4 address on an ephemeral port and broadcasts the
        /// request to the subnet's directed broadcast address. It then posts one receive at a time
        /// until SCAN_LOOP_TIMEOUT passes with no reply. Leaving the using block disposes the
        /// socket, which completes the last pending receive with ObjectDisposedException in the
        /// callback.
        /// </summary>
        private List<QueryFirmwareVersionResponse> QueryFirmwareVersion(NetworkInterface networkInterface)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "QueryFirmwareVersion", "");

            string strInfo = "";

            QueryFirmwareVersionState state = new QueryFirmwareVersionState(true, RESP_FW_BUFFER_SIZE);
            // Placeholder passed by ref to BeginReceiveFrom. The callback reads the real sender
            // from its own EndReceiveFrom call.
            EndPoint server_ep = (EndPoint)new IPEndPoint(IPAddress.Any, 0);

            using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                state.Socket_obj = s;

                IPEndPoint LocalEP = new IPEndPoint(GetLocalIPAddress(networkInterface), 0); //NOTE: to be able to discover Lantronix ascii answers - we must specify valid, NOT wildcard IP address (so can't use IPAddress.Any) and NOT broadcast address
                strInfo = LocalEP.ToString();
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "QueryFirmwareVersion", "", strInfo);

                s.Bind(LocalEP);
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);
                IPEndPoint BroadcastEP = new IPEndPoint(GetLocalBroadcastAddress(networkInterface), Constants.LantronixPort);
                AsyncCallback recv = new AsyncCallback(QueryFirmwareVersionCallback);
                strInfo = "sent data length:" + queryFirmwareVersionData.Length.ToString() + " |";
                strInfo += ArrayHelper.BytesToHexString(queryFirmwareVersionData);
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "QueryFirmwareVersion", "", strInfo);

                s.SendTo(queryFirmwareVersionData, SocketFlags.None, BroadcastEP);

                // Each pass resets the handle, posts one receive into the shared buffer and waits.
                // The callback sets the handle only after it has parsed the reply, so the buffer
                // is never reused while a reply is being read. For example, replies at 100, 300
                // and 1200 ms end the loop about 2000 ms after the third. A reply whose handling
                // throws returns without setting the handle, so the loop waits out its timeout and
                // ends.
                do
                {
                    WaitHandle_obj.Reset();
                    s.BeginReceiveFrom(state.Buffer_ar, 0, state.Buffer_ar.Length, SocketFlags.None, ref server_ep, recv, state);
                }
                while (WaitHandle_obj.WaitOne(SCAN_LOOP_TIMEOUT));  // waiting, where wait timeout = SCAN_LOOP_TIMEOUT
            }

            // Runs after the socket is disposed, so any callback that checks IsEnabled from now on
            // drops its datagram.
            state.IsEnabled = false;
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "QueryFirmwareVersion", "", "responses: " + state.ResponseList_obj.Count.ToString());
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "QueryFirmwareVersion", "");

            // Returns the list the callbacks filled. It may be empty when nobody answered within
            // the first window.
            return state.ResponseList_obj;
        }

        /// <summary>
        /// Sends the request by unicast, then waits up to SCAN_LOOP_TIMEOUT for a single reply. It
        /// throws TimeoutException if none arrives. Otherwise it returns a SetupRecord built from
        /// bytes 4 to 123 of the reply buffer.
        /// </summary>
        private SetupRecord QueryConfiguration(NetworkInterface networkInterface, IPAddress deviceIPAddress)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "QueryConfiguration", "");

            string strInfo = "";

            IPEndPoint LocalEP = new IPEndPoint(GetLocalIPAddress(networkInterface), 0);

            using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                // Cleared before sending, so an earlier Set on the shared handle cannot be taken
                // as this reply.
                WaitHandle_obj.Reset();

                s.Bind(LocalEP);
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.DontRoute, 1);
                IPEndPoint DestinationEP = new IPEndPoint(deviceIPAddress, Constants.LantronixPort);

                strInfo = "sent data length:" + queryConfigurationData.Length.ToString() + " |";
                strInfo += ArrayHelper.BytesToHexString(queryConfigurationData);
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "QueryConfiguration", "", strInfo);

                // The request goes out before the receive is posted. A reply that arrives in
                // between waits in the socket's receive buffer until BeginReceiveFrom picks it up.
                s.SendTo(queryConfigurationData, SocketFlags.DontRoute, DestinationEP);
                QueryConfigurationState state = new QueryConfigurationState(s, RESP_CONF_BUFFER_SIZE);
                AsyncCallback recv = new AsyncCallback(QueryConfigurationCallback);
                EndPoint server_ep = (EndPoint)new IPEndPoint(0, 0);
                s.BeginReceiveFrom(state.Buffer_ar, 0, RESP_CONF_BUFFER_SIZE, SocketFlags.None, ref server_ep, recv, state);
                if (!WaitHandle_obj.WaitOne(SCAN_LOOP_TIMEOUT))
                {
                    Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "XPortManager", "QueryConfiguration", "", "Timeout after: " + SCAN_LOOP_TIMEOUT.ToString() + " [ms]");
                    throw new TimeoutException();
                }

                byte[] setupRecord = new byte[RESP_SETUPREC_BUFFER_SIZE];
                // Skips the 4-byte header and copies the 120-byte record that SetupRecord parses.
                Array.Copy(state.Buffer_ar, RESP_SETUPREC_START_POS, setupRecord, 0, RESP_SETUPREC_BUFFER_SIZE);
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "QueryConfiguration", "");
                return new SetupRecord(setupRecord);
            }
        }

        /// <summary>
        /// Runs on an I/O thread for each discovery datagram. It takes the sender's IP from the
        /// received endpoint, lets the response object decode the payload, and appends the result
        /// to the shared list. It then sets the handle so the discovery loop posts the next
        /// receive.
        /// </summary>
        private void QueryFirmwareVersionCallback(IAsyncResult async_result_obj)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "QueryFirmwareVersionCallback", "");

            string strInfo = "";
            Socket s = null;
            byte[] bytes_ar = null;

            EndPoint server_ep = (EndPoint)new IPEndPoint(0, 0);

            try
            {
                QueryFirmwareVersionState state = async_result_obj.AsyncState as QueryFirmwareVersionState;

                // Drops datagrams that complete after QueryFirmwareVersion has finished
                // collecting.
                if (!state.IsEnabled)
                {
                    Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "XPortManager", "QueryFirmwareVersionCallback", "", "state.isenabled == false");
                    return;
                }

                s = state.Socket_obj;

                bytes_ar = state.Buffer_ar;
                List<QueryFirmwareVersionResponse> respObjList = state.ResponseList_obj;
                s.EndReceiveFrom(async_result_obj, ref server_ep);
                QueryFirmwareVersionResponse resp_obj = new QueryFirmwareVersionResponse();
                // The device IP comes from the UDP sender address, not from the payload. It is set
                // before parsing because the parse step reads it.
                resp_obj.IPAddress = ((IPEndPoint)server_ep).Address;
                ParseQueryFirmwareVersionResponse(bytes_ar, ref resp_obj);
                respObjList.Add(resp_obj);
            }
            catch (ObjectDisposedException ex)
            {
                strInfo = "ObjectDisposedException: ";
                strInfo += ex.ToString();
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "XPortManager", "QueryFirmwareVersionCallback", "", strInfo);
                // Expected once per discovery, when the socket is disposed under the last pending
                // receive. Returning without Set leaves the loop's timeout alone.
                return;
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "XPortManager", "QueryFirmwareVersionCallback", "", ex.Message);

                return;
            }

            // Set only after the response has been added, so the discovery loop never reposts the
            // receive, and so reuses the buffer, while this reply is still being handled.
            WaitHandle_obj.Set();
            if (bytes_ar != null)
            {
                //NOTE: for Lantronix SLM SR5 prot-3.9.0.0-rc1 response pattern is: af      01      0
                strInfo = "rec count:" + bytes_ar.Length.ToString() + " |";
                strInfo += ArrayHelper.BytesToHexString(bytes_ar);
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "QueryFirmwareVersionCallback", "", strInfo);
            }

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "QueryFirmwareVersionCallback", "");
        }

        /// <summary>
        /// Completes the single configuration receive. It does no parsing: the bytes stay in
        /// state.Buffer_ar, and QueryConfiguration copies them once WaitOne returns.
        /// </summary>
        private void QueryConfigurationCallback(IAsyncResult async_result_obj)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "QueryConfigurationCallback", "");

            string strInfo = "";
            Socket s = null;
            byte[] bytes_ar = null;

            try
            {
                QueryConfigurationState state = async_result_obj.AsyncState as QueryConfigurationState;
                s = state.Socket_obj;
                bytes_ar = state.Buffer_ar;
                // The handle is set below only after EndReceiveFrom completes. A disposed socket
                // or a receive error skips signalling.
                EndPoint server_ep = (EndPoint)new IPEndPoint((long)0, 0);
                s.EndReceiveFrom(async_result_obj, ref server_ep);
            }
            catch (SocketException ex)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "XPortManager", "QueryConfigurationCallback", "", ex.Message);
                return;
            }
            catch (ObjectDisposedException ex)
            {
                string strMessage = "catch exception: ";
                strMessage += ex.ToString();
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "XPortManager", "QueryConfigurationCallback", "", strMessage);
                return;
            }

            // Wakes QueryConfiguration, which then reads the buffer filled by EndReceiveFrom
            // above.
            WaitHandle_obj.Set();

            if (bytes_ar != null)
            {
                strInfo = "rec count:" + bytes_ar.Length.ToString() + " |";
                strInfo += ArrayHelper.BytesToHexString(bytes_ar);
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "QueryConfigurationCallback", "", strInfo);
            }

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "QueryConfigurationCallback", "");
        }

        /// <summary>
        /// Delegates decoding to the response object's ProcessResponse. The IP address must already
        /// be set, because it is read for the text built afterwards.
        /// </summary>
        private void ParseQueryFirmwareVersionResponse(byte[] response, ref QueryFirmwareVersionResponse qf_resp_obj)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "ParseQueryFirmwareVersionResponse", "");

            string strInfo = "";

            qf_resp_obj.ProcessResponse(response);

            strInfo += "IP: " + qf_resp_obj.IPAddress.ToString() + "| MAC: " + BitConverter.ToString(qf_resp_obj.MacAddress);
            strInfo += ", IsLantronixEmu: " + qf_resp_obj.IsLantronixEmu.ToString();
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "ParseQueryFirmwareVersionResponse", "");
        }

        private IPAddress GetLocalBroadcastAddress(NetworkInterface networkInterface)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "GetLocalBroadcastAddress", "");

            UnicastIPAddressInformation localIP = GetIPv4AddressInfo(networkInterface);
            IPAddress ipv4BroadcastAddress;
            byte[] subnetAddressBytes = localIP.IPv4Mask.GetAddressBytes();
            byte[] ipv4AddressBytes = localIP.Address.GetAddressBytes();
            byte[] ipv4BroadcastAddressBytes = new byte[4];

            for (int i = 0; i < 4; i++)
            {
                // For a byte, 0xFF minus the mask byte equals its bitwise complement, so the
                // result always fits in a byte.
                ipv4BroadcastAddressBytes[i] = Convert.ToByte(ipv4AddressBytes[i] | (0xFF - subnetAddressBytes[i]));
            }

            ipv4BroadcastAddress = new IPAddress(ipv4BroadcastAddressBytes);
            string strInfo = "NetworkInterface: ";
            strInfo += networkInterface.Name;
            strInfo += ", IPV4 local broadcast: ";
            strInfo += ipv4BroadcastAddress.ToString();
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "GetLocalBroadcastAddress", "", strInfo);

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "GetLocalBroadcastAddress", "");

            return ipv4BroadcastAddress;
        }

        /// <summary>
        /// Returns the first IPv4 unicast address of the interface. Every socket in this class is
        /// bound to it, so replies come back on the chosen adapter.
        /// </summary>
        private System.Net.IPAddress GetLocalIPAddress(System.Net.NetworkInformation.NetworkInterface networkInterface)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "GetLocalIPAddress", "");

            UnicastIPAddressInformation localIP = GetIPv4AddressInfo(networkInterface);

            string strInfo = "NetworkInterface: ";
            strInfo += networkInterface.Name;
            strInfo += ", IPV4 networkInterface: ";
            strInfo += localIP.Address.ToString();
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "GetLocalIPAddress", "", strInfo);

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "GetLocalIPAddress", "");

            return localIP.Address;
        }

        private static IPAddress ConvertToNetworkMask(IPAddress ipAddress, int bitsUsedForSubnetting)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "ConvertToNetworkMask", "");

            IPAddress networkMask;
            string strInfo = "";
            if (bitsUsedForSubnetting == 0)
            {
                // determine the class of the IP address
                var ipBytes = ipAddress.GetAddressBytes();

                if ((ipBytes[0] >= 1) && (ipBytes[0] <= 127))
                {
                    // const class A - 2^24
                    networkMask = IPAddress.Parse("255.0.0.0");
                    strInfo = "calculated subnet address: class A, ";
                    strInfo += networkMask.ToString();
                    Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "ConvertToNetworkMask", "", strInfo);

                    return networkMask;
                }

                if ((ipBytes[0] >= 128) && (ipBytes[0] <= 191))
                {
                    // const class B - 2^16
                    networkMask = IPAddress.Parse("255.255.0.0");
                    strInfo = "calculated subnet address: class B, ";
                    strInfo += networkMask.ToString();
                    Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "ConvertToNetworkMask", "", strInfo);

                    return networkMask;
                }

                if ((ipBytes[0] >= 192) && (ipBytes[0] <= 223))
                {
                    // const class C - 2^8
                    networkMask = IPAddress.Parse("255.255.255.0");
                    strInfo = "calculated subnet address: class B, ";
                    strInfo += networkMask.ToString();
                    Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "ConvertToNetworkMask", "", strInfo);

                    return networkMask;
                }

                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "XPortManager", "ConvertToNetworkMask", "", "throw - ArgumentException()");
                throw new ArgumentException();
            }

            if (bitsUsedForSubnetting < 32)
            {
                // network subnet
                byte[] ResultBytes = { 0xFF, 0xFF, 0xFF, 0xFF };
                int iPos = 3;

                // For 12 bits, the loop zeroes the last byte and leaves 4 bits. The next step then
                // sets byte 2 to 255 minus 15, which is 240.
                while (bitsUsedForSubnetting > 8)
                {
                    ResultBytes[iPos] = 0;
                    bitsUsedForSubnetting -= 8;
                    iPos -= 1;
                }
                if (bitsUsedForSubnetting > 0)
                {
                    ResultBytes[iPos] = Convert.ToByte(Convert.ToDouble(ResultBytes[iPos]) - (Math.Pow(2, bitsUsedForSubnetting) - 1));
                }

                networkMask = new IPAddress(ResultBytes);
                strInfo = "bitsUsedForSubnetting, ";
                strInfo += networkMask.ToString();
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "ConvertToNetworkMask", "", strInfo);

                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "ConvertToNetworkMask", "");

                return networkMask;
            }

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "XPortManager", "ConvertToNetworkMask", "", "throw - 2ArgumentException()");
            throw new ArgumentException();
        }

        /// <summary>
        /// First throws InvalidOperationException when the interface has no IPv4 address. Discovery
        /// in QueryXPortDevices catches that, while SetXPortNetworkConfiguration lets it reach the
        /// caller.
        /// </summary>
        private UnicastIPAddressInformation GetIPv4AddressInfo(NetworkInterface networkInterface)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "XPortManager", "ConvertToNeGetIPv4AddressInfotworkMask", "");

            UnicastIPAddressInformation localIP = networkInterface.GetIPProperties().UnicastAddresses.First(info =>
                        info.Address != null
                        && info.Address.AddressFamily == AddressFamily.InterNetwork
                        );
            return localIP;
        }

        /// <summary>
        /// Send runs the handlers on the captured context and blocks the worker until they return.
        /// The event args always report cancelled as false with no user state.
        /// </summary>
        private void RaiseQueryXPortDevicesCompleted(Exception error, List<XPortDevice> devices)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "RaiseQueryXPortDevicesCompleted", "");

            if (QueryXPortDevicesCompleted != null)
            {
                callerSyncContext.Send(
                    state => QueryXPortDevicesCompleted(
                        this,
                        new QueryXPortDevicesCompletedEventArgs(error, false, null, devices)),
                        null);
            }
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "RaiseQueryXPortDevicesCompleted", "");
        }

        /// <summary>
        /// Same marshalling as the query event. A null error means the configuration was written
        /// and confirmed.
        /// </summary>
        private void RaiseSetXPortNetworkConfigurationCompleted(Exception error)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "RaiseSetXPortNetworkConfigurationCompleted", "");

            if (SetXPortNetworkConfigurationCompleted != null)
            {
                callerSyncContext.Send(
                    state => SetXPortNetworkConfigurationCompleted(
                        this,
                        new AsyncCompletedEventArgs(error, false, null)),
                        null);
            }
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "RaiseSetXPortNetworkConfigurationCompleted", "");
        }

        #endregion Private Methods

        #region Dispose
        /// <summary>
        /// Releases the wait handle and suppresses the finalizer, so the handle is closed exactly
        /// once.
        /// </summary>
        public void Dispose()
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "Dispose", "");

            Dispose(true);
            GC.SuppressFinalize(this);

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "Dispose", "");
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing. The handle is touched only when
        /// disposing is true, because on the finalizer path it may already have been finalized.
        /// Setting it before Close releases any thread still blocked in WaitOne.
        /// </summary>
        private void Dispose(bool disposing)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "XPortManager", "Dispose2", "");

            if (!disposed)
            {
                if (disposing)
                {
                    WaitHandle_obj.Set();
                    WaitHandle_obj.Close();
                    WaitHandle_obj = null;
                }

                disposed = true;
            }

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "XPortManager", "Dispose2", "");
        }

        #endregion Dispose
    }
}
