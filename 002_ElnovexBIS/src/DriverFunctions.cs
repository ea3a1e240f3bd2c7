using System;
using System.Collections;
using System.Net.NetworkInformation;
using System.Net;
using System.Diagnostics;
using Elnovex.BIS.Interfaces;
using Elnovex.BIS.Enumerations;

namespace Elnovex.BIS
{
    /// <summary>
    /// Main-Class of the BIS-Driver
    /// <para>This class presents the access to the devices without any channel</para>
    /// </summary>
    public class DriverFunctions
    {
        #region definitions
        /// <summary>
        /// Konstante für die maximale Länge eines Anzeigestrings
        /// </summary>
        public const int MAX_DISP_DATASTRING_LENGTH = 32;
        
        #region globalvariables
        /// <summary>
        /// global ObjektID Variable
        /// </summary>
        private static int _GlobalObjectID;

        /// <summary>
        /// ObjektID Variable of the actual instance
        /// </summary>
        private int _ObjectID;

        /// <summary>
        /// Arraylist of all opend devices of all instances
        /// </summary>
        private static ArrayList _Devices;

        /// <summary>
        /// Backing field for Instance; since the constructor is internal, code outside this
        /// assembly gets an object only through that property.
        /// </summary>
        static DriverFunctions instance;
        #endregion
        #endregion

        #region Properties
        string _DriverVersion = "1.3.3.0220";
        DateTime _DriverDate = new DateTime(2021, 11, 15);
        /// <summary>
        /// Replaced on every OpenDevice and CloseDevice call, so it reflects only the most recent
        /// call.
        /// </summary>
        Error _LastError = new Error();
        
        /// <summary>
        /// property to get Driverversion
        /// </summary>
        /// <value>The driver version.</value>
        public string DriverVersion {
			get { return _DriverVersion; }
		}
        
        /// <summary>
        /// property to get Driver date
        /// </summary>
        /// <value>The driver date.</value>
        public DateTime DriverDate {
			get { return _DriverDate; }
		}

        /// <summary>
        /// property to get all opend Devices
        /// </summary>
        /// <value>The devices.</value>
		public ArrayList Devices {
			// Returns the static list shared by every instance, not one per object; it stays null
			// until the first successful OpenDevice.
			get { return _Devices; }
		}
        
        /// <summary>
        /// last occurred error concerning the device instance
        /// </summary>
        /// <value>The last error.</value>
        public Error LastError {
            get { return _LastError; }
        }
        
        /// <summary>
        /// safeguards that only one object at a time is produced
        /// </summary>
        /// <value>The instance.</value>
        public static DriverFunctions Instance {
            get {
                // The object is created on first access and then reused for every later access.
                if (instance == null)
                {
                    instance = new DriverFunctions();
                }
                return instance; 
            }
        }
        #endregion
        
        #region constructor and destructor
        /// <summary>
        ///(internal) constructor of class DriverFunctions without any prototype
        /// </summary>
        internal DriverFunctions()
        {
            // Each instance takes the next number, starting at 0. Devices opened through it carry
            // this ID, so Dispose closes only this instance's devices.
            _ObjectID = _GlobalObjectID++;
        }
        
        /// <summary>
        /// (internal) destructor of class DriverFunctions
        /// </summary>
        ~DriverFunctions()
        {
            // Skips the device walk if Dispose already ran explicitly.
            if(! IsDisposed) Dispose();
        }

        bool IsDisposed = false;
        /// <summary>
        /// <i>(for internal use only - but because it´s public it will be shown here)</i>
        /// </summary>
        public void Dispose()
        {
            int i = 0;

            // No device was ever opened by any instance, so there is nothing to close.
            if (_Devices == null)
                return;

            while (i < _Devices.Count)
            {
                i = 0;
                // An ArrayList enumerator throws once the list is changed, so after each removal
                // the foreach stops and starts over from the beginning.
                foreach (ICommunication icomm in _Devices)
                {
                    if (icomm.ObjectID == _ObjectID)
                    {
                        icomm.Close();
                        // Devices belonging to other instances stay in the shared list.
                        _Devices.Remove(icomm);
                        break;
                    }
                    i++;
                }
            }

            IsDisposed = true;
        }
        #endregion

