/*
 * Opens a connection to a UHF controller over serial, TCP or UDP, as chosen by the configuration
 * service's interface settings, and reports the outcome through events. The parameterless Connect
 * dispatches to one of three overloads. Each overload builds a raw Controller in the static
 * TMP_Controller_obj, opens it and passes it to Bootstrap. Bootstrap copies device settings into
 * the configuration, publishes the connection state and installs an intercepted ControllerAdapter
 * as Program.Controller. The network overloads ping the device first and give up without opening
 * when the ping fails. OnDisconnected is attached to Program.Controller after bootstrapping and
 * detached by Disconnect, which disposes both the adapter and the raw controller.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Ports;
using System.Net;
using System.Net.NetworkInformation;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Aspects;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Forms;
using Elnovex.Uhf.UhfManager.Forms.Main;
using Elnovex.Uhf.UhfManager.Forms.Status;
using Elnovex.Uhf.UhfManager.Infrastructure;
using Microsoft.Practices.Unity.InterceptionExtension;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.IOL_Driver.Communication;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Utility
{
    public class ControllerFactory : IControllerFactory
    {
        private readonly IConfigurationService ConfigurationService_obj;
        private readonly IEventAggregator EventAggregator_obj;
        /// <summary>
        /// Raw Controller created by the most recent Connect overload. Because it is static, all
        /// factory instances share it. Each overload disposes the previous one before replacing it,
        /// and Disconnect disposes and clears it.
        /// </summary>
        public static Controller TMP_Controller_obj = null;
        
        /// <summary>
        /// Timeout in milliseconds handed to Ping.Send by the TCP and UDP overloads before they try
        /// to open the device.
        /// </summary>
        private int PING_TIMOUT_MS = 5000;


        /// <summary>
        /// Both services are kept for every later call. The event aggregator is used without a null
        /// check everywhere except the UDP failure branch.
        /// </summary>
        public ControllerFactory(IConfigurationService configurationService, IEventAggregator eventAggregator)
        {
            this.ConfigurationService_obj = configurationService;
            this.EventAggregator_obj = eventAggregator;
        }

        /// <summary>
        /// Reads the configured interface type and calls the matching overload with that
        /// interface's stored settings. The TCP case takes its port from Program.ConnectIPPort_I,
        /// not from the TCP settings.
        /// </summary>
        public bool Connect()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ControllerFactory", "Connect", "");

            bool rc_b = false;
            try
            {
                switch (ConfigurationService_obj.InterfaceSettings.Type)
                {
                    case InterfaceTypeEnum.Rs232:
                        Program.TraceMessDateTime(TraceEventType.Verbose, "ControllerFactory", "Connect", "", "Rs232");
                        rc_b = this.Connect(
                            ConfigurationService_obj.InterfaceSettings.Rs232Settings.Port,
                            ConfigurationService_obj.InterfaceSettings.Rs232Settings.BaudRate,
                            ConfigurationService_obj.InterfaceSettings.Rs232Settings.Parity,
                            ConfigurationService_obj.InterfaceSettings.Rs232Settings.DataBits,
                            ConfigurationService_obj.InterfaceSettings.Rs232Settings.StopBits);
                        Program.TraceMessDateTime(TraceEventType.Stop, "ControllerFactory", "Connect", "", "#1");
                        return rc_b;
                    case InterfaceTypeEnum.TcpIp:
                        Program.TraceMessDateTime(TraceEventType.Verbose, "ControllerFactory", "Connect", "", "TcpIp");
                        rc_b = this.Connect(
                            ConfigurationService_obj.InterfaceSettings.TcpIpSettings.IPAddress,
                            Program.ConnectIPPort_I);
                        Program.TraceMessDateTime(TraceEventType.Stop, "ControllerFactory", "Connect", "", "#2");
                        return rc_b;
                    case InterfaceTypeEnum.UdpIp:
                        Program.TraceMessDateTime(TraceEventType.Verbose, "ControllerFactory", "Connect", "", "UdpIp");
                        var tmp_ipAdrSend = ConfigurationService_obj.InterfaceSettings.UdpIpSettings.SenderIpdAddress;
                        var tmo_ipAdrList = ConfigurationService_obj.InterfaceSettings.UdpIpSettings.ListenerIpdAddress;
                        var tmp_ipPortSend = ConfigurationService_obj.InterfaceSettings.UdpIpSettings.SenderPortNumber;
                        var tmp_ipPortList = ConfigurationService_obj.InterfaceSettings.UdpIpSettings.ListenerPortNumber;
                        var tmp_headIx = ConfigurationService_obj.InterfaceSettings.UdpIpSettings.HeadIndex;
                        rc_b = this.Connect(tmp_ipAdrSend, tmp_ipPortSend, tmo_ipAdrList, tmp_ipPortList, tmp_headIx);
                        Program.TraceMessDateTime(TraceEventType.Stop, "ControllerFactory", "Connect", "", "#3");
                        return rc_b;
                    default:
                        // An unrecognised interface type is rewritten to Rs232 in the
                        // configuration, so later calls take the serial case directly, and a
                        // serial connection is tried with the stored serial settings.
                        this.ConfigurationService_obj.InterfaceSettings.Type = InterfaceTypeEnum.Rs232;
                        rc_b = this.Connect(
                            ConfigurationService_obj.InterfaceSettings.Rs232Settings.Port,
                            ConfigurationService_obj.InterfaceSettings.Rs232Settings.BaudRate,
                            ConfigurationService_obj.InterfaceSettings.Rs232Settings.Parity,
                            ConfigurationService_obj.InterfaceSettings.Rs232Settings.DataBits,
                            ConfigurationService_obj.InterfaceSettings.Rs232Settings.StopBits);
                        Program.TraceMessDateTime(TraceEventType.Warning, "ControllerFactory", "Connect", "",
                            "throw - InvalidOperationException()");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception escaping the switch falls back the same way: the type is forced to
                // Rs232 and a serial connection is tried.
                this.ConfigurationService_obj.InterfaceSettings.Type = InterfaceTypeEnum.Rs232;
                rc_b = this.Connect(
                    ConfigurationService_obj.InterfaceSettings.Rs232Settings.Port,
                    ConfigurationService_obj.InterfaceSettings.Rs232Settings.BaudRate,
                    ConfigurationService_obj.InterfaceSettings.Rs232Settings.Parity,
                    ConfigurationService_obj.InterfaceSettings.Rs232Settings.DataBits,
                    ConfigurationService_obj.InterfaceSettings.Rs232Settings.StopBits);
                Program.TraceMessDateTime(TraceEventType.Warning, "ControllerFactory", "Connect", "", ex.Message);
            }
            // Only the default and exception paths reach here. They return false even when the
            // serial fallback above connected.
            Program.TraceMessDateTime(TraceEventType.Stop, "ControllerFactory", "Connect", "", "#3");
            return false;
        }

        /// <summary>
        /// Disposes and clears the adapter in Program.Controller and the raw controller in
        /// TMP_Controller_obj, each only when set, so a second call does nothing but trace.
        /// </summary>
        public void Disconnect()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ControllerFactory", "Disconnect", "");

            if (Program.Controller != null)
            {
                Program.Controller.Dispose();
                // The handler is detached only after Dispose, so a Disconnected raised during
                // Dispose still reaches OnDisconnected.
                Program.Controller.Disconnected -= OnDisconnected;
                Program.TraceMessDateTime(TraceEventType.Verbose, "ControllerFactory", "Disconnect", "", "OnDisconnected-");
                Program.Controller = null;
                System.GC.Collect();
            }

            if (TMP_Controller_obj != null)
            {
                TMP_Controller_obj.Dispose();
                TMP_Controller_obj = null;
                System.GC.Collect();
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "ControllerFactory", "Disconnect", "");
        }

        /// <summary>
        /// Serial overload: logs the port settings, replaces TMP_Controller_obj with a new serial
        /// Controller, then opens and bootstraps it. It returns true unless opening or
        /// bootstrapping throws.
        /// </summary>
        public bool Connect(String port, Int32 baudRate, Parity parity, Int32 dataBits, StopBits stopBits)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ControllerFactory", "Connect1", "", "RS232");

            var portInfo = "Serial port: ";
            portInfo += port;
            portInfo += ", baudRate: ";
            portInfo += baudRate.ToString();
            portInfo += ", parity: ";
            portInfo += parity.ToString();
            portInfo += ", dataBits: ";
            portInfo += dataBits.ToString();
            portInfo += ", stopBits: ";
            portInfo += stopBits.ToString();
            Program.TraceMessDateTime(TraceEventType.Verbose, "ControllerFactory", "Connect1", "", portInfo);

            // The previous raw controller is disposed here because the field is about to be
            // overwritten and nothing else would dispose it.
            if (TMP_Controller_obj != null) TMP_Controller_obj.Dispose();

            TMP_Controller_obj = new Controller(port,baudRate, parity, dataBits, stopBits);

            try
            {
                TMP_Controller_obj.Open();
                this.Bootstrap(TMP_Controller_obj);

                // When Program.IsCancelBootstrap makes Bootstrap return early, Program.Controller
                // is not assigned and the raw controller is already disposed. This check may then
                // find null, and the method still returns true.
                if (Program.Controller != null)
                {
                    Program.Controller.Disconnected += OnDisconnected;
                }
            }
            catch (Exception ex)
            {
                // A failure from Open or Bootstrap is traced, published as a Failure status
                // message, and the controller is disposed.
                Program.TraceMessDateTime(TraceEventType.Warning, "ControllerFactory", "Connect1", "", ex.Message);
                this.EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(ex.Message, StatusMessageTypeEnum.Failure));
                TMP_Controller_obj.Dispose();
                return false;
            }

            return true;
        } // Connect(port,.....)

        /// <summary>
        /// TCP overload: pings the address and builds and opens a Controller on the given port only
        /// when the ping succeeds. An unreachable host returns false without publishing any status
        /// message.
        /// </summary>
        public bool Connect(IPAddress address, Int32 tcpip_port)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ControllerFactory", "Connect2", "", "TCPIP");

            bool rc_b = false;
            bool IPshouldBeReachable = false;
            try
            {
                Ping ping = new Ping();
                // Ping.Send blocks for up to the 5000 ms timeout on a silent host. A thrown ping
                // exception is only traced and leaves the host treated as unreachable.
                if (ping.Send(address, PING_TIMOUT_MS).Status == IPStatus.Success)
                {
                    Program.TraceMessDateTime(TraceEventType.Verbose, "ControllerFactory", "Connect2", "", "Ping succeed: " + address.ToString());
                    IPshouldBeReachable = true;
                }
                else
                {
                    Program.TraceMessDateTime(TraceEventType.Warning, "ControllerFactory", "Connect2", "", "Ping failed: " + address.ToString());
                    IPshouldBeReachable = false;
                }
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "ControllerFactory", "Connect2", "", ex.Message);
            }

            if (IPshouldBeReachable)
            {
                String str_ipinfo = "IP address: ";
                str_ipinfo += address.ToString();
                Program.TraceMessDateTime(TraceEventType.Verbose, "ControllerFactory", "Connect2", "", str_ipinfo);

                if (TMP_Controller_obj != null) TMP_Controller_obj.Dispose();

                TMP_Controller_obj = new Controller(new IPEndPoint(address, tcpip_port));

                try
                {
                    TMP_Controller_obj.Open();
                    this.Bootstrap(TMP_Controller_obj);

                    if (Program.Controller != null)
                    {
                        Program.Controller.Disconnected += OnDisconnected;
                    }

                    rc_b = true;
                }
                catch (Exception ex)
                {
                    Program.TraceMessDateTime(TraceEventType.Warning, "ControllerFactory", "Connect2", "", ex.Message);

                    // While Program.IsTryConnect is set, the failure is only traced, without a
                    // status message. The controller is disposed either way.
                    if (!Program.IsTryConnect)
                        EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(
                          new StatusChangeEventArgs(ex.Message, StatusMessageTypeEnum.Failure));

                    TMP_Controller_obj.Dispose();
                    rc_b = false;
                }
            } // IP could be reached..

            Program.TraceMessDateTime(TraceEventType.Stop, "ControllerFactory", "Connect2", "");
            return rc_b;
        } // Connect - TCPIP

        /// <summary>
        /// Connect with controller UDP / IP.
        /// </summary>
        /// <param name="address_send">UDP / IP address of the sender.</param>
        /// <param name="tcpip_port_send">UDP / IP port of the sender.</param>
        /// <param name="address_list">UDP / IP address of the listener.</param>
        /// <param name="tcpip_port_list">UDP / IP port of the listener.</param>
        /// <param name="head_i">Head index.</param>
        /// <returns>True or false</returns>
        public bool Connect(IPAddress address_send, Int32 tcpip_port_send, IPAddress address_list, Int32 tcpip_port_list, Int32 head_i)
        {
            // Pings the sender address, then opens a Controller with separate send and listen
            // endpoints and the head index, and bootstraps it. The outcome is decided by
            // tmp_back_bool.
            Program.TraceMessDateTime(TraceEventType.Start, "ControllerFactory", "Connect3", "", "UDPIP");

            Boolean rc_b = false;
            Boolean ipShouldBeReachable = false;

            System.Net.IPEndPoint ep_list = null; // just for debug display
            PingReply preply = null;

            // tmp_back_bool marks an error that must fail the connection. It stays false after a
            // tolerated X_UHF_Exception from opening, whose message then becomes only a warning.
            bool tmp_back_bool = false;

            String error_str = "";

            try
            {
                Ping sender = new Ping();
                preply = sender.Send(address_send, PING_TIMOUT_MS);
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "ControllerFactory", "Connect3", "", ex.Message);
            }

            // preply stays null when Send threw. Both a thrown ping and a non-Success reply count
            // as unreachable, and the method returns false without opening anything.
            if (preply != null && preply.Status == IPStatus.Success)
            {
                Program.TraceMessDateTime(TraceEventType.Verbose, "ControllerFactory", "Connect3", "", "Ping succeed: " + address_send.ToString());
                ipShouldBeReachable = true;
            }
            else
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "ControllerFactory", "Connect3", "", "Ping failed: " + address_send.ToString());
                ipShouldBeReachable = false;
            }

            if (ipShouldBeReachable)
            {
                String str_ipinfo = "IP address: ";
                str_ipinfo += address_send.ToString();
                Program.TraceMessDateTime(TraceEventType.Verbose, "ControllerFactory", "Connect3", "", str_ipinfo);

                try
                {
                    if (TMP_Controller_obj != null) TMP_Controller_obj.Dispose();

                    System.Net.IPEndPoint ep_send = new System.Net.IPEndPoint(address_send, tcpip_port_send);
                    ep_list = new System.Net.IPEndPoint(address_list, tcpip_port_list);
                    // The cast to ushort is unchecked in the default context, so a head index
                    // outside 0 to 65535 wraps: 65536 becomes 0 and -1 becomes 65535.
                    TMP_Controller_obj = new Controller(ep_send, ep_list, (ushort)head_i);
                    TMP_Controller_obj.Open();
                }
                catch (X_UHF_Exception x_ex)
                {
                    // An X_UHF_Exception from creating or opening the controller does not stop the
                    // attempt. Its message is kept and Bootstrap below still runs.
                    error_str = x_ex.Message;
                    tmp_back_bool = false;
                }
                catch (Exception ex)
                {
                    // Any other exception marks the attempt as failed, yet Bootstrap is still
                    // tried below, and its success is then overridden by the failure branch.
                    error_str = ex.Message;
                    tmp_back_bool = true;
                }

                try
                {
                    // Bootstrap runs whatever happened above, on whichever controller
                    // TMP_Controller_obj now holds. An exception here overwrites any earlier
                    // message and fails the connection.
                    this.Bootstrap(TMP_Controller_obj);

                    if (Program.Controller != null)
                    {
                        Program.Controller.Disconnected += OnDisconnected;
                    }

                    rc_b = true;
                }
                catch (Exception ex)
                {
                    error_str = ex.Message;
                    tmp_back_bool = true;
                }

                // Suppose Open throws an X_UHF_Exception and Bootstrap succeeds: the result is
                // true and the message goes to Program.Warning_str. If Open throws any other
                // exception and Bootstrap succeeds, rc_b, already true, is reset to false and a
                // Failure status is published.
                if (tmp_back_bool)
                {
                    Program.TraceMessDateTime(TraceEventType.Warning, "ControllerFactory", "Connect3", "", error_str);
                    if (this.EventAggregator_obj != null)
                        EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(
                            new StatusChangeEventArgs(error_str, StatusMessageTypeEnum.Failure));

                    if (TMP_Controller_obj != null) TMP_Controller_obj.Dispose();

                    rc_b = false;
                }
                else
                {
                    if (error_str != "")
                    {
                        // Program.Warning_str is set only in this tolerated-error case and is
                        // never cleared here.
                        Program.Warning_str = error_str;
                    }
                }
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "ControllerFactory", "Connect3", "");
            return rc_b;
        } // Connect - UDPIP (IP@/Port)

        /// <summary>
        /// Brings an opened controller into a known state, copies device settings into the
        /// configuration and installs the intercepted adapter as Program.Controller. Exceptions
        /// from any device call propagate to the calling Connect overload.
        /// </summary>
        private void Bootstrap(Controller controller)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "ControllerFactory", "Bootstrap", "");
            
            // A pending cancel disposes the controller and returns before any device call, without
            // publishing a connection state or assigning Program.Controller.
            if (Program.IsCancelBootstrap)
            {
                controller.Dispose();
                Program.TraceMessDateTime(TraceEventType.Information, "ControllerFactory", "Bootstrap", "", "Leave bootstrap!"); 
                return;
            } // Cancel bootstrap

            // The device is taken out of standby first, and the configured StandByMode is set to
            // Off to match.
            controller.StandBy(StandByModeEnum.Off);
            ConfigurationService_obj.UhfManagerSettings.StandByMode = StandByModeEnum.Off;

            ConfigurationService_obj.UhfVersionInfo = controller.ReadVersion();
            
            // Curr_ProtocolType is static on Controller, so this branch follows the class-wide
            // protocol type rather than a property of this instance.
            if (Controller.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL) // UDP IP
            {
                // Head index 0 is stored in Program.Current_UHF_HeadIndex and then selected on the
                // device.
                Program.Current_UHF_HeadIndex = 0;
                controller.Set_Current_UHF_Head(Program.Current_UHF_HeadIndex);
            }
            else if (Controller.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy) // TCP IP
            {
                // Only the legacy protocol copies the read/write parameters into the
                // configuration: user data start and length, EPC format, TID length and filtering.
                this.ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.UserDataStartAddress = controller.ReadUserDataStartAddress();
                this.ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.UserDataLength = controller.ReadUserDataLength();
                
                this.ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType = controller.ReadEpcFormat();
                this.ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.TidLength = controller.ReadTidLength();
                
                this.ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.IsFilteringOn = controller.ReadFiltering();
                
                var inputStates = controller.ReadInputStates();
                this.EventAggregator_obj.GetEvent<InputsAreReadEvent>().Publish(inputStates);
                // Setting every output to Unchanged reads the current output states without
                // changing them.
                var outputStates = controller.SetOutputStates(IOStateChangeEnum.Unchanged, IOStateChangeEnum.Unchanged, IOStateChangeEnum.Unchanged, IOStateChangeEnum.Unchanged);
                this.EventAggregator_obj.GetEvent<OutputsAreSetEvent>().Publish(outputStates);
            }

            // The connection is published as up before Program.Controller is replaced. A handler
            // that reads Program.Controller while this publish runs synchronously sees the
            // previous value.
            this.EventAggregator_obj.GetEvent<ConnectionStateChangedEvent>().Publish(true);
            // The proxy is a ControllerAdapter subclass built around the raw controller.
            // VirtualMethodInterceptor intercepts only virtual members, whose calls pass through
            // TimeoutBoosterBehavior and then NotifyControllerUsageBehavior.
            Program.Controller =
                Intercept.NewInstance<ControllerAdapter>(new VirtualMethodInterceptor(),
                                      new IInterceptionBehavior[]
                                      {
                                          new TimeoutBoosterBehavior(this.ConfigurationService_obj),
                                          new NotifyControllerUsageBehavior(this.EventAggregator_obj)
                                      },
                                      controller);

            Program.TraceMessDateTime(TraceEventType.Stop, "ControllerFactory", "Bootstrap", "");
        } // Bootstrap

        /// <summary>
        /// Attached to Program.Controller.Disconnected after each successful bootstrap. It
        /// publishes a false connection state, the counterpart of the true published by Bootstrap.
        /// </summary>
        private void OnDisconnected(object sender, AsyncCompletedEventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "TcpIpPresentationModel", "OnDisconnected", "");            
            this.EventAggregator_obj.GetEvent<ConnectionStateChangedEvent>().Publish(false);
            Program.TraceMessDateTime(TraceEventType.Stop, "TcpIpPresentationModel", "OnDisconnected", "");        }
    }
}
