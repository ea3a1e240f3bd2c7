/*
 * Backs the init user control: it exposes localized captions for its titles, group boxes, buttons,
 * radio buttons and byte labels, plus a DynamicByteProvider that holds raw bytes. The constructor
 * loads the captions, creates an empty provider and subscribes to the main window's
 * language-change event, and OnDispose removes that subscription. Callers exchange content with
 * the provider through SetDynamicBytes, which replaces every byte, and through GetBytes or
 * GetDynamicBytes, which read a copy either as a byte array or as text converted from lowercase
 * hex. The provider reference is guarded by one static lock that all instances share.
 */
using Elnovex.BISCockpit.Helpers;
using Be.Windows.Forms;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Elnovex.BISCockpit.ViewModel
{
  /// <summary>
  /// Derives from WorkspaceViewModel, whose OnPropertyChanged every setter here calls and whose
  /// OnDispose is overridden below to drop the language subscription.
  /// </summary>
  public class UCInitViewModel : WorkspaceViewModel
  {
    #region Fields

    private string _start_Title;

    /// <summary>
    /// Like every caption property in this class, the setter returns early when the value is
    /// unchanged, so OnLanguageChanged can reassign all captions without raising PropertyChanged
    /// for those whose text stays the same.
    /// </summary>
    public string Start_Title
    {
      get { return _start_Title; }
      set
      {
        if (value == _start_Title)
          return;

        _start_Title = value;

        base.OnPropertyChanged("Start_Title");
      }
    }

    private string _cRC_Check_Title;

    /// <summary>
    /// Written only by OnLanguageChanged within this class, from UCInitViewModel_CRC_Check_Title,
    /// like the other captions.
    /// </summary>
    public string CRC_Check_Title
    {
      get { return _cRC_Check_Title; }
      set
      {
        if (value == _cRC_Check_Title)
          return;

        _cRC_Check_Title = value;

        base.OnPropertyChanged("CRC_Check_Title");
      }
    }

    private string _cR60_Title;

    public string CR60_Title
    {
      get { return _cR60_Title; }
      set
      {
        if (value == _cR60_Title)
          return;

        _cR60_Title = value;

        base.OnPropertyChanged("CR60_Title");
      }
    }

    private string _readOnly_Title;

    public string ReadOnly_Title
    {
      get { return _readOnly_Title; }
      set
      {
        if (value == _readOnly_Title)
          return;

        _readOnly_Title = value;

        base.OnPropertyChanged("ReadOnly_Title");
      }
    }

    private string _groupBoxC60R_1_Title;

    /// <summary>
    /// This group box and GroupBox_gen_2_Title take their text from UCInitStrings; only the
    /// tag-data group box below draws on another resource set.
    /// </summary>
    public string GroupBoxC60R_1_Title
    {
      get { return _groupBoxC60R_1_Title; }
      set
      {
        if (value == _groupBoxC60R_1_Title)
          return;

        _groupBoxC60R_1_Title = value;

        base.OnPropertyChanged("GroupBoxC60R_1_Title");
      }
    }

    private string _groupBox_gen_2_Title;

    public string GroupBox_gen_2_Title
    {
      get { return _groupBox_gen_2_Title; }
      set
      {
        if (value == _groupBox_gen_2_Title)
          return;

        _groupBox_gen_2_Title = value;

        base.OnPropertyChanged("GroupBox_gen_2_Title");
      }
    }

    private string _groupBoxC60R_TagData_Title;

    /// <summary>
    /// Fed from RWDataManipStrings.RWTabTitle_Title rather than UCInitStrings, so its text follows
    /// that resource set.
    /// </summary>
    public string GroupBoxC60R_TagData_Title
    {
      get { return _groupBoxC60R_TagData_Title; }
      set
      {
        if (value == _groupBoxC60R_TagData_Title)
          return;

        _groupBoxC60R_TagData_Title = value;

        base.OnPropertyChanged("GroupBoxC60R_TagData_Title");
      }
    }

    private string _checkBox_gen_dec_Title;

    public string CheckBox_gen_dec_Title
    {
      get { return _checkBox_gen_dec_Title; }
      set
      {
        if (value == _checkBox_gen_dec_Title)
          return;

        _checkBox_gen_dec_Title = value;

        base.OnPropertyChanged("CheckBox_gen_dec_Title");
      }
    }

    private string _button_gen_Incr_Title;

    /// <summary>
    /// Only the increment and decrement captions live here; this class holds no command for either
    /// button, its one command being HelpCommand.
    /// </summary>
    public string Button_gen_Incr_Title
    {
      get { return _button_gen_Incr_Title; }
      set
      {
        if (value == _button_gen_Incr_Title)
          return;

        _button_gen_Incr_Title = value;

        base.OnPropertyChanged("Button_gen_Incr_Title");
      }
    }

    private string _button_gen_Decr_Title;

    public string Button_gen_Decr_Title
    {
      get { return _button_gen_Decr_Title; }
      set
      {
        if (value == _button_gen_Decr_Title)
          return;

        _button_gen_Decr_Title = value;

        base.OnPropertyChanged("Button_gen_Decr_Title");
      }
    }

    private string _groupBoxReadOnly_2_Title;

    public string GroupBoxReadOnly_2_Title
    {
      get { return _groupBoxReadOnly_2_Title; }
      set
      {
        if (value == _groupBoxReadOnly_2_Title)
          return;

        _groupBoxReadOnly_2_Title = value;

        base.OnPropertyChanged("GroupBoxReadOnly_2_Title");
      }
    }

    private string _checkboxReadOnly_usecrc_Title;

    public string CheckboxReadOnly_usecrc_Title
    {
      get { return _checkboxReadOnly_usecrc_Title; }
      set
      {
        if (value == _checkboxReadOnly_usecrc_Title)
          return;

        _checkboxReadOnly_usecrc_Title = value;

        base.OnPropertyChanged("CheckboxReadOnly_usecrc_Title");
      }
    }

    private string _buttonReadOnly_Read_Title;

    public string ButtonReadOnly_Read_Title
    {
      get { return _buttonReadOnly_Read_Title; }
      set
      {
        if (value == _buttonReadOnly_Read_Title)
          return;

        _buttonReadOnly_Read_Title = value;

        base.OnPropertyChanged("ButtonReadOnly_Read_Title");
      }
    }

    private string _buttonReadOnly_Write_Title;

    public string ButtonReadOnly_Write_Title
    {
      get { return _buttonReadOnly_Write_Title; }
      set
      {
        if (value == _buttonReadOnly_Write_Title)
          return;

        _buttonReadOnly_Write_Title = value;

        base.OnPropertyChanged("ButtonReadOnly_Write_Title");
      }
    }

    private string _buttonReadOnly_Init_Title;

    public string ButtonReadOnly_Init_Title
    {
      get { return _buttonReadOnly_Init_Title; }
      set
      {
        if (value == _buttonReadOnly_Init_Title)
          return;

        _buttonReadOnly_Init_Title = value;

        base.OnPropertyChanged("ButtonReadOnly_Init_Title");
      }
    }

    private string _radioButton_hex_Title;

    /// <summary>
    /// Fed from the key UCInitViewModel_radioButton_hex, whose name does not follow the property
    /// name, so a rename on either side must be matched by hand in OnLanguageChanged.
    /// </summary>
    public string RadioButton_hex_Title
    {
      get { return _radioButton_hex_Title; }
      set
      {
        if (value == _radioButton_hex_Title)
          return;

        _radioButton_hex_Title = value;

        base.OnPropertyChanged("RadioButton_hex_Title");
      }
    }

    private string _radioButton_bcd_Title;

    public string RadioButton_bcd_Title
    {
      get { return _radioButton_bcd_Title; }
      set
      {
        if (value == _radioButton_bcd_Title)
          return;

        _radioButton_bcd_Title = value;

        base.OnPropertyChanged("RadioButton_bcd_Title");
      }
    }

    private string _labelC60RIn0_Title;

    /// <summary>
    /// LabelC60RIn0_Title through LabelC60RIn7_Title are eight labels built from one shared
    /// resource string plus the digits 0 to 7.
    /// </summary>
    public string LabelC60RIn0_Title
    {
      get { return _labelC60RIn0_Title; }
      set
      {
        if (value == _labelC60RIn0_Title)
          return;

        _labelC60RIn0_Title = value;

        base.OnPropertyChanged("LabelC60RIn0_Title");
      }
    }

    private string _labelC60RIn1_Title;

    public string LabelC60RIn1_Title
    {
      get { return _labelC60RIn1_Title; }
      set
      {
        if (value == _labelC60RIn1_Title)
          return;

        _labelC60RIn1_Title = value;

        base.OnPropertyChanged("LabelC60RIn1_Title");
      }
    }

    private string _labelC60RIn2_Title;

    public string LabelC60RIn2_Title
    {
      get { return _labelC60RIn2_Title; }
      set
      {
        if (value == _labelC60RIn2_Title)
          return;

        _labelC60RIn2_Title = value;

        base.OnPropertyChanged("LabelC60RIn2_Title");
      }
    }

    private string _labelC60RIn3_Title;

    public string LabelC60RIn3_Title
    {
      get { return _labelC60RIn3_Title; }
      set
      {
        if (value == _labelC60RIn3_Title)
          return;

        _labelC60RIn3_Title = value;

        base.OnPropertyChanged("LabelC60RIn3_Title");
      }
    }

    private string _labelC60RIn4_Title;

    public string LabelC60RIn4_Title
    {
      get { return _labelC60RIn4_Title; }
      set
      {
        if (value == _labelC60RIn4_Title)
          return;

        _labelC60RIn4_Title = value;

        base.OnPropertyChanged("LabelC60RIn4_Title");
      }
    }

    private string _labelC60RIn5_Title;

    public string LabelC60RIn5_Title
    {
      get { return _labelC60RIn5_Title; }
      set
      {
        if (value == _labelC60RIn5_Title)
          return;

        _labelC60RIn5_Title = value;

        base.OnPropertyChanged("LabelC60RIn5_Title");
      }
    }

    private string _labelC60RIn6_Title;

    public string LabelC60RIn6_Title
    {
      get { return _labelC60RIn6_Title; }
      set
      {
        if (value == _labelC60RIn6_Title)
          return;

        _labelC60RIn6_Title = value;

        base.OnPropertyChanged("LabelC60RIn6_Title");
      }
    }

    private string _labelC60RIn7_Title;

    public string LabelC60RIn7_Title
    {
      get { return _labelC60RIn7_Title; }
      set
      {
        if (value == _labelC60RIn7_Title)
          return;

        _labelC60RIn7_Title = value;

        base.OnPropertyChanged("LabelC60RIn7_Title");
      }
    }

    private string _labelReadOnlyIn0_Title;

    /// <summary>
    /// The read-only labels run only from 0 to 4, five in all, and are built the same way as the
    /// eight C60R labels.
    /// </summary>
    public string LabelReadOnlyIn0_Title
    {
      get { return _labelReadOnlyIn0_Title; }
      set
      {
        if (value == _labelReadOnlyIn0_Title)
          return;

        _labelReadOnlyIn0_Title = value;

        base.OnPropertyChanged("LabelReadOnlyIn0_Title");
      }
    }

    private string _labelReadOnlyIn1_Title;

    public string LabelReadOnlyIn1_Title
    {
      get { return _labelReadOnlyIn1_Title; }
      set
      {
        if (value == _labelReadOnlyIn1_Title)
          return;

        _labelReadOnlyIn1_Title = value;

        base.OnPropertyChanged("LabelReadOnlyIn1_Title");
      }
    }

    private string _labelReadOnlyIn2_Title;

    public string LabelReadOnlyIn2_Title
    {
      get { return _labelReadOnlyIn2_Title; }
      set
      {
        if (value == _labelReadOnlyIn2_Title)
          return;

        _labelReadOnlyIn2_Title = value;

        base.OnPropertyChanged("LabelReadOnlyIn2_Title");
      }
    }

    private string _labelReadOnlyIn3_Title;

    public string LabelReadOnlyIn3_Title
    {
      get { return _labelReadOnlyIn3_Title; }
      set
      {
        if (value == _labelReadOnlyIn3_Title)
          return;

        _labelReadOnlyIn3_Title = value;

        base.OnPropertyChanged("LabelReadOnlyIn3_Title");
      }
    }

    private string _labelReadOnlyIn4_Title;

    public string LabelReadOnlyIn4_Title
    {
      get { return _labelReadOnlyIn4_Title; }
      set
      {
        if (value == _labelReadOnlyIn4_Title)
          return;

        _labelReadOnlyIn4_Title = value;

        base.OnPropertyChanged("LabelReadOnlyIn4_Title");
      }
    }

    /// <summary>
    /// Read and written within this class only through DynamicBytes, so every access to the
    /// reference goes through lockDynamicBytes.
    /// </summary>
    private DynamicByteProvider _dynamicBytes;

    public DynamicByteProvider DynamicBytes
    {
      get
      {
        // The lock covers only fetching or swapping the reference; reads and edits on the returned
        // provider, as in GetBytes or SetDynamicBytes, run outside it.
        lock (lockDynamicBytes)
        {
          return _dynamicBytes;
        }
      }
      set
      {
        lock (lockDynamicBytes)
        {
          // The equality check runs inside the lock, so two threads setting the property are
          // serialized and cannot both compare against the same old reference at once.
          if (value == _dynamicBytes)
            return;

          _dynamicBytes = value;

          // PropertyChanged is raised while the lock is still held, so its handlers run inside the
          // lock and another thread touching DynamicBytes waits until they return.
          base.OnPropertyChanged("DynamicBytes");
        }
      }
    }


    /// <summary>
    /// Static, so every instance of this view model contends on this one lock even though each
    /// instance has its own provider.
    /// </summary>
    private static object lockDynamicBytes = new Object();

    /// <summary>
    /// Returns a new array built from the provider's Bytes, so later edits to the provider do not
    /// alter it; the empty provider created in the constructor yields a zero-length array.
    /// </summary>
    public byte[] GetBytes()
    {
      TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "UCInitViewModel", "GetBytes", "" });

      byte[] _bytes = DynamicBytes.Bytes.ToArray();

      TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "UCInitViewModel", "GetBytes", "" });

      return _bytes;
    }


    /// <summary>
    /// Works on a new array copied from the provider, so the provider itself is left unchanged.
    /// </summary>
    public string GetDynamicBytes()
    {
      TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "UCInitViewModel", "GetDynamicBytes", "" });

      string readedStr = "";

      byte[] fbytes = DynamicBytes.Bytes.ToArray();
      // BitConverter.ToString writes each byte as two uppercase hex digits joined by dashes; the
      // dashes become spaces and the text is then lowercased, so bytes 0x4A and 0x0B become "4a
      // 0b".
      string s = System.BitConverter.ToString(fbytes).Replace("-", " ");
      s = s.ToLower();


      // The spaced lowercase hex and false go to Utility.ConvertHexToText, whose result is
      // returned as is; with no bytes it receives an empty string.
      readedStr = Helpers.Utility.ConvertHexToText(s, false);

      TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "UCInitViewModel", "GetDynamicBytes", "" });

      return readedStr;

    }


    /// <summary>
    /// Replaces the provider's content in place instead of assigning a new provider, so
    /// DynamicBytes keeps the same instance and no PropertyChanged is raised for it.
    /// </summary>
    public void SetDynamicBytes(byte[] loadedbytes)
    {
      TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "UCInitViewModel", "SetDynamicBytes", "" });

      // Deleting from offset 0 for the full Length clears every byte first, so the insert below
      // leaves exactly the loaded bytes instead of placing them ahead of the old ones.
      DynamicBytes.DeleteBytes(0, DynamicBytes.Length);
      DynamicBytes.InsertBytes(0, loadedbytes);
      // Called only after both the delete and the insert, so it acts on the complete replacement
      // and not on a half-cleared state.
      DynamicBytes.ApplyChanges();

      TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "UCInitViewModel", "SetDynamicBytes", "" });
    }

    #endregion Fields

    #region Constructor

    /// <summary>
    /// Loads the captions, then creates an empty provider, so GetBytes, GetDynamicBytes and
    /// SetDynamicBytes have a provider to work on once construction finishes.
    /// </summary>
    public UCInitViewModel(Window _viewObj)
    {
      TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "UCInitViewModel", "UCInitViewModel", "" });

      ViewObj = _viewObj;

      // Called with null sender and arguments, which the handler ignores, so the captions are
      // filled before any language-change event arrives.
      OnLanguageChanged(null, null);

      // A zero-length array gives a provider of Length 0, which SetDynamicBytes can later fill.
      byte[] _b = new byte[0];
      DynamicBytes = new DynamicByteProvider(_b);


      // subscribe for language changes
      App.View_MainWindow.RequestLanguageChange += new EventHandler(OnLanguageChanged);

      TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "UCInitViewModel", "UCInitViewModel", "" });
    }

    #endregion Constructor

    // for unsubscribe call
    protected override void OnDispose()
    {
      TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "UCInitViewModel", "OnDispose", "" });

      // Removing a newly built delegate works because delegates compare equal when target and
      // method match; without this, the main window's event would keep this instance reachable and
      // keep rewriting its captions.
      App.View_MainWindow.RequestLanguageChange -= new EventHandler(OnLanguageChanged);

      TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "UCInitViewModel", "OnDispose", "" });
    }

    #region HelpCommand


    private RelayCommand _helpCommand;

    /// <summary>
    /// Created on first read and reused afterwards; its can-execute check always returns true.
    /// </summary>
    public ICommand HelpCommand
    {
      get
      {
        if (_helpCommand == null)
        {
          _helpCommand = new RelayCommand(param => this.HelpCommandExecuted(param),
                                          param => true);
        }

        return _helpCommand;
      }
    }

    public bool DoSkipHelpEvent { get; set; }

    /// <summary>
    /// Shows help only for a non-blank string parameter while DoSkipHelpEvent is false; the flag is
    /// cleared on every call, so setting it suppresses exactly one execution.
    /// </summary>
    private void HelpCommandExecuted(object parameter)
    {
      TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "UCInitViewModel", "HelpCommandExecuted", "" });

      string _h = parameter as string;

      if (string.IsNullOrWhiteSpace(_h) == false && DoSkipHelpEvent == false)
      {
        HelpProvider.ShowHelpTopic(_h);
      }
      DoSkipHelpEvent = false;

      TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "UCInitViewModel", "HelpCommandExecuted", "" });
    }
    #endregion HelpCommand

    #region "Language procedures"

    /// <summary>
    /// Reassigns every caption from the current resource values; an exception while reading them is
    /// traced as a warning and swallowed, leaving the captions set before the failure updated and
    /// the later ones, down to the tag-data title at the end, unchanged.
    /// </summary>
    public void OnLanguageChanged(object sender, EventArgs e)
    {
      try
      {

        this.Start_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Start_Title;
        this.CRC_Check_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_CRC_Check_Title;
        this.CR60_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_CR60_Title;
        this.ReadOnly_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_ReadOnly_Title;
        this.GroupBoxC60R_1_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_GroupBoxC60R_1_Title;
        this.GroupBox_gen_2_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_GroupBox_gen_2_Title;
        this.CheckBox_gen_dec_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_CheckBox_gen_dec_Title;
        this.Button_gen_Incr_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Button_gen_Incr_Title;
        this.Button_gen_Decr_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Button_gen_Decr_Title;
        this.GroupBoxReadOnly_2_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_GroupBoxReadOnly_2_Title;
        this.CheckboxReadOnly_usecrc_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_CheckboxReadOnly_usecrc_Title;
        this.ButtonReadOnly_Read_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_ButtonReadOnly_Read_Title;
        this.ButtonReadOnly_Write_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_ButtonReadOnly_Write_Title;
        this.ButtonReadOnly_Init_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_ButtonReadOnly_Init_Title;
        this.RadioButton_hex_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_radioButton_hex;
        this.RadioButton_bcd_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_radioButton_bcd;
        // Each byte label is the shared UCInitViewModel_Byte_Title text with its index appended;
        // if that text were "Byte ", this label would read "Byte 0".
        this.LabelC60RIn0_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Byte_Title + "0";
        this.LabelC60RIn1_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Byte_Title + "1";
        this.LabelC60RIn2_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Byte_Title + "2";
        this.LabelC60RIn3_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Byte_Title + "3";
        this.LabelC60RIn4_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Byte_Title + "4";
        this.LabelC60RIn5_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Byte_Title + "5";
        this.LabelC60RIn6_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Byte_Title + "6";
        this.LabelC60RIn7_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Byte_Title + "7";
        // The read-only labels reuse the same text and restart at 0, so LabelReadOnlyIn0_Title
        // always equals LabelC60RIn0_Title.
        this.LabelReadOnlyIn0_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Byte_Title + "0";
        this.LabelReadOnlyIn1_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Byte_Title + "1";
        this.LabelReadOnlyIn2_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Byte_Title + "2";
        this.LabelReadOnlyIn3_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Byte_Title + "3";
        this.LabelReadOnlyIn4_Title = View.MainWindow.Resources.UCInitStrings.UCInitViewModel_Byte_Title + "4";

        // Set last, after all labels, so it is the first caption left unchanged when any earlier
        // resource read fails.
        this.GroupBoxC60R_TagData_Title = View.MainWindow.Resources.RWDataManipStrings.RWTabTitle_Title;

      }
      catch (Exception ex)
      {
        TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "UCInitViewModel", "OnLanguageChanged", "", ex.Message });
      }
    }
    #endregion
  }
}
