/*
 * Wraps a UDP transport channel into a command/response session with an IO-Link master. Each
 * public send method builds one command object, lets it produce its packet bytes and hands them to
 * the transport, then returns without waiting for a reply. Replies arrive through the transport's
 * bytes-received event. InterpretData classifies each one by the service byte at offset 3, parses
 * it into a confirmation object and forwards it through one of the internal BytesReceived_*
 * events. Open must run before any send, since it opens the channel and sends the connect command.
 * SkipCycles is the shared flag that Open clears and that Close or a transport disconnect sets.
 */
using System;
using System.Net;
using System.Diagnostics;
using System.ComponentModel;
using Elnovex.IOL_Driver.Communication.CMD;
using Elnovex.IOL_Driver.Communication.CONF;
using Elnovex.IOL_Driver.Communication.EVNT;


namespace Elnovex.IOL_Driver.Communication
{
  public class T_Session : IDisposable
  {
    #region Private Fields

    private const string CL_Name_str = "T_Session";

    /// <summary>
    /// Dispose(bool) sets this on both the explicit and the finalizer path. OnDisconnected checks
    /// it, so a disconnect reported after disposal is not forwarded as a session disconnect.
    /// </summary>
    private bool IsDisposed;

    /// <summary>
    /// Created in the constructor and owned by this session. Dispose(true) disposes it and sets it
    /// to null, after which IsOpened reports false.
    /// </summary>
    private IF_TransportChannel Transport_obj;

    /// <summary>
    /// Holds the port number of the last port-addressed command. Each such send method overwrites
    /// it before building its packet.
    /// </summary>
    private ushort Curr_PortNum;

    #endregion Private Fields

    #region Public Properties
    /// <summary>
    /// Backing field for SkipCycles. Every get and set takes Lock_SkipCycles, so a read sees the
    /// last completed write from Open, Close or OnDisconnected.
    /// </summary>
    private bool _skipCycles;
    private object Lock_SkipCycles = new object();
    /// <summary>
    /// Cleared by Open and set by Close and OnDisconnected. Nothing in this class reads it.
    /// </summary>
    public bool SkipCycles
    {
      get
      {
        lock (Lock_SkipCycles)
          return _skipCycles;
      }
      set
      {
        lock (Lock_SkipCycles)
          _skipCycles = value;
      }
    }

    #endregion Public Properties

    // ------------------------------------------------------------

    #region Constructor/Destructor

    public T_Session(IPEndPoint sender_endPoint, IPEndPoint listener_endpoint)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, CL_Name_str, "");