        #region Device open / close
        /// <summary>
        /// Establishes communication with a Lat-B- or USB-device
        /// <para>only </para>
        /// <para>to communicate with more than one device/screens simultaneously, channel instances have to be generated</para>
        /// </summary>
        /// <param name="Systemtype">Systemtype
        /// <list type="number">
        /// <item>
        /// <description>Systemtype.BIS_C</description>
        /// </item>
        /// <item>
        /// <description>Systemtype.BIS_L</description>
        /// </item>
        /// <item>
        /// <description>Systemtype.BIS_M</description>
        /// </item>
        /// <item>
        /// <description>Systemtype.BIS_V</description>
        /// </item>
        /// </list>
        /// </param>
        /// <param name="PortType">Communicationport
        /// <list type="number">
        /// <item>
        /// <description>PortType.RS232</description>
        /// </item>
        /// <item>
        /// <description>PortType.TCP_IP</description>
        /// </item>
        /// <item>
        /// <description>PortType.USB</description>
        /// </item>
        /// </list>
        /// </param>
        /// <param name="BaudRate">Baud Rate
        /// <list type="number">
        /// <item>
        /// <description>Baudrates.Baud_1200</description>
        /// </item>
        /// <item>
        /// <description>Baudrates.Baud_2400</description>
        /// </item>
        /// <item>
        /// <description>Baudrates.Baud_4800</description>
        /// </item>
        /// <item>
        /// <description>Baudrates.Baud_9600</description>
        /// </item>
        /// <item>
        /// <description>Baudrates.Baud_19200</description>
        /// </item>
        /// <item>
        /// <description>Baudrates.Baud_38400</description>
        /// </item>
        /// <item>
        /// <description>Baudrates.Baud_57600</description>
        /// </item>
        /// <item>
        /// <description>Baudrates.Baud_115200</description>
        /// </item>
        /// <item>
        /// <description>Baudrates.Baud_230400</description>
        /// </item>
        /// <item>
        /// <description>Baudrates.Baud</description>
        /// </item>
        /// </list>
        /// </param>
        /// <param name="DataBit">Data bit
        /// <list type="number">
        /// <item>
        /// <description>Databits._7</description>
        /// </item>
        /// <item>
        /// <description>Databits._8</description>
        /// </item>
        /// </list>
        /// </param>
        /// <param name="StopBit">Stop bits
        /// <list type="number">
        /// <item>
        /// <description>Stopbit._1</description>
        /// </item>
        /// <item>
        /// <description>Stopbit._2</description>
        /// </item>
        /// </list>
        /// </param>
        /// <param name="Parity">Parity
        /// <list type="number">
        /// <item>
        /// <description>ParitySet.Even</description>
        /// </item>
        /// <item>
        /// <description>ParitySet.Odd</description>
        /// </item>
        /// <item>
        /// <description>ParitySet.None</description>
        /// </item>
        /// <item>
        /// <description>ParitySet.Not_set</description>
        /// </item>
        /// </list>
        /// </param>
        /// <param name="DeviceAddress">device address</param>
        /// <param name="CommandTermination">command termination</param>
        /// <returns> interface >><see cref="IPort" /><<</returns>
        /// <example>
        /// <code>
        /// <![CDATA[
        /// 	Cls_Comminterface DriverInterface = new Cls_Comminterface();
        /// 	try
        /// 	{
        /// 		Port = Func.OpenDevice(Systemtype.BIS_C, PortType.USB, Baudrates.Not_set, Databits.Not_set, Stopbit.Not_set, ParitySet.Not_set, cbTCPIP_COMAdress.Text, Elnovex.BIS.Enumerations.Termination.CR);		
        /// 	}
        /// 	catch (Exception exc)
        /// 	{
        /// 	;
        /// 	}
        /// 	if(Func.LastError.ErrorNumber != 0)
        /// 	{
        /// 		lb_ConnectionStatus.Text = Func.LastError.ErrorString;
        /// 	} 
        /// ]]>
        /// </code>
        /// </example>
        public IPort OpenDevice(BISSystem Systemtype, PortType PortType, Baudrates BaudRate, Databits DataBit, Stopbit StopBit, 
            ParitySet Parity, string DeviceAddress, Termination CommandTermination)
        {
            // Every early return below logs a Warning instead of the matching Stop entry.
            TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.DriverFunctions", "OpenDevice", "");

            ICommunication icomm = null;
            PortStatus stat = PortStatus.Status_Closed;

            // These checks also reject integers cast to the enum that match no named value. Each
            // failure records an error and returns null instead of throwing.
            if (PortType != PortType.RS232 && PortType != PortType.TCP_IP && PortType != PortType.USB)
            {
                _LastError = new Error(91, ElnovexProtocol.Elnovex_007, "(Err 01) ");

                TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.DriverFunctions", "OpenDevice", "",
                    _LastError.ErrorString);
                return null;
            }

