/*
 * Holds a settings view's system parameters two ways: as text properties bound to the view, and as
 * parsed numeric or byte fields that are sent to the device. Each text setter cleans its input,
 * stores the parsed value and raises PropertyChanged, moving to the view's thread when needed. The
 * cleaning covers hex tidying, numeric reformatting and serial-number cutting. Receive reads from
 * Program.Controller and feeds every value through those same setters, with serial cutting
 * switched off until it ends. Send writes the parsed fields to the controller, scaled and cast. It
 * follows a step order chosen by Program.Curr_ProtocolType and passes a running percentage to each
 * step. Both then raise a completion event from the base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using SyriLin;
using Elnovex.Uhf.UhfManager;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.UhfManager.Utility;
using Be.Windows.Forms;

namespace Elnovex.Uhf.UhfManager.Forms.SystemSetup
{
  /// <summary>
  /// Send and Receive override ParameterSet members, and the constructor hands the event aggregator
  /// up to it.
  /// </summary>
  public class UCSysParamsPresentationModel : ParameterSet, INotifyPropertyChanged, IDisposable
  {
    #region Life Time Management

    /// <summary>
    /// The finalizer passes false into the shared disposal logic.
    /// </summary>
    ~UCSysParamsPresentationModel()
    {
      Dispose(false);
    }

    /// <summary>
    /// Marks the instance disposed and suppresses the finalizer, so Dispose(false) will not run
    /// later for this object.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only sets IsDisposed_bln; the disposing argument is not consulted, and a second call finds
    /// the flag already set and does nothing more.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if (!IsDisposed_bln)
      {
        IsDisposed_bln = true;
      }
    }

    #endregion

    #region Dependency Properties

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Notifies bindings of a property change. When View_obj is set and InvokeRequired is true, the
    /// handler call is wrapped in an Action and passed to ControlExtensions.Invoke with the view.
    /// Otherwise, including when View_obj is null, handlers run on the calling thread. With no
    /// subscribers nothing happens.
    /// </summary>
    private void RaisePropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        if (View_obj != null && View_obj.InvokeRequired)
        {
          ControlExtensions.Invoke(View_obj,
            new Action(
              delegate
              {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
              }));          
        }
        else
        {
           PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }       
      }
    }

    //---------------------------------------------------------------------
    public string TextBox1SerNum
    //---------------------------------------------------------------------
    {
      get { return _textBox1SerNum; }
      // Stores the text and, only while IsValidation_bln is true, keeps its first 19 characters,
      // so a 25-character entry loses its last 6. Receive switches validation off so a device
      // serial number shows uncut. Before the first Receive finishes validation is also off, so
      // typed text is not cut either. With validation on, a null value throws when Length is read.
      set
      {
        _textBox1SerNum = value;
        if (IsValidation_bln && _textBox1SerNum.Length > 19)
        {
          _textBox1SerNum = _textBox1SerNum.Substring(0, 19);
        }

        RaisePropertyChanged("TextBox1SerNum");
      }
    }

    //---------------------------------------------------------------------
    public string TextBox2Key
    //---------------------------------------------------------------------
    {
      get { return _textBox2Key; }
      // The hex text is tidied in place through the ref argument and its bytes go to _key_b, which
      // Send writes; the view is then told about the tidied text, so ' 0a  1G' shows as '0a 1a'.
      set
      {
        _textBox2Key = value;
        ValidateHexString(ref _textBox2Key, out _key_b);
        RaisePropertyChanged("TextBox2Key");
      }
    }

    //---------------------------------------------------------------------
    public string TextBox3Standards
    //---------------------------------------------------------------------
    {
      get { return _textBox3Standards; }
      set
      {
        // Same tidying as TextBox2Key, with the bytes going to _standards_b for
        // SYS_Write_AllowedStandard.
        _textBox3Standards = value;
        ValidateHexString(ref _textBox3Standards, out _standards_b);        
        RaisePropertyChanged("TextBox3Standards");     
      }
    }

    //---------------------------------------------------------------------
    public List<string> ComboBox4RadStandard_strlist
    //---------------------------------------------------------------------
    {
      get { return _comboBox4RadStandard_strlist; }
      set
      {
        // This is a reference comparison: assigning the same list instance raises nothing, while a
        // new list with equal entries still raises a change.
        if (value == _comboBox4RadStandard_strlist)
        {
          return;
        }

        _comboBox4RadStandard_strlist = value;
        RaisePropertyChanged("ComboBox4RadStandard_strlist");
      }
    }

    //---------------------------------------------------------------------
    public int ComboBox4RadStandard_index
    //---------------------------------------------------------------------
    {
      set
      {
        // An unchanged index raises no event. Send casts this index straight to the radio-standard
        // byte, so the list position is the code sent: index 2 sends 2, the entry '2 - Brazil'.
        if (value == _comboBox4RadStandard_index)
        {
          return;
        }

        _comboBox4RadStandard_index = value;
        RaisePropertyChanged("ComboBox4RadStandard_index");
      }

      get
      {
        return _comboBox4RadStandard_index;        
      }
    }

    //---------------------------------------------------------------------
    public string TextBox5aMaxPower
    //---------------------------------------------------------------------
    {
      get { return _textBox5aMaxPower; }
      set
      {
        // The raw text is kept first, and only a successful double parse (current culture) updates
        // _maxPower_dbl and the display. The display is rounded to F2 but the field keeps full
        // precision: '10.126' shows '10.13' while Send scales 10.126. Unparsable text stays on
        // screen and the field keeps its previous value.
        _textBox5aMaxPower = value;        
        double dValue = 0.0f;
        if (Double.TryParse(_textBox5aMaxPower, out dValue))
        {
          _maxPower_dbl = dValue;
          _textBox5aMaxPower = dValue.ToString("F2");
        }        

        RaisePropertyChanged("TextBox5aMaxPower");
      }
    }

    //---------------------------------------------------------------------
    public string TextBox6_TXAdj
    //---------------------------------------------------------------------
    {
      get { return _textBox6_TXAdj; }
      set
      {
        // Same parse pattern as TextBox5aMaxPower, but the display uses one decimal: '1.26' shows
        // '1.3' while _tXAdj_dbl holds 1.26.
        _textBox6_TXAdj = value;        
        double dValue = 0.0f;
        if (Double.TryParse(_textBox6_TXAdj, out dValue))
        {
          _tXAdj_dbl = dValue;
          _textBox6_TXAdj = dValue.ToString("F1");
        }

        RaisePropertyChanged("TextBox6_TXAdj");
      }
    }

    //---------------------------------------------------------------------
    public string TextBox7aAntGain
    //---------------------------------------------------------------------
    {
      get { return _textBox7aAntGain; }
      set
      {
        // After a successful parse the two derived texts are filled through their own setters, so
        // each raises its own change. For example, 5 gives '5.00', then '7.15' (plus 2.15), then
        // '10.15' (plus a further 3). A failed parse leaves 7b and 7c untouched. Send uses only
        // _antGain_dbl.
        _textBox7aAntGain = value;        
        double dValue = 0.0f;
        if (Double.TryParse(_textBox7aAntGain, out dValue))
        {          
          _antGain_dbl = dValue;
          double dValueB = _antGain_dbl + 2.15;
          double dValueC = dValueB + 3;

          _textBox7aAntGain = dValue.ToString("F2");
          TextBox7bAntGain = dValueB.ToString("F2");
          TextBox7cAntGain = dValueC.ToString("F2");
        }        

        RaisePropertyChanged("TextBox7aAntGain");
      }
    }

    //---------------------------------------------------------------------
    public string TextBox7bAntGain
    //---------------------------------------------------------------------
    {
      get { return _textBox7bAntGain; }
      set
      {
        // Accepts any text with no parsing or rounding; it is set from the 7a setter and from
        // Receive.
        _textBox7bAntGain = value;        

        RaisePropertyChanged("TextBox7bAntGain");
      }
    }

    //---------------------------------------------------------------------
    public string TextBox7cAntGain
    //---------------------------------------------------------------------
    {
      get { return _textBox7cAntGain; }
      set
      {
        _textBox7cAntGain = value;

        RaisePropertyChanged("TextBox7cAntGain");
      }
    }

    //---------------------------------------------------------------------
    public string TextBox8CableLoss
    //---------------------------------------------------------------------
    {
      get { return _textBox8CableLoss; }
      set
      {
        // Same F2 parse pattern; _cableLoss_dbl is the value Send scales and writes.
        _textBox8CableLoss = value;        
        double dValue = 0.0f;
        if (Double.TryParse(_textBox8CableLoss, out dValue))
        {
          _cableLoss_dbl = dValue;
          _textBox8CableLoss = dValue.ToString("F2");
        }

        RaisePropertyChanged("TextBox8CableLoss");
      }
    }

    //---------------------------------------------------------------------
    public List<string> ComboBox9AntPol_strlist
    //---------------------------------------------------------------------
    {
      get { return _comboBox9AntPol_strlist; }
      set
      {
        // Same reference check as ComboBox4RadStandard_strlist.
        if (value == _comboBox9AntPol_strlist)
        {
          return;
        }

        _comboBox9AntPol_strlist = value;
        RaisePropertyChanged("ComboBox9AntPol_strlist");
      }
    }

    //---------------------------------------------------------------------
    public int ComboBox9AntPol_index
    //---------------------------------------------------------------------
    {
      set
      {
        // Only indexes 0 and 1 have list entries. Send maps 0 to code 0 and any larger index to
        // 12. Receive maps code 12 back to 1 and every other code to 0.
        if (value == _comboBox9AntPol_index)
        {
          return;
        }

        _comboBox9AntPol_index = value;
        RaisePropertyChanged("ComboBox9AntPol_index");
      }

      get
      {
        return _comboBox9AntPol_index;
      }
    }

    //---------------------------------------------------------------------
    public string TextBox10AntAngle
    //---------------------------------------------------------------------
    {
      get { return _textBox10AntAngle; }
      set
      {
        // Parses as Int16, so text outside -32768..32767 or with a decimal point fails. It then
        // stays on screen while _antAngle_sh keeps its old value. On success the text is rewritten
        // in plain form: '+045' becomes '45'.
        _textBox10AntAngle = value;
        Int16 iValue = 0;
        if (Int16.TryParse(_textBox10AntAngle, out iValue))
        {
          _antAngle_sh = iValue;
          _textBox10AntAngle = iValue.ToString();
        }

        RaisePropertyChanged("TextBox10AntAngle");
      }
    }

    //---------------------------------------------------------------------
    public string TextBox11AntMarg
    //---------------------------------------------------------------------
    {
      get { return _textBox11AntMarg; }
      set
      {
        // F2 parse pattern again; Send scales _angMarg_dbl by 4 into a byte.
        _textBox11AntMarg = value;        
        double dValue = 0.0f;
        if (Double.TryParse(_textBox11AntMarg, out dValue))
        {
          _angMarg_dbl = dValue;
          _textBox11AntMarg = dValue.ToString("F2");
        }        

        RaisePropertyChanged("TextBox11AntMarg");
      }
    }

    //---------------------------------------------------------------------
    public string TextBox12AntDist
    //---------------------------------------------------------------------
    {
      get { return _textBox12AntDist; }
      set
      {
        // F2 parse pattern; Send scales _angDist_dbl by 4 into a byte.
        _textBox12AntDist = value;        
        double dValue = 0.0f;
        if (Double.TryParse(_textBox12AntDist, out dValue))
        {
          _angDist_dbl = dValue;
          _textBox12AntDist = dValue.ToString("F2");
        }        

        RaisePropertyChanged("TextBox12AntDist");
      }
    }

    //---------------------------------------------------------------------
    public string TextBox13FollowUp
    //---------------------------------------------------------------------
    {
      get { return _textBox13FollowUp; }
      set
      {
        // Int16 parse pattern as in TextBox10AntAngle; Send writes _followUpTime_sh unscaled.
        _textBox13FollowUp = value;
        Int16 iValue = 0;
        if (Int16.TryParse(_textBox13FollowUp, out iValue))
        {
          _followUpTime_sh = iValue;
          _textBox13FollowUp = iValue.ToString();
        }

        RaisePropertyChanged("TextBox13FollowUp");
      }
    }

    //---------------------------------------------------------------------
    public string TextBoxListenBeforeTalk_Threshold
    //---------------------------------------------------------------------
    {
      get { return _textBoxListenBeforeTalk_Threshold; }
      set
      {
        // Int16 parse pattern as in TextBox10AntAngle; the parsed value goes to
        // _listenBeforeTalk_Threshold_si.
        _textBoxListenBeforeTalk_Threshold = value;
        Int16 iValue = 0;
        if (Int16.TryParse(_textBoxListenBeforeTalk_Threshold, out iValue))
        {
          _listenBeforeTalk_Threshold_si = iValue;
          _textBoxListenBeforeTalk_Threshold = iValue.ToString();
        }

        RaisePropertyChanged("TextBoxListenBeforeTalk_Threshold");
      }
    }

    #endregion

    #region Properties

    private const int HEX_ARRAY_LENGTH = 16;
    private const char HEX_BYTE_SEPARATOR = ' ';

    private string _textBox1SerNum = "";
    private string _textBox2Key = "";
    private string _textBox3Standards = "";
    private List<string> _comboBox4RadStandard_strlist = new List<string>
    {"0 - ETSI", "1 - FCC", "2 - Brazil", "3 - Australia", "4 - China", "5 - Japan", "6 - Korea"};
    private string _textBox5aMaxPower = "";
    private string _textBox6_TXAdj = "";
    private string _textBox7aAntGain = "";
    private string _textBox7bAntGain = "";
    private string _textBox7cAntGain = "";
    private string _textBox8CableLoss = "";
    /// <summary>
    /// The leading numbers are the polarization codes Send writes for indexes 0 and 1.
    /// </summary>
    private List<string> _comboBox9AntPol_strlist = new List<string>{" 0 - Linear", "12 - Circular"};
    private string _textBox10AntAngle = "";
    private string _textBox11AntMarg = "";
    private string _textBox12AntDist = "";
    private string _textBox13FollowUp = "";
    private string _textBoxListenBeforeTalk_Threshold = "";

    /// <summary>
    /// This is the control whose thread RaisePropertyChanged moves to. While it is null,
    /// notifications run on the caller's thread. Nothing in this class assigns it.
    /// </summary>
    public System.Windows.Forms.UserControl View_obj;
    public readonly IConfigurationService ConfigurationService_obj;
    private readonly IEventAggregator EventAggregator_obj;
    private bool IsDisposed_bln;
    /// <summary>
    /// Gates only the 19-character serial-number cut. It stays false until the first Receive ends,
    /// whether that succeeds or fails, and is true from then on.
    /// </summary>
    private bool IsValidation_bln = false;
    /// <summary>
    /// Byte forms of the key and allowed standards, filled by the hex setters or by Receive; they
    /// are null until one of those runs, and Send passes them as they are.
    /// </summary>
    private byte[] _key_b;
    private byte[] _standards_b;
    private int _comboBox4RadStandard_index = 0;
    /// <summary>
    /// Parsed values of the text properties. Each holds the last successful parse at full
    /// precision, and these fields, not the display text, are what Send reads.
    /// </summary>
    private double _maxPower_dbl = 0.0;
    private double _tXAdj_dbl = 0.0;
    private double _antGain_dbl = 0.0;
    private double _cableLoss_dbl = 0.0;
    private int _comboBox9AntPol_index = 0;
    private Int16 _antAngle_sh = 0;
    private double _angMarg_dbl = 0.0;
    private double _angDist_dbl = 0.0;
    private Int16 _followUpTime_sh = 0;
    private Int16 _listenBeforeTalk_Threshold_si = 0;
    
    #endregion

    #region Constructor

    /// <summary>
    /// Stores the injected services and passes the aggregator to ParameterSet; trace markers
    /// bracket construction.
    /// </summary>
    public UCSysParamsPresentationModel(IConfigurationService configurationService, IEventAggregator eventAggregator)
      : base(eventAggregator)
    {      
      Program.TraceMessDateTime(TraceEventType.Start, "UCSysParamsPresentationModel", "UCSysParamsPresentationModel", "");

      //IOC
      ConfigurationService_obj = configurationService;
      EventAggregator_obj = eventAggregator;      

      Program.TraceMessDateTime(TraceEventType.Stop, "UCSysParamsPresentationModel", "UCSysParamsPresentationModel", "");
    }

    #endregion

    #region Methods

    /// <summary>
    /// Writes parameters to Program.Controller in a fixed order chosen by
    /// Program.Curr_ProtocolType. pStep is 100 divided by a per-protocol count, and fStep adds it
    /// up before each step. Convert.ToInt32 rounds fStep half to even, so the first three steps at
    /// 100/13 report 8, 15 and 23. For any protocol not listed, no branch runs and only completion
    /// is raised.
    /// </summary>
    protected override void Send()
    {
      Program.TraceMessDateTime(TraceEventType.Start, "UCSysParamsPresentationModel", "Send", "");

      double fStep = 0.0f;
      double pStep = 100.0 / 13.0;
      if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
      {
        pStep = 100.0 / 14.0;
      }
      else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
      {
        pStep = 100.0 / 13.0;
      }
      else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
      {
        pStep = 100.0 / 8.0;
      }

      // Each step adds pStep and reports the rounded total. For BIS_V_007, 13 steps of 7.69 end at 100.
      if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
      {
        fStep = fStep + pStep;
        // The serial number is sent from the property text as displayed, so it may already be cut
        // to 19 characters.
        SendParameter(delegate() { Program.Controller.SYS_Write_SerialNumber(TextBox1SerNum); },
                  Convert.ToInt32(fStep), "Serial number");
        fStep = fStep + pStep;
        SendParameter(delegate() { Program.Controller.SYS_Write_Key(_key_b); }, Convert.ToInt32(fStep), "Key");
        fStep = fStep + pStep;
        SendParameter(delegate() { Program.Controller.SYS_Write_AllowedStandard(_standards_b); }, Convert.ToInt32(fStep),
                      "Standard");
        fStep = fStep + pStep;
        SendParameter(delegate()
                        {
                          byte radioStandard_b = (byte) ComboBox4RadStandard_index;
                          Program.Controller.SYS_Write_RadioStandard(radioStandard_b);
                        }, Convert.ToInt32(fStep), "Radio Standard");
        fStep = fStep + pStep;
        SendParameter(delegate()
                        {
                          // The value is scaled by 4 and the cast truncates toward zero, so inputs
                          // act in quarter steps: 20.1 and 20.2 both give 80.
                          int maxPower = (int) (_maxPower_dbl*4.0f);
                          Program.Controller.SYS_Write_MaxPower(maxPower);
                        }, Convert.ToInt32(fStep), "Maximum TX Power");
        fStep = fStep + pStep;
        SendParameter(delegate()
                        {
                          // Scaled by 4 into a byte, so inputs from 0 to 63.75 fit; 1.5 sends 6.
                          byte txAdjustment = (byte) (_tXAdj_dbl*4.0f);
                          Program.Controller.SYS_Write_TxAdjustment(txAdjustment);
                        }, Convert.ToInt32(fStep), "TX Adjustment");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          // Scaled by 4 into Int16; the cast truncates toward zero, so -1.3 gives -5.2, sent as
          // -5.
          Int16 antGain = (Int16) (_antGain_dbl*4.0f);
          Program.Controller.SYS_Write_AntGain(antGain);
        }, Convert.ToInt32(fStep), "Antenna Gain");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          // Same Int16 scaling as the antenna gain: 2.5 sends 10.
          Int16 cableLoss = (Int16) (_cableLoss_dbl*4.0f);
          Program.Controller.SYS_Write_CableLoss(cableLoss);
        }, Convert.ToInt32(fStep), "Cable Loss");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          // Index 0 sends 0, and any other index sends 12, the code shown in the second list
          // entry.
          Int16 antPol = (Int16) ComboBox9AntPol_index;
          if (antPol > 0)
          {
            antPol = 12;
          }
          Program.Controller.SYS_Write_AntPolarization(antPol);
        }, Convert.ToInt32(fStep), "Antenna Polarization");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          // The angle goes out unscaled, exactly as last parsed.
          Int16 antAngle = _antAngle_sh;
          Program.Controller.SYS_Write_AntAngle(antAngle);
        }, Convert.ToInt32(fStep), "Antenna Angle ");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          // Byte scaling by 4, with inputs from 0 to 63.75 fitting: 3 sends 12.
          byte autoSetupMargin = (byte) (_angMarg_dbl*4.0f);
          Program.Controller.SYS_Write_AutoSetupMargin(autoSetupMargin);
        }, Convert.ToInt32(fStep), "Auto. Setup Margin");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          // Same byte scaling as the margin: 10.5 sends 42.
          byte autoSetupDistance = (byte) (_angDist_dbl*4.0f);
          Program.Controller.SYS_Write_AutoSetupDistance(autoSetupDistance);
        }, Convert.ToInt32(fStep), "Auto. Setup Distance");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          Int16 followUpTime = _followUpTime_sh;
          Program.Controller.SYS_Write_FollowUpTime(followUpTime);
        }, Convert.ToInt32(fStep), "Carrier Follow-Up-Time");
      }
      else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
      {
        // BIS_U_61xx_007 writes only these 8 parameters, matching pStep = 100/8. It has no TX, antenna gain,
        // cable, polarization or angle steps.
        fStep = fStep + pStep;
        // These first five writes use the same values and scaling as the BIS_V_007 branch.
        SendParameter(delegate() { Program.Controller.SYS_Write_SerialNumber(TextBox1SerNum); },
                  Convert.ToInt32(fStep), "Serial number");
        fStep = fStep + pStep;
        SendParameter(delegate() { Program.Controller.SYS_Write_Key(_key_b); }, Convert.ToInt32(fStep), "Key");
        fStep = fStep + pStep;
        SendParameter(delegate() { Program.Controller.SYS_Write_AllowedStandard(_standards_b); }, Convert.ToInt32(fStep),
                      "Standard");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          byte radioStandard_b = (byte)ComboBox4RadStandard_index;
          Program.Controller.SYS_Write_RadioStandard(radioStandard_b);
        }, Convert.ToInt32(fStep), "Radio Standard");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          int maxPower = (int)(_maxPower_dbl * 4.0f);
          Program.Controller.SYS_Write_MaxPower(maxPower);
        }, Convert.ToInt32(fStep), "Maximum TX Power");
        fStep = fStep + pStep;        
        SendParameter(delegate()
        {
          // Margin and distance use the same times-4 byte scaling as in the other branches.
          byte autoSetupMargin = (byte)(_angMarg_dbl * 4.0f);
          Program.Controller.SYS_Write_AutoSetupMargin(autoSetupMargin);
        }, Convert.ToInt32(fStep), "Auto. Setup Margin");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          byte autoSetupDistance = (byte)(_angDist_dbl * 4.0f);
          Program.Controller.SYS_Write_AutoSetupDistance(autoSetupDistance);
        }, Convert.ToInt32(fStep), "Auto. Setup Distance");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          Int16 followUpTime = _followUpTime_sh;
          Program.Controller.SYS_Write_FollowUpTime(followUpTime);
        }, Convert.ToInt32(fStep), "Carrier Follow-Up-Time");
      }
      else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
      {
        // UHF_IOL writes production mode in place of the serial number, giving 14 steps. The mode
        // step runs first, before the other writes.
        fStep = fStep + pStep;
        // SYS_Set_ProductionMode takes no argument, so TextBox1SerNum is not sent for UHF_IOL.
        SendParameter(delegate() { Program.Controller.SYS_Set_ProductionMode(); }, Convert.ToInt32(fStep), "ProductionMode");
        fStep = fStep + pStep;
        SendParameter(delegate() { Program.Controller.SYS_Write_Key(_key_b); }, Convert.ToInt32(fStep), "Key");
        fStep = fStep + pStep;
        SendParameter(delegate() { Program.Controller.SYS_Write_AllowedStandard(_standards_b); }, Convert.ToInt32(fStep),
                      "Standard");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          byte radioStandard_b = (byte) ComboBox4RadStandard_index;
          Program.Controller.SYS_Write_RadioStandard(radioStandard_b);
        }, Convert.ToInt32(fStep), "Radio Standard");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          int maxPower = (int) (_maxPower_dbl*4.0f);
          Program.Controller.SYS_Write_MaxPower(maxPower);
        }, Convert.ToInt32(fStep), "Maximum TX Power");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          byte txAdjustment = (byte) (_tXAdj_dbl*4.0f);
          Program.Controller.SYS_Write_TxAdjustment(txAdjustment);
        }, Convert.ToInt32(fStep), "TX Adjustment");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          Int16 antGain = (Int16)(_antGain_dbl * 4.0f);
          Program.Controller.SYS_Write_AntGain(antGain);
        }, Convert.ToInt32(fStep), "Antenna Gain");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          Int16 cableLoss = (Int16)(_cableLoss_dbl * 4.0f);
          Program.Controller.SYS_Write_CableLoss(cableLoss);
        }, Convert.ToInt32(fStep), "Cable Loss");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          // Same polarization mapping: 0 stays 0, and any other index becomes 12.
          Int16 antPol = (Int16) ComboBox9AntPol_index;
          if (antPol > 0)
          {
            antPol = 12;
          }
          Program.Controller.SYS_Write_AntPolarization(antPol);
        }, Convert.ToInt32(fStep), "Antenna Polarization");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          Int16 antAngle = _antAngle_sh;
          Program.Controller.SYS_Write_AntAngle(antAngle);
        }, Convert.ToInt32(fStep), "Antenna Angle ");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          byte autoSetupMargin = (byte) (_angMarg_dbl*4.0f);
          Program.Controller.SYS_Write_AutoSetupMargin(autoSetupMargin);
        }, Convert.ToInt32(fStep), "Auto. Setup Margin");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          byte autoSetupDistance = (byte) (_angDist_dbl*4.0f);
          Program.Controller.SYS_Write_AutoSetupDistance(autoSetupDistance);
        }, Convert.ToInt32(fStep), "Auto. Setup Distance");
        fStep = fStep + pStep;
        SendParameter(delegate()
        {
          Int16 followUpTime = _followUpTime_sh;
          Program.Controller.SYS_Write_FollowUpTime(followUpTime);
        }, Convert.ToInt32(fStep), "Carrier Follow-Up-Time");
      }

      // Reached after whichever branch ran, including when none did, but only if no step let an
      // exception escape.
      RaiseSendCompleted(null, null);

      Program.TraceMessDateTime(TraceEventType.Stop, "UCSysParamsPresentationModel", "Send", "");
    }

    /// <summary>
    /// Reads parameters from Program.Controller and pushes them through the property setters, so
    /// device values get the same parsing and reformatting as typed input. pStep is fixed at
    /// 100/14. BIS_V_007 performs all 14 reads and reaches 100, while protocols that skip reads
    /// finish lower. An exception from a step is rethrown, so RaiseReceiveCompleted is skipped in
    /// that case.
    /// </summary>
    protected override void Receive()
    {
      Program.TraceMessDateTime(TraceEventType.Start, "UCSysParamsPresentationModel", "Receive", "");

      double fStep = 0.0f;
      double pStep = 100.0 / 14.0;

      IsValidation_bln = false;
      try
      {
        fStep = fStep + pStep;
        // Goes through the setter while validation is off, so a serial number longer than 19
        // characters is kept whole.
        ReceiveParameter(delegate()
                           { TextBox1SerNum = Program.Controller.SYS_Read_SerialNumber(); }, Convert.ToInt32(fStep),
                         "Serial Number");
        fStep = fStep + pStep;
        ReceiveParameter(delegate()
                           {
                             byte[] readBytes = Program.Controller.SYS_Read_Key();
                             // Backing fields are set directly so that device bytes are kept
                             // exactly and not passed through ValidateHexString; the change is
                             // then raised by hand for these two fields.
                             _textBox2Key = BytesToHexString(readBytes);
                             _key_b = readBytes;
                             RaisePropertyChanged("TextBox2Key");
                           }, Convert.ToInt32(fStep), "Key");
        fStep = fStep + pStep;
        ReceiveParameter(delegate()
                           {
                             byte[] readBytes = Program.Controller.SYS_Read_AllowedStandard();
                             _textBox3Standards = BytesToHexString(readBytes);
                             _standards_b = readBytes;
                             RaisePropertyChanged("TextBox3Standards");
                           }, Convert.ToInt32(fStep), "Allowed Standard");
        fStep = fStep + pStep;
        ReceiveParameter(delegate()
                           {
                             byte index = 0;
                             index = Program.Controller.SYS_Read_RadioStandard();
                             // The device byte becomes the combo index directly; if it equals the
                             // current index, no change is raised.
                             ComboBox4RadStandard_index = index;
                           }, Convert.ToInt32(fStep), "Radio Standard");
        fStep = fStep + pStep;
        ReceiveParameter(delegate()
                           {
                             // The raw value passes through Converters.CalcPower and is formatted
                             // F2. The setter then parses that text, so _maxPower_dbl is refreshed
                             // as well as the display.
                             double power = Converters.CalcPower(Program.Controller.SYS_Read_MaxPower());
                             TextBox5aMaxPower = power.ToString("F2");
                           }, Convert.ToInt32(fStep), "Maximum TX Power");
        // TX adjustment, antenna gain, cable loss, polarization and angle exist only for BIS_V_007 and
        // UHF_IOL.
        if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007 || Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
        {
          fStep = fStep + pStep;
          ReceiveParameter(delegate()
                             {
                               double txAdj = Converters.CalcPower(Program.Controller.SYS_Read_TxAdjustment());
                               // The F1 text is parsed again by the setter, which keeps the
                               // one-decimal display and refreshes _tXAdj_dbl.
                               TextBox6_TXAdj = txAdj.ToString("F1");
                             }, Convert.ToInt32(fStep), "TX Adjustment");
          fStep = fStep + pStep;
          ReceiveParameter(delegate()
          {
            // Computes the +2.15 and +3 figures here. The 7a setter then recomputes them from the
            // F2 text and sets 7b and 7c a second time.
            double antGain = Converters.CalcPower(Program.Controller.SYS_Read_AntGain());
            double dValueB = antGain + 2.15;
            double dValueC = dValueB + 3;
            TextBox7aAntGain = antGain.ToString("F2");
            TextBox7bAntGain = dValueB.ToString("F2");
            TextBox7cAntGain = dValueC.ToString("F2");
          }, Convert.ToInt32(fStep), "Antenna Gain");
          fStep = fStep + pStep;
          ReceiveParameter(delegate()
          {
            double cableLoss = Converters.CalcPower(Program.Controller.SYS_Read_CableLoss());
            TextBox8CableLoss = cableLoss.ToString("F2");
          }, Convert.ToInt32(fStep), "Cable loss");        
          fStep = fStep + pStep;
          ReceiveParameter(delegate()
          {
            Int16 antPol = Program.Controller.SYS_Read_AntPolarization();
            // Only code 12 selects the second entry; 0 and any other code select index 0.
            if (antPol == 12)
            {
              ComboBox9AntPol_index = 1;
            }
            else
            {
              ComboBox9AntPol_index = 0;
            }
          }, Convert.ToInt32(fStep), "Antenna Polarization");
          fStep = fStep + pStep;
          ReceiveParameter(delegate()
          {
            Int16 antAngle = 0;
            antAngle = Program.Controller.SYS_Read_AntAngle();
            // The Int16 text goes back through the setter, refreshing _antAngle_sh.
            TextBox10AntAngle = antAngle.ToString();
          }, Convert.ToInt32(fStep), "Antenna Angle");
        }
        fStep = fStep + pStep;
        ReceiveParameter(delegate()
        {
          // The device value is cast to short for CalcPower and shown with one decimal. The setter
          // then reformats it to two, so 2.5 appears as '2.50'.
          double autoSetupMargin = Converters.CalcPower((short)Program.Controller.SYS_Read_AutoSetupMargin());
          TextBox11AntMarg = autoSetupMargin.ToString("F1");
        }, Convert.ToInt32(fStep), "Auto. Setup Margin");
        fStep = fStep + pStep;
        ReceiveParameter(delegate()
        {
          // Same path as the margin: F1 text, shown in F2 by the setter.
          double autoSetupDistance = Converters.CalcPower((short)Program.Controller.SYS_Read_AutoSetupDistance());
          TextBox12AntDist = autoSetupDistance.ToString("F1");
        }, Convert.ToInt32(fStep), "Auto. Setup Distance");
        fStep = fStep + pStep;
        ReceiveParameter(delegate()
        {
          Int16 followUpTime = 0;
          followUpTime = Program.Controller.SYS_Read_FollowUpTime();
          // Refreshes _followUpTime_sh through the setter's Int16 parse.
          TextBox13FollowUp = followUpTime.ToString();
        }, Convert.ToInt32(fStep), "Carrier Follow-Up-Time");
        // Every protocol except UHF_IOL reads the listen-before-talk threshold. Send never writes it.
        if (Program.Curr_ProtocolType != ENum_ProtocolType.UHF_IOL)
        {
          fStep = fStep + pStep;
          ReceiveParameter(delegate()
          {
            Int16 listenBeforeTalk_Threshold = 0;
            listenBeforeTalk_Threshold = Program.Controller.SYS_Read_ListenBeforeTalk_Threshold();
            TextBoxListenBeforeTalk_Threshold = listenBeforeTalk_Threshold.ToString();
          }, Convert.ToInt32(fStep), "Listen Before Talk Threshold");
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        // Runs on success and failure alike, so serial numbers set after this are cut to 19
        // characters.
        IsValidation_bln = true;
      }      

      RaiseReceiveCompleted(null, null);

      Program.TraceMessDateTime(TraceEventType.Stop, "UCSysParamsPresentationModel", "Receive", "");
    }

    /// <summary>
    /// Rewrites in_str into a tidied hex form and parses it into bytes. Each non-space character
    /// outside the hex ranges is replaced. Anything under '0' becomes '0', ':' through '@' become
    /// 'A', 'G' through '`' become 'a', and anything past 'f' becomes 'f'. Digits, A-F, a-f and
    /// spaces pass unchanged, so '1g :Z' becomes '1f Aa'. A null in_str throws at ToCharArray.
    /// </summary>
    private void ValidateHexString(ref string in_str, out byte[] result_b)
    {
      char[] c_buffer = in_str.ToCharArray();

      for (int i = 0; i < c_buffer.Length; i++)
      {
        if (c_buffer[i] < '0' && c_buffer[i] != ' ')
        {
          c_buffer[i] = '0';
        }

        if (c_buffer[i] > '9' && c_buffer[i] < 'A' && c_buffer[i] != ' ')
        {
          c_buffer[i] = 'A';
        }

        if (c_buffer[i] > 'F' && c_buffer[i] < 'a' && c_buffer[i] != ' ')
        {
          c_buffer[i] = 'a';
        }

        if (c_buffer[i] > 'f' && c_buffer[i] != ' ')
        {
          c_buffer[i] = 'f';
        }
      }

      string s = new string(c_buffer);
      // Splitting on single spaces gives empty pieces for runs of spaces and for leading or
      // trailing ones. These are dropped and the rest joined with one space, so '  0A   ff '
      // becomes '0A ff'. An input of only spaces becomes the empty string.
      var splited = s.Split(' ');

           string final = "";

           foreach (string si in splited)
           {
               if (si.Length > 0)
               {
                    if (final.Length > 0)
                        final = final + " " ;

                    final = final + si;
               }
           }

           // Written back through ref, so the caller's backing field holds the tidied text that
           // the view is then told about.
           in_str = final;

      // Converts the tidied text with Converters.HexStringToArray, using a space as the byte
      // separator.
      result_b = Converters.HexStringToArray(in_str, ' ');
    }


    /// <summary>
    /// Formats each byte as two uppercase hex digits separated by single spaces: {0x0A, 0xFF} gives
    /// '0A FF', and an empty array gives the empty string. The output already has the form
    /// ValidateHexString produces, so that method would leave it unchanged.
    /// </summary>
    private string BytesToHexString(byte[] in_b)
    {
      string result_str = "";

      foreach (var b in in_b)
      {
        if (result_str.Length > 0)
        {
          result_str += " ";
        }
        result_str += b.ToString("X2");
      }

      return result_str;
    }
    
    #endregion

  }

}
