/*
 * Edits UHF reader transmit power for an options page and moves those values between the view, the
 * stored configuration and the device. Program.Curr_ProtocolType picks the path. UHF_Legacy and
 * BIS_U_61xx_007 work per antenna through four AntennaPresentationModel objects. BIS_V_007 and
 * UHF_IOL instead use the three scalar values TX_Power_Default, TX_Power_Increase and
 * TX_Power_Current. Event aggregator subscriptions drive loading, saving, defaults, auto setup and
 * the read-current dialog, and the ParameterSet overrides Send and Receive queue the device writes
 * and reads. The Only_Current_TXPower flag narrows the next Send or Receive to the current power
 * of one head. Values are shown in dBm or mW and are converted to dBm before they are written,
 * with the scalar writes sent as integer counts of 0.25 dBm.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;

using Elnovex.Uhf.UhfManager.Configuration;
using Elnovex.Uhf.UhfManager.Domain;
using AntennaType = Elnovex.Uhf.UhfManager.Domain.AntennaType;
using CableType = Elnovex.Uhf.UhfManager.Domain.CableType;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Forms;
using Elnovex.Uhf.UhfManager.Forms.DataTransfer;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.UhfManager.Utility;

using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.Driver.Communication;

using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
  /// <summary>
  /// Derives from ParameterSet, whose SendParameter, ReceiveParameter, UI_Context and completion
  /// signals Send and Receive rely on. It implements IDisposable so the five event subscriptions
  /// made in the constructor can be released.
  /// </summary>
  public class TransmitPowerPresentationModel : ParameterSet, INotifyPropertyChanged, IDisposable
  {
    /// <summary>
    /// Send and Receive mirror the values they write or read into
    /// UhfManagerSettings.Parameters.TransmitPowerSettings, so the stored configuration follows the
    /// device. OnLoadDefaultSettings also reads UhfVersionInfo from here to choose regional
    /// defaults.
    /// </summary>
    public readonly IConfigurationService ConfigurationService_obj;
    private readonly IEventAggregator EventAggregator_obj;
    /// <summary>
    /// Each of these five tokens comes from one Subscribe call in the constructor. Dispose(true)
    /// hands each token back to Unsubscribe on the same event type, so adding a subscription means
    /// adding both a token and its Unsubscribe call.
    /// </summary>
    private SubscriptionToken EventToken1_obj;
    private SubscriptionToken EventToken2_obj;
    private SubscriptionToken EventToken3_obj;
    private SubscriptionToken EventToken4_obj;
    private SubscriptionToken EventToken5_obj;
    /// <summary>
    /// Set once Dispose(bool) has run. A second Dispose, or the finalizer after Dispose, then skips
    /// the unsubscribe work.
    /// </summary>
    private bool Disposed_bln;

    /// <summary>
    /// OnAutoSetup returns at once while this is null, so auto setup only takes effect after a view
    /// has been attached here.
    /// </summary>
    public UserControl ViewObj;

    /// <summary>
    /// Each factory call makes a new object. OnSetReadCurrent creates a save dialog per request,
    /// StartAutosetup_Proc creates an auto setup window per run, and PopulateAntennaAndCableTypes
    /// creates one antenna model for each of the four ports.
    /// </summary>
    private readonly Factory<SaveOptionsView> SaveOptionsViewFactory_obj;
    private readonly Factory<StartUpWindow> AutoSetupWindowFactory_obj;
    private readonly Factory<AntennaPresentationModel> AntennaPresentationModelFactory_obj;

    /// <summary>
    /// When true, the next Send or Receive only writes or reads the current transmit power and then
    /// clears this flag. OnSetReadCurrent sets it through Set_Current_TXPower, and it also clears
    /// it after its dialog closes.
    /// </summary>
    private bool Only_Current_TXPower = false;

    public virtual event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The flag has to be set before the dialog triggers Send or Receive, because the first of them
    /// to run consumes it.
    /// </summary>
    public void Set_Current_TXPower()
    {
      Only_Current_TXPower = true;
    }

    /// <summary>
    /// Stores the dependencies, fixes IsBIS_U_61xx and subscribes the five handlers. It then builds
    /// the four antenna models, fills the unit list and sets the editing rights. On BIS_U_61xx_007
    /// the rights come from Program.CurrentLoginLevel; on every other protocol both admin and
    /// expert editing are on.
    /// </summary>
    public TransmitPowerPresentationModel(IConfigurationService configurationService, IEventAggregator eventAggregator,
      Factory<AntennaPresentationModel> antennaPresentationModelFactory, Factory<SaveOptionsView> saveOptionsViewFactory, Factory<StartUpWindow> autosetupWindowFactory)
      : base(eventAggregator)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "TransmitPowerPresentationModel", "" });

      ConfigurationService_obj = configurationService;
      EventAggregator_obj = eventAggregator;
      AntennaPresentationModelFactory_obj = antennaPresentationModelFactory;
      SaveOptionsViewFactory_obj = saveOptionsViewFactory;
      AutoSetupWindowFactory_obj = autosetupWindowFactory;


      // IsBIS_U_61xx is decided once, here. The branches in Send, Receive and OnSetReadCurrent
      // that test it follow the protocol that was active when this object was built, even if
      // Program.Curr_ProtocolType changes later.
      if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
      { IsBIS_U_61xx = true; }
      else
      { IsBIS_U_61xx = false; }


      // The handlers index Antennas, which PopulateAntennaAndCableTypes creates a few lines below,
      // so they depend on that list existing by the time any of these events is published.
      EventToken1_obj = eventAggregator.GetEvent<LoadSettingsEvent>().Subscribe(OnLoadSettings);
      EventToken2_obj = eventAggregator.GetEvent<SaveSettingsEvent>().Subscribe(OnSaveSettings);
      EventToken3_obj = eventAggregator.GetEvent<LoadDefaultSettingsEvent>().Subscribe(OnLoadDefaultSettings);
      EventToken4_obj = eventAggregator.GetEvent<SetAutoSetupEvent>().Subscribe(OnAutoSetup);
      EventToken5_obj = eventAggregator.GetEvent<SetReadCurrentEvent>().Subscribe(OnSetReadCurrent);

      IsEnabled = true;
      // This must run before anything touches Antennas, because the unit setter, the event
      // handlers, Send and Receive all index Antennas[0] to Antennas[3].
      PopulateAntennaAndCableTypes();

      PowerMeasurementUnitList = new List<PowerMeasurementUnitEnum>() { PowerMeasurementUnitEnum.dBm, PowerMeasurementUnitEnum.mW };
      // The backing field already starts at dBm, so this assignment takes the early return in the
      // setter and converts nothing.
      MeasUnit_SelItem_en = PowerMeasurementUnitEnum.dBm;

      if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
      {
        // Admin gets both rights, expert gets only expert editing, and any other login level gets
        // neither. Send uses IsEnabled_Admin to decide whether antenna types and the active
        // antenna mask are written.
        if (Program.CurrentLoginLevel == Driver.Communication.LoginLevelEnum.admin)
        {
          IsEnabled_Admin = true;
          IsEnabled_Expert = true;
        }
        else if (Program.CurrentLoginLevel == Driver.Communication.LoginLevelEnum.expert)
        {
          IsEnabled_Admin = false;
          IsEnabled_Expert = true;
        }
        else
        {
          IsEnabled_Admin = false;
          IsEnabled_Expert = false;
        }
      }
      else
      {
        // Protocols other than BIS_U_61xx_007 have no login-based limits here, so every field
        // stays editable.
        IsEnabled_Admin = true;
        IsEnabled_Expert = true;
      }

      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "TransmitPowerPresentationModel", "" });
    }

    /// <summary>
    /// Runs only when Dispose was never called. Passing false skips the Unsubscribe calls and only
    /// marks the object disposed.
    /// </summary>
    ~TransmitPowerPresentationModel()
    {
      Dispose(false);
    }

    #region Display properties methods

    /// <summary>
    /// Set by SetLanguage.
    /// </summary>
    private string Curr_Lang = "";

    /// <summary>
    /// Expert-level editing right. On BIS_U_61xx_007 the constructor sets it from the login level;
    /// on other protocols it stays true.
    /// </summary>
    private bool _isEnabled_Expert = true;

    public virtual bool IsEnabled_Expert
    {
      get { return _isEnabled_Expert; }
      set { _isEnabled_Expert = value; }
    }

    /// <summary>
    /// Admin-level editing right. On BIS_U_61xx_007, Send also uses it to pick the step size and to
    /// decide whether antenna/cable types and the active antenna mask are written.
    /// </summary>
    private bool _isEnabled_Admin = true;

    public virtual bool IsEnabled_Admin
    {
      get { return _isEnabled_Admin; }
      set { _isEnabled_Admin = value; }
    }

    /// <summary>
    /// True only when the protocol at construction was BIS_U_61xx_007. It switches Receive to the
    /// active antenna mask for enabled states and name-based type matching, makes Send publish the
    /// read-back mask, and limits OnSetReadCurrent to one head.
    /// </summary>
    public virtual bool IsBIS_U_61xx { get; set; }

    /// <summary>
    /// Scalar default power for BIS_V_007 and UHF_IOL, held in whatever unit MeasUnit_SelItem_en
    /// names. Send converts it to dBm if needed and divides by 0.25 before writing, and Receive
    /// multiplies the device count by 0.25.
    /// </summary>
    private double _tX_Power_Default;

    public virtual double TX_Power_Default
    {
      get { return _tX_Power_Default; }
      set { _tX_Power_Default = value; }
    }

    /// <summary>
    /// Limits start at ±63.75, which is 255 × 0.25, in dBm. TransformBetweenMeasurementUnits
    /// rewrites them when the unit changes and sets the minimum to 0 in both directions.
    /// </summary>
    private double _tX_Power_Default_MIN = -63.75;

    public virtual double TX_Power_Default_MIN
    {
      get { return _tX_Power_Default_MIN; }
      set { _tX_Power_Default_MIN = value; }
    }

    private double _tX_Power_Default_MAX = 63.75;

    public virtual double TX_Power_Default_MAX
    {
      get { return _tX_Power_Default_MAX; }
      set { _tX_Power_Default_MAX = value; }
    }

    /// <summary>
    /// Scalar write add-on power for BIS_V_007 and UHF_IOL, in the selected unit. It is stored
    /// under BIS_V_PWR_cnfAntWrAtt in DeviceSettings.
    /// </summary>
    private double _tX_Power_Increase = 0;

    public virtual double TX_Power_Increase
    {
      get { return _tX_Power_Increase; }
      set { _tX_Power_Increase = value; }
    }

    /// <summary>
    /// Increase limits start at -10 and 10. A change to mW converts the maximum; a change back to
    /// dBm resets it to the fixed 10 instead of converting it back.
    /// </summary>
    private double _tX_Power_Increase_MIN = -10;

    public virtual double TX_Power_Increase_MIN
    {
      get { return _tX_Power_Increase_MIN; }
      set { _tX_Power_Increase_MIN = value; }
    }

    private double _tX_Power_Increase_MAX = 10;

    public virtual double TX_Power_Increase_MAX
    {
      get { return _tX_Power_Increase_MAX; }
      set { _tX_Power_Increase_MAX = value; }
    }

    /// <summary>
    /// Scalar current power for BIS_V_007 and UHF_IOL, in the selected unit. It is the only value
    /// the current-power-only Send and Receive touch on those protocols.
    /// </summary>
    private double _tX_Power_Current;

    public virtual double TX_Power_Current
    {
      get { return _tX_Power_Current; }
      set { _tX_Power_Current = value; }
    }

    /// <summary>
    /// Lower limit for TX_Power_Current. It starts at -63.75 and becomes 0 after any unit change.
    /// </summary>
    private double tTX_Power_Current_MIN = -63.75;

    public virtual double TX_Power_Current_MIN
    {
      get { return tTX_Power_Current_MIN; }
      set { tTX_Power_Current_MIN = value; }
    }

    /// <summary>
    /// Receive replaces this upper limit with the device maximum on BIS_V_007, and with 255 × 0.25
    /// = 63.75 on UHF_IOL, converted to mW when mW is shown.
    /// </summary>
    private double _tX_Power_Current_MAX = 63.75;

    public virtual double TX_Power_Current_MAX
    {
      get { return _tX_Power_Current_MAX; }
      set { _tX_Power_Current_MAX = value; }
    }

    /// <summary>
    /// Lock object and flag behind SkipCycle. Both the get and the set take the lock, so the flag
    /// can be read and written from different threads.
    /// </summary>
    private object Lock_SkipCycle = new Object();
    private bool _skipCycle = false;

    public bool SkipCycle
    {
      get
      {
        lock (Lock_SkipCycle)
        {
          return _skipCycle;
        }
      }
      set
      {
        lock (Lock_SkipCycle)
        {
          _skipCycle = value;
        }
      }
    }

    /// <summary>
    /// General enabled state. The constructor sets it true.
    /// </summary>
    private bool _isEnabled = true;

    public virtual bool IsEnabled
    {
      get { return _isEnabled; }
      set { _isEnabled = value; }
    }

    /// <summary>
    /// Holds exactly four models, numbered 1 to 4 by PopulateAntennaAndCableTypes. The code indexes
    /// positions 0 to 3 throughout and maps position i to device port i + 1.
    /// </summary>
    public virtual BindingList<AntennaPresentationModel> Antennas { get; set; }

    /// <summary>
    /// The constructor fills this with the two units a user can choose, dBm and mW, in that order.
    /// </summary>
    public virtual List<PowerMeasurementUnitEnum> PowerMeasurementUnitList { get; set; }

    /// <summary>
    /// Starts at dBm, matching the unit in which stored settings and device values are converted.
    /// </summary>
    private PowerMeasurementUnitEnum _measUnit_SelItem_en = PowerMeasurementUnitEnum.dBm;

    /// <summary>
    /// Guards the unit field and the conversion the setter runs. StartAutosetup_Proc also holds
    /// this lock while the auto setup window is open, so a unit change from another thread waits
    /// until that window closes.
    /// </summary>
    private object Lock_MeasUnit_SelItem = new Object();

    /// <summary>
    /// Changing the unit converts what is shown. For UHF_Legacy and BIS_U_61xx_007 the new unit
    /// goes to all four antenna models, which handle their own values; for BIS_V_007 and UHF_IOL
    /// the three scalar values and their limits are rescaled. Every read and write of the unit goes
    /// through the same lock.
    /// </summary>
    public virtual PowerMeasurementUnitEnum MeasUnit_SelItem_en
    {
      get
      {
        lock (Lock_MeasUnit_SelItem)
        {
          return _measUnit_SelItem_en;
        }
      }
      set
      {
        lock (Lock_MeasUnit_SelItem)
        {

          // The early return keeps values from being converted twice.
          // TransformBetweenMeasurementUnits assumes the stored numbers are in the other unit, so
          // converting again on an unchanged unit would rescale them a second time.
          if (value == _measUnit_SelItem_en)
          { return; }

          // The field is updated before conversion because TransformBetweenMeasurementUnits reads
          // it to learn the target unit.
          _measUnit_SelItem_en = value;

          try
          {
            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy || Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
              // The fixed indices 0 to 3 match the four models made by
              // PopulateAntennaAndCableTypes. If this throws, the exception is only traced as a
              // warning and the new unit stays set.
              Antennas[0].MeasUnit_en = _measUnit_SelItem_en;
              Antennas[1].MeasUnit_en = _measUnit_SelItem_en;
              Antennas[2].MeasUnit_en = _measUnit_SelItem_en;
              Antennas[3].MeasUnit_en = _measUnit_SelItem_en;
            }
            else
            {
              TransformBetweenMeasurementUnits();
            }

          }
          catch (Exception ex)
          {
            Program.TraceMessDateTime(TraceEventType.Warning, new[] { "TransmitPowerPresentationModel", "MeasUnit_SelItem_en", "", ex.Message });
          }
        }
      }
    }

    /// <summary>
    /// Alias for MeasUnit_SelItem_en that also writes a verbose trace for each value assigned,
    /// including values equal to the current unit.
    /// </summary>
    public PowerMeasurementUnitEnum PowerMeasurementUnit
    {
      get
      {
        return MeasUnit_SelItem_en;
      }
      set
      {
        MeasUnit_SelItem_en = value;
        Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerView", "PowerMeasurementUnit", "", value.ToString() });
      }
    }

    #endregion Display properties methods

    #region Private methods

    /// <summary>
    /// Creates four new antenna models from the factory and numbers them 1 to 4. Any previous list
    /// is replaced, not added to.
    /// </summary>
    private void PopulateAntennaAndCableTypes()
    {
      Antennas = new BindingList<AntennaPresentationModel>();
      for (int a = 0; a < 4; a++)
      {
        var antenna = AntennaPresentationModelFactory_obj.Create();
        antenna.AntNumber = a + 1;
        Antennas.Add(antenna);
      }
    }

    #endregion Private methods

    #region Event handling

    /// <summary>
    /// Copies stored settings into the view when LoadSettingsEvent fires. For BIS_V_007 and UHF_IOL
    /// the three DeviceSettings values are held in dBm and converted to mW if that unit is shown.
    /// Other protocols apply each antenna key 1 to 4 found in TransmitPowerSettings through
    /// SetAntennaParameters; a missing key leaves that antenna as it was. An exception is traced,
    /// and any fields not yet loaded keep their previous values.
    /// </summary>
    private void OnLoadSettings(Parameters parameters)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "OnLoadSettings", "" });

      double tmp_dbl;
      double result_dbl = 0;

      try
      {
        if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007 || Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
        {
          tmp_dbl = parameters.DeviceSettings.BIS_V_PWR_cnfAntRdPwrDef;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_dbl); }
          TX_Power_Default = result_dbl;

          tmp_dbl = parameters.DeviceSettings.BIS_V_PWR_cnfAntWrAtt;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_dbl; }
          else
          {
            result_dbl = TConversion.ConvertToMW(tmp_dbl);
          }
          TX_Power_Increase = result_dbl;

          tmp_dbl = parameters.DeviceSettings.BIS_V_PWR_cnfAntRdPwr;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_dbl); }
          TX_Power_Current = result_dbl;
        }
        else
        {
          // Keys are 1-based antenna numbers, matching the AntennaNumber that OnSaveSettings
          // writes.
          for (int index_i = 0; index_i < 4; index_i++)
          {
            var ant_prop = parameters.TransmitPowerSettings.GetItemByKey(index_i + 1);
            if (ant_prop != null)
            {
              // A stored default power of exactly 0 means disabled, the same value OnSaveSettings
              // writes for a disabled antenna. SynchronizationContext.Current is used as the UI
              // context, so this handler is expected to run on a thread that has one.
              SetAntennaParameters(SynchronizationContext.Current,
                index_i,
                (ant_prop.Def_AntPower == 0 ? false : true),
                ant_prop.Def_AntPower,
                ant_prop.AntennaGain,
                ant_prop.CableLoss,
                ant_prop.SelectedAntennaType,
                ant_prop.SelectedCableType,
                ant_prop.PortPow_WriteAddon,
                ant_prop.PortPow_Readcurr);
            }
          }
        }
      }
      catch (Exception ex)
      {
        Program.TraceMessDateTime(TraceEventType.Warning, new[] { "TransmitPowerPresentationModel", "OnLoadSettings", "", ex.Message });
      }

      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "OnLoadSettings", "" });
    }

    /// <summary>
    /// Resets values from application settings when LoadDefaultSettingsEvent fires. UHF_IOL and
    /// BIS_V_007 each have their own three defaults, converted to mW if shown. Other protocols take
    /// antenna power, gain and cable loss chosen by the reader's communication standard, plus
    /// shared write add-on and read-current powers, and apply them to all four antennas.
    /// </summary>
    private void OnLoadDefaultSettings(bool doRefresh)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "OnLoadDefaultSettings", "" });

      double antennaPower = 0.0;
      double writeaddonpow = 0.0;
      double curr_antpow = 0.0;
      double gain = 0.0;
      double cableloss = 0.0;
      double tmp_dbl, result_dbl;

      try
      {
        if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
        {
          tmp_dbl = Properties.Settings.Default.DEF_IOL_TX_Power_Default;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_dbl); }
          TX_Power_Default = result_dbl;

          tmp_dbl = Properties.Settings.Default.DEF_IOL_TX_Power_Increase;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_dbl); }
          TX_Power_Increase = result_dbl;

          tmp_dbl = Properties.Settings.Default.DEF_IOL_TX_Power_Current;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_dbl); }
          TX_Power_Current = result_dbl;
        }
        else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
        {
          tmp_dbl = Properties.Settings.Default.DEF_TX_Power_Default;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_dbl); }
          TX_Power_Default = result_dbl;

          tmp_dbl = Properties.Settings.Default.DEF_TX_Power_Increase;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_dbl); }
          TX_Power_Increase = result_dbl;

          tmp_dbl = Properties.Settings.Default.DEF_TX_Power_Current;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_dbl); }
          TX_Power_Current = result_dbl;
        }
        else
        {
          // Any ComStandard other than ETSI or FCC falls back to the defaults without a suffix.
          if (ConfigurationService_obj.UhfVersionInfo.ComStandard == ENum_ComStandards.ETSI)
          {
            antennaPower = Properties.Settings.Default.DefaultAntennaPowerETSI;
            gain = Properties.Settings.Default.DefaultAntennaGainETSI;
            cableloss = Properties.Settings.Default.DefaultCableLossETSI;
          }
          else if (ConfigurationService_obj.UhfVersionInfo.ComStandard == ENum_ComStandards.FCC)
          {
            antennaPower = Properties.Settings.Default.DefaultAntennaPowerFCC;
            gain = Properties.Settings.Default.DefaultAntennaGainFCC;
            cableloss = Properties.Settings.Default.DefaultCableLossFCC;
          }
          else
          {
            antennaPower = Properties.Settings.Default.DefaultAntennaPower;
            gain = Properties.Settings.Default.DefaultAntennaGain;
            cableloss = Properties.Settings.Default.DefaultCableLoss;
          }
          writeaddonpow = Properties.Settings.Default.DefaultAntennaPow_WriteAddon;
          curr_antpow = Properties.Settings.Default.DefaultAntennaPow_ReadCurr;

          // doRefresh is passed in the isEnabled position. With doRefresh true, antenna 1 is
          // enabled and antennas 2 to 4 are disabled, because the flag is cleared after the first
          // pass; with false, all four are disabled. Type ids of -1 make SetAntennaParameters pick
          // the last entry of each type list.
          for (int index_i = 0; index_i < 4; index_i++)
          {
            SetAntennaParameters(SynchronizationContext.Current, index_i,
              doRefresh,
              antennaPower,
              gain,
              cableloss,
              -1,
              -1,
              writeaddonpow,
              curr_antpow);

            if (doRefresh)
            {
              doRefresh = false;
            }
          }
        }
      }
      catch (Exception ex)
      {
        Program.TraceMessDateTime(TraceEventType.Warning, new[] { "TransmitPowerPresentationModel", "OnLoadSettings", "", ex.Message });
      }

      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "OnLoadDefaultSettings", "" });
    }

    /// <summary>
    /// Writes the view's values into the Parameters carried by SaveSettingsEvent, converting mW
    /// back to dBm. Per-antenna protocols add one AntennaSettings entry for each antenna that
    /// passes Validate. An antenna that fails validation is skipped, so the saved list can hold
    /// fewer than four entries.
    /// </summary>
    private void OnSaveSettings(Parameters parameters)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "OnSaveSettings", "" });

      AntennaSettings settings;
      double tmp_dbl;
      double result_dbl = 0;

      try
      {
        if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007 || Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
        {
          tmp_dbl = TX_Power_Default;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_dbl; }
          else
          { result_dbl = TConversion.ConvertToDBm(tmp_dbl); }
          parameters.DeviceSettings.BIS_V_PWR_cnfAntRdPwrDef = result_dbl;

          tmp_dbl = TX_Power_Increase;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_dbl; }
          else
          { result_dbl = TConversion.ConvertToDBm(tmp_dbl); }
          parameters.DeviceSettings.BIS_V_PWR_cnfAntWrAtt = result_dbl;

          tmp_dbl = TX_Power_Current;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_dbl; }
          else
          { result_dbl = TConversion.ConvertToDBm(tmp_dbl); }
          parameters.DeviceSettings.BIS_V_PWR_cnfAntRdPwr = result_dbl;
        }
        else
        {
          for (int a = 0; a < 4; a++)
          {
            if (Antennas[a].Validate())
            {
              settings = new AntennaSettings();

              settings.AntennaNumber = a + 1;
              // Type and cable are saved as positions in their lists. IndexOf gives -1 if the
              // selected object is not in the list, and SetAntennaParameters later maps -1 to the
              // last entry.
              settings.SelectedAntennaType = Antennas[a].AntennaTypes.IndexOf(Antennas[a].AntennaType);
              settings.AntennaGain = Convert.ToDouble(Antennas[a].Gain);
              settings.SelectedCableType = Antennas[a].CableTypes.IndexOf(Antennas[a].CableType);
              settings.CableLoss = Convert.ToDouble(Antennas[a].Loss);

              // A disabled antenna stores 0 for all three powers, which OnLoadSettings reads back
              // as disabled. Each value is rounded to two decimals after conversion; for example,
              // 27.004 dBm is stored as 27.
              tmp_dbl = Antennas[a].IsEnabled ? Antennas[a].Def_AntPower : 0;
              if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
              { result_dbl = tmp_dbl; }
              else
              { result_dbl = TConversion.ConvertToDBm(tmp_dbl); }

              settings.Def_AntPower = Math.Round(result_dbl, 2);

              tmp_dbl = Antennas[a].IsEnabled ? Antennas[a].PortPower_WriteAddOn : 0;
              if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
              { result_dbl = tmp_dbl; }
              else
              { result_dbl = TConversion.ConvertToDBm(tmp_dbl); }
              settings.PortPow_WriteAddon = Math.Round(result_dbl, 2);

              tmp_dbl = Antennas[a].IsEnabled ? Antennas[a].Curr_AntPower : 0;
              if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
              { result_dbl = tmp_dbl; }
              else
              { result_dbl = TConversion.ConvertToDBm(tmp_dbl); }
              settings.PortPow_Readcurr = Math.Round(result_dbl, 2);

              // Entries are appended to whatever TransmitPowerSettings already holds.
              parameters.TransmitPowerSettings.Add(settings);
            }
          }
        }
      }
      catch (Exception ex)
      {
        Program.TraceMessDateTime(TraceEventType.Warning, new[] { "TransmitPowerPresentationModel", "OnSaveSettings", "", ex.Message });
      }

      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "OnSaveSettings", "" });


    }

    /// <summary>
    /// Handles SetAutoSetupEvent. It selects head ant_index on the controller, shows the auto setup
    /// window modally, then calls Receive to reload values from the device. Each step has its own
    /// try, so a failing window still lets Receive run. The previous head is not restored here,
    /// unlike in OnSetReadCurrent.
    /// </summary>
    private void OnAutoSetup(int ant_index)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "OnAutoSetup", "" });


      // Without an attached view, nothing happens, not even the head switch.
      if (ViewObj == null) return;

      Program.Controller.Set_Current_UHF_Head(ant_index);

      try
      {
        StartAutosetup_Proc();
      }
      catch (Exception ex)
      {
        Program.TraceMessDateTime(TraceEventType.Warning, new[] { "TransmitPowerPresentationModel", "OnAutoSetup", "", ex.Message });
      }

      try
      {
        Receive();
      }
      catch (Exception ex)
      {
        Program.TraceMessDateTime(TraceEventType.Warning, new[] { "TransmitPowerPresentationModel", "OnAutoSetup", "", ex.Message });
      }

      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "OnAutoSetup", "" });


    }

    /// <summary>
    /// Handles SetReadCurrentEvent by opening the save options dialog. On BIS_U_61xx the dialog is
    /// limited to this parameter set and to the current power of head ant_index, and the previous
    /// head is restored afterwards. The second try block runs even if the dialog threw.
    /// </summary>
    private void OnSetReadCurrent(int ant_index)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "OnSetReadCurrent", "" });
      Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "OnSetReadCurrent", "", "ant_index: " + ant_index.ToString() }); 

      // -1 marks "no head saved", so the restore step below is skipped on protocols that never
      // switch heads.
      int tmpint = -1;

      try
      {
        using (SaveOptionsView form = SaveOptionsViewFactory_obj.Create())
        {
          // Only BIS_U_61xx narrows the dialog. On other protocols the dialog opens without
          // SetParameterSets and the flag is not set.
          if (IsBIS_U_61xx)
          {
            Set_Current_TXPower();
            // The current head is saved before switching so it can be put back once the dialog
            // closes.
            tmpint = Program.Controller.Get_Current_UHF_Head();
            Program.Controller.Set_Current_UHF_Head(ant_index);
            form.SetParameterSets(new ParameterSet[] { this });
          }
          // The dialog is shown again for as long as it closes with Retry. Any other result ends
          // the loop, and the using block then disposes the form.
          while (form.ShowDialog() == DialogResult.Retry) { }
        }
      }
      catch (Exception ex)
      {
        Program.TraceMessDateTime(TraceEventType.Warning, new[] { "TransmitPowerPresentationModel", "OnSetReadCurrent", "", ex.Message });
      }

      try
      {
        // Cleared in every case, so a dialog that never reached Send or Receive, or one that
        // threw, does not leave the next full transfer limited to current power.
        Only_Current_TXPower = false;
        if (tmpint > -1)
        {
          Program.Controller.Set_Current_UHF_Head(tmpint);
        }        
      }
      catch (Exception ex)
      {
        Program.TraceMessDateTime(TraceEventType.Warning, new[] { "TransmitPowerPresentationModel", "OnSetReadCurrent", "", ex.Message }); 
      }
      
      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "OnSetReadCurrent", "" });
    }

    /// <summary>
    /// True only if all four antenna models validate. It stops at the first one that fails.
    /// </summary>
    public bool Validate()
    {
      for (int a = 0; a < 4; a++)
      {
        if (!Antennas[a].Validate()) { return false; }
      }

      return true;
    }

    #endregion Event handling

    /// <summary>
    /// Writes the edited values to the device through SendParameter, one queued action per device
    /// call, each with a rising wait value and a label. In each protocol block the step size makes
    /// the steps sum to 100; for example, UHF_Legacy makes 8 writes of 12.5. On BIS_U_61xx the
    /// active antenna mask is then read back and published, and RaiseSendCompleted is signalled for
    /// every protocol.
    /// </summary>
    protected override void Send()
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "Send", "" });

      int tmp_i;
      double def_antpower_dbm = 0;
      double tmp_dbl = 0.0;
      double tmp_calc_dbl = 0.0;
      double result_dbl = 0.0;
      double gain, loss;
      PolarizationEnum polarization;
      double beamwidth;
      double portpow_writeaddon_dbm;
      double curr_antpower_dbm;
      double def_portpow_dbm;
      int AntennaID_int, CableID_int;
      string tmp_Antenna_str, tmp_Cable_str;
      byte ant_bitmask = 0;

      // A pending current-power-only request replaces the whole transfer. The flag is cleared so
      // the following Send is a full one again.
      if (Only_Current_TXPower)
      {
        Send_Current_TXPower();
        Only_Current_TXPower = false;
        return;
      }

      // Only the block matching Curr_ProtocolType runs, so waitValue starts at 0 for it and rises
      // by sleepInterval before each call.
      double waitValue = 0.0;
      double sleepInterval = 12.5;

      if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
      {
        sleepInterval = 12.5;

        // For each port, gathers the type and cable positions, gain, loss, polarization and
        // beamwidth from the antenna model, and converts the three powers to dBm when mW is shown.
        for (int index = 0; index < 4; index++)
        {
          AntennaID_int = Antennas[index].AntennaTypes.IndexOf(Antennas[index].AntennaType);
          CableID_int = Antennas[index].CableTypes.IndexOf(Antennas[index].CableType);
          gain = Antennas[index].Gain;
          loss = Antennas[index].Loss;
          // SelectedPolarization.Value is read directly, so every antenna needs a selected
          // polarization before Send runs.
          polarization = Antennas[index].SelectedPolarization.Value;
          beamwidth = Antennas[index].AntennaType.Beamwidth;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          {
            portpow_writeaddon_dbm = Antennas[index].PortPower_WriteAddOn;
            curr_antpower_dbm = Antennas[index].Curr_AntPower;
            def_portpow_dbm = Antennas[index].Def_PortPower;
          }
          else
          {
            portpow_writeaddon_dbm = TConversion.ConvertToDBm(Antennas[index].PortPower_WriteAddOn);
            curr_antpower_dbm = TConversion.ConvertToDBm(Antennas[index].Curr_AntPower);
            def_portpow_dbm = TConversion.ConvertToDBm(Antennas[index].Def_PortPower);
          }

          tmp_Antenna_str = Antennas[index].AntennaType.TypeName;
          tmp_Cable_str = Antennas[index].CableType.TypeName;

          // An enabled antenna gets its antenna power computed from port power, gain, loss and
          // polarization, and sets its bit in ant_bitmask; for example, antennas 1 and 3 give 1 +
          // 4 = 5. A disabled antenna writes 0 for both port and antenna power.
          if (Antennas[index].IsEnabled)
          {
            def_antpower_dbm = AntennaPortPowerPercentage.CalculateAntennaPower(def_portpow_dbm, gain, loss, polarization);
            ant_bitmask += (byte)(1 << index);
          }
          else
          {
            def_portpow_dbm = 0;
            def_antpower_dbm = 0;
          }

          waitValue += sleepInterval;

          // Writes the parameters for port index + 1 and mirrors gain, loss, number and port power
          // into the stored settings. The device receives the computed antenna power, while the
          // configuration keeps the port power.
          SendParameter(() => {
            Program.Controller.WritePortParameters(index + 1,
                                                   new PortParameters()
                                                   {
                                                     Def_AntPow = def_antpower_dbm,
                                                     AntennaGain = gain,
                                                     CableLoss = loss,
                                                     Polarization = polarization,
                                                     Beamwidth = beamwidth,
                                                     AntPow_WriteAddOn = portpow_writeaddon_dbm,
                                                     Curr_AntPower = curr_antpower_dbm
                                                   });
            ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].AntennaGain = gain;
            ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].CableLoss = loss;
            ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].AntennaNumber = index + 1;
            ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].Def_AntPower = def_portpow_dbm;
          }, Convert.ToInt32(waitValue), Properties.Resources.optTabTransPowerPowerGainLossTxt);

          waitValue += sleepInterval;

          SendParameter(() => {
            // UHF_Legacy addresses antenna and cable by list position, with a final argument of 0.
            // BIS_U_61xx writes them by type name instead.
            Program.Controller.WriteAntennaTypeCableTypeAndRange(index + 1, AntennaID_int, CableID_int, 0);
            ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].SelectedAntennaType = AntennaID_int;
            ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].SelectedCableType = CableID_int;
          }, Convert.ToInt32(waitValue), Properties.Resources.optTabTransPowerAntennaCableRWDistanceTxt);
        }
      }

      // Three writes of 100/3 each. Each value is converted to dBm if needed and divided by 0.25
      // to get an integer count: 20 dBm becomes 80, and 20.1 dBm becomes 80.4, which
      // Convert.ToInt32 rounds to 80.
      if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
      {
        sleepInterval = 33.333333333333336;

        waitValue += sleepInterval;

        SendParameter(() =>
        {
          tmp_dbl = TX_Power_Default;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { tmp_calc_dbl = tmp_dbl; }
          else
          { tmp_calc_dbl = TConversion.ConvertToDBm(tmp_dbl); }
          result_dbl = tmp_calc_dbl / 0.25;
          tmp_i = Convert.ToInt32(result_dbl);
          Program.Controller.Write_Default_TXPower(tmp_i);
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings.BIS_V_PWR_cnfAntRdPwrDef = TX_Power_Default;
        }
        , Convert.ToInt32(waitValue)
        , "Write_Default_TXPower"
        );

        waitValue += sleepInterval;

        SendParameter(() =>
        {
          tmp_dbl = TX_Power_Increase;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { tmp_calc_dbl = tmp_dbl; }
          else
          { tmp_calc_dbl = TConversion.ConvertToDBm(tmp_dbl); }
          result_dbl = tmp_calc_dbl / 0.25;
          tmp_i = Convert.ToInt32(result_dbl);
          Program.Controller.Write_Increase_TXPower(tmp_i);
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings.BIS_V_PWR_cnfAntWrAtt = TX_Power_Increase;
        }
        , Convert.ToInt32(waitValue)
        , "Write_Increase_TXPower"
        );

        waitValue += sleepInterval;

        SendParameter(() =>
        {
          tmp_dbl = TX_Power_Current;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { tmp_calc_dbl = tmp_dbl; }
          else
          { tmp_calc_dbl = TConversion.ConvertToDBm(tmp_dbl); }
          result_dbl = tmp_calc_dbl / 0.25;
          tmp_i = Convert.ToInt32(result_dbl);
          // The current power is written to the device but not mirrored into the stored
          // configuration, unlike the default and increase values.
          Program.Controller.Write_Current_TXPower(tmp_i);
        }
        , Convert.ToInt32(waitValue)
        , "Write_Current_TXPower"
        );
      }

      // The step size depends on rights. An admin makes 4 × 2 port writes plus one active-antenna
      // write, so 9 × 11.11 = 100; anyone else makes only the 4 port writes, so 4 × 25 = 100.
      if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
      {
        if (IsEnabled_Admin)
        {
          sleepInterval = 11.11111111111111;
        }
        else
        {
          sleepInterval = 25.0;
        }

        for (int index = 0; index < 4; index++)
        {
          AntennaID_int = Antennas[index].AntennaTypes.IndexOf(Antennas[index].AntennaType);
          CableID_int = Antennas[index].CableTypes.IndexOf(Antennas[index].CableType);
          gain = Antennas[index].Gain;
          loss = Antennas[index].Loss;
          polarization = Antennas[index].SelectedPolarization.Value;
          beamwidth = Antennas[index].AntennaType.Beamwidth;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          {
            portpow_writeaddon_dbm = Antennas[index].PortPower_WriteAddOn;
            curr_antpower_dbm = Antennas[index].Curr_AntPower;
            def_portpow_dbm = Antennas[index].Def_PortPower;
          }
          else
          {
            portpow_writeaddon_dbm = TConversion.ConvertToDBm(Antennas[index].PortPower_WriteAddOn);
            curr_antpower_dbm = TConversion.ConvertToDBm(Antennas[index].Curr_AntPower);
            def_portpow_dbm = TConversion.ConvertToDBm(Antennas[index].Def_PortPower);
          }

          tmp_Antenna_str = Antennas[index].AntennaType.TypeName;
          tmp_Cable_str = Antennas[index].CableType.TypeName;

          if (Antennas[index].IsEnabled)
          {
            def_antpower_dbm = AntennaPortPowerPercentage.CalculateAntennaPower(def_portpow_dbm, gain, loss, polarization);
            ant_bitmask += (byte)(1 << index);
          }
          else
          {
            def_portpow_dbm = 0;
            def_antpower_dbm = 0;
          }

          waitValue += sleepInterval;

          SendParameter(() => {
            Program.Controller.WritePortParameters(index + 1,
                                                   new PortParameters()
                                                   {
                                                     Def_AntPow = def_antpower_dbm,
                                                     AntennaGain = gain,
                                                     CableLoss = loss,
                                                     Polarization = polarization,
                                                     Beamwidth = beamwidth,
                                                     AntPow_WriteAddOn = portpow_writeaddon_dbm,
                                                     Curr_AntPower = curr_antpower_dbm
                                                   });
            ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].AntennaGain = gain;
            ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].CableLoss = loss;
            ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].AntennaNumber = index + 1;
            ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].Def_AntPower = def_portpow_dbm;
          }, Convert.ToInt32(waitValue), "WritePortParameters");

          // Antenna and cable types are written here by type name, and only with admin rights.
          // Expert and lower levels change only the port parameters.
          if (IsEnabled_Admin)
          {
            waitValue += sleepInterval;

            SendParameter(() => {
              Program.Controller.WriteAntennaTypeCableTypeAndRange(index + 1, tmp_Antenna_str, tmp_Cable_str);
              ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].SelectedAntennaType = AntennaID_int;
              ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].SelectedCableType = CableID_int;
            }, Convert.ToInt32(waitValue), Properties.Resources.optTabTransPowerAntennaCableRWDistanceTxt);
          }
        }

        // The active antenna mask is written after the loop, so it carries the bits of all four
        // antennas.
        if (IsEnabled_Admin)
        {
          waitValue += sleepInterval;

          SendParameter(() =>
          {
            Program.Controller.Write_ActiveAntenna(ant_bitmask);
          }, Convert.ToInt32(waitValue), Properties.Resources.optTabTransPowerPowerGainLossTxt);
        }
      }

      // Same three writes and scaling as BIS_V_007, each a step of 100/3.
      if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
      {
        sleepInterval = 33.333333333333336;

        waitValue += sleepInterval;

        SendParameter(() =>
        {
          tmp_dbl = TX_Power_Default;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { tmp_calc_dbl = tmp_dbl; }
          else
          { tmp_calc_dbl = TConversion.ConvertToDBm(tmp_dbl); }
          result_dbl = tmp_calc_dbl / 0.25;
          tmp_i = Convert.ToInt32(result_dbl);
          Program.Controller.Write_Default_TXPower(tmp_i);
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings.BIS_V_PWR_cnfAntRdPwrDef = TX_Power_Default;
        }
        , Convert.ToInt32(waitValue)
        , "Write_Default_TXPower"
        );

        waitValue += sleepInterval;

        SendParameter(() =>
        {
          tmp_dbl = TX_Power_Increase;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { tmp_calc_dbl = tmp_dbl; }
          else
          { tmp_calc_dbl = TConversion.ConvertToDBm(tmp_dbl); }
          result_dbl = tmp_calc_dbl / 0.25;
          tmp_i = Convert.ToInt32(result_dbl);
          Program.Controller.Write_Increase_TXPower(tmp_i);
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings.BIS_V_PWR_cnfAntWrAtt = TX_Power_Increase;
        }
        , Convert.ToInt32(waitValue)
        , "Write_Increase_TXPower"
        );

        waitValue += sleepInterval;

        SendParameter(() =>
        {
          tmp_dbl = TX_Power_Current;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { tmp_calc_dbl = tmp_dbl; }
          else
          { tmp_calc_dbl = TConversion.ConvertToDBm(tmp_dbl); }
          result_dbl = tmp_calc_dbl / 0.25;
          tmp_i = Convert.ToInt32(result_dbl);
          Program.Controller.Write_Current_TXPower(tmp_i);
        }
        , Convert.ToInt32(waitValue)
        , "Write_Current_TXPower"
        );
      }

      // On BIS_U_61xx, the mask is read back from the device rather than taken from ant_bitmask,
      // and that device value is published in TransmitPowerSetEvent to its subscribers.
      if (IsBIS_U_61xx)
      {
        byte tmp_bitmask = Program.Controller.Read_ActiveAntenna();
        EventAggregator_obj.GetEvent<TransmitPowerSetEvent>().Publish(tmp_bitmask);
      }


      // Signals completion for every protocol path, including one where no protocol block matched.
      RaiseSendCompleted(null, null);

      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "Send", "" });
    }

    /// <summary>
    /// Reads values from the device through ReceiveParameter, updates the view on the UI context
    /// and mirrors the values into the stored settings. Like Send, it first honours the
    /// current-power-only flag. UHF_Legacy (8 reads of 12.5), BIS_V_007 (4 reads of 25) and
    /// BIS_U_61xx_007 (9 reads of 11.11) each bring waitValue to 100.
    /// </summary>
    protected override void Receive()
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "Receive", "" });

      if (Only_Current_TXPower)
      {
        Read_Current_TXPower();
        Only_Current_TXPower = false;
        return;
      }


      double waitValue = 0.0;
      double sleepInterval = 12.5;

      double tmp_dbl = 0.0;
      double tmp_calc_dbl = 0.0;
      double result_dbl = 0;

      byte ant_bitmask = 0;
      int AntennaSelectedOption_ID, CableTypeSelectedOption_ID;
      int count_i;
      string tmp_Antenna_str, tmp_Cable_str;

      // UHF_Legacy reads the port parameters and then the antenna/cable data for each of the four
      // ports.
      if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
      {
        sleepInterval = 12.5;

        PortParameters portParameters;
        AntennaTypeCableTypeAndRange antennaData = null;
        PolarizationEnum polarization = PolarizationEnum.Linear;
        double gain = 0;
        double loss = 0;
        double def_antpow = 0;
        double writeaddonpow = 0;
        double curr_antpow = 0;

        bool IsEnabled_b;

        for (int index = 0; index < 4; index++)
        {
          Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "ReadPortParameters, Ant. index:" + index.ToString() });

          waitValue += sleepInterval;

          ReceiveParameter(() =>
          {
            // The read fills locals shared with the code after the call, so that code relies on
            // ReceiveParameter having run the action before it continues.
            portParameters = Program.Controller.ReadPortParameters(index + 1);

            def_antpow = portParameters.Def_AntPow;
            gain = portParameters.AntennaGain;
            loss = portParameters.CableLoss;
            polarization = portParameters.Polarization;
            writeaddonpow = portParameters.AntPow_WriteAddOn;
            curr_antpow = portParameters.Curr_AntPower;
          }, Convert.ToInt32(waitValue), Properties.Resources.optTabTransPowerPowerGainLossTxt);

          Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "ReadAntennaTypeCableTypeAndRange" });

          waitValue += sleepInterval;

          ReceiveParameter(() =>
          {
            antennaData = Program.Controller.ReadAntennaTypeCableTypeAndRange(index + 1);
          }, Convert.ToInt32(waitValue), Properties.Resources.optTabTransPowerAntennaCableRWDistanceTxt);

          // The ids reported by the device are the starting point. They may be replaced by a name
          // match on BIS_U_61xx, and again by the range and gain/loss checks in
          // SetAntennaParameters.
          AntennaSelectedOption_ID = antennaData.AntennaTypeId;
          CableTypeSelectedOption_ID = antennaData.CableTypeId;
          // On UHF_Legacy IsBIS_U_61xx is false, so an antenna counts as enabled whenever its
          // default power is non-zero.
          if (!IsBIS_U_61xx)
          {
            if (def_antpow == 0)
            {
              IsEnabled_b = false;
            }
            else
            {
              IsEnabled_b = true;
            }
          }
          else
          {
            if ((ant_bitmask & (1 << index)) > 0)
            {
              IsEnabled_b = true;
            }
            else
            {
              IsEnabled_b = false;
            }

            tmp_Antenna_str = antennaData.AntennaType_str;
            tmp_Cable_str = antennaData.CableType_str;
            count_i = 0;
            // Looks up the device's type name in the model's list. The position of the first match
            // replaces the id; with no match, the device id is kept.
            foreach (AntennaType antenna in Antennas[index].AntennaTypes)
            {
              if (tmp_Antenna_str == antenna.TypeName)
              {
                AntennaSelectedOption_ID = count_i;
                break;
              }
              count_i++;
            }

            count_i = 0;
            foreach (CableType cable in Antennas[index].CableTypes)
            {
              if (tmp_Cable_str == cable.TypeName)
              {
                CableTypeSelectedOption_ID = count_i;
                break;
              }
              count_i++;
            }
          }

          Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "SetAntennaParameters" });


          // UI_Context carries the update to the UI thread. SetAntennaParameters can still change
          // the chosen type or cable if the gain or loss does not match.
          SetAntennaParameters(UI_Context,
            index,
            IsEnabled_b,
            def_antpow,
            gain,
            loss,
            AntennaSelectedOption_ID,
            CableTypeSelectedOption_ID,
            writeaddonpow,
            curr_antpow);


          Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "configurationService" });

          // The stored settings keep the ids as resolved here, before the remapping in
          // SetAntennaParameters, and the default power as read.
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].AntennaGain = gain;
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].CableLoss = loss;
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].Def_AntPower = def_antpow;
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].SelectedAntennaType = AntennaSelectedOption_ID;
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].SelectedCableType = CableTypeSelectedOption_ID;
        }
      }

      // Four reads of 25 each. The default, increase and current values arrive as integer counts
      // of 0.25 dBm; for example, 80 becomes 20 dBm, which is then converted to mW if that unit is
      // shown.
      if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
      {
        sleepInterval = 25.0;

        Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "Read_Default_TXPower - BIS V" });

        waitValue += sleepInterval;

        ReceiveParameter(() =>
        {
          tmp_dbl = Program.Controller.Read_Default_TXPower();
          tmp_calc_dbl = tmp_dbl * 0.25;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_calc_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_calc_dbl); }
          // SynchronizationContext.Send runs the delegate on the UI thread and waits for it. The
          // next line therefore reads the updated TX_Power_Default.
          UI_Context.Send(delegate { TX_Power_Default = result_dbl; }, null);
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings.BIS_V_PWR_cnfAntRdPwrDef = TX_Power_Default;
        }, Convert.ToInt32(waitValue), "Read_Default_TXPower");

        Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "Read_Increase_TXPower - BIS V" });

        waitValue += sleepInterval;

        ReceiveParameter(() =>
        {
          tmp_dbl = Program.Controller.Read_Increase_TXPower();
          tmp_calc_dbl = tmp_dbl * 0.25;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_calc_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_calc_dbl); }
          UI_Context.Send(delegate { TX_Power_Increase = result_dbl; }, null);
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings.BIS_V_PWR_cnfAntWrAtt = TX_Power_Increase;
        }, Convert.ToInt32(waitValue), "Read_Increase_TXPower");

        Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "Read_Current_TXPower - BIS V" });

        waitValue += sleepInterval;

        ReceiveParameter(() =>
        {
          tmp_dbl = Program.Controller.Read_Current_TXPower();
          tmp_calc_dbl = tmp_dbl * 0.25;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_calc_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_calc_dbl); }
          UI_Context.Send(delegate { TX_Power_Current = result_dbl; }, null);
        }, Convert.ToInt32(waitValue), "Read_Current_TXPower");

        Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "Read_Maximum_TXPower - BIS V" });

        waitValue += sleepInterval;

        ReceiveParameter(() =>
        {
          // The maximum is used as returned, without the 0.25 scaling, and becomes the upper limit
          // of the current power.
          tmp_dbl = Program.Controller.Read_Maximum_TXPower();
          tmp_calc_dbl = tmp_dbl;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_calc_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_calc_dbl); }
          UI_Context.Send(delegate { TX_Power_Current_MAX = result_dbl; }, null);
        }, Convert.ToInt32(waitValue), "Read_Maximum_TXPower");
      }


      // BIS_U_61xx reads the active antenna mask first, because the enabled state of each antenna
      // below is taken from its bits.
      if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
      {
        sleepInterval = 11.11111111111111;

        PortParameters portParameters;
        AntennaTypeCableTypeAndRange antennaData = null;
        PolarizationEnum polarization = PolarizationEnum.Linear;
        double gain = 0;
        double loss = 0;
        double def_antpow = 0;
        double writeaddonpow = 0;
        double curr_antpow = 0;


        Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "Read_ActiveAntenna" });

        waitValue += sleepInterval;

        ReceiveParameter(() =>
        {
          // This mask read is the first of the nine steps. Bit i enables antenna i + 1; for
          // example, mask 5 (binary 0101) enables antennas 1 and 3.
          ant_bitmask = Program.Controller.Read_ActiveAntenna();
        }, Convert.ToInt32(waitValue), Properties.Resources.optTabTransPowerPowerGainLossTxt);

        bool IsEnabled_b;

        for (int index = 0; index < 4; index++)
        {
          Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "ReadPortParameters, Ant. index:" + index.ToString() });

          waitValue += sleepInterval;

          ReceiveParameter(() =>
          {
            portParameters = Program.Controller.ReadPortParameters(index + 1);

            def_antpow = portParameters.Def_AntPow;
            gain = portParameters.AntennaGain;
            loss = portParameters.CableLoss;
            polarization = portParameters.Polarization;
            writeaddonpow = portParameters.AntPow_WriteAddOn;
            curr_antpow = portParameters.Curr_AntPower;
          }, Convert.ToInt32(waitValue), Properties.Resources.optTabTransPowerPowerGainLossTxt);

          Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "ReadAntennaTypeCableTypeAndRange" });

          waitValue += sleepInterval;

          ReceiveParameter(() =>
          {
            antennaData = Program.Controller.ReadAntennaTypeCableTypeAndRange(index + 1);
          }, Convert.ToInt32(waitValue), Properties.Resources.optTabTransPowerAntennaCableRWDistanceTxt);

          AntennaSelectedOption_ID = antennaData.AntennaTypeId;
          CableTypeSelectedOption_ID = antennaData.CableTypeId;
          if (!IsBIS_U_61xx)
          {
            if (def_antpow == 0)
            {
              IsEnabled_b = false;
            }
            else
            {
              IsEnabled_b = true;
            }
          }
          else
          {
            // With IsBIS_U_61xx true, the mask bit alone decides the enabled state, whatever
            // default power the port reports.
            if ((ant_bitmask & (1 << index)) > 0)
            {
              IsEnabled_b = true;
            }
            else
            {
              IsEnabled_b = false;
            }

            // The device returns type names, so the positions are found by comparing names against
            // the model's lists. With no match, the device-reported ids stay.
            tmp_Antenna_str = antennaData.AntennaType_str;
            tmp_Cable_str = antennaData.CableType_str;
            count_i = 0;
            foreach (AntennaType antenna in Antennas[index].AntennaTypes)
            {
              if (tmp_Antenna_str == antenna.TypeName)
              {
                AntennaSelectedOption_ID = count_i;
                break;
              }
              count_i++;
            }

            count_i = 0;
            foreach (CableType cable in Antennas[index].CableTypes) 
            {
              if (tmp_Cable_str == cable.TypeName)
              {
                CableTypeSelectedOption_ID = count_i;
                break;
              }
              count_i++;
            }
          }

          Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "SetAntennaParameters" });


          SetAntennaParameters(UI_Context,
            index,
            IsEnabled_b,
            def_antpow,
            gain,
            loss,
            AntennaSelectedOption_ID,
            CableTypeSelectedOption_ID,
            writeaddonpow,
            curr_antpow);


          Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "configurationService" });

          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].AntennaGain = gain;
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].CableLoss = loss;
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].Def_AntPower = def_antpow;
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].SelectedAntennaType = AntennaSelectedOption_ID;
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings[index].SelectedCableType = CableTypeSelectedOption_ID;
        }
      }

      // Same reads as BIS_V_007, except that the maximum is not read from the device. The upper
      // limit is set from the constant 255 instead, i.e. 255 × 0.25 = 63.75 dBm.
      if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
      {
        sleepInterval = 33.333333333333336;

        Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "Read_Default_TXPower - UHF IOL" });

        waitValue += sleepInterval;

        ReceiveParameter(() =>
        {
          tmp_dbl = Program.Controller.Read_Default_TXPower();
          tmp_calc_dbl = tmp_dbl * 0.25;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_calc_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_calc_dbl); }
          UI_Context.Send(delegate { TX_Power_Default = result_dbl; }, null);
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings.BIS_V_PWR_cnfAntRdPwrDef = TX_Power_Default;
        }, Convert.ToInt32(waitValue), "Read_Default_TXPower");

        Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "Read_Increase_TXPower - UHF IOL" });

        waitValue += sleepInterval;

        ReceiveParameter(() =>
        {
          tmp_dbl = Program.Controller.Read_Increase_TXPower();
          tmp_calc_dbl = tmp_dbl * 0.25;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_calc_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_calc_dbl); }
          UI_Context.Send(delegate { TX_Power_Increase = result_dbl; }, null);
          ConfigurationService_obj.UhfManagerSettings.Parameters.TransmitPowerSettings.BIS_V_PWR_cnfAntWrAtt = TX_Power_Increase;
        }, Convert.ToInt32(waitValue), "Read_Increase_TXPower");

        Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "Read_Current_TXPower - UHF IOL" });

        waitValue += sleepInterval;

        ReceiveParameter(() =>
        {
          tmp_dbl = Program.Controller.Read_Current_TXPower();
          tmp_calc_dbl = tmp_dbl * 0.25;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_calc_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_calc_dbl); }
          UI_Context.Send(delegate { TX_Power_Current = result_dbl; }, null);
        }, Convert.ToInt32(waitValue), "Read_Current_TXPower");

        Program.TraceMessDateTime(TraceEventType.Verbose, new[] { "TransmitPowerPresentationModel", "Receive", "", "Read_Maximum_TXPower - UHF IOL" });

        waitValue += sleepInterval;

        ReceiveParameter(() =>
        {
          tmp_dbl = 255.0;
          tmp_calc_dbl = tmp_dbl * 0.25;
          if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
          { result_dbl = tmp_calc_dbl; }
          else
          { result_dbl = TConversion.ConvertToMW(tmp_calc_dbl); }
          UI_Context.Send(delegate { TX_Power_Current_MAX = result_dbl; }, null);
        }, Convert.ToInt32(waitValue), Properties.Resources.optTabTransPowerPowerGainLossTxt);
      }

      // Signals completion once all reads have been queued or run, for every protocol path.
      RaiseReceiveCompleted(null, null);

      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "Receive", "" });
    }

    /// <summary>
    /// Picks the list entries for antenna type and cable, finds the matching polarization model,
    /// and calls Initialize on the antenna model through uiContext. Type and cable follow the same
    /// rule: a negative id picks the last entry; an id out of range, or one whose entry's gain (or
    /// loss) differs from the given value, picks the second to last entry; otherwise the id is
    /// used. With five antenna types, -1 gives 4, 7 gives 3, and 2 gives 2 with equal gain or 3
    /// with different gain.
    /// </summary>
    private void SetAntennaParameters(SynchronizationContext uiContext, int antennaNumber, bool isEnabled, double def_antpow_dbm, double gain, double loss,
      int antennaTypeId, int cableTypeId,
      double write_addonpow_dbm, double curr_antpow_dbm)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "SetAntennaParameters", "" });

      int AntennaTypeId_int = 0;
      int CableTypeId_int = 0;

      if (antennaTypeId < 0)
      {
        AntennaTypeId_int = Antennas[antennaNumber].AntennaTypes.Count - 1;
      }
      else if (antennaTypeId >= Antennas[antennaNumber].AntennaTypes.Count || Antennas[antennaNumber].AntennaTypes[antennaTypeId].Gain != gain)
      {
        AntennaTypeId_int = Antennas[antennaNumber].AntennaTypes.Count - 2;
      }
      else
      {
        AntennaTypeId_int = antennaTypeId;
      }

      if (cableTypeId < 0)
      {
        CableTypeId_int = Antennas[antennaNumber].CableTypes.Count - 1;
      }
      else if (cableTypeId >= Antennas[antennaNumber].CableTypes.Count || Antennas[antennaNumber].CableTypes[cableTypeId].Loss != loss)
      {
        CableTypeId_int = Antennas[antennaNumber].CableTypes.Count - 2;
      }
      else
      {
        CableTypeId_int = cableTypeId;
      }

      // Polarization comes from the chosen antenna type, not from any polarization read from the
      // device.
      PolarizationEnum polarization = Antennas[antennaNumber].AntennaTypes[AntennaTypeId_int].Polarization;
      PolarizationPresentationModel polarizationPM = Antennas[antennaNumber].Polarizations.Find(pm => pm.Value == polarization);
      AntennaType antennaType = Antennas[antennaNumber].AntennaTypes[AntennaTypeId_int];
      CableType cableType = Antennas[antennaNumber].CableTypes[CableTypeId_int];

      // The antenna model is changed only inside uiContext.Send, so bound controls update on their
      // own thread. The index checks above run on the calling thread.
      uiContext.Send(delegate
      {
        Antennas[antennaNumber].Initialize(isEnabled,
                                           def_antpow_dbm,
                                           gain,
                                           loss,
                                           polarizationPM,
                                           antennaType,
                                           cableType,
                                           write_addonpow_dbm,
                                           curr_antpow_dbm);
      }, null);

      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "SetAntennaParameters", "" });
    }

    /// <summary>
    /// Standard dispose: releases the subscriptions and suppresses the finalizer, since nothing is
    /// left for it to do.
    /// </summary>
    public void Dispose()
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "Dispose", "" });

      Dispose(true);
      GC.SuppressFinalize(this);

      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "Dispose", "" });
    }

    /// <summary>
    /// Only a disposing call unsubscribes the five handlers. After the first call, later calls
    /// change nothing.
    /// </summary>
    private void Dispose(bool disposing)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "Dispose", "", "disposing: " + disposing.ToString() });

      if (Disposed_bln == false)
      {
        if (disposing)
        {
          EventAggregator_obj.GetEvent<LoadSettingsEvent>().Unsubscribe(EventToken1_obj);
          EventAggregator_obj.GetEvent<SaveSettingsEvent>().Unsubscribe(EventToken2_obj);
          EventAggregator_obj.GetEvent<LoadDefaultSettingsEvent>().Unsubscribe(EventToken3_obj);
          EventAggregator_obj.GetEvent<SetAutoSetupEvent>().Unsubscribe(EventToken4_obj);
          EventAggregator_obj.GetEvent<SetReadCurrentEvent>().Unsubscribe(EventToken5_obj);
        }

        Disposed_bln = true;
      }

      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "Dispose", "", "disposing: " + disposing.ToString() });
    }

    #region Private methods

    /// <summary>
    /// Rescales the three scalar values and their limits after the new unit is already in
    /// _measUnit_SelItem_en, so the stored numbers are still in the previous unit: a switch to dBm
    /// converts from mW, and a switch to mW converts from dBm. Per-antenna protocols return at
    /// once, because the antenna models convert their own values. All three minimums become 0 in
    /// either direction.
    /// </summary>
    private void TransformBetweenMeasurementUnits()
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "TransformBetweenMeasurementUnits", "" });

      if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy || Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
      { return; }

      // The values are captured first. If rewriting the limits fails, the failure is traced and
      // the values are still converted.
      double TX_Power_Default_Tmp = TX_Power_Default;
      double TX_Power_Increase_Tmp = TX_Power_Increase;
      double TX_Power_Current_Tmp = TX_Power_Current;

      if (_measUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
      {
        try
        {
          TX_Power_Default_MIN = 0;
          TX_Power_Default_MAX = TConversion.ConvertToDBm(TX_Power_Default_MAX);
          TX_Power_Increase_MIN = 0;
          // The increase maximum goes back to a fixed 10 in dBm rather than being converted back
          // from mW.
          TX_Power_Increase_MAX = TX_Power_Increase_MAX = 10;
          TX_Power_Current_MIN = 0;
          TX_Power_Current_MAX = TConversion.ConvertToDBm(TX_Power_Current_MAX);
        }
        catch (Exception ex)
        {
          Program.TraceMessDateTime(TraceEventType.Warning, new[] { "TransmitPowerPresentationModel", "TransformBetweenMeasurementUnits1", "", ex.Message });
        }

        TX_Power_Default = TConversion.ConvertToDBm(TX_Power_Default_Tmp);
        TX_Power_Increase = TConversion.ConvertToDBm(TX_Power_Increase_Tmp);
        TX_Power_Current = TConversion.ConvertToDBm(TX_Power_Current_Tmp);
      }
      else
      {
        try
        {
          TX_Power_Default_MIN = 0;
          TX_Power_Default_MAX = TConversion.ConvertToMW(TX_Power_Default_MAX);
          TX_Power_Increase_MIN = 0;
          TX_Power_Increase_MAX = TConversion.ConvertToMW(TX_Power_Increase_MAX);
          TX_Power_Current_MIN = 0;
          TX_Power_Current_MAX = TConversion.ConvertToMW(TX_Power_Current_MAX);
        }
        catch (Exception ex)
        {
          Program.TraceMessDateTime(TraceEventType.Warning, new[] { "TransmitPowerPresentationModel", "TransformBetweenMeasurementUnits2", "", ex.Message });
        }

        TX_Power_Default = TConversion.ConvertToMW(TX_Power_Default_Tmp);
        TX_Power_Increase = TConversion.ConvertToMW(TX_Power_Increase_Tmp);
        TX_Power_Current = TConversion.ConvertToMW(TX_Power_Current_Tmp);
      }

      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "TransformBetweenMeasurementUnits", "" });
    }

    /// <summary>
    /// Writes only the current transmit power, as an integer count of 0.25 dBm, in one
    /// SendParameter call at wait value 100. BIS_U_61xx takes the value from the antenna model of
    /// the head selected on the controller, and BIS_V_007 and UHF_IOL use TX_Power_Current. On
    /// other protocols the value stays 0.
    /// </summary>
    public void Send_Current_TXPower()
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "Send_Current_TXPower", "" });

      double SleepInterval = 0.0;

      double tmp_dbl = 0.0;
      double TX_Power_Current_Tmp = 0.0;
      double result_dbl = 0.0;

      int tmp_i = 0;

      if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
      {
        // Heads are numbered from 1, so head 2 maps to Antennas[1].
        int indx = Program.Controller.Get_Current_UHF_Head() - 1;
        TX_Power_Current_Tmp = System.Convert.ToDouble(Antennas[indx].Curr_AntPower);
      }
      else
        if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
      {
        TX_Power_Current_Tmp = TX_Power_Current;
      }
      else
        if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
      {
        TX_Power_Current_Tmp = TX_Power_Current;
      }

      if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
      { tmp_dbl = TX_Power_Current_Tmp; }
      else
      { tmp_dbl = TConversion.ConvertToDBm(TX_Power_Current_Tmp); }
      // Example: 12.5 dBm / 0.25 = 50.
      result_dbl = tmp_dbl / 0.25;
      tmp_i = Convert.ToInt32(result_dbl);

      SleepInterval = 100;

      SendParameter(() =>
      {
        Program.Controller.Write_Current_TXPower(tmp_i);
      }, Convert.ToInt32(SleepInterval), Properties.Resources.advTabHFSettingsLblAutoScanTime);

      RaiseSendCompleted(null, null);
      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "Send_Current_TXPower", "" });
    }

    /// <summary>
    /// Reads the current power count from the controller and multiplies it by 0.25 (60 becomes 15
    /// dBm). It converts to mW if shown and sets TX_Power_Current on the UI thread, then signals
    /// completion.
    /// </summary>
    public void Read_Current_TXPower()
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "Read_Current_TXPower", "" });

      double SleepInterval = 0.0;

      double tmp_dbl = 0.0;
      double tmp_calc_dbl = 0.0;
      double result_dbl = 0.0;

      SleepInterval += 100;

      ReceiveParameter(() =>
      {
        tmp_dbl = Program.Controller.Read_Current_TXPower();
        tmp_calc_dbl = tmp_dbl * 0.25;
        if (MeasUnit_SelItem_en == PowerMeasurementUnitEnum.dBm)
        { result_dbl = tmp_calc_dbl; }
        else
        { result_dbl = TConversion.ConvertToMW(tmp_calc_dbl); }

        UI_Context.Send(delegate { TX_Power_Current = result_dbl; }, null);
      }, Convert.ToInt32(SleepInterval), Properties.Resources.optTabTransPowerPowerGainLossTxt);

      RaiseReceiveCompleted(null, null);
      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "Read_Current_TXPower", "" });
    }

    /// <summary>
    /// Creates a new auto setup window and shows it modally while holding the unit lock, so a
    /// change to MeasUnit_SelItem_en from another thread waits until the window closes.
    /// </summary>
    public void StartAutosetup_Proc()
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "StartAutosetup_Proc", "" });

      lock (Lock_MeasUnit_SelItem)
      {
        AutoSetupWindowFactory_obj.Create().ShowDialog();
      }

      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "StartAutosetup_Proc", "" });
    }

    /// <summary>
    /// Stores the language string in Curr_Lang.
    /// </summary>
    public void SetLanguage(string lang_str)
    {
      Program.TraceMessDateTime(TraceEventType.Start, new[] { "TransmitPowerPresentationModel", "SetLanguage", "" });

      Curr_Lang = lang_str;

      Program.TraceMessDateTime(TraceEventType.Stop, new[] { "TransmitPowerPresentationModel", "SetLanguage", "" });
    }

    #endregion Private methods

  }
}