      // The UDP channel is built from the two endpoints but is not opened here; Open does that.
      // Both handlers are attached before Open, so they are in place when the channel starts
      // delivering data or reports a disconnect.
      Transport_obj = new T_UDP_TransportChannel(sender_endPoint, listener_endpoint);
      Transport_obj.Transport_BytesReceived_event += OnBytesReceived_Command;
      Transport_obj.Transport_Disconnected_event += OnDisconnected;

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, CL_Name_str, "");
    }

    /// <summary>
    /// Finalizer path: Dispose(false) leaves the transport alone, because the managed objects it
    /// references may already have been finalized. It only sets IsDisposed.
    /// </summary>
    ~T_Session()
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "~" + CL_Name_str,"");
      Dispose(false);
      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "~" + CL_Name_str, "");
    }

    private void Dispose(bool disposing)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Dispose2","");

      // The guard makes repeated calls harmless: a second Dispose(true) finds IsDisposed set and
      // does not touch the already-null transport.
      if (IsDisposed == false)
      {
        if (disposing == true)
        {
          // Dispose managed resources.
          Close();
          Transport_obj.Dispose();
          Transport_obj = null;
        }
        // There are no unmanaged resources to release, but
        // if we add them, they need to be released here.
      }
      IsDisposed = true;

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Dispose2", "");
    }

    public void Dispose()
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Dispose1", "");
      Dispose(true);
      GC.Collect();

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Dispose1", "");
    }
    #endregion Constructor/Destructor

    // ----------------------------------------------------------------

    #region Receive Responses from Devices

    #region ... function Interpret ...
    const string CallerID_Interpret_str = "InterpretData";

    /// <summary>
    /// Dispatches one received datagram. The byte at index 3 selects the response type, and the
    /// matching confirmation class parses the whole array. Most cases then cast that object to the
    /// result type a Raise_* method expects and forward it. Example: a packet whose data_ba[3] is
    /// CMD_RESPONSE_PortConfig becomes a T_CONF_GetPortConfig and reaches BytesReceived_PortConfig
    /// subscribers.
    /// </summary>
    private void InterpretData(byte[] data_ba)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, CallerID_Interpret_str, "");

      IF_EVNT out_iev = null;

      // A packet shorter than 4 bytes has no service byte. It is dropped without raising any event
      // and without the Stop trace.
      if (data_ba.Length < 4)
      {
        return;
      }

      // Any byte value casts to the enum without error; a value that matches no case falls to
      // default.
      MTCP_DiagnosticResponseService_Tp ex_service_en = (MTCP_DiagnosticResponseService_Tp)data_ba[3];
      switch (ex_service_en)
      {
        case MTCP_DiagnosticResponseService_Tp.CMD_RESPONSE_STD:
          out_iev = new T_CONF_Standard(data_ba);
          Raise_StandardReceipt_Received((T_Result_Standard)out_iev, null);
         break;  
        case MTCP_DiagnosticResponseService_Tp.CMD_RESPONSE_MasterInfo:
          out_iev = new T_CONF_GetMasterInfo(data_ba);
          Raise_MasterInfo_Received((T_Result_MasterInfo)(out_iev), null);
          break;

        case MTCP_DiagnosticResponseService_Tp.CMD_RESPONSE_PortConfig:
          out_iev = new T_CONF_GetPortConfig(data_ba);
          Raise_PortConfig_Received((T_Result_PortConfig)(out_iev), null);
          break;

        // Port mode replies and sensor event indications are only parsed and traced; no event is
        // raised for them.
        case MTCP_DiagnosticResponseService_Tp.CMD_RESPONSE_PortMode:
          out_iev = new T_CONF_GetMode(data_ba);
          break;

        case MTCP_DiagnosticResponseService_Tp.EVT_SENSOR_A_EVENT_INDICATION:
          out_iev = new T_AL_EventInd(data_ba);
          break;

        // For a process-data read, the parsed confirmation is wrapped in T_Result_ProcData and its
        // payload bytes travel with it. If the payload is null, Raise_Read_ProcessData_Received
        // stops before raising the event.
        case MTCP_DiagnosticResponseService_Tp.CONF_RESPONSE_ReadPDvalue:
          out_iev = new T_CONF_ReadProcessData(data_ba);
          T_CONF_ReadProcessData rpdata_obj = (T_CONF_ReadProcessData)out_iev;
          T_Result_ProcData out_pdata_obj = new T_Result_ProcData(rpdata_obj);
          Raise_Read_ProcessData_Received(out_pdata_obj, null, rpdata_obj.Payload_Bytes);
          break;

        // The write confirmation carries no data. Its IsErr flag is passed as the event argument's
        // cancelled flag.
        case MTCP_DiagnosticResponseService_Tp.CONF_RESPONSE_WritePDvalue:
          out_iev = new T_CONF_WriteProcessData(data_ba);
          T_CONF_WriteProcessData wrpdata_obj = (T_CONF_WriteProcessData)out_iev; 
          T_Result_ProcData wrout_pdata_obj = new T_Result_ProcData(wrpdata_obj);
          Raise_ProcessData_Received(wrout_pdata_obj, null, wrpdata_obj.IsErr);
          break;

        // A successful ISDU read passes only the payload bytes with a null result. The error and
        // write cases below pass a T_Result_ISDU with null bytes, so the two shapes differ by
        // which argument is null.
        case MTCP_DiagnosticResponseService_Tp.CMD_RESPONSE_AL_Read:    //0x09
          out_iev = new T_CONF_AL_Read(data_ba);
          Raise_ISDU_Received(null, ((T_CONF_AL_Read)out_iev).Payload_Bytes);
          break;

        case MTCP_DiagnosticResponseService_Tp.CMD_RESPONSE_AL_ReadError:
          out_iev = new T_CONF_AL_ReadError(data_ba);
          Raise_ISDU_Received(new T_Result_ISDU((T_CONF_AL_ReadError)out_iev), null);
          break;

        case MTCP_DiagnosticResponseService_Tp.CMD_RESPONSE_AL_Write:
          out_iev = new T_CONF_AL_Write(data_ba);
          Raise_ISDU_Received(new T_Result_ISDU((T_CONF_AL_Write)out_iev), null);
          break;

        case MTCP_DiagnosticResponseService_Tp.CMD_RESPONSE_AL_WriteError:
          out_iev = new T_CONF_AL_WriteError(data_ba);
          Raise_ISDU_Received(new T_Result_ISDU((T_CONF_AL_WriteError)out_iev), null);
          break;

        case MTCP_DiagnosticResponseService_Tp.CMD_RESPONSE_DeviceDiscovery:
          out_iev = new T_CONF_DeviceDiscovery3(data_ba);
          Raise_Discovery_Received((T_Result_Discovery)out_iev, null);
          break;

        // An unknown service code is parsed as a standard confirmation only so it can be traced;
        // nothing is raised.
        default:
          out_iev = new T_CONF_Standard(data_ba);
          break;

      }; // switch

      // Every case assigns out_iev, so each packet of 4 or more bytes is traced. The trace is at
      // Warning level when the parsed object reports an error.
      if (out_iev != null)
      {
        if (out_iev.IsErr == true)
        {
          T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, CallerID_Interpret_str, "", "<-" + out_iev.ToString());
        }
        else
        {
          T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, CallerID_Interpret_str, "", "<-" + out_iev.ToString());
        }
      }//if

      
      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, CallerID_Interpret_str, ""); ;
    }
    #endregion

    #endregion // Receive

    // ------------------------------------------------------------

    #region Send Commands to Devices

    #region ... fn. Open ...
    public void Open()
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Open", "");

      // Cleared first, so a previous Close or disconnect no longer leaves the flag set once the
      // session is reopened.
      SkipCycles = false;

      Transport_obj.Open();

      // The connect command is sent only when the transport reports it is open. Otherwise Open
      // returns without sending anything, and IsOpened reports the outcome.
      if (Transport_obj.IsOpened() == true)
      {
        Connect();
      }

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Open", "");
    }

    /// <summary>
    /// Returns false once Dispose has dropped the transport, rather than dereferencing it.
    /// </summary>
    public bool IsOpened()
    {
      bool result = false;

      if (Transport_obj != null)
      {
        result = Transport_obj.IsOpened();
      }

      return result;
    }
    #endregion

    #region ... fn. Close ...
    /// <summary>
    /// Sets SkipCycles before closing the channel. Unlike Dispose, it keeps the transport object.
    /// </summary>
    public void Close()
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Close", "");

      SkipCycles = true;

      Transport_obj.Close();
      
      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Close", "");
    }
    #endregion

    #region ... fn. Connect ...
    /// <summary>
    /// Private, because Open sends it right after the channel opens. As in every send method below,
    /// the command's fields are assigned first, then Create_Packet is called, then BytesToSend goes
    /// to the transport. The send is fire-and-forget: any reply is handled later by InterpretData.
    /// </summary>
    private void Connect()
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Connect", "");

      T_CMD_Connect cmd_0B = new T_CMD_Connect();
      cmd_0B.TimeOut = 3;
      cmd_0B.Create_Packet();
      T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Connect", "", "->" + cmd_0B.ToString());

      Transport_obj.Send(cmd_0B.BytesToSend);

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Connect", "");
    }
    #endregion

    #region ... fn. Get_MasterInfo ...
    /// <summary>
    /// InterpretData routes the reply to BytesReceived_MasterInfo.
    /// </summary>
    public void Get_MasterInfo()
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Get_MasterInfo", "");

      T_CMD_GetMasterInfo cmd_0D = new T_CMD_GetMasterInfo();
      cmd_0D.Create_Packet();
      T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Get_MasterInfo", "", "->" + cmd_0D.ToString());

      Transport_obj.Send(cmd_0D.BytesToSend); 

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Get_MasterInfo", "");
    }
    #endregion

    #region ... fn. Discovery ...
    /// <summary>
    /// The reply, a CMD_RESPONSE_DeviceDiscovery packet, is parsed as T_CONF_DeviceDiscovery3 and
    /// raised on BytesReceived_Discovery.
    /// </summary>
    public void Discovery()
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Discovery", "");

      T_CMD_DeviceDiscovery cmd_0F = new T_CMD_DeviceDiscovery();
      cmd_0F.Create_Packet();
      T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Discovery","", "->" + cmd_0F.ToString());

      Transport_obj.Send(cmd_0F.BytesToSend);

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Discovery", "");
    }
    #endregion

    #region ... fn. Get_PortConfig ...
    /// <summary>
    /// The reply is raised on BytesReceived_PortConfig.
    /// </summary>
    public void Get_PortConfig(ushort iol_port_i)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Get_PortConfig", "");

      Curr_PortNum = iol_port_i;

      T_CMD_GetPortConfig cmd_10 = new T_CMD_GetPortConfig();
      cmd_10.PortNum = iol_port_i;
      cmd_10.Create_Packet();
      T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Get_PortConfig", "", "->" + cmd_10.ToString());

      Transport_obj.Send(cmd_10.BytesToSend);

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Get_PortConfig", "");
    }
    #endregion

    #region ... fn. Set_PortConfig ...
    /// <summary>
    /// port_mode_i is cast to ENum_PortMode without a range check. An integer outside the enum
    /// still casts, so no value is rejected here.
    /// </summary>
    public void Set_PortConfig(ushort iol_port_i, ushort port_mode_i)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Set_PortConfig", "");

      Curr_PortNum = iol_port_i;

      T_CMD_SetPortConfig cmd_11 = new T_CMD_SetPortConfig(2);
      cmd_11.PortNum = iol_port_i;
      cmd_11.PortMode_en = (ENum_PortMode)port_mode_i;
      cmd_11.Create_Packet();
      T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Set_PortConfig", "", "->" + cmd_11.ToString());
      Transport_obj.Send(cmd_11.BytesToSend);

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Set_PortConfig", "");
    }
    #endregion

    #region ... fn. Set_Command ...
    /// <summary>
    /// command_mode_i is cast to ENum_PortCommandMode in the same way, without a range check here.
    /// </summary>
    public void Set_Command(ushort iol_port_i, ushort command_mode_i)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Set_Command", "");

      Curr_PortNum = iol_port_i;

      T_CMD_SetCommand cmd_sc = new T_CMD_SetCommand();

      cmd_sc.PortNum = iol_port_i;
      cmd_sc.PortCommand_Mode = (ENum_PortCommandMode)command_mode_i;

      cmd_sc.Create_Packet();

      T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Set_Command", "", "->" + cmd_sc.ToString());
      Transport_obj.Send(cmd_sc.BytesToSend);

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Set_Command", "");
    }
    #endregion

    #region ... fn. Get_Mode ...
    /// <summary>
    /// InterpretData parses and traces the reply, but no event is raised for it.
    /// </summary>
    public void Get_Mode(ushort iol_port_i)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Get_Mode", "");

      Curr_PortNum = iol_port_i;

      T_CMD_GetMode cmd_12 = new T_CMD_GetMode(); 
      cmd_12.PortNum = iol_port_i;
      
      cmd_12.Create_Packet();
      T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Get_Mode", "", "->" + cmd_12.ToString());

      Transport_obj.Send(cmd_12.BytesToSend); 

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Get_Mode", "");
    }
    #endregion

    #region ... fn. Read_ProcessData ...
    /// <summary>
    /// The reply reaches BytesReceived_DataIN_Buffer, not BytesReceived_ProcessData, which carries
    /// write confirmations.
    /// </summary>
    public void Read_ProcessData(ushort iol_port_i)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Read_ProcessData", "");

      Curr_PortNum = iol_port_i;

      T_CMD_ReadProcessData cmd_13 = new T_CMD_ReadProcessData();
      cmd_13.PortNum = iol_port_i;
      cmd_13.Create_Packet();
      T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Read_ProcessData", "", "->" + cmd_13.ToString());

      Transport_obj.Send(cmd_13.BytesToSend); 

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Read_ProcessData", "");
    }
    #endregion

    #region ... fn. Write_ProcessData ...
    public void Write_ProcessData(ushort iol_port_i, byte[] data_ba)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Write_ProcessData", "");

      Curr_PortNum = iol_port_i;

      // This command takes port and data in its constructor, and BytesToSend is read without a
      // Create_Packet call.
      T_CMD_WriteProcessData cmd_WPD = new T_CMD_WriteProcessData(iol_port_i, data_ba);
      T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Write_ProcessData", "", "->" + cmd_WPD.ToString());

      Transport_obj.Send(cmd_WPD.BytesToSend); 

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Write_ProcessData", "");
    }
    #endregion

    #region ... fn. Read_ISDU ...
    /// <summary>
    /// Index and SubIndex select the parameter. A successful reply returns its bytes on
    /// BytesReceived_ISDU; an error reply returns a T_Result_ISDU there instead.
    /// </summary>
    public void Read_ISDU(ushort iol_port_ui, ushort index_ui, ushort subindex_ui)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Read_ISDU", "");

      Curr_PortNum = iol_port_ui;

      T_CMD_AL_Read cmd_14 = new T_CMD_AL_Read();

      cmd_14.PortNum = iol_port_ui;
      cmd_14.Index = index_ui;
      cmd_14.SubIndex = subindex_ui;

      cmd_14.Create_Packet();
      T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Read_ISDU", "", "->" + cmd_14.ToString());

      Transport_obj.Send(cmd_14.BytesToSend);

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Read_ISDU", "");
    }
    #endregion

    #region ... fn. Write_ISDU ...
    /// <summary>
    /// Both write success and write error replies come back as a T_Result_ISDU on
    /// BytesReceived_ISDU.
    /// </summary>
    public void Write_ISDU(ushort iol_port_i, ushort index_i, ushort subindex_i, byte[] param_data_ba)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Write_ISDU", "");

      Curr_PortNum = iol_port_i;

      T_CMD_AL_Write cmd_16 = new T_CMD_AL_Write();
      cmd_16.PortNum = iol_port_i;
      cmd_16.Index = index_i;
      cmd_16.SubIndex = subindex_i;
      cmd_16.Payload_Bytes = param_data_ba;
      cmd_16.Create_Packet();
      T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Write_ISDU", "", "->" + cmd_16.ToString());

      Transport_obj.Send(cmd_16.BytesToSend);

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Write_ISDU", "");
    }
    #endregion

    #endregion // Send

    #region Events

    #region Receive ...
    #region BytesReceived_DataIN_Buffer
    /// <summary>
    /// Raised with the raw payload for process-data read replies; the sender is this session.
    /// </summary>
    internal event EventHandler<EArg_BytesReceived> BytesReceived_DataIN_Buffer;
    #endregion // BytesReceived_DataIN_Buffer

    #region BytesReceived_ProcessData
    /// <summary>
    /// Raised for process-data write confirmations, with null data.
    /// </summary>
    internal event EventHandler<EArg_BytesReceived> BytesReceived_ProcessData;
    #endregion // BytesReceived_ProcessData

    #region BytesReceived_ISDU
    /// <summary>
    /// Shared by ISDU read, read error, write and write error replies. The sender is null here, as
    /// it is for the discovery, port-config, master-info and standard events.
    /// </summary>
    internal event EventHandler<EArg_BytesReceived> BytesReceived_ISDU;
    #endregion // BytesReceived_ISDU

    #region BytesReceived_Discovery
    internal event EventHandler<EArg_BytesReceived> BytesReceived_Discovery;
    #endregion // BytesReceived_Discovery

    #region BytesReceived_PortConfig
    internal event EventHandler<EArg_BytesReceived> BytesReceived_PortConfig;
    #endregion // BytesReceived_PortConfig

    #region BytesReceived_MasterInfo
    internal event EventHandler<EArg_BytesReceived> BytesReceived_MasterInfo;
    #endregion // BytesReceived_MasterInfo

    #region BytesReceived_Standard
    internal event EventHandler<EArg_BytesReceived> BytesReceived_Standard;
    #endregion // BytesReceived_Standard

    #region Session_Disconnected_event
    /// <summary>
    /// Forwarded from the transport's disconnect unless the session is already disposed.
    /// </summary>
    internal event EventHandler<AsyncCompletedEventArgs> Session_Disconnected_event;
    #endregion // Session_Disconnected_event
    #endregion // Receive

    #region EventHandler

    /// <summary>
    /// Parsing exceptions are caught and traced, so a malformed packet does not propagate back into
    /// the transport's event call. A transport-side error in e_obj.Error is traced and its data
    /// ignored.
    /// </summary>
    private void OnBytesReceived_Command(object sender, EArg_BytesReceived e_obj)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "OnBytesReceived_Command", "");

      if (e_obj == null)
      {
        T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_Command", "", "empty event arg. obj!");
      }

      if (e_obj.Error == null)
      {
        try
        {
          InterpretData(e_obj.Data);
        }
        catch (Exception ex)
        {
          T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_Command", "", "ex.Message: " + ex.Message);
        }
      }
      else
      {
        T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_Command", "", "e_obj.Error.Message: " + e_obj.Error.Message);
      }

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "OnBytesReceived_Command", "");
    }

    private void OnDisconnected(object sender, AsyncCompletedEventArgs e_obj)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "OnDisconnected", "");

      // A disconnect reported after disposal comes from shutting down; it is only traced.
      if (IsDisposed == true)
      {
        T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "OnDisconnected", "", "UDP Transport Channel is closed!");
        return;
      }

      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "OnDisconnected", "");

      // Set before subscribers are notified, so they already see it as true.
      SkipCycles = true;

      if (Session_Disconnected_event != null)
        Session_Disconnected_event(this, e_obj);
      
      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "OnDisconnected", "");
    }
    #endregion EventHandler
    #endregion Events

    #region Raise Events
    #region Read_ProcessData
    protected void Raise_Read_ProcessData_Received(T_Result_ProcData pdata_result_obj, Exception ex, byte[] data)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Raise_Read_ProcessData_Received", "");

      // Null data means nothing was read. The method returns without raising and without its Stop
      // trace.
      if (data == null)
      {
        return;
      } // if
      if (BytesReceived_DataIN_Buffer != null)
      {
        BytesReceived_DataIN_Buffer(this, new EArg_BytesReceived(ex, false, pdata_result_obj, data));
      }
      else
      {
        T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Raise_Read_ProcessData_Received", "", "not instantiated event!");
      }// if

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Raise_Read_ProcessData_Received", "");
    } // fun.
    #endregion

    #region Write_ProcessData
    /// <summary>
    /// is_cancelled receives the confirmation's IsErr, so here it marks a failed write rather than
    /// a cancellation.
    /// </summary>
    protected void Raise_ProcessData_Received(T_Result_ProcData pdata_result_obj, Exception ex, bool is_cancelled)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Raise_Write_ProcessData_Received", "");

      if (BytesReceived_ProcessData != null)
      {
        BytesReceived_ProcessData(this, new EArg_BytesReceived(ex, is_cancelled, pdata_result_obj, null));
      }
      else
      {
        T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Raise_Write_ProcessData_Received", "", "not instantiated event!");
      }// if

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Raise_Write_ProcessData_Received", "");
    } // fun.
    #endregion

    #region ReadWrite_ISDU
    /// <summary>
    /// Either isdu_obj or data is null, depending on which reply InterpretData handled. With no
    /// subscriber, only a Warning trace is written.
    /// </summary>
    protected void Raise_ISDU_Received(T_Result_ISDU isdu_obj, byte[] data)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Raise_ISDU_Received", "");

      if (BytesReceived_ISDU != null)
      {
        BytesReceived_ISDU(null, new EArg_BytesReceived(null,false, isdu_obj, data));
      }
      else
      {
        T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Raise_ISDU_Received", "", "zero length data");
      }// if

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Raise_ISDU_Received", "");
    }
    #endregion

    #region Discovery
    protected void Raise_Discovery_Received(T_Result_Discovery tmp_obj, byte[] data)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Raise_Discovery_Received", "");

      if (BytesReceived_Discovery != null)
      {
        BytesReceived_Discovery(null, new EArg_BytesReceived(null,false,tmp_obj, data));
      }
      else
      {
        T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Raise_Discovery_Received", "", "zero length data");
      }// if

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Raise_Discovery_Received", "");
    }
    #endregion

    #region PortConfig
    protected void Raise_PortConfig_Received(T_Result_PortConfig tmp_obj, byte[] data)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Raise_PortConfig_Received", "");

      if (BytesReceived_PortConfig != null)
      {
        BytesReceived_PortConfig(null, new EArg_BytesReceived(null, false, tmp_obj, data));
      }
      else
      {
        T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Raise_PortConfig_Received", "", "zero length data");
      }// if

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Raise_PortConfig_Received", "");
    }
    #endregion

    #region MasterInfo
    protected void Raise_MasterInfo_Received(T_Result_MasterInfo tmp_obj, byte[] data)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Raise_MasterInfo_Received", "");

      if (BytesReceived_MasterInfo != null)
      {
        BytesReceived_MasterInfo(null, new EArg_BytesReceived(null, false, tmp_obj, data));
      }
      else
      {
        T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Raise_MasterInfo_Received", "", "zero length data");
      }// if

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Raise_MasterInfo_Received", "");
    }
    #endregion

    #region StandardReceipt
    /// <summary>
    /// Its trace entries use the MasterInfo method name, so standard receipts appear under that
    /// name in the trace.
    /// </summary>
    protected void Raise_StandardReceipt_Received(T_Result_Standard tmp_obj, byte[] data)
    {
      T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Raise_MasterInfo_Received", "");

      if (BytesReceived_Standard != null)
      {
        BytesReceived_Standard(null, new EArg_BytesReceived(null, false, tmp_obj, data));
      }
      else
      {
        T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Raise_MasterInfo_Received", "", "zero length data");
      }// if

      T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Raise_MasterInfo_Received", "");
    }
    #endregion


    #endregion
  } // class T_Session


}
