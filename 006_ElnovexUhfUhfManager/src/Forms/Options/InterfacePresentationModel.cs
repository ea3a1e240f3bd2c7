/*
 * Holds the serial interface settings (baud rate, data bits, stop bits, parity and message
 * terminator) for the options screen. Each setting is one backing field, shown as a group of
 * boolean properties that act as radio buttons. Load, save and load-default events from the event
 * aggregator move values between those fields and a Parameters object. Send and Receive, which
 * override ParameterSet, move the same values to or from the device through Program.Controller,
 * but only for the UHF_Legacy protocol. The configuration service supplies the unit's interface
 * type, which limits the message terminator choices and picks the default parity.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Options
{
  using System;
  using System.Diagnostics;
  using Elnovex.Uhf.Driver.Parameters.Normal;
  using Elnovex.Uhf.UhfManager.Configuration;
  using Elnovex.Uhf.UhfManager.Domain;
  using Elnovex.Uhf.UhfManager.Events;
  using Elnovex.Uhf.UhfManager.Properties;
  using Elnovex.Uhf.UhfManager.Services;
  using SyriLin;

  /// <summary>
  /// The presentation model for the options interface.
  /// </summary>
  public class InterfacePresentationModel : ParameterSet, System.ComponentModel.INotifyPropertyChanged, IDisposable
  {
    /// <summary>
    /// Kept so Dispose can unsubscribe from the same aggregator that the constructor subscribed to.
    /// </summary>
    private readonly IEventAggregator EventAggregator_obj;
    /// <summary>
    /// Supplies UhfVersionInfo (interface type and interface software) and UhfManagerSettings,
    /// which Send and Receive keep in step with the device.
    /// </summary>
    private readonly IConfigurationService ConfigurationService_obj;

    /// <summary>
    /// Set only by SetVersion; nothing else in this class reads these three parts.
    /// </summary>
    private int ParamVersionHigh_i;
    private int ParamVersionMiddle_i;
    private int ParamVersionLow_i;

    /// <summary>
    /// Holds the raw rate in bits per second, for example 115200. The properties can only set it to
    /// one of six rates, so any other value passed to SetBaudRate leaves the previous rate in
    /// place.
    /// </summary>
    private int BaudRate_en;
    /// <summary>
    /// Holds 7 or 8 when set through the properties; SetDataBits with any other count leaves it
    /// unchanged.
    /// </summary>
    private int DataBits_en;
    private System.IO.Ports.StopBits StopBits_en;
    private System.IO.Ports.Parity Parity_en;
    /// <summary>
    /// Shared by both terminator flags; whichever setter last receives true decides the value.
    /// </summary>
    private MessageTerminatorTypeEnum MessageTerminatorType_en;

    /// <summary>
    /// Tokens returned by Subscribe; Dispose needs them to remove exactly these handlers.
    /// </summary>
    private SubscriptionToken EventToken1_obj;
    private SubscriptionToken EventToken2_obj;
    private SubscriptionToken EventToken3_obj;
    /// <summary>
    /// Makes sure the unsubscribe work in Dispose(bool) runs at most once.
    /// </summary>
    private bool IsDisposed_bln;

    // Fields
    public InterfaceEnum CommInterface_IF;


    /// <summary>
    /// Subscribes to the three settings events, then sets starting values through the Set* methods
    /// so that each radio group has one option selected.
    /// </summary>
    public InterfacePresentationModel(IEventAggregator eventAggregator, IConfigurationService configurationService)
      : base(eventAggregator)
    {
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "InterfacePresentationModel", "");

      this.EventAggregator_obj = eventAggregator;
      this.ConfigurationService_obj = configurationService;

      EventToken1_obj = eventAggregator.GetEvent<LoadSettingsEvent>().Subscribe(this.OnLoadSettings);
      EventToken2_obj = eventAggregator.GetEvent<SaveSettingsEvent>().Subscribe(this.OnSaveSettings);
      EventToken3_obj = eventAggregator.GetEvent<LoadDefaultSettingsEvent>().Subscribe(this.OnLoadDefaultSettings);

      // *** common area *** ///////////////////////////////////
      // initialisation value in order to set corresponding radiobuttons

      SetBaudRate(115200);
      SetDataBits(8);
      SetStopBits(System.IO.Ports.StopBits.One);
      SetParity(System.IO.Ports.Parity.Even);
      // SetMessageTerminatorType reads ConfigurationService_obj, so the field has to be assigned
      // before this call, and configurationService must not be null.
      SetMessageTerminatorType(MessageTerminatorTypeEnum.LFCR);

      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "InterfacePresentationModel", "");
    }


    #region Finalizer
    /// <summary>
    ///   Clean up any resources being used.
    /// </summary>
    ~InterfacePresentationModel()
    {
      // Passes false, so the finalizer path only sets the disposed flag and never touches the
      // event aggregator.
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "~InterfacePresentationModel", "");
      this.Dispose(false);
      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "~InterfacePresentationModel", "");
    }
    #endregion


    #region Interface properties
    /// <summary>
    /// In each of these properties the getter compares the backing field with its own value. The
    /// setter acts only on true, and false is ignored, so clearing one radio button never clears
    /// the setting. For example, setting IsBaudRate9600Selected to true stores 9600 and makes the
    /// 4800 getter return false.
    /// </summary>
    public virtual bool IsBaudRate4800Selected
    {
      get { return BaudRate_en == 4800; }

      set
      {
        if (value)
          BaudRate_en = 4800;
      }
    }

    public virtual bool IsBaudRate9600Selected
    {
      get { return BaudRate_en == 9600; }

      set
      {
        if (value)
          BaudRate_en = 9600;
      }
    }

    public virtual bool IsBaudRate19200Selected
    {
      get { return BaudRate_en == 19200; }

      set
      {
        if (value)
          BaudRate_en = 19200;
      }
    }

    public virtual bool IsBaudRate38400Selected
    {
      get { return BaudRate_en == 38400; }

      set
      {
        if (value)
          BaudRate_en = 38400;
      }
    }

    public virtual bool IsBaudRate57600Selected
    {
      get { return BaudRate_en == 57600; }

      set
      {
        if (value)
          BaudRate_en = 57600;
      }
    }

    public virtual bool IsBaudRate115200Selected
    {
      get { return BaudRate_en == 115200; }

      set
      {
        if (value)
          BaudRate_en = 115200;
      }
    }

    /// <summary>
    /// Data bits group: only 7 and 8 can be selected.
    /// </summary>
    public virtual bool IsDataBits7Selected
    {
      get { return DataBits_en == 7; }

      set
      {
        if (value)
          DataBits_en = 7;
      }
    }

    public virtual bool IsDataBits8Selected
    {
      get { return DataBits_en == 8; }

      set
      {
        if (value)
          DataBits_en = 8;
      }
    }

    /// <summary>
    /// Stop bits group: only One and Two can be selected. Any other StopBits value in the field
    /// leaves both getters false.
    /// </summary>
    public virtual bool IsStopBits1Selected
    {
      get { return StopBits_en == System.IO.Ports.StopBits.One; }

      set
      {
        if (value)
          StopBits_en = System.IO.Ports.StopBits.One;
      }
    }

    public virtual bool IsStopBits2Selected
    {
      get { return StopBits_en == System.IO.Ports.StopBits.Two; }

      set
      {
        if (value)
          StopBits_en = System.IO.Ports.StopBits.Two;
      }
    }

    /// <summary>
    /// Parity group: None, Even and Odd. Mark or Space in the field leaves all three getters false.
    /// </summary>
    public virtual bool IsParityNoneSelected
    {
      get { return Parity_en == System.IO.Ports.Parity.None; }

      set
      {
        if (value)
          Parity_en = System.IO.Ports.Parity.None;
      }
    }

    public virtual bool IsParityEvenSelected
    {
      get { return Parity_en == System.IO.Ports.Parity.Even; }

      set
      {
        if (value)
          Parity_en = System.IO.Ports.Parity.Even;
      }
    }

    public virtual bool IsParityOddSelected
    {
      get { return Parity_en == System.IO.Ports.Parity.Odd; }

      set
      {
        if (value)
          Parity_en = System.IO.Ports.Parity.Odd;
      }
    }

    /// <summary>
    /// Terminator group: Crc16 and LFCR share MessageTerminatorType_en.
    /// </summary>
    public virtual bool IsMessageTerminatorTypeCrc16Selected
    {
      get { return MessageTerminatorType_en == MessageTerminatorTypeEnum.Crc16; }

      set
      {
        if (value)
          MessageTerminatorType_en = MessageTerminatorTypeEnum.Crc16;
      }
    }

    public virtual bool IsMessageTerminatorTypeLFCRSelected
    {
      get { return MessageTerminatorType_en == MessageTerminatorTypeEnum.LFCR; }

      set
      {
        if (value)
          MessageTerminatorType_en = MessageTerminatorTypeEnum.LFCR;
      }
    }
    #endregion

    public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


    /// <summary>
    /// Stores the three version parts as given, without checking them.
    /// </summary>
    public void SetVersion(int high, int middle, int low)
    {
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "SetVersion", "");

      this.ParamVersionHigh_i = high;
      this.ParamVersionMiddle_i = middle;
      this.ParamVersionLow_i = low;

      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "SetVersion", "");
    }


    #region Interface setter
    /// <summary>
    /// Assigns all six flags, but only the matching one is true and writes the field; the false
    /// assignments are no-ops. For example, 38400 stores 38400, while 2400 matches no flag and the
    /// earlier rate stays.
    /// </summary>
    public void SetBaudRate(int baudRate)
    {
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "SetBaudRate", "");

      this.IsBaudRate4800Selected = (baudRate == 4800);
      this.IsBaudRate9600Selected = (baudRate == 9600);
      this.IsBaudRate19200Selected = (baudRate == 19200);
      this.IsBaudRate38400Selected = (baudRate == 38400);
      this.IsBaudRate57600Selected = (baudRate == 57600);
      this.IsBaudRate115200Selected = (baudRate == 115200);

      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "SetBaudRate", "");
    }

    /// <summary>
    /// Same pattern as SetBaudRate: 7 or 8 is stored, and any other count keeps the current value.
    /// </summary>
    public void SetDataBits(int dataBits)
    {
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "SetDataBits", "");

      this.IsDataBits7Selected = (dataBits == 7);
      this.IsDataBits8Selected = (dataBits == 8);

      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "SetDataBits", "");
    }

    /// <summary>
    /// One or Two is stored; any other StopBits value leaves StopBits_en unchanged.
    /// </summary>
    public void SetStopBits(System.IO.Ports.StopBits stopBits)
    {
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "SetStopBits", "");

      this.IsStopBits1Selected = (stopBits == System.IO.Ports.StopBits.One);
      this.IsStopBits2Selected = (stopBits == System.IO.Ports.StopBits.Two);

      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "SetStopBits", "");
    }

    /// <summary>
    /// None, Even or Odd is stored; Mark or Space leaves Parity_en unchanged.
    /// </summary>
    public void SetParity(System.IO.Ports.Parity parity)
    {
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "SetParity", "");

      this.IsParityNoneSelected = (parity == System.IO.Ports.Parity.None);
      this.IsParityEvenSelected = (parity == System.IO.Ports.Parity.Even);
      this.IsParityOddSelected = (parity == System.IO.Ports.Parity.Odd);

      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "SetParity", "");
    }

    /// <summary>
    /// For an RS232 unit asked for Crc16, the Crc16 flag becomes true and stores Crc16, and the
    /// LFCR false is ignored, so the result is Crc16. A PROFINET unit asked for Crc16 ends up with
    /// LFCR.
    /// </summary>
    public void SetMessageTerminatorType(MessageTerminatorTypeEnum type)
    {
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "SetMessageTerminatorType", "");

      // The interface is re-read from the configuration on every call while UhfVersionInfo is
      // available. Without version info the previously cached interface is kept.
      if (ConfigurationService_obj.UhfVersionInfo != null)
      {
        this.CommInterface_IF = ConfigurationService_obj.UhfVersionInfo.CommInterface_IF;
      }

      // For PROFINET and EtherNet/IP units the requested type is ignored and LF/CR is forced. The CRC16
      // flag is not cleared here; LF/CR wins simply because it overwrites the shared field.
      if ((CommInterface_IF == InterfaceEnum.PROFINET_6028) || (CommInterface_IF == InterfaceEnum.EIP_6026))
      {
        this.IsMessageTerminatorTypeLFCRSelected = true;
      }
      else
      {
        this.IsMessageTerminatorTypeCrc16Selected = (type == MessageTerminatorTypeEnum.Crc16);
        this.IsMessageTerminatorTypeLFCRSelected = (type == MessageTerminatorTypeEnum.LFCR);
      }

      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "SetMessageTerminatorType", "");
    }
    #endregion

    /// <summary>
    /// Depends on CommInterface_IF, which only SetMessageTerminatorType refreshes. Before the first
    /// refresh it holds the enum's default value.
    /// </summary>
    public bool IsUnitRS232
    {
      get { return CommInterface_IF == InterfaceEnum.RS232_6020; }
    }


    /// <summary>
    /// Returns the interface software string from the version info. It returns an empty string when
    /// no version info is present or when reading it throws, in which case the exception message is
    /// traced as a warning.
    /// </summary>
    public string GetInterfaceSW()
    {
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "GetInterfaceSW", "");

      string result_str = "";

      try
      {
        if (ConfigurationService_obj.UhfVersionInfo != null)
        {
          result_str = ConfigurationService_obj.UhfVersionInfo.InterfaceSW;
        }
      }
      catch (Exception exc)
      {
        Program.TraceMessDateTime(TraceEventType.Warning, "InterfacePresentationModel", "GetInterfaceSW", "", exc.Message);
        result_str = "";
      }

      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "GetInterfaceSW", "");

      return result_str;
    }


    /// <summary>
    /// Called when [load settings].
    /// </summary>
    /// <param name="parameters">The parameters.</param>
    void OnLoadSettings(Parameters parameters)
    {
      // Applies baud rate, data bits, parity, stop bits and terminator in that order. If one step
      // throws, the later ones are skipped, the earlier ones stay applied, and the exception is
      // only traced. Null parameters or null InterfaceSettings end up here as a caught exception.
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "OnLoadSettings", "");

      try
      {
        //=== Get interface ==========================
        this.SetBaudRate(parameters.InterfaceSettings.BaudRate);
        this.SetDataBits(parameters.InterfaceSettings.DataBits);
        this.SetParity(parameters.InterfaceSettings.Parity);
        this.SetStopBits(parameters.InterfaceSettings.StopBits);
        this.SetMessageTerminatorType(parameters.InterfaceSettings.MessageTerminatorType);
      }
      catch (Exception exc)
      {
        Program.TraceMessDateTime(TraceEventType.Warning, "InterfacePresentationModel", "OnLoadSettings", "", exc.Message);
      }

      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "OnLoadSettings", "");
    }


    //===  Default Settings ============================
    void OnLoadDefaultSettings(bool doRefresh)
    {
      // Takes values from the application settings rather than from a Parameters object; any
      // exception stops the remaining steps and is traced.
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "OnLoadDefaultSettings", "");

      try
      {
        this.SetBaudRate(Properties.Settings.Default.DefaultBaudRate);
        this.SetDataBits(Properties.Settings.Default.DefaultDataBits);

        // IsUnitRS232 reflects the interface cached by the latest SetMessageTerminatorType call.
        // The refresh at the end of this method runs after the parity default is chosen.
        if (this.IsUnitRS232)
        {
          this.SetParity(Properties.Settings.Default.DefaultParityRs232);
        }
        else
        {
          this.SetParity(Properties.Settings.Default.DefaultParityTcpIp);
        }

        this.SetStopBits(Properties.Settings.Default.DefaultStopBits);
        this.SetMessageTerminatorType(Properties.Settings.Default.DefaultMessageTerminatorType);
      }
      catch (Exception exc)
      {
        Program.TraceMessDateTime(TraceEventType.Warning, "InterfacePresentationModel", "OnLoadDefaultSettings", "", exc.Message);
      }

      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "OnLoadDefaultSettings", "");
    }

    /// <summary>
    /// Called when [save settings].
    /// </summary>
    /// <param name="parameters">The parameters.</param>
    void OnSaveSettings(Parameters parameters)
    {
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "OnSaveSettings", "");

      // With no version info the parameters are left exactly as passed in.
      if (ConfigurationService_obj.UhfVersionInfo == null)
      {
        return;
      }

      try
      {
        // An exception partway through leaves the later fields of InterfaceSettings unchanged.
        parameters.InterfaceSettings.BaudRate = this.BaudRate_en;
        // Data bits are stored as 8 whatever DataBits_en holds.
        parameters.InterfaceSettings.DataBits = 8;
        parameters.InterfaceSettings.Parity = this.Parity_en;
        parameters.InterfaceSettings.StopBits = this.StopBits_en;
        parameters.InterfaceSettings.MessageTerminatorType = this.MessageTerminatorType_en;
      }
      catch (Exception exc)
      {
        Program.TraceMessDateTime(TraceEventType.Warning, "InterfacePresentationModel", "OnSaveSettings", "", exc.Message);
      }

      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "OnSaveSettings", "");
    }


    #region "Sendindg data"
    /// <summary>
    /// Sends this instance.
    /// </summary>
    protected override void Send()
    {
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "Send", "");

      // Progress starts at 0 and grows by 25 before each step, giving 25, 50, 75 and 100 for the
      // four parameters. Data bits are not among them.
      double xOffset_dbl = 0.0;
      double yOffset_dbl = 25.0;
      // 25% hard coded, baudrate, stopbits, parity, message terminator

      if (Program.Curr_ProtocolType == Driver.ENum_ProtocolType.UHF_Legacy)
      {
        xOffset_dbl += yOffset_dbl;
        // Each step writes the value to the device first, then copies it into the configuration
        // parameters, so the stored configuration follows what was sent.
        this.SendParameter(() =>
        {
          Program.Controller.WriteBaudRate(BaudRate_en);
          ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.BaudRate = BaudRate_en;
        }, (int)xOffset_dbl, Resources.optTabInterfaceTxtBaudrate);

        // Stop bits are sent before parity, while Receive reads parity before stop bits.
        xOffset_dbl += yOffset_dbl;
        this.SendParameter(() =>
        {
          Program.Controller.WriteStopBits(StopBits_en);
          ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.StopBits = StopBits_en;
        }, (int)xOffset_dbl, Resources.optTabInterfaceTxtStopbits);

        xOffset_dbl += yOffset_dbl;
        this.SendParameter(() =>
        {
          Program.Controller.WriteParity(Parity_en);
          ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.Parity = Parity_en;
        }, (int)xOffset_dbl, Resources.optTabInterfaceTxtParity);

        xOffset_dbl += yOffset_dbl;
        this.SendParameter(() =>
        {
          // Sends MessageTerminatorType_en as it stands, including the LFCR value forced for
          // PROFINET or EtherNet/IP units.
          Program.Controller.WriteMessageTerminatorType(MessageTerminatorType_en);
          ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.MessageTerminatorType = MessageTerminatorType_en;
        }, (int)xOffset_dbl, "Message terminator type");
      }

      // Raised for every protocol, so callers get completion even when no parameter was written.
      RaiseSendCompleted(null, null);


      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "Send", "");
    }// Send()
    #endregion

    #region "Receiving data"
    /// <summary>
    /// Receives this instance.
    /// </summary>
    protected override void Receive()
    {
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "Receive", "");

      double xOffset_dbl = 0.0;
      // Same 25-point progress steps as Send, with four reads.
      double yOffset_dbl = 25.0;    // 25% hard coded

      if (Program.Curr_ProtocolType == Driver.ENum_ProtocolType.UHF_Legacy)
      {
        xOffset_dbl += yOffset_dbl;
        this.ReceiveParameter(() =>
        {
          // The device value goes into the configuration first. UI_Context.Send then runs
          // SetBaudRate synchronously on the UI context, which reads the value back from the
          // configuration, so the radio flags change on that context.
          ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.BaudRate = Program.Controller.ReadBaudRate();
          UI_Context.Send(new System.Threading.SendOrPostCallback(delegate { this.SetBaudRate(ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.BaudRate); }), null);
        }, (int)xOffset_dbl, Resources.optTabInterfaceTxtBaudrate);

        xOffset_dbl += yOffset_dbl;
        this.ReceiveParameter(() =>
        {
          // A parity the properties do not support, such as Mark, is kept in the configuration but
          // leaves Parity_en unchanged.
          ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.Parity = Program.Controller.ReadParity();
          UI_Context.Send(new System.Threading.SendOrPostCallback(delegate { this.SetParity(ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.Parity); }), null);
        }, (int)xOffset_dbl, Resources.optTabInterfaceTxtParity);

        xOffset_dbl += yOffset_dbl;
        this.ReceiveParameter(() =>
        {
          // Stop bits other than One or Two are stored in the configuration but do not change the
          // selection.
          ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.StopBits = Program.Controller.ReadStopBits();
          UI_Context.Send(new System.Threading.SendOrPostCallback(delegate { this.SetStopBits(ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.StopBits); }), null);
        }, (int)xOffset_dbl, Resources.optTabInterfaceTxtStopbits);

        xOffset_dbl += yOffset_dbl;
        //=== Get interface ==========================
        this.ReceiveParameter(() =>
        {
          // For PROFINET or EtherNet/IP units, SetMessageTerminatorType forces LFCR in the view,
          // while the configuration keeps the value read from the device.
          ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.MessageTerminatorType = Program.Controller.ReadMessageTerminatorType();
          UI_Context.Send(new System.Threading.SendOrPostCallback(delegate { this.SetMessageTerminatorType(ConfigurationService_obj.UhfManagerSettings.Parameters.InterfaceSettings.MessageTerminatorType); }), null);
        }, (int)xOffset_dbl, "Message terminator type");
      }

      // Completion is raised even when the protocol is not UHF_Legacy and nothing was read.
      RaiseReceiveCompleted(null, null);

      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "Receive", "");
    }// Receive()
    #endregion


    #region IDisposable Members
    /// <summary>
    ///   Performs application-defined tasks associated with freeing, releasing, or
    ///   resetting unmanaged resources.
    /// </summary>
    public void Dispose()
    {
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "Dispose", "");

      // Suppresses finalization after explicit disposal, so Dispose(false) is not run later by the
      // finalizer.
      this.Dispose(true);
      GC.SuppressFinalize(this);

      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "Dispose", "");
    }

    /// <summary>
    ///   Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">
    ///   If TRUE, the method has been called directly
    ///   or indirectly by a user's code. Managed and unmanaged resources
    ///   can be disposed.
    ///   If FALSE, the method has been called by the
    ///   runtime from inside the finalizer and you should not reference
    ///   other objects. Only unmanaged resources can be disposed.
    /// </param>
    private void Dispose(bool disposing)
    {
      Program.TraceMessDateTime(TraceEventType.Start, "InterfacePresentationModel", "Dispose", "", "disposing: " + disposing.ToString());

      // true if Dispose has been called
      if (!IsDisposed_bln)
      {
        // The unsubscribe calls run only on an explicit Dispose. The finalizer path skips them
        // because other managed objects may not be usable then.
        if (disposing)
        {
          this.EventAggregator_obj.GetEvent<LoadSettingsEvent>().Unsubscribe(EventToken1_obj);
          this.EventAggregator_obj.GetEvent<SaveSettingsEvent>().Unsubscribe(EventToken2_obj);
          this.EventAggregator_obj.GetEvent<LoadDefaultSettingsEvent>().Unsubscribe(EventToken3_obj);
        }

        // Set on both paths, so any later Dispose call does nothing beyond tracing.
        IsDisposed_bln = true;
      }

      Program.TraceMessDateTime(TraceEventType.Stop, "InterfacePresentationModel", "Dispose", "", "disposing: " + disposing.ToString());
    }
    #endregion
  }
}