            // Not_set passes here; for RS232 it is rejected further down, after the address is
            // checked.
            if (BaudRate != Baudrates.Baud_1200 && BaudRate != Baudrates.Baud_2400 && BaudRate != Baudrates.Baud_4800 &&
                BaudRate != Baudrates.Baud_9600 && BaudRate != Baudrates.Baud_19200 && BaudRate != Baudrates.Baud_38400 &&
                BaudRate != Baudrates.Baud_57600 && BaudRate != Baudrates.Baud_115200 && BaudRate != Baudrates.Baud_230400
                && BaudRate != Baudrates.Not_set)
            {
                _LastError = new Error(91, ElnovexProtocol.Elnovex_007, "(Err 02) |Baudrate: "+ BaudRate.ToString());
                TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.DriverFunctions", "OpenDevice", "",
                    _LastError.ErrorString);
                return null;
            }

            if (DataBit != Databits._7 && DataBit != Databits._8 && DataBit != Databits.Not_set)
            {
                _LastError = new Error(91, ElnovexProtocol.Elnovex_007, "(Err 03) |DataBit: " + DataBit.ToString());
                TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.DriverFunctions", "OpenDevice", "",
                    _LastError.ErrorString);
                return null;
            }

            if (StopBit != Stopbit._1 && StopBit != Stopbit._2 && StopBit != Stopbit.Not_set)
            {
                _LastError = new Error(91, ElnovexProtocol.Elnovex_007, "(Err 04) |StopBit: " + StopBit.ToString());
                TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.DriverFunctions", "OpenDevice", "",
                    _LastError.ErrorString);
                return null;
            }

            if (Parity != ParitySet.Even && Parity != ParitySet.Odd && Parity != ParitySet.None && Parity != ParitySet.Not_set)
            {
                _LastError = new Error(91, ElnovexProtocol.Elnovex_007, "(Err 05) |Parity: " + Parity.ToString());
                TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.DriverFunctions", "OpenDevice", "",
                    _LastError.ErrorString);
                return null;
            }

            // Unlike the serial settings, the termination has no Not_set option and must always be
            // given.
            if (CommandTermination != Termination.BCC && CommandTermination != Termination.CR && 
                CommandTermination != Termination.CR_E && CommandTermination != Termination.LFCR)
            {
                _LastError = new Error(91, ElnovexProtocol.Elnovex_007, "(Err 06) |CommandTermination: " + CommandTermination.ToString());
                TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.DriverFunctions", "OpenDevice", "",
                    _LastError.ErrorString);
                return null;
            }

            // Rejected with its own error number even though it passed the port check above.
            if (PortType == PortType.USB)
            {
                _LastError = new Error(85, ElnovexProtocol.Elnovex_007, "(Err 07) |PortType: " + PortType.ToString());
                TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.DriverFunctions", "OpenDevice", "",
                    _LastError.ErrorString);
                return null;
            }

            try
            {
                ElnovexProtocol protocol;

                // C, M and L share one protocol, V has its own, and any other system type falls
                // back to EasyLoop.
                switch (Systemtype)
                {
                case BISSystem.BIS_C:
                case BISSystem.BIS_M:
                case BISSystem.BIS_L:
                    protocol = ElnovexProtocol.Elnovex_007;
                    break;
                case BISSystem.BIS_V:
                    protocol = ElnovexProtocol.Elnovex_007V;
                    break;
                default:
                    protocol = ElnovexProtocol.EasyLoop;
                    break;
                }

                if (PortType == PortType.RS232)
                {
                    // The result is discarded; the call only checks that the address is numeric.
                    // Non-numeric text throws FormatException and ends up as error 64.
                    Convert.ToUInt32(DeviceAddress);

                    // A serial port needs every line setting, so any Not_set makes OpenDevice
                    // return null here.
                    if (BaudRate == Baudrates.Not_set || StopBit == Stopbit.Not_set || Parity == ParitySet.Not_set || DataBit == Databits.Not_set)
                    {
                        _LastError = new Error(91, ElnovexProtocol.Elnovex_007, "");
                        TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.DriverFunctions", "OpenDevice", "", "(Err 08) "+_LastError.ErrorString);
                        return null;
                    }

                    icomm = new RS232(Systemtype, BaudRate, StopBit, Parity, DataBit, DeviceAddress, protocol, CommandTermination, _ObjectID);
                }

                if (PortType == PortType.TCP_IP)
                {
                    // The address may be "host:port". Both parts are parsed only to check their
                    // format, and the port must fit a UInt16 (0–65535). The unchanged string is
                    // what gets passed on.
                    if (DeviceAddress.Contains(":"))
                    {
                        string[] S = DeviceAddress.Split(':');
                        var ip = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(S[0]), UInt16.Parse(S[1]));
                    }
                    else
                    {
                        System.Net.IPAddress.Parse(DeviceAddress);
                    }

                    icomm = new TCP_IP(Systemtype, DeviceAddress, protocol, CommandTermination, _ObjectID);
                }

                if (PortType == PortType.USB)
                {
                    Convert.ToUInt32(DeviceAddress);
                    icomm = new USB(DeviceAddress, protocol, CommandTermination);
                }
            }
            catch (FormatException exc)
            {
                _LastError = new Error(64, ElnovexProtocol.Elnovex_007, "");

                TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.DriverFunctions", "OpenDevice", "",
                    "(Err 09) "+exc.Message);
                return null;
            }
            
            // The validation above ensures icomm is set here, because USB has already returned and
            // RS232 and TCP_IP are the only remaining port types.
            stat = icomm.Open();

            if (stat == PortStatus.Status_Closed)
            {
                // The first entry of the port's own error list becomes the driver's error, and
                // error 77 is reported as 56.
                _LastError = icomm.LastError.At(0);
                if (_LastError.ErrorNumber == 77)
                {
                    _LastError = new Error(56, ElnovexProtocol.Elnovex_007, "");
                }

                TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.DriverFunctions", "OpenDevice", "",
                    "(Err 10) " + _LastError.ErrorString);
                return null;
            }

            if (stat == PortStatus.Status_NotExist)
            {
                if (icomm.Port == PortType.RS232)
                {
                    // For a serial port the number is shown as a COM name, so address "3" gives
                    // "COM3 ".
                    _LastError = new Error(54, ElnovexProtocol.Elnovex_007, "COM" + DeviceAddress.ToString() + " ");
                }
                else if (icomm.Port == PortType.TCP_IP)
                {
                    _LastError = icomm.LastError.At(0);
                }
                else if (icomm.Port == PortType.USB)
                {
                    _LastError = new Error(54, ElnovexProtocol.Elnovex_007, "USB" + DeviceAddress.ToString() + " ");
                }

                TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.DriverFunctions", "OpenDevice", "",
                    "(Err 11) " + _LastError.ErrorString);
                return null;
            }

            // The shared list is created lazily by whichever instance opens a device first.
            if (_Devices == null)
            {
                _Devices = new ArrayList();
            }
            // A device joins the list only after it opened. It carries this instance's ID, which
            // Dispose uses to pick its own devices.
            _Devices.Add((IPort)icomm);

            // ErrorNumber 0 marks success, which is what callers test after OpenDevice.
            _LastError = new Error(0, ElnovexProtocol.Elnovex_007, "");
            
            TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.DriverFunctions", "OpenDevice", "");
            
            return (IPort)icomm;
        }
        
        /// <summary>
        /// closes a open device/port
        /// </summary>
        /// <param name="Device">device/port - interface of type <see cref="IPort" />
        /// </param>
        /// <returns>True if device closes</returns>
        public bool CloseDevice(ref IPort Device)
        {
            TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.DriverFunctions", "CloseDevice", "");
            bool bRet = false;
            ICommunication a = null;

            // A null handle is reported as error 66 without searching the list.
            if(Device == null)
            {
                _LastError = new Error(66, ElnovexProtocol.Elnovex_007, "");
                return bRet;
            }
            foreach (IPort i_obj in _Devices)
            {
                // Entries are matched by address, port type and protocol rather than by reference,
                // so any handle with equal values closes the listed device.
                if ((i_obj.Address == Device.Address) && (i_obj.Port == Device.Port) && (i_obj.Protocol == Device.Protocol))
                {
                    a = (ICommunication)i_obj;

                    // If Close reports a non-zero result, the device stays in the list and the
                    // caller's reference is left unchanged.
                    if (a.Close() != 0)
                        return bRet;
                    
                    // Because the parameter is passed by ref, the caller's variable is cleared
                    // too.
                    Device = null;
                    bRet = true;
                    // The loop must end right after this removal, because the enumerator becomes
                    // invalid once the list changes.
                    _Devices.Remove(i_obj);
                    break;
                }
                else
                {
                    // Set for each entry that does not match; the value at the end of the method
                    // replaces it.
                    _LastError = new Error(66, ElnovexProtocol.Elnovex_007, "");
                }
            }

            // 0 if a device was closed and removed, 66 if none matched.
            _LastError = new Error(bRet ? 0 : 66, ElnovexProtocol.Elnovex_007, "");
            TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.DriverFunctions", "CloseDevice", "");
            return bRet;
        }
        #endregion

    }
}
