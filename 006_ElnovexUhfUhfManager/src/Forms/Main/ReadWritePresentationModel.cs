/*
 * Holds the state and actions behind the main form's tag read/write view. Scan results arrive
 * through the event aggregator and become de-duplicated lists of EPC, TID and user-data
 * identifiers, from which one identifier is chosen to address a tag. Read and Write turn that
 * identifier into a TagId, start an asynchronous reader or writer call, and handle completion in a
 * handler that detaches itself. The byte buffer RW_Data_FieldContent is shared by tag reads, file
 * load/save and the fill/increment helpers. After each change the buffer raises
 * RW_DATA_ValueChanged, and Validate recomputes the error map and the button-enable flags that the
 * view binds to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Elnovex.Uhf.Driver.Parameters;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Forms.LedRow;
using Elnovex.Uhf.UhfManager.Forms.Status;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.UhfManager.Utility;
using Elnovex.Uhf.UhfManager.Properties;
using SyriLin;
using Elnovex.Uhf.Driver;

namespace Elnovex.Uhf.UhfManager.Forms.Main
{
  /// <summary>
  /// Presentationmodel containing all application logic for the main form.
  /// </summary>
  public class ReadWritePresentationModel : INotifyPropertyChanged, IDisposable, IDataErrorInfo
  {
    #region Internal fields

    /// <summary>
    /// Set by the first Dispose(bool) call so that later calls, including the finalizer's, do
    /// nothing more.
    /// </summary>
    private bool                                     disposed;
    private readonly IEventAggregator                EventAggregator_obj;
    private readonly IPlatformService                PlatformService_obj;
    private readonly IConfigurationService           ConfigurationService_obj;
    private readonly Reader                          Reader_obj;
    private readonly Writer                          Writer_obj;
    /// <summary>
    /// Captured in Read and Write from the calling thread; OnReadCompleted posts its buffer updates
    /// back through it with Send.
    /// </summary>
    private SynchronizationContext                   UI_ctx;
    /// <summary>
    /// Maps a property name to its validation message; Validate clears and refills it on every
    /// pass, and Error and the indexer read from it.
    /// </summary>
    private Dictionary<string, string>               errors      = new Dictionary<string, string>();
    private TagFieldEnum                             _selectedIdentifier_en = TagFieldEnum.Epc;
    private TagFieldEnum                             _selectedSubject_en = TagFieldEnum.Epc;
    /// <summary>
    /// Each lock object guards only the get and set of the matching list reference, not changes
    /// made to the list's contents.
    /// </summary>
    private object                                   lock_EPC_Id = new object();
    private BindingList<string>                      _epcIdentifiers = new BindingList<string>();
    private object                                   lock_TID_Id = new object();
    private BindingList<string>                      _tidIdentifiers = new BindingList<string>();
    private object                                   lock_UData_Id = new object();
    private BindingList<string>                      _userDataIdentifiers = new BindingList<string>();
    /// <summary>
    /// Start offset passed to user-data and bank reads and writes, and written as two big-endian
    /// bytes in saved files.
    /// </summary>
    private int                                      _rRW_Data_StartAddres = 0;
    /// <summary>
    /// Starts at 1; the RW_Data_Length setter enforces even values only while the subject is Epc.
    /// </summary>
    private int                                      _rW_Data_Length = 1;
    private int                                      dataSubjectLengthMin;
    /// <summary>
    /// The constructor replaces this initial 64 with MAX_USERDATA_LENGTH through
    /// RW_Data_Length_Max.
    /// </summary>
    private int                                      dataSubjectLengthMax = 64;
    private const int                                PW_LENGTH = 4;
    private const int                                MAX_USERDATA_LENGTH = 1024;
    private const int                                DEFAULT_LEN = 64;
    private bool                                     _is_RW_Data_StartAddress_Enabled = false;
    private bool                                     _is_RW_Data_Length_Enabled = false;
    private bool                                     _isAccessPWEnabled = false;
    /// <summary>
    /// Numeric form of AccessPW_Control_Text; it changes only when that text parses as hex, and it
    /// is sent with every read and write.
    /// </summary>
    private UInt32                                   _accessPW_Control_ui = 0x00000000;
    private String                                   _accessPW_Control_Text = null;
    private String                                   _scanToFilePath_Text = "";

    #endregion

    #region Constructors

    /// <summary>
    /// Stores the services, subscribes to the scan and connection events, then sets the bindable
    /// defaults and runs a first Validate so the button flags match the initial state.
    /// </summary>
    public ReadWritePresentationModel
    (
      IEventAggregator      eventAggregator
    , IPlatformService      platformService
    , IConfigurationService configurationService
    , Reader                reader
    , Writer                writer
    )
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "ReadWritePresentationModel", "" );
    // Save the arguments:
    EventAggregator_obj      = eventAggregator;
    PlatformService_obj      = platformService;
    ConfigurationService_obj = configurationService;
    Reader_obj               = reader;
    Writer_obj               = writer;

    // Subscribe to events:
    eventAggregator.GetEvent<ConnectionStateChangedEvent>().Subscribe ( ( arg ) => IsConnected = arg, ThreadOption.SubscriberAffinityThread );
    // SubscriberAffinityThread asks the aggregator to deliver on the thread that created this
    // model, so the scan handlers may replace bound lists directly.
    eventAggregator.GetEvent<ScanCompletedEvent>().Subscribe ( OnScanCompleted, ThreadOption.SubscriberAffinityThread );
    // No thread option is given here, so this handler runs with the aggregator's default delivery.
    eventAggregator.GetEvent<TagSelectedForReadingEvent>().Subscribe ( OnTagSelectedForReading );
    eventAggregator.GetEvent<ScanResultsClearedEvent>().Subscribe ( OnScanResultsCleared, ThreadOption.SubscriberAffinityThread );

    // Initialize public bindable properties:
    IsConnected                     = (Program.Controller != null);
    IsIdentifierEpcStandardConformant = true;
    IsSubjectEpcStandardConformant    = true;
    // Fresh empty lists replace the field initializers' lists through the locked setters.
    EpcIdentifiers                  = new BindingList<string>();
    TidIdentifiers                  = new BindingList<string>();
    UserDataIdentifiers             = new BindingList<string>();

    IsEpcIdentifier_Enabled         = false;
    IsTidIdentifier_Enabled         = false;
    IsUserDataIdentifier_Enabled    = false;

    // Assigned through the private setter, not SetSelectedSubject, so the start-address and length
    // enable flags keep their false defaults until the view selects a subject.
    SelectedSubject_en              = TagFieldEnum.Epc;
    StartValue                      = "00";
    // Raises the upper length bound from the field default of 64 to 1024.
    RW_Data_Length_Max              = MAX_USERDATA_LENGTH;  // set to max
    // Goes through the setter, which parses the stored text as hex and fills _accessPW_Control_ui;
    // unparsable stored text leaves the text null and the numeric password 0.
    AccessPW_Control_Text           = configurationService.UhfManagerSettings.AccessPW_Control_Text;
    ScanToFilePath_Text             = configurationService.UhfManagerSettings.ScanToFilePath_Text;

    // Validate sets the error map and the button flags; with no Program.Controller it returns at
    // once and leaves the flags untouched.
    Validate();

    Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "ReadWritePresentationModel", "" );
    }

    /// <summary>
    /// The finalizer passes false, so only the unmanaged branch of Dispose(bool) applies.
    /// </summary>
    ~ReadWritePresentationModel()
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "~ReadWritePresentationModel", "" );
      Dispose ( false );
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "~ReadWritePresentationModel", "" );
    }

    /// <summary>
    /// Disposes this object.
    /// </summary>
    public void Dispose()
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "Dispose", "" );
      Dispose ( true );
      // The object is already disposed, so the finalizer would add nothing.
      GC.SuppressFinalize ( this );
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "Dispose", "" );
    }

    /// <summary>
    /// Disposes this object.
    /// </summary>
    private void Dispose ( Boolean disposing )
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "Dispose", "", "disposing: " + disposing.ToString() );
      // The disposed guard makes repeated Dispose calls harmless; both branches currently release
      // nothing.
      if ( !disposed )
      {
        if ( disposing )
        {
        // nothing to dispose
        }
        // else - no unmanaged resources

      disposed = true;
      }
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "Dispose", "", "disposing: " + disposing.ToString() );
    }

    /// <summary>
    /// Property is part of the INotifycPropertyChanged interface
    /// </summary>
    public virtual event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raised when the content of the read-write data buffer changed.
    /// </summary>
    public event EventHandler RW_DATA_ValueChanged;

    /// <summary>
    /// Raised when the identifier lists were refreshed after a scan.
    /// </summary>
    public event EventHandler Lists_Refreshed;
    #endregion

    #region Public properties

    /// <summary>
    /// Indicates whether a reader is connected.
    /// </summary>
    public virtual bool IsConnected { get; set; }
    
    /// <summary>
    /// Type of selected identifier
    /// </summary>
    public TagFieldEnum SelectedIdentifier_en { get { return _selectedIdentifier_en; } private set { _selectedIdentifier_en = value; } }

    /// <summary>
    /// Type of selected subject
    /// </summary>
    public TagFieldEnum SelectedSubject_en { get { return _selectedSubject_en; } private set { _selectedSubject_en = value; } }

    /// <summary>
    /// if Scantyle is enable for Epc-Identifier, this bool indicate the selection of standard compliant Epc.
    /// </summary>
    public virtual bool IsIdentifierEpcStandardConformant { get; set; }

    /// <summary>
    /// if Scantyle is enable for Epc-Data, this bool indicate the selection of standard compliant Epc.
    /// </summary>
    public virtual bool IsSubjectEpcStandardConformant { get; set; }

    /// <summary>
    /// this boundable property is used to present the available epc-identifiers that are detected inside the radio field.
    /// </summary>
    public virtual BindingList<string> EpcIdentifiers 
    { 
      // The lock makes reading the reference atomic with respect to the setter, while the returned
      // list itself stays unguarded.
      get 
      {
        lock ( lock_EPC_Id )
        {
          return _epcIdentifiers;
        }
      } 
      set 
      {
        lock ( lock_EPC_Id )
        {
          _epcIdentifiers = value; 
        }
      } 
    }

    /// <summary>
    /// Here the type of the currently selected Epc will be present.
    /// </summary>
    public virtual String EpcIdentifier { get; set; }

    /// <summary>
    /// this boundable property is used to present the available tid-identifiers that are detected inside the radio field.
    /// </summary>
    public virtual BindingList<string> TidIdentifiers 
    { 
      get 
      {
        lock ( lock_TID_Id )
        {
          return _tidIdentifiers;
        }
      } 
      set 
      {
        lock ( lock_TID_Id )
        {
          _tidIdentifiers = value; 
        }
      } 
    }

    /// <summary>
    /// Here the type of the currently selected tid will be present.
    /// </summary>
    public virtual String TidIdentifier { get; set; }

    /// <summary>
    /// this boundable property is used to present the available userdata-identifiers that are detected inside the radio field.
    /// </summary>
    public virtual BindingList<string> UserDataIdentifiers 
    { 
      get 
      {
        lock ( lock_UData_Id )
        {
          return _userDataIdentifiers;
        }
      } 
      set 
      {
        lock ( lock_UData_Id )
        {
          _userDataIdentifiers = value; 
        }
      } 
    }

    /// <summary>
    /// Here the type of the currently selected userdata will be present.
    /// </summary>
    public virtual string UserDataIdentifier { get; set; }
    
    /// <summary>
    /// Set the start address for the read-write operation
    /// </summary>
    public virtual int RW_Data_StartAddress 
    { 
      get 
      {
        return _rRW_Data_StartAddres;
      } 
      set 
      {
        _rRW_Data_StartAddres = value;
        // Only the change event is raised; the address is not range-checked or validated here.
        Raise_RW_Data_ValueChanged();
      } 
    }

    /// <summary>
    /// Length of the last Userdata value.
    /// </summary>
    public Int32 Last_UserDataLength { get; set; }
    
    /// <summary>
    /// Set the length to be read or written.
    /// </summary>
    public virtual int RW_Data_Length 
    { 
      get 
      {
        return _rW_Data_Length;
      } 
      set 
      {
        // With the Epc subject, odd lengths are rounded to an even number, moving in the direction
        // of the change.
        if ( SelectedSubject_en == TagFieldEnum.Epc )
        {
          if ( value % 2 > 0 )
          {
            // With the length at 12, setting 13 gives 14; with the length at 14, setting 13 gives
            // 12. The step direction comes from comparing the request with the stored length.
            _rW_Data_Length = ( ( ( value - _rW_Data_Length ) > 0 ) ? value + 1 : value - 1 );
          }
          else
          {
            _rW_Data_Length = value;
          }
        }
        else
        {
          _rW_Data_Length = value;
        }
        // Every accepted length resizes the buffer, so the buffer length follows RW_Data_Length.
        Resize_RW_DataField ( _rW_Data_Length );
      } 
    }

    /// <summary>
    /// dependend on selected subject
    /// </summary>
    public virtual int RW_Data_Length_Min 
    { 
      get 
      {
        return dataSubjectLengthMin;
      } 
      private set 
      {
        // The equality check skips a redundant assignment; no change notification is raised either
        // way.
        if ( dataSubjectLengthMin == value ) return;
        dataSubjectLengthMin = value;
      } 
    }
    
    /// <summary>
    /// dependend on selected subject
    /// </summary>
    public virtual int RW_Data_Length_Max 
    { 
      get 
      {
        return dataSubjectLengthMax;
      } 
      set 
      {
        if ( dataSubjectLengthMax == value ) return;
        dataSubjectLengthMax = value;
      } 
    }

    /// <summary>
    /// Indicates if the epc-identifier has to be read-only.
    /// </summary>
    public virtual bool IsEpcIdentifier_Enabled { get; set; }
    
    /// <summary>
    /// Indicates if the tid-identifier has to be read-only.
    /// </summary>
    public virtual bool IsTidIdentifier_Enabled { get; set; }
    
    /// <summary>
    /// Indicates if the userdata-identifier has to be read-only.
    /// </summary>
    public virtual bool IsUserDataIdentifier_Enabled { get; set; }

    /// <summary>
    /// Indicates if current RW_Data_StartAddress has to be read-only.
    /// </summary>
    public virtual bool Is_RW_Data_StartAddress_Enabled 
    { 
      get 
      {
        return _is_RW_Data_StartAddress_Enabled;
      } 
      set 
      {
        _is_RW_Data_StartAddress_Enabled = value;
      } 
    }

    /// <summary>
    /// Indicates if current RW_Data_Length has to be read-only.
    /// </summary>
    public virtual bool Is_RW_Data_Length_Enabled 
    { 
      get 
      {
        return _is_RW_Data_Length_Enabled;
      } 
      set 
      {
        _is_RW_Data_Length_Enabled = value;
      } 
    }

    /// <summary>
    /// Call this function if the length of the data was changed.
    /// </summary>
    /// <param name="new_len_i"></param>
    private void Resize_RW_DataField ( Int32 new_len_i )
    {
      Int32  curr_len_i = 0;
      // Allocated at the new length and zero-filled, so growing pads with 0x00.
      Byte[] buffer_z = new byte[new_len_i];

      // A null or empty buffer counts as length 0.
      if ( ( RW_Data_FieldContent != null ) && RW_Data_FieldContent.Count > 0 )
      {
        curr_len_i = RW_Data_FieldContent.Count;
      }

      // When the sizes already match, the buffer is left as is and no change event is raised.
      if ( new_len_i == curr_len_i )
      {
        return;
      }

      // Copies the overlapping prefix: with AA BB CC DD resized to 6 the buffer becomes AA BB CC
      // DD 00 00, and resized to 2 it becomes AA BB.
      for ( int i = 0;
                ( i < new_len_i )
            &&  ( i < curr_len_i )
      ;
            i++
          )
      {
        buffer_z[i] = RW_Data_FieldContent[i];
      }

      // The buffer object is refilled in place rather than replaced, so views bound to it keep
      // their reference.
      RW_Data_FieldContent.Clear();
      RW_Data_FieldContent.AddRange ( buffer_z );

      Raise_RW_Data_ValueChanged();
    }

    /// <summary>
    /// Boundable Property from the read-write data buffer.
    /// </summary>
    public virtual Be.Windows.Forms.ByteCollection RW_Data_FieldContent { get; set; }

    /// <summary>
    /// the current start value of the serial data. It will be located inside the readWrite data buffer in the range of offset StartAddresse.
    /// </summary>
    public virtual string StartValue { get; set; }

    /// <summary>
    /// Property is true if the serial fill of the buffer is allowed.
    /// </summary>
    public virtual bool IsSerialButtonEnabled { get; set; }

    /// <summary>
    /// Property is true if the fill the buffer with a fixed value is allowed.
    /// </summary>
    public virtual bool IsFixedValueButtonEnabled { get; set; }

    /// <summary>
    /// Property is true if the reading a EPC or UserData is allowed.
    /// </summary>
    public virtual bool IsReadButtonEnabled { get; set; }

    /// <summary>
    /// Property is true if the writing a EPC or UserData is allowed.
    /// </summary>
    public virtual bool IsWriteButtonEnabled { get; set; }

    /// <summary>
    /// Property is true if the access password is used
    /// </summary>
    public virtual bool IsAccessPWEnabled 
    { 
      get 
      {
        return _isAccessPWEnabled;
      } 
      set 
      {
        _isAccessPWEnabled = value;
        // The password control is shown exactly when the password is in use.
        IsAccessPW_Control_Visible = _isAccessPWEnabled;
      } 
    }

    /// <summary>
    /// Controls Visibility of AccessPwControl
    /// </summary>
    public virtual bool IsAccessPW_Control_Visible { get; set; }

    /// <summary>
    /// Represents the access password as hex string
    /// </summary>
    public virtual string AccessPW_Control_Text 
    { 
      get 
      {
        return _accessPW_Control_Text;
      } 
      set 
      {
        String temp_Str = value;

        try
        {
          UInt32 tmpInt;
          // Only text that parses as a hex UInt32 is taken. Null, non-hex text or more than eight
          // significant hex digits fail, and then the previous text and numeric value stay. For
          // example, "0000ABCD" stores 0xABCD.
          if ( UInt32.TryParse ( temp_Str, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out tmpInt ) )
          {
            _accessPW_Control_Text      = temp_Str;
            // An accepted password is also written back to the settings object, which is where the
            // constructor reads it from.
            ConfigurationService_obj.UhfManagerSettings.AccessPW_Control_Text = temp_Str;
            _accessPW_Control_ui        = tmpInt;
          }
        }
        catch ( Exception e1 )
        {
          // TryParse reports failure by its return value; this catch only records an exception
          // thrown elsewhere in the block.
          Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "AccessPW_Control_Text", "", e1.Message );
        }
      } 
    }

    /// <summary>
    /// Property represents the path to file for saving scanned tag values
    /// </summary>
    public virtual String ScanToFilePath_Text 
    { 
      get 
      {
        return _scanToFilePath_Text;
      } 
      set 
      {
        _scanToFilePath_Text      = value;
        // Mirrored into a static on Program, so other code can read the last path set here.
        Program.ScanToFilePath_Text = _scanToFilePath_Text;
      } 
    }

    /// <summary>
    /// Gets an error message indicating what is wrong with this object.
    /// </summary>
    public string Error
    {
      get
      {
        if (errors.Count == 0)
          return null;

        // Joins every message, each followed by a line break, into one string; with no errors the
        // result is null rather than empty.
        return errors.Values.Aggregate(new StringBuilder(), (sb, error) => sb.AppendLine(error)).ToString();
      }
    }

    /// <summary>
    /// Gets the error message for the property with the given name.
    /// </summary>
    public string this[string columnName]
    {
      get
      {
        // Returns null for properties with no entry, which data binding reads as valid.
        if (!errors.ContainsKey(columnName))
          return null;

        return errors[columnName];
      }
    }
    #endregion
    
    #region Controller event handling methods

    /// <summary>
    /// Validates again if one of the checked properties changed.
    /// </summary>
    public void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
    // Re-validates only when one of five properties changes: StartValue, the three identifier
    // strings or RW_Data_Length. Names are compared with the name ReflectionHelper returns for
    // each property lambda.
    if (Equals(e.PropertyName, ReflectionHelper.PropertyOf<Func<string>>(() => StartValue).Name))
      Validate();
    else if (Equals(e.PropertyName, ReflectionHelper.PropertyOf<Func<string>>(() => EpcIdentifier).Name))
      Validate();
    else if (Equals(e.PropertyName, ReflectionHelper.PropertyOf<Func<string>>(() => TidIdentifier).Name))
      Validate();
    else if (Equals(e.PropertyName, ReflectionHelper.PropertyOf<Func<string>>(() => UserDataIdentifier).Name))
      Validate();
    else if (Equals(e.PropertyName, ReflectionHelper.PropertyOf<Func<int>>(() => RW_Data_Length).Name))
      Validate();
    }

    /// <summary>
    /// This method is called from view, if the identifier changed from any read-point or manually inside the view.
    /// </summary>
    /// <param name="tagField"></param>
    public void SetSelectedIdentifier ( TagFieldEnum tagField )
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "SetSelectedIdentifier", "" );
      // Only stores the kind; Validate and CreateIdentifierField read it later.
      SelectedIdentifier_en = tagField;
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "SetSelectedIdentifier", "" );
    }

    /// <summary>
    /// This method is called from view, if a new tagField was selectd.
    /// </summary>
    /// <param name="tagField"></param>
    public void SetSelectedSubject ( TagFieldEnum tagField )
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "SetSelectedSubject", "" );
      SelectedSubject_en = tagField;
      // Sets which of start address and length the view may edit for the chosen subject.
      switch ( tagField )
      {
        case TagFieldEnum.Epc:
        {
          Is_RW_Data_StartAddress_Enabled = false;
          // Under the legacy protocol the EPC length may be edited; otherwise it is fixed.
          if ( Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy )
          {
            Is_RW_Data_Length_Enabled = true;
          }
          else
          {
            Is_RW_Data_Length_Enabled = false;
          }
          break;
        }
        // TID reads use neither start address nor length.
        case TagFieldEnum.Tid:
        {
          Is_RW_Data_StartAddress_Enabled = false;
          Is_RW_Data_Length_Enabled       = false;
          break;
        }
        // User data and the three memory banks take both start address and length.
        case TagFieldEnum.UserData:
        {
          Is_RW_Data_StartAddress_Enabled = true;
          Is_RW_Data_Length_Enabled       = true;
          break;
        }
        case TagFieldEnum.EPCBank:
        {
          Is_RW_Data_StartAddress_Enabled = true;
          Is_RW_Data_Length_Enabled       = true;
          break;
        }
        case TagFieldEnum.TIDBank:
        {
          Is_RW_Data_StartAddress_Enabled = true;
          Is_RW_Data_Length_Enabled       = true;
          break;
        }
        case TagFieldEnum.ResBank:
        {
          Is_RW_Data_StartAddress_Enabled = true;
          Is_RW_Data_Length_Enabled       = true;
          break;
        }
        default:
        {
          Is_RW_Data_StartAddress_Enabled = false;
          Is_RW_Data_Length_Enabled       = false;
          break;
        }
      }

      // Re-validates because the write button depends on the subject (it is off for Tid).
      Validate();
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "SetSelectedSubject", "" );
    }

    #endregion
    
    #region Private event handling methods
    
    private void OnScanResultsCleared ( Object payload )
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "OnScanResultsCleared", "" );
      // New, empty lists replace the old ones instead of clearing them.
      EpcIdentifiers      = new BindingList<string>();
      TidIdentifiers      = new BindingList<string>();
      UserDataIdentifiers = new BindingList<string>();

      EpcIdentifier       = "";
      TidIdentifier       = "";
      UserDataIdentifier  = "";

      // With all three identifier flags false, Validate turns off both the read and write buttons.
      IsEpcIdentifier_Enabled         = false;
      IsTidIdentifier_Enabled         = false;
      IsUserDataIdentifier_Enabled    = false;

      Validate();
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "OnScanResultsCleared", "" );
    }

    private void OnScanCompleted ( ScanCompletedEventArgs e )
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "OnScanCompleted", "" );

      // Errored or cancelled scans, and scans with no tag data, change nothing, including the
      // lists.
      if ( ( e.Error == null ) && ( !e.Cancelled ) && ( null != e.TagData ) )
      {
        // Local lists are filled first and swapped in only after the whole loop.
        BindingList<string> listEpcs      = new BindingList<string>();
        BindingList<string> listTids      = new BindingList<string>();
        BindingList<string> listUserDatas = new BindingList<string>();

        foreach ( TagData tag in e.TagData )
        {
          if ( tag.ContainsEpc )
          {
            // A tag that lacks a field contributes nothing to that list; null values and repeats
            // are skipped in AddIfNecessary.
            AddIfNecessary ( listEpcs, tag.GetEpc() );
            // The first identifier found is selected only when none is selected yet, so an earlier
            // selection is kept even when the new scan lacks it.
            if ( ( String.IsNullOrEmpty ( EpcIdentifier ) ) && ( listEpcs.Count > 0 ) )
            {
              EpcIdentifier = listEpcs.First();
              IsEpcIdentifier_Enabled = true;
            }
          }

          if ( tag.ContainsTid )
          {
            AddIfNecessary ( listTids, tag.GetTagId() );
            if ( ( String.IsNullOrEmpty ( TidIdentifier ) ) && ( listTids.Count > 0 ) )
            {
              TidIdentifier = listTids.First();
              IsTidIdentifier_Enabled = true;
            }
          }

          if ( tag.ContainsUserData )
          {
            AddIfNecessary ( listUserDatas, tag.GetUserData() );
            if ( ( String.IsNullOrEmpty ( UserDataIdentifier ) ) && ( listUserDatas.Count > 0 ) )
            {
              UserDataIdentifier = listUserDatas.First();
              IsUserDataIdentifier_Enabled = true;
            }
          }
        }

        // Replacing the references means bindings must re-read the properties; Lists_Refreshed
        // tells the view to do so.
        EpcIdentifiers      = listEpcs;
        TidIdentifiers      = listTids;
        UserDataIdentifiers = listUserDatas;

        Raise_Lists_Refreshed();

        Validate();
      }

      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "OnScanCompleted", "" );
    }

    private void AddIfNecessary ( BindingList<string> list, byte[] id )
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "AddIfNecessary", "" );

      // Tags whose field yields null add nothing.
      if (id == null)
        return;

      // BitConverter.ToString gives uppercase pairs joined by hyphens, for example "30-08-33".
      // This is the form hexRe accepts and HexStringToArray("-") is given.
      string text = BitConverter.ToString((byte[])id.Clone());

      // Duplicates are detected by exact string match, so each value appears once per list, in
      // first-seen order.
      if (!list.Contains(text))
      {
        list.Add(text);
        Program.TraceMessDateTime ( TraceEventType.Verbose, "ReadWritePresentationModel", "AddIfNecessary", "", "   Added: " + text );
      }

      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "AddIfNecessary", "" );
    }

    private void OnTagSelectedForReading ( TagSelectedForReadingEventArgs e )
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "OnTagSelectedForReading", "" );
      // Copies the chosen id into the matching identifier and enables it; the selected identifier
      // kind itself is not changed.
      switch ( e.TagDataType )
      {
        case TagDataTypeEnum.ConformantEpc:
        {
          EpcIdentifier           = e.Id;
          IsEpcIdentifier_Enabled = true;
          break;
        }
        case TagDataTypeEnum.Tid:
        {
          TidIdentifier           = e.Id;
          IsTidIdentifier_Enabled = true;
          break;
        }
        case TagDataTypeEnum.User:
        {
          UserDataIdentifier           = e.Id;
          IsUserDataIdentifier_Enabled = true;
          break;
        }
        // Any other type, such as NonConformantEpc, throws InvalidOperationException from the
        // event handler.
        default:
        {
          Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "OnTagSelectedForReading", "", "throw - InvalidOperationException()" );
          throw new InvalidOperationException();
        }
      }

      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "OnTagSelectedForReading", "" );
    }

    #endregion
    
    #region Public action methods

    /// <summary>
    /// Starts reading the selected subject from the tag.
    /// </summary>
    public void Read()
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "Read", "" );
      // One handler is attached per call, and OnReadCompleted detaches one each time it runs.
      Reader_obj.ReadCompleted += OnReadCompleted;

      // Create the identifier field
      TagId idField = CreateIdentifierField();
      // With no identifier text for the selected kind, no read is started.
      if ( null == idField )
      {
        return;
      }

      // The current context is captured here so the completion handler can update the bound buffer
      // on this thread.
      UI_ctx = SynchronizationContext.Current;

      // An empty success message is published first, replacing any earlier status.
      EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish ( new StatusChangeEventArgs ( "", StatusMessageTypeEnum.Success ));
      // Start the reading process
      if ( SelectedSubject_en == TagFieldEnum.Epc )
      {
        // EPC reads pass the subject conformance flag, which is separate from the identifier's
        // flag used in CreateIdentifierField.
        Reader_obj.ReadEpcAsync ( idField, IsSubjectEpcStandardConformant, IsAccessPWEnabled, _accessPW_Control_ui );
      }
      else if ( SelectedSubject_en == TagFieldEnum.Tid )
      {
        Reader_obj.ReadTidAsync ( idField, IsAccessPWEnabled, _accessPW_Control_ui );
      }
      else
      {
        // Memory bank letter for the generic read: E, T and R for the three bank subjects;
        // UserData and any other subject use U.
        String memBank = "U";

        if ( SelectedSubject_en == TagFieldEnum.EPCBank )
        {
          memBank = "E";
        }
        else if ( SelectedSubject_en == TagFieldEnum.TIDBank )
        {
          memBank = "T";
        }
        else if ( SelectedSubject_en == TagFieldEnum.ResBank )
        {
          memBank = "R";
        }

        Reader_obj.ReadUserDataAsync ( idField, RW_Data_StartAddress, RW_Data_Length, IsAccessPWEnabled, _accessPW_Control_ui, memBank );
      }

      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "Read", "" );
    }

    private void OnReadCompleted ( object sender, ReadWriteCompletedEventArgs e )
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "OnReadCompleted", "" );
      // Unregister the event handler
      Reader      reader      = sender as Reader;
      // Detaching first means this handler runs once per attachment.
      reader.ReadCompleted -= OnReadCompleted;

      // Send blocks until the delegate has run on the captured context, so the buffer is cleared
      // before it is filled below.
      UI_ctx.Send (
                 state =>
                 {
                   RW_Data_FieldContent.Clear();
                   return;
                 }
              , null
              );

      // Success needs both no error and content; an error-free result with null content is
      // reported as a failure.
      if ( ( e.Error == null ) && ( e.Content != null ) )
      {
        UI_ctx.Send (
                   state =>
                   {
                     RW_Data_FieldContent.AddRange ( e.Content );
                     return;
                   }
                , null
                );

        UI_ctx.Send (
                  state =>
                  {
                    Raise_RW_Data_ValueChanged();
                    return;
                  }
                , null
                );

        UI_ctx.Send (
                  state =>
                  {
                    // Routing the content length through RW_Data_Length makes the length control
                    // match the data. For the Epc subject, an odd length is rounded, which then
                    // resizes the freshly filled buffer.
                    SetLength ( e.Content.Length );
                    return;
                  }
                , null
                );

        RaiseStatusChangeEvent ( Resources.ReadSucceeded, StatusMessageTypeEnum.Success );
      }
      else
      {
        // The view's editor was emptied for this read; it is bound to the cleared buffer again.
        UI_ctx.Send ( state => { Raise_RW_Data_ValueChanged(); return; }, null );

        // The failure text gets the error message appended in braces when one exists.
        String statusMessage = Resources.ReadFailed;

        if ( ( e.Error != null ) && ( e.Error.Message != null ) )
        {
          statusMessage += "\n{" + e.Error.Message + "}";
        }

        RaiseStatusChangeEvent ( statusMessage, StatusMessageTypeEnum.Failure );
      }

      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "OnReadCompleted", "" );
    }

    /// <summary>
    /// Starts writing the data buffer to the selected subject of the tag.
    /// </summary>
    public void Write()
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "Write", "" );

      // Create the bytes to write
      Byte[] bytes = RW_Data_FieldContent.GetBytes();
      // A null byte array stops the write before any handler is attached.
      if (bytes == null)
        return;

      // Register the event handler
      Writer_obj.WriteCompleted += OnWriteCompleted;

      // Create the identifier field
      TagId idField = CreateIdentifierField(); 
      // Returning here leaves the WriteCompleted handler attached above in place.
      if ( null == idField )
      {
        return;
      }

      // Captured as in Read; OnWriteCompleted only publishes status events and does not use it.
      UI_ctx = SynchronizationContext.Current;

      EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish ( new StatusChangeEventArgs ( "", StatusMessageTypeEnum.Success ));
      // Start the writing process
      if ( SelectedSubject_en == TagFieldEnum.Epc )
      {
        // EPC writes send the whole buffer together with the conformance and password settings.
        Writer_obj.WriteEpcAsync ( idField, bytes, IsSubjectEpcStandardConformant, IsAccessPWEnabled, _accessPW_Control_ui );
      }
      else
      {
      // Same bank letter mapping as in Read; all subjects other than Epc go through
      // WriteUserDataAsync with start address and length.
      String memBank = "U";

      if ( SelectedSubject_en == TagFieldEnum.EPCBank )
      {
        memBank = "E";
      }
      else if ( SelectedSubject_en == TagFieldEnum.TIDBank )
      {
        memBank = "T";
      }
      else if ( SelectedSubject_en == TagFieldEnum.ResBank )
      {
        memBank = "R";
      }

      Writer_obj.WriteUserDataAsync ( idField, RW_Data_StartAddress, RW_Data_Length, bytes, IsAccessPWEnabled, _accessPW_Control_ui, memBank );

      }

      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "Write", "" );
    }

    private void OnWriteCompleted ( object sender, ReadWriteCompletedEventArgs e )
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "OnWriteCompleted", "" );
      // Unregister the event handler
      Writer      writer      = sender as Writer;
      // Detaches one handler per completion, matching one attachment per started write.
      writer.WriteCompleted -= OnWriteCompleted;

      if ( e.Error == null )
      {
        RaiseStatusChangeEvent ( Resources.WriteSucceeded, StatusMessageTypeEnum.Success );
      }
      else
      {
        // Create the status message
        String statusMessage = Resources.WriteFailed;
        // A failure always has a non-null error here, so its message is appended unconditionally.
        statusMessage += "\n{" + e.Error.Message + "}";
        RaiseStatusChangeEvent ( statusMessage, StatusMessageTypeEnum.Failure );
      }

      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "OnWriteCompleted", "" );
    }

    /// <summary>
    /// Saves the data buffer to a file.
    /// </summary>
    public void Save()
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "Save", "" );
      // All three extensions use one layout. Text output differs only in writing each byte as two
      // hex characters.
      String filter = "Datafile (*.dat)|*.dat|Binaryfile (*.bin)|*.bin|Textfile (*.txt)|*.txt";

      // Get the file name from the file dialog
      string fileName;
      // Nothing is written when the dialog is cancelled.
      if ( PlatformService_obj.ShowSaveFileDialog ( Resources.SaveTagContent, filter, "Data", out fileName ) )
      {
        // Get the extension of the file
        String extension = Path.GetExtension(fileName);

        // File errors and write errors all end in the catch below, which shows a message box; a
        // partly written file may remain.
        try
        {
          // Create the output stream
          using (FileStream outputStream = File.Open(fileName, FileMode.Create))
          {
            // Create the content
            byte[] content = RW_Data_FieldContent.GetBytes();

            // If extension is txt, convert to ascii text
            if (String.Compare(extension, ".txt", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
              // Write the selected subject as ascii char
              WriteBytesAsString(outputStream, GetSelectedSubjectBytes());

              // Write the startaddress as ascii text
              WriteBytesAsString(outputStream, GetSelectedStartAddressBytes());

              // Write the length as ascii text
              WriteBytesAsString(outputStream, GetLengthBytes());

              // Write the content as ascii text
              for (int i = 0; i < content.Length; i++)
              {
                // Get next byte as text
                string data = BitConverter.ToString(content, i, 1);

                // Write the bytes as ascii
                outputStream.Write(Encoding.ASCII.GetBytes(data), 0, data.Length);
              }
            }
            // Else, write as binary information
            else
            {
              // Write the selected subject
              var buffer = GetSelectedSubjectBytes();
              // Binary header: one subject code byte, two big-endian start-address bytes, two
              // big-endian length bytes, then the raw buffer. Epc, start 0, length 12 gives 01 00
              // 00 00 0C. The header length is RW_Data_Length, not the content's byte count.
              outputStream.Write(buffer, 0, buffer.Length);

              // Write the start address
              buffer = GetSelectedStartAddressBytes();
              outputStream.Write(buffer, 0, buffer.Length);

              // Write the length
              buffer = GetLengthBytes();
              outputStream.Write(buffer, 0, buffer.Length);

              // Write the bytes
              outputStream.Write(content, 0, content.Length);
            }
          }
        }
        catch (Exception e)
        {
          // The failure is logged and shown to the user in a modal box; nothing is rethrown.
          Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "Save", "", e.Message );
          InfoMsgBox error = new InfoMsgBox( Resources.msgSaveDataFailed );
          error.Text = Resources.Error;
          error.ShowDialog();
        }
      }
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "Save", "" );
    }

    /// <summary>
    /// Writes each byte as two uppercase hex characters with no separator, so 0x0C becomes "0C";
    /// data.Length is 2 for every byte.
    /// </summary>
    private void WriteBytesAsString ( Stream stream, byte[] value )
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "WriteBytesAsString", "" );

    // An empty array writes nothing.
    for ( int i = 0; i < value.Length; i++ )
      {
        // Get next byte as text
        string data = BitConverter.ToString(value, i, 1);

        // Write the bytes as ascii
        stream.Write(Encoding.ASCII.GetBytes(data), 0, data.Length);
      }

      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "WriteBytesAsString", "" );
    }

    /// <summary>
    /// Loads the data buffer from a file.
    /// </summary>
    public void Open()
    {
      // Reads a file in the layout Save writes: subject code, start address, length, then content.
      // The subject, start address and length are applied to the model as soon as each is read.
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "Open", "" );
      String filter = "Datafile (*.dat)|*.dat|Binaryfile (*.bin)|*.bin|Textfile (*.txt)|*.txt";

      // Get the file name from the file dialog
      string fileName;
      if (PlatformService_obj.ShowOpenFileDialog ( Resources.ReadTagContent, filter, out fileName ) )
      {
        // Get the extension of the file
        String extension = Path.GetExtension(fileName);

        try
        {
          // Create the file stream
          using (FileStream inputStream = File.Open(fileName, FileMode.Open))
          {
            // Allocate the buffer
            using (MemoryStream outputStream = new MemoryStream())
            {
              // If extension is txt, convert to ascii text
              if (String.Compare(extension, ".txt", StringComparison.InvariantCultureIgnoreCase) == 0)
              {
                // Read the selected subject from the input stream
                byte[] data = new byte[1];
                // The text branch reads each value through ReadAsciiByte, one call per stored
                // byte, in the same order as the binary branch.
                data[0] = inputStream.ReadAsciiByte();
                // Only codes 1, 2 and 3 change the subject; any other code leaves it as it was.
                SetSelectedSubject(data);

                // Read the startAddress from the input stream
                data = new byte[2];
                // Two calls give the big-endian start address bytes.
                for (int i = 0; i < 2; i++)
                {
                  data[i] = inputStream.ReadAsciiByte();
                }
                SetStartAddress(data);

                // Read the length from the input stream
                data = new byte[2];
                for (int i = 0; i < 2; i++)
                {
                  data[i] = inputStream.ReadAsciiByte();
                }
                // Applying the header length resizes the current buffer, which the loaded content
                // then replaces.
                SetLength(data);

                // Read out each byte
                long maximumLength = inputStream.Length;
                
                // Content is read until the stream position reaches the file length.
                while (inputStream.Position < maximumLength)
                {
                  outputStream.WriteByte(inputStream.ReadAsciiByte());
                }
              }
              // Else, read from file as binary
              else
              {
                // Read the selected subject from the input stream
                byte[] data = new byte[1];
                // ReadByte returns -1 at end of stream, and Convert.ToByte(-1) throws
                // OverflowException, so an empty file ends in the catch below.
                data[0] = Convert.ToByte(inputStream.ReadByte());
                SetSelectedSubject(data);

                // Read the startAddress from the input stream
                data = new byte[2];
                // A header shorter than two bytes raises FormatException, which the catch below
                // turns into an error box.
                if(inputStream.ReadBytes(data, 2 ) != 2)
                {
                  Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "Open", "", "throw - FormatException()"  );
                  throw new FormatException();
                }
                SetStartAddress(data);

                // Read the length from the input stream
                data = new byte[2];
                if (inputStream.ReadBytes(data, 2) != 2)
                {
                  Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "Open", "", "throw - 2FormatException()" );
                  throw new FormatException();
                }
                // For the Epc subject an odd stored length is rounded as in the RW_Data_Length
                // setter.
                SetLength(data);

                // Read out in chunks
                data = new byte[MAX_USERDATA_LENGTH];

                int bytesRead;
                // Chunks of MAX_USERDATA_LENGTH are copied until a read returns fewer bytes, which
                // marks the end of the file.
                do
                {
                  bytesRead = inputStream.ReadBytes(data, MAX_USERDATA_LENGTH);
                  outputStream.Write(data, 0, bytesRead);
                } while (bytesRead == MAX_USERDATA_LENGTH);
              }

              // The buffer ends up holding exactly the bytes read from the file, whatever length
              // the header held.
              RW_Data_FieldContent.Clear();
              RW_Data_FieldContent.AddRange(outputStream.ToArray());
              Raise_RW_Data_ValueChanged();
            }
          }
        }
        catch (Exception e)
        {
          // Errors in any step, including header parsing, are logged and shown in a modal box.
          Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "Open", "", e.Message );
          InfoMsgBox error = new InfoMsgBox( Resources.msgReadDataFailed );
          error.Text = Resources.Error;
          error.ShowDialog();
        }
      }
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "Open", "" );
    }

    /// <summary>
    /// Subject codes written to files: 1 Epc, 2 Tid, 3 UserData.
    /// </summary>
    private byte[] GetSelectedSubjectBytes()
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "GetSelectedSubjectBytes", "" );
      // Create the data buffer
      byte[] data = new byte[1];

      // Set the subject
      if (SelectedSubject_en == TagFieldEnum.Epc)
      {
        data[0] = 0x1;
      }
      else if (SelectedSubject_en == TagFieldEnum.Tid)
      {
        data[0] = 0x2;
      }
      else if (SelectedSubject_en == TagFieldEnum.UserData) 
      {
        data[0] = 0x3;
      }
      else 
      {
        // The bank subjects and any other subject are saved as 0; Open does not map 0 back to a
        // subject.
        data[0] = 0x0;
      }

      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "GetSelectedSubjectBytes", "" );
      return data;
    }

    /// <summary>
    /// Reverse of GetSelectedSubjectBytes for codes 1 to 3; it calls the public overload, so enable
    /// flags and validation update too.
    /// </summary>
    private void SetSelectedSubject(byte[] value)
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "SetSelectedSubject", "" );
    // Unknown codes fall through with no default branch and leave the subject unchanged.
    switch (value[0])
      {
        case 0x1:
          SetSelectedSubject(TagFieldEnum.Epc);
          break;
        case 0x02:
          SetSelectedSubject(TagFieldEnum.Tid);
          break;
        case 0x03:
          SetSelectedSubject(TagFieldEnum.UserData);
          break;
      }
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "SetSelectedSubject", "" );
    }

    /// <summary>
    /// The address is truncated to 16 bits: 70000 becomes 4464 (0x1170), stored as 11 70.
    /// </summary>
    private byte[] GetSelectedStartAddressBytes()
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "GetSelectedStartAddressBytes", "" );
      // Create the data buffer
      byte[] data = BitConverter.GetBytes((ushort)RW_Data_StartAddress);

      // If little endian, reverse the array
      if (BitConverter.IsLittleEndian)
      {
        // Reversing on little-endian hosts gives big-endian order on every platform.
        Array.Reverse(data);
      }
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "GetSelectedStartAddressBytes", "" );
      return data;
    }

    /// <summary>
    /// Decodes two big-endian bytes into the start address; 00 0C becomes 12.
    /// </summary>
    private void SetStartAddress(byte[] buffer)
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "SetStartAddress", "" );
      // Correct the byte order
      if (BitConverter.IsLittleEndian)
      {
        // Reverses the caller's array in place.
        Array.Reverse(buffer);
      }

      // The value is 0 to 65535 and goes through the property setter, so the change event is
      // raised.
      ushort value = BitConverter.ToUInt16(buffer, 0);
      RW_Data_StartAddress = value;
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "SetStartAddress", "" );
    }

    /// <summary>
    /// Encoded like the start address, truncated to 16 bits and big-endian; a length of 12 gives 00
    /// 0C.
    /// </summary>
    private byte[] GetLengthBytes()
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "GetLengthBytes", "" );

      // Get the length
      byte[] data = BitConverter.GetBytes((ushort)RW_Data_Length);

      // If little endian, reverse the array
      if (BitConverter.IsLittleEndian)
      {
        Array.Reverse(data);
      }
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "GetLengthBytes", "" );
      return data;
    }

    /// <summary>
    /// Decodes a big-endian length and applies it through RW_Data_Length, which also resizes the
    /// buffer.
    /// </summary>
    private void SetLength(byte[] buffer)
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "SetLength", "" );
      // Correct the byte order
      if (BitConverter.IsLittleEndian)
      {
        Array.Reverse(buffer);
      }

    // The 16-bit value limits lengths read from files to 65535.
    ushort value = BitConverter.ToUInt16(buffer, 0);
      RW_Data_Length = value;
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "SetLength", "" );
    }

    /// <summary>
    /// Used after a tag read so the length property matches the data just loaded.
    /// </summary>
    private void SetLength ( int length )
    {
      RW_Data_Length = length;
    }

    /// <summary>
    /// checks for errors
    /// </summary>
    public bool Validate()
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "Validate", "" );
    // Clearing first means each pass reports only current errors, and each key is added at most
    // once, so Add never meets a duplicate.
    errors.Clear(); 
    // Without a controller no checks run: the error map stays empty, the button flags keep their
    // values, and false is returned.
    if ( null == Program.Controller )
    {
      return false;
    }

      try
      {
        // Both fill buttons start enabled; only a bad StartValue turns them off.
        IsFixedValueButtonEnabled = true;
        IsSerialButtonEnabled     = true;
        // Reading and writing need at least one enabled identifier; writing is also off when Tid
        // is the subject.
        if ( ( !IsEpcIdentifier_Enabled ) && ( !IsTidIdentifier_Enabled ) && ( !IsUserDataIdentifier_Enabled ) )
        {
          IsReadButtonEnabled  = false;
          IsWriteButtonEnabled = false;
        }
        else
        {
          IsReadButtonEnabled  = true;
          IsWriteButtonEnabled = SelectedSubject_en == TagFieldEnum.Tid ? false : true;
        }

        /////////////////////////////////////////////////////////////////////////
        // Start related validations
        if (StartValue != null)
        {
          // StartValue must be exactly two hex digits: "0A" passes, while "A" and "0x0A" fail. A
          // null StartValue skips this check.
          if ( ! hexByteFormat.IsMatch ( StartValue ) )
          {
            Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "Validate", "", "StartValue != null && !hexByteFormat.IsMatch(StartValue)" );
            errors.Add( ReflectionHelper.PropertyOf<Func<string>>( () => StartValue ).Name,   Resources.SerialValueError );
            IsSerialButtonEnabled     = false;
            IsFixedValueButtonEnabled = false;
          }
        }

        //////////////////////////////////////////////////////////////////////////
        // EPC related validations
        if ( !String.IsNullOrEmpty(EpcIdentifier)  &&  SelectedIdentifier_en == TagFieldEnum.Epc )
        {
        // Only the identifier of the selected kind is checked, and only when it is non-empty; the
        // else-if chain checks at most one identifier per pass.
        EpcTypeEnum epcType = Program.Controller.Current_EPC_type;

          // hexRe needs hyphen-separated pairs, so "3008" fails while "30-08" passes.
          if ( ! hexRe.IsMatch ( EpcIdentifier ) )
          {
            Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "Validate", "", "!hexRe.IsMatch(EpcIdentifier)" );
        // The message depends on the controller's EPC type; any type other than Epc96 gets the 496
        // message.
        if ( epcType == EpcTypeEnum.Epc96 )
            {
            Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "Validate", "", "epcType == EpcTypeEnum.Epc96" );
              errors.Add( ReflectionHelper.PropertyOf<Func<string>>(() => EpcIdentifier).Name, Resources.InvalidEpc96Format );
              IsReadButtonEnabled  = false;
              IsWriteButtonEnabled = false;
            }
            else
            {
            Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "Validate", "", "epcType == EpcTypeEnum.Epc496" );
              errors.Add( ReflectionHelper.PropertyOf<Func<string>>(() => EpcIdentifier).Name, Resources.InvalidEpc496Format );
              IsReadButtonEnabled  = false;
              IsWriteButtonEnabled = false;
            }
          }
          else
          {
          // The byte count decides validity: Epc96 needs exactly 12 bytes, and Epc496 accepts up
          // to 62. Other EPC types have no length check.
          Byte[] epc = EpcIdentifier.HexStringToArray("-");
            // For example, eleven hex pairs fail for Epc96 but pass for Epc496.
            if ( epcType == EpcTypeEnum.Epc96 && epc.Length != 12 )
            {
            Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "Validate", "", "epcType == EpcTypeEnum.Epc96 && epc.Length != 12" );
            errors.Add( ReflectionHelper.PropertyOf<Func<string>>(() => EpcIdentifier).Name, Resources.InvalidEpc96Format );
              IsReadButtonEnabled  = false;
              IsWriteButtonEnabled = false;
            }
            else if ( epcType == EpcTypeEnum.Epc496 && epc.Length > 62 )
            {
            Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "Validate", "", "epcType == EpcTypeEnum.Epc496 && epc.Length > 62" );
            errors.Add( ReflectionHelper.PropertyOf<Func<string>>(() => EpcIdentifier).Name, Resources.InvalidEpc496Format );
              IsReadButtonEnabled  = false;
              IsWriteButtonEnabled = false;
            }
          }
        }
        //////////////////////////////////////////////////////////////////////////
        // Fixed TIDLength related validations
        else if ( ( !String.IsNullOrEmpty(TidIdentifier) ) && ( TagFieldEnum.Tid == SelectedIdentifier_en ) )
        {
        // The TID must have exactly the length reported by the controller.
        int tidLength = Program.Controller.Current_TID_Length;
          if ( ! hexRe.IsMatch ( TidIdentifier ) )  // "XX-XX-XX-XX-XX-XX-XX-XX"
          {
            Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "Validate", "", "!hexRe.IsMatch(TidIdentifier)" );
            errors.Add( ReflectionHelper.PropertyOf<Func<string>>(() => TidIdentifier).Name, String.Format ( Resources.InvalidTidFormat, tidLength ) );
            IsReadButtonEnabled  = false;
            IsWriteButtonEnabled = false;
          }
          else
          {
          Byte[] tid = TidIdentifier.HexStringToArray ( "-" );
            // A well-formed TID of the wrong byte count gets the same message as a malformed one,
            // showing the expected length.
            if ( tid.Length != tidLength )
            {
            Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "Validate", "", "tid.Length != tidLength" );
            errors.Add( ReflectionHelper.PropertyOf<Func<string>>(() => TidIdentifier).Name, String.Format ( Resources.InvalidTidFormat, tidLength ) );
              IsReadButtonEnabled  = false;
              IsWriteButtonEnabled = false;
            }
          }
        }
        //////////////////////////////////////////////////////////////////////////
        // UserData configured Length related validations
        else if ( ( !String.IsNullOrEmpty(UserDataIdentifier) ) && ( TagFieldEnum.UserData == SelectedIdentifier_en ) )
        {
        // The expected user-data byte count comes from the read/write settings, not from the tag.
        int expectedByteNumber = ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.UserDataLength;
          if ( ! hexRe.IsMatch ( UserDataIdentifier ) )  // "XX-XX-XX-XX-XX-XX-XX-XX"
          {
            Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "Validate", "", "!hexRe.IsMatch(UserDataIdentifier)" );
            errors.Add( ReflectionHelper.PropertyOf<Func<string>>(() => UserDataIdentifier).Name, String.Format ( Resources.InvalidUserDataFormat, expectedByteNumber ) );
            IsReadButtonEnabled  = false;
            IsWriteButtonEnabled = false;
          }
          else
          {
          Byte[] userData = UserDataIdentifier.HexStringToArray("-");
            // Exactly the configured number of bytes is needed; 8 pairs against a setting of 8
            // passes, and 7 fails.
            if ( userData.Length != expectedByteNumber )
            {
            Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "Validate", "", "userData.Length != expectedByteNumber" );
            errors.Add( ReflectionHelper.PropertyOf<Func<string>>(() => UserDataIdentifier).Name, String.Format ( Resources.InvalidUserDataFormat, expectedByteNumber ) );
              IsReadButtonEnabled  = false;
              IsWriteButtonEnabled = false;
            }
          }
        }
      }
      catch (Exception e)
      {
      // An exception ends the checks early; it is logged, and the result is based on the errors
      // collected so far.
      Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "Validate", "", e.ToString() );
      }

    Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "Validate", "" );
    // True only when no property has an error.
    return errors.Count == 0;
    }

    /// <summary>
    /// Builds the TagId that addresses the target tag, from the identifier text of the selected
    /// kind.
    /// </summary>
    private TagId CreateIdentifierField()
    {
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "CreateIdentifierField", "" );
      TagId field = new TagId();

      // The selected identifier kind, not the subject, decides which string is used.
      if ( SelectedIdentifier_en == TagFieldEnum.Epc )
      {
        // Only null stops the call here; empty strings pass on to HexStringToArray.
        if ( EpcIdentifier == null )
        {
          return null;
        }

        // Create the identifier field
      Byte[] buffer = EpcIdentifier.HexStringToArray("-");
        field.IdData = buffer;
        // Conformance for the identifier comes from IsIdentifierEpcStandardConformant, separate
        // from the subject's flag.
        field.TagIdType = IsIdentifierEpcStandardConformant ? TagDataTypeEnum.ConformantEpc : TagDataTypeEnum.NonConformantEpc;
      }
      else if ( SelectedIdentifier_en == TagFieldEnum.Tid )
      {
        if ( TidIdentifier == null )
        {
          return null;
        }

        // Create the identifier field
      Byte[] buffer = TidIdentifier.HexStringToArray("-");
        field.IdData = buffer;
        field.TagIdType = TagDataTypeEnum.Tid;
      }
      else if ( SelectedIdentifier_en == TagFieldEnum.UserData )
      {
        if ( UserDataIdentifier == null )
        {
          return null;
        }

        // Create the identifier field
      Byte[] buffer = UserDataIdentifier.HexStringToArray("-");
        field.IdData = buffer;
        field.TagIdType = TagDataTypeEnum.User;
      }
      else
      {
      // Kinds other than Epc, Tid and UserData throw InvalidOperationException, which reaches the
      // caller of Read or Write.
      Program.TraceMessDateTime ( TraceEventType.Warning, "ReadWritePresentationModel", "CreateIdentifierField", "", "throw - InvalidOperationException()" );
        throw new InvalidOperationException();
      }

      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "CreateIdentifierField", "" );
      return field;
    }

    /// <summary>
    /// this is a method of the public action methods
    /// </summary>
    public void IncrementDataBytes()
    {
      // Adds one to every byte on its own with wraparound and no carry, so AA FF becomes AB 00.
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "IncrementDataBytes", "" );
      // Get the data
    Byte[] bytes = RW_Data_FieldContent.GetBytes();
      // Checking MaxValue first keeps Convert.ToByte from overflowing on 255 + 1.
      for ( Int32 i = 0; i < bytes.Length; i++ )
      {
        if ( bytes[i] == byte.MaxValue )
        {
          bytes[i] = 0;
        }
        else
        {
          bytes[i] = Convert.ToByte ( bytes[i] + 1 );
        }
      }

      RW_Data_FieldContent.Clear();
      RW_Data_FieldContent.AddRange ( bytes ); 

      Raise_RW_Data_ValueChanged();
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "IncrementDataBytes", "" );
    }

    /// <summary>
    /// this is a method of the public action methods
    /// </summary>
    public void DecrementDataBytes()
    {
      // Subtracts one from every byte on its own with wraparound and no borrow, so 00 10 becomes
      // FF 0F.
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "DecrementDataBytes", "" );

    // Get the data
    Byte[] bytes = RW_Data_FieldContent.GetBytes();
      // Checking for zero first keeps Convert.ToByte from throwing on 0 - 1.
      for ( Int32 i = 0; i < bytes.Length; i++ )
      {
        if ( bytes[i] == 0 )
        {
          bytes[i] = byte.MaxValue;
        }
        else
        {
          bytes[i] = Convert.ToByte ( bytes[i] - 1 );
        }
      }

      RW_Data_FieldContent.Clear();
      RW_Data_FieldContent.AddRange ( bytes );
      Raise_RW_Data_ValueChanged();
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "DecrementDataBytes", "" );
    }

    /// <summary>
    /// this is a method of the public action methods
    /// </summary>
    public void SetSerialDataBytes()
    {
      // Fills the buffer with a rising sequence that starts at StartValue and wraps at 256.
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "SetSerialDataBytes", "" );

      byte startValue;
      // StartValue is read as hex; if it does not parse, the buffer is left unchanged and nothing
      // is reported.
      if ( ! byte.TryParse ( StartValue, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out startValue))
      {
        return;
      }

      // Create and fill the data bytes
      byte[] bytes = new byte[RW_Data_Length];
      for (int i = 0; i < bytes.Length; i++)
      {
        // With start FE and length 4 the bytes are FE FF 00 01; the modulo keeps each value in
        // byte range.
        bytes[i] = Convert.ToByte((i + startValue) % 256);
      }
      
      // The buffer is refilled to exactly RW_Data_Length bytes.
      RW_Data_FieldContent.Clear();
      RW_Data_FieldContent.AddRange(bytes);
      Raise_RW_Data_ValueChanged();
      
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "SetSerialDataBytes", "" );
      }

    /// <summary>
    /// this is a method of the public action methods
    /// </summary>
    public void SetDataBytesToFixedValue()
    {
      // Sets every byte of a buffer of RW_Data_Length bytes to the value parsed from StartValue.
      Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "SetDataBytesToFixedValue", "" );

      byte fixedValue = 0x00;

      // Parsed as hex like SetSerialDataBytes; "A5" fills with 0xA5, and unparsable text changes
      // nothing.
      if ( ! byte.TryParse ( StartValue, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out fixedValue ) )
      {
        return;
      }

    // Create and fill the data bytes
    Byte[] bytes = new byte[RW_Data_Length];
      // A length of 0 gives an empty buffer.
      for (Int32 i = 0; i < bytes.Length; i++)
      {
        bytes[i] = fixedValue;
      }
      
      RW_Data_FieldContent.Clear();
      RW_Data_FieldContent.AddRange(bytes);
      Raise_RW_Data_ValueChanged();
      Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "SetDataBytesToFixedValue", "" );
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Tells the view the buffer content or length changed. Passes null event args.
    /// </summary>
    private void Raise_RW_Data_ValueChanged()
    {
    Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "RaiseHexEditorValueChanged", "" );

    // Checks for subscribers first, so raising with none attached does nothing.
    if ( RW_DATA_ValueChanged != null )
    {
      RW_DATA_ValueChanged ( this, null );
    }
    Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "RaiseHexEditorValueChanged", "" );
    }

    /// <summary>
    /// Tells the view the identifier list references were replaced after a scan.
    /// </summary>
    private void Raise_Lists_Refreshed()
    {
    Program.TraceMessDateTime ( TraceEventType.Start, "ReadWritePresentationModel", "Raise_Lists_Refreshed", "" );

    if ( Lists_Refreshed != null )
      {
        Lists_Refreshed ( this, null );
      }
    Program.TraceMessDateTime ( TraceEventType.Stop, "ReadWritePresentationModel", "Raise_Lists_Refreshed", "" );
    }

    /// <summary>
    /// Publishes an LedChangeEvent built from the given type, color and status.
    /// </summary>
    private void RaiseLedChangeEvent ( LedTypeEnum ledType, LedColorEnum ledColor, LedStatusEnum ledStatus )
    {
      EventAggregator_obj.GetEvent<LedChangeEvent>().Publish ( new LedChangeEventArgs ( ledType, ledColor, ledStatus, -1 ) );
    }

    /// <summary>
    /// Publishes the message and its kind through the aggregator for the status display.
    /// </summary>
    private void RaiseStatusChangeEvent ( string statusMessage, StatusMessageTypeEnum statusMessageType )
    {
      EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish ( new StatusChangeEventArgs ( statusMessage, statusMessageType ) );
    }

    #endregion
    
    #region Private fields
    
    /// <summary>
    /// Matches one or more hex pairs separated by single hyphens, in either case: "ab-CD" matches,
    /// and "ABCD" or "AB-CD-" do not.
    /// </summary>
    private static Regex hexRe         = new Regex ( @"^([0-9a-f]{2}-)*[0-9a-f]{2}$", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture );
    /// <summary>
    /// Matches exactly two hex digits, the only form StartValue may take.
    /// </summary>
    private static Regex hexByteFormat = new Regex ( @"^[\da-f]{2}$", RegexOptions.IgnoreCase );
    
    #endregion
  }
}
