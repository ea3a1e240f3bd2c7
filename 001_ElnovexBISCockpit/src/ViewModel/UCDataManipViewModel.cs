/*
 * Backs a hex-editing workspace. It keeps one byte buffer in a Be.Windows.Forms
 * DynamicByteProvider, together with a start address and a byte length, and loads or saves that
 * buffer as XML or as a plain hex text file. Setting CurrentStartAddress or CurrentBytelength runs
 * RefreshHex, which pads or cuts the buffer to CurrentBytelength and writes it back through
 * SetDynamicBytes; SetDynamicBytes then raises HexBoxRefreshed so the view can redraw. The
 * provider's LengthChanged handler calls RefreshHex again when the buffer is non-empty with a
 * length other than CurrentBytelength, which keeps the two in step. OnLanguageChanged loads the
 * labels and message texts at construction and on each language request from the main window, and
 * OnDispose drops that subscription.
 */
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.View;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace Elnovex.BISCockpit.ViewModel
{
    public class UCDataManipViewModel : WorkspaceViewModel
    {
        #region constants

        /// <summary>
        /// Localized texts for traces and message boxes. They stay null until OnLanguageChanged
        /// fills them, and the constructor calls it before any other work, so every later warning
        /// has its text.
        /// </summary>
        private string MESS_UCData_OpenedSuccess;
        private string MESS_UCData_OpenedFail;
        private string MESS_UCData_SavedSettings;
        private string MESS_UCData_SavedSuccees;
        private string MESS_FileExist_ERR;
        private string MESS_UCData_SavedFail;
        private string MESS_UCData_ERR_HexBox;
        private string MESS_UCData_ERR_StartValue;
        private string MESS_UCData_ERR_Format;

        #endregion constants

        #region variables

        private string _mESS_FirstStart = "";               //BISCockpit.View.CommonResources.MessageStrings.MESS_FirstStart
        public string MESS_FirstStart
        {
            get { return _mESS_FirstStart; }
            set
            {
                if (value == _mESS_FirstStart)
                    return;
                _mESS_FirstStart = value;
                OnPropertyChanged("MESS_FirstStart");
            }
        }

        /// <summary>
        /// This and the following title and button-text properties share one pattern.
        /// OnLanguageChanged fills them, and the setter returns early on an equal value, so
        /// bindings only get PropertyChanged when a language switch actually changes a text.
        /// </summary>
        private string _optHex_Title = "";         //MainWindow.Resources.RWDataManipStrings
        public string OptHex_Title
        {
            get { return _optHex_Title; }
            set
            {
                if (value == _optHex_Title)
                    return;
                _optHex_Title = value;
                OnPropertyChanged("OptHex_Title");
            }
        }
        private string _optDec_Title = "";
        public string OptDec_Title
        {
            get { return _optDec_Title; }
            set
            {
                if (value == _optDec_Title)
                    return;
                _optDec_Title = value;
                OnPropertyChanged("OptDec_Title");
            }
        }
        private string _decHex_Title = "";
        public string DecHex_Title
        {
            get { return _decHex_Title; }
            set
            {
                if (value == _decHex_Title)
                    return;
                _decHex_Title = value;
                OnPropertyChanged("DecHex_Title");
            }
        }
        private string _startaddress_Title = "";
        public string StartAddress_Title
        {
            get { return _startaddress_Title; }
            set
            {
                if (value == _startaddress_Title)
                    return;
                _startaddress_Title = value;
                OnPropertyChanged("StartAddress_Title");
            }
        }
        private string _bytelength_Title = "";
        public string ByteLength_Title
        {
            get { return _bytelength_Title; }
            set
            {
                if (value == _bytelength_Title)
                    return;
                _bytelength_Title = value;
                OnPropertyChanged("ByteLength_Title");
            }
        }
        private string _rwTabTitle_Title = "";
        public string RWTabTitle_Title
        {
            get { return _rwTabTitle_Title; }
            set
            {
                if (value == _rwTabTitle_Title)
                    return;
                _rwTabTitle_Title = value;
                OnPropertyChanged("RWTabTitle_Title");
            }
        }
        private string _rwDataManip_Title = "";
        public string RWDataManip_Title
        {
            get { return _rwDataManip_Title; }
            set
            {
                if (value == _rwDataManip_Title)
                    return;
                _rwDataManip_Title = value;
                OnPropertyChanged("RWDataManip_Title");
            }
        }
        private string _startvalue_Title = "";
        public string Startvalue_Title
        {
            get { return _startvalue_Title; }
            set
            {
                if (value == _startvalue_Title)
                    return;
                _startvalue_Title = value;
                OnPropertyChanged("Startvalue_Title");
            }
        }
        private string _loadsaveTitle = "";
        public string LoadSaveTitle
        {
            get { return _loadsaveTitle; }
            set
            {
                if (value == _loadsaveTitle)
                    return;
                _loadsaveTitle = value;
                OnPropertyChanged("LoadSaveTitle");
            }
        }
        private string _increment_Content = "";
        public string Increment_Content
        {
            get { return _increment_Content; }
            set
            {
                if (value == _increment_Content)
                    return;
                _increment_Content = value;
                OnPropertyChanged("Increment_Content");
            }
        }
        private string _decrement_Content = "";
        public string Decrement_Content
        {
            get { return _decrement_Content; }
            set
            {
                if (value == _decrement_Content)
                    return;
                _decrement_Content = value;
                OnPropertyChanged("Decrement_Content");
            }
        }
        private string _serial_Content = "";
        public string Serial_Content
        {
            get { return _serial_Content; }
            set
            {
                if (value == _serial_Content)
                    return;
                _serial_Content = value;
                OnPropertyChanged("Serial_Content");
            }
        }
        private string _fixedval_Content = "";
        public string Fixedval_Content
        {
            get { return _fixedval_Content; }
            set
            {
                if (value == _fixedval_Content)
                    return;
                _fixedval_Content = value;
                OnPropertyChanged("Fixedval_Content");
            }
        }
        private string _open_Content = "";
        public string Open_Content
        {
            get { return _open_Content; }
            set
            {
                if (value == _open_Content)
                    return;
                _open_Content = value;
                OnPropertyChanged("Open_Content");
            }
        }
        private string _save_Content = "";
        public string Save_Content
        {
            get { return _save_Content; }
            set
            {
                if (value == _save_Content)
                    return;
                _save_Content = value;
                OnPropertyChanged("Save_Content");
            }
        }
        private string _read_Content = "";
        public string Read_Content
        {
            get { return _read_Content; }
            set
            {
                if (value == _read_Content)
                    return;
                _read_Content = value;
                OnPropertyChanged("Read_Content");
            }
        }
        private string _write_Content = "";
        public string Write_Content
        {
            get { return _write_Content; }
            set
            {
                if (value == _write_Content)
                    return;
                _write_Content = value;
                OnPropertyChanged("Write_Content");
            }
        }
        private string _bISTagDataArray = "";
        public string BISTagDataArray
        {
            get { return _bISTagDataArray; }
            set
            {
                if (value == _bISTagDataArray)
                    return;
                _bISTagDataArray = value;
                OnPropertyChanged("BISTagDataArray");
            }
        }

        /// <summary>
        /// Holds the single buffer shown in the hex box. The static lockDynamicBytes, shared by
        /// every instance, guards only reading and swapping this reference; calls made on the
        /// returned provider run outside the lock.
        /// </summary>
        private Be.Windows.Forms.DynamicByteProvider _dynamicBytes;
        public Be.Windows.Forms.DynamicByteProvider DynamicBytes
        {
            get
            {
                lock (lockDynamicBytes)
                {
                    return _dynamicBytes;
                }
            }
            set
            {
                lock (lockDynamicBytes)
                {
                    if (value == _dynamicBytes)
                        return;
                    _dynamicBytes = value;
                    OnPropertyChanged("DynamicBytes");
                }
            }
        }

        /// <summary>
        /// -1 means no address has been set yet. The setter has no equality check, so every
        /// assignment, even of the same value, updates the text mirror, notifies and runs
        /// RefreshHex, which rebuilds the buffer at the current CurrentBytelength.
        /// </summary>
        private int _currentStartAddress = -1;
        public int CurrentStartAddress
        {
            get { return _currentStartAddress; }
            set
            {
                _currentStartAddress = value;
                CurrentStartAddress_Text = _currentStartAddress.ToString();
                OnPropertyChanged("CurrentStartAddress");
                RefreshHex();
            }
        }

        /// <summary>
        /// Also starts at -1. Each assignment runs RefreshHex, which resizes the buffer to this
        /// value: growing pads with zero bytes and shrinking drops the tail. A negative value makes
        /// the allocation in RefreshHex throw, which is caught there and shown as the hex-box
        /// warning.
        /// </summary>
        private int _currentBytelength = -1;
        public int CurrentBytelength
        {
            get { return _currentBytelength; }
            set
            {
                _currentBytelength = value;
                CurrentBytelength_Text = _currentBytelength.ToString();
                OnPropertyChanged("CurrentBytelength");
                RefreshHex();
            }
        }

        /// <summary>
        /// The text mirror uses the current number base: 255 becomes "255" when IsDecimal is true
        /// and "FF" otherwise. Because of the early return on equal values, flipping IsDecimal
        /// alone does not rewrite the text; only a new value does.
        /// </summary>
        private int _currentStartVal = -1;
        public int CurrentStartVal
        {
            get { return _currentStartVal; }
            set
            {
                if (value == _currentStartVal)
                    return;
                _currentStartVal = value;
                try
                {
                    if (IsDecimal)
                        CurrentStartVal_Text = _currentStartVal.ToString();
                    else
                        CurrentStartVal_Text = _currentStartVal.ToString("X");
                }
                catch (Exception ex)
                {
                    string mess2 = MESS_UCData_ERR_StartValue;
                    TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "CurrentStartVal", "", mess2 + ex.Message);
                    MessageBox.Show(mess2, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                OnPropertyChanged("CurrentStartVal");
            }
        }

        /// <summary>
        /// String mirrors of the three numbers, written by their setters so the view can bind text
        /// fields to them.
        /// </summary>
        private string _currentStartAddress_Text = "";
        public string CurrentStartAddress_Text
        {
            get { return _currentStartAddress_Text; }
            set
            {
                if (value == _currentStartAddress_Text)
                    return;
                _currentStartAddress_Text = value;
                OnPropertyChanged("CurrentStartAddress_Text");
            }
        }

        private string _currentBytelength_Text = "";
        public string CurrentBytelength_Text
        {
            get { return _currentBytelength_Text; }
            set
            {
                if (value == _currentBytelength_Text)
                    return;
                _currentBytelength_Text = value;
                OnPropertyChanged("CurrentBytelength_Text");
            }
        }

        private string _currentStartVal_Text = "";
        public string CurrentStartVal_Text
        {
            get { return _currentStartVal_Text; }
            set
            {
                if (value == _currentStartVal_Text)
                    return;
                _currentStartVal_Text = value;
                OnPropertyChanged("CurrentStartVal_Text");
            }
        }
        #endregion variables

        #region methods

        /// <summary>
        /// Returns a copy of the buffer contents made with ToArray, so later edits to the provider
        /// do not change the returned array.
        /// </summary>
        public byte[] GetBytes()
        {
            return DynamicBytes.Bytes.ToArray();
        }

        public string GetDynamicBytes()
        {
            string hexbytes = "";
            byte[] bytes1 = DynamicBytes.Bytes.ToArray();
            // BitConverter joins bytes with dashes, which become spaces, and the result is
            // lowercased: bytes 0xAB, 0x0C give "ab 0c". That string and false go to
            // Utility.ConvertHexToText, and its result is returned.
            String s_hex = BitConverter.ToString(bytes1).Replace("-", " ");
            s_hex = s_hex.ToLower();
            hexbytes = Utility.ConvertHexToText(s_hex, false);
            return hexbytes;
        }

        /// <summary>
        /// Stores the per-line count and raises HexBoxRefreshed with the current number base,
        /// address, length and new count, so subscribers redraw with the new layout. The buffer
        /// itself is untouched.
        /// </summary>
        public void SetBytesPerLine(int _val)
        {
            BytesPerLine = _val;
            HexBoxRefreshed(this, new DataAccess.RefreshHexBoxEventArgs(IsDecimal, CurrentStartAddress, CurrentBytelength, BytesPerLine));
        }

        /// <summary>
        /// Replaces the buffer contents in place. The existing provider is emptied and refilled
        /// rather than swapped, so the handlers attached to it in the constructor stay attached. A
        /// new provider is built only when none exists.
        /// </summary>
        public void SetDynamicBytes(byte[] loadedbytes)
        {
            if (DynamicBytes == null)
            {
                byte[] bytes1 = new byte[0];
                DynamicBytes = new Be.Windows.Forms.DynamicByteProvider(bytes1);
            }
            else
                DynamicBytes.DeleteBytes(0, DynamicBytes.Length);
            // If this insert leaves a non-empty length that differs from CurrentBytelength, the
            // LengthChanged handler runs RefreshHex. RefreshHex calls back here with exactly
            // CurrentBytelength bytes, so the round trip stops after one pass.
            DynamicBytes.InsertBytes(0, loadedbytes);
            DynamicBytes.ApplyChanges();
            // Raised after every content replacement, including each RefreshHex, so the view
            // always gets the number base, address, length and bytes per line that belong to the
            // new contents.
            HexBoxRefreshed(this, new DataAccess.RefreshHexBoxEventArgs(IsDecimal, CurrentStartAddress, CurrentBytelength, BytesPerLine));
        }
        #endregion methods

        #region variables
        /// <summary>
        /// A plain field without change notification. It is read only when CurrentStartVal is
        /// formatted and when HexBoxRefreshed is raised, so a change shows up on the next of those.
        /// BytesPerLine starts at 16 and changes only through SetBytesPerLine.
        /// </summary>
        public bool IsDecimal = true;
        private int BytesPerLine = 16;
        private static object lockDynamicBytes = new object();

        #endregion variables

        #region constructor

        /// <summary>
        /// Order matters here. The localized texts are loaded first, then the empty provider is
        /// created and its handlers are attached. Address and length stay at -1, so RefreshHex does
        /// not run during construction.
        /// </summary>
        public UCDataManipViewModel(Window _viewObj)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipViewModel", "UCDataManipViewModel", "");
            ViewObj = _viewObj;
            OnLanguageChanged(null, null);

            byte[] bytes0 = new byte[0];
            DynamicBytes = new Be.Windows.Forms.DynamicByteProvider(bytes0);
            DynamicBytes.Changed += new EventHandler(byteProvider_Changed);
            DynamicBytes.LengthChanged += new EventHandler(byteProvider_LengthChanged);
            // Subscribes to the main window's language requests; OnDispose removes this handler
            // again.
            App.View_MainWindow.RequestLanguageChange += new EventHandler(OnLanguageChanged);
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipViewModel", "UCDataManipViewModel", "");
        }
        #endregion constructors

        #region delegates

        /// <summary>
        /// Returns the command used to click the help button
        /// </summary>
        private RelayCommand _helpCommand;
        /// <summary>
        /// Created lazily on first read and reused after that. Its can-execute predicate always
        /// returns true, so this command never disables its button.
        /// </summary>
        public ICommand HelpCommand
        {
            get
            {
                if (_helpCommand == null)
                {
                    Action<object> _action = new Action<object>(param => HelpCommandExecuted(param));
                    Predicate<object> _canExecute = new Predicate<object>(param => true);
                    _helpCommand = new RelayCommand(_action, _canExecute);
                }
                return _helpCommand;
            }
        }

        /// <summary>
        /// One-shot suppression flag: when set, the next help command shows nothing, and every
        /// execution clears the flag again.
        /// </summary>
        private bool _doSkipHelpEvent;
        public bool DoSkipHelpEvent
        {
            get { return _doSkipHelpEvent; }
            set { _doSkipHelpEvent = value; }
        }

        private void HelpCommandExecuted(object parameter)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipViewModel", "HelpCommandExecuted", "");
            // The command parameter is the help topic tag. A non-string, empty or blank parameter
            // opens no help but still clears DoSkipHelpEvent.
            string helptag = parameter as string;
            if (!string.IsNullOrWhiteSpace(helptag) && !DoSkipHelpEvent)
            {
                HelpProvider.ShowHelpTopic(helptag);
            }
            DoSkipHelpEvent = false;
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipViewModel", "HelpCommandExecuted", "");
        }
        #endregion delegates

        #region event handlers

        /// <summary>
        /// Event for Hexbox Refresh
        /// </summary>
        public event EventHandler<DataAccess.RefreshHexBoxEventArgs> HexBoxRefreshed;

        /// <summary>
        /// Reloads the localized strings when the language has changed at the menu parameters
        /// </summary>
        public void OnLanguageChanged(object sender, EventArgs e)
        {
            // Called with null arguments from the constructor and as the main window's
            // RequestLanguageChange handler. If a resource lookup throws, the texts assigned
            // before it have the new language, the rest keep their old values, and only a warning
            // is traced.
            try
            {
                MESS_UCData_OpenedSuccess = BISCockpit.View.CommonResources.MessageStrings.MESS_UCData_OpenedSuccess;
                MESS_UCData_OpenedFail = BISCockpit.View.CommonResources.MessageStrings.MESS_UCData_OpenedFail;
                MESS_UCData_SavedSettings = BISCockpit.View.CommonResources.MessageStrings.MESS_UCData_SavedSettings;
                MESS_UCData_SavedSuccees = BISCockpit.View.CommonResources.MessageStrings.MESS_UCData_SavedSuccees;
                MESS_FileExist_ERR = BISCockpit.View.CommonResources.MessageStrings.MESS_FileExist_ERR;
                MESS_UCData_SavedFail = BISCockpit.View.CommonResources.MessageStrings.MESS_UCData_SavedFail;
                MESS_UCData_ERR_HexBox = BISCockpit.View.CommonResources.MessageStrings.MESS_UCData_ERR_HexBox;
                MESS_UCData_ERR_StartValue = BISCockpit.View.CommonResources.MessageStrings.MESS_UCData_ERR_StartValue;
                MESS_UCData_ERR_Format = BISCockpit.View.CommonResources.MessageStrings.MESS_UCData_ERR_Format;
                MESS_FirstStart = BISCockpit.View.CommonResources.MessageStrings.MESS_FirstStart;

                DecHex_Title = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.DecHex_Title;
                OptDec_Title = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.OptDec_Title;
                OptHex_Title = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.OptHex_Title;
                StartAddress_Title = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.StartAddress_Title;
                ByteLength_Title = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.ByteLength_Title;
                RWTabTitle_Title = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.RWTabTitle_Title;
                RWDataManip_Title = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.RWDataManip_Title;
                Startvalue_Title = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.Startvalue_Title;
                LoadSaveTitle = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.LoadSaveTitle;
                Increment_Content = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.Increment_Content;
                Decrement_Content = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.Decrement_Content;
                Serial_Content = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.Serial_Content;
                Fixedval_Content = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.Fixedval_Content;
                Open_Content = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.Open_Content;
                Save_Content = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.Save_Content;
                Read_Content = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.Read_Content;
                Write_Content = BISCockpit.View.MainWindow.Resources.RWDataManipStrings.Write_Content;
            }
            catch (Exception ex)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipViewModel", "OnLanguageChanged", "", ex.Message);
            }
        }

        private void byteProvider_Changed(object sender, EventArgs e)        //not used at this version
        {
        }

        /// <summary>
        /// Ties the buffer length to CurrentBytelength. An empty provider is ignored, which skips
        /// the moment inside SetDynamicBytes between DeleteBytes and InsertBytes. A matching length
        /// is also ignored, which ends the RefreshHex round trip. Example: an XML file with
        /// Byte_Length 4 but a 6-byte array gives length 6, so RefreshHex cuts the buffer to 4.
        /// </summary>
        private void byteProvider_LengthChanged(object sender, EventArgs e)
        {
            Be.Windows.Forms.DynamicByteProvider _sender = sender as Be.Windows.Forms.DynamicByteProvider;

            if (_sender != null && _sender.Length > 0 && _sender.Length != this.CurrentBytelength)
            {
                RefreshHex();
            }
        }
        #endregion event handlers

        #region methods

        //opened .bin & .xml
        public void OpenFile(string fileName)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipViewModel", "OpenFile", "");
            bool _isxml = false;

            // A missing file is reported with a message box and leaves the buffer, address and
            // length unchanged.
            if (!File.Exists(fileName))
            {
                string err = MESS_FileExist_ERR + " " + fileName;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipViewModel", "OpenFile", "", err);
                MessageBox.Show(err, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            try
            {
                // The format is chosen by the text after the last dot, ignoring case. "data.XML"
                // is read as XML; "data.bin" or a name without any dot is read as hex text.
                string[] parts = fileName.Split('.');
                int arrCounter = parts.Length;
                if (arrCounter > 1)
                {
                    string ending = parts[arrCounter - 1].ToLower();
                    if (ending == "xml")
                        _isxml = true;
                }
                if (_isxml)
                {
                    // Deserialize Data:
                    DataManipulation.DataSerialization myNewSerializedInfo = new DataManipulation.DataSerialization();
                    System.Xml.Serialization.XmlSerializer mySerializer = new System.Xml.Serialization.XmlSerializer(myNewSerializedInfo.GetType());
                    FileStream myFileStream = new FileStream(fileName, System.IO.FileMode.Open);

                    myNewSerializedInfo = (DataManipulation.DataSerialization)mySerializer.Deserialize(myFileStream);

                    // Length is assigned before the address, so the RefreshHex run by the address
                    // setter already uses the stored length rather than the initial -1. The stored
                    // bytes then replace the resized buffer.
                    this.CurrentBytelength = myNewSerializedInfo.Byte_Length;
                    this.CurrentStartAddress = myNewSerializedInfo.Start_Address;
                    this.SetDynamicBytes(myNewSerializedInfo.DataByteArray);
                    myFileStream.Close();
                }
                else
                {
                    // Hex text layout: four decimal digits of start address, four decimal digits
                    // of byte length, then two hex digits per byte. Example: "00100004aabbccdd"
                    // gives address 10, length 4 and the bytes 0xAA 0xBB 0xCC 0xDD.
                    string hextext = File.ReadAllText(fileName);
                    int len = hextext.Length - 8;
                    // A file of eight characters or fewer has no data part. The exception is
                    // caught below and shown as the open-failed message.
                    if (hextext is null || len < 1)
                        throw new Exception("No data loaded!");
                    string hexsubtext = hextext.Substring(4, 4);
                    // Setting the length and then the address resizes the buffer to the stored
                    // length; this content is replaced again below.
                    this.CurrentBytelength = Convert.ToInt32(hexsubtext, 10);
                    hexsubtext = hextext.Substring(0, 4);
                    this.CurrentStartAddress = Convert.ToInt32(hexsubtext, 10);
                    hexsubtext = hextext.Substring(8, len);
                    // The data part yields len / 2 bytes, so with an odd number of data characters
                    // the last one is ignored.
                    byte[] bytes1 = new byte[len / 2];
                    string oneCharOne = "";
                    byte oneByte = 0;
                    int ix = 0;
                    for (int i = 0; i < len / 2; i++)
                    {
                        try
                        {
                            // Each byte is built from two single hex digits: the high digit
                            // shifted left by four plus the low digit. For example, 'a' and 'b'
                            // give 10 * 16 + 11 = 171 (0xAB).
                            oneCharOne = hexsubtext[ix].ToString();
                            oneByte = Convert.ToByte(oneCharOne, 16);
                            bytes1[i] = (byte)(oneByte << 4);
                            ix += 1;
                            oneCharOne = hexsubtext[ix].ToString();
                            oneByte = Convert.ToByte(oneCharOne, 16);
                            bytes1[i] += oneByte;
                            ix += 1;
                        }
                        catch (Exception ex)
                        {
                            // ix counts characters inside the data part, which starts at file
                            // position 8, so ix + 8 is the position in the whole file. A bad digit
                            // is only traced; the loop keeps going and the file still counts as
                            // opened.
                            string mess = "wrong data at pos: " + (ix + 8).ToString();
                            TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipViewModel", "OpenFile", "", mess + ", " + ex.Message);
                        }
                    }
                    this.SetDynamicBytes(bytes1);
                }
                // Reached for both formats. Success is reported only in the status bar and the
                // trace, while failures below also get a message box.
                var mess2 = MESS_UCData_OpenedSuccess + " " + fileName;
                App.ViewModel_MainWindow.StatusMessage = mess2;
                TraceMaster.TraceMessDateTime(TraceEventType.Information, "UCDataManipViewModel", "OpenFile", "", mess2);
            }
            catch (Exception ex)
            {
                string mess3 = MESS_UCData_OpenedFail + ": " + fileName;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipViewModel", "OpenFile", "", mess3 + ", " + ex.Message);
                MessageBox.Show(mess3, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipViewModel", "OpenFile", "");
        }

        //saved .bin & .xml
        public void SaveFile(string fileName)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipViewModel", "SaveFile", "");
            bool _isxml = false;
            // With no provider there is nothing to write, so the method returns before its stop
            // trace.
            if (DynamicBytes == null)
                return;

            try
            {
                if (DynamicBytes != null)
                {
                    string[] parts = fileName.Split('.');
                    int arrCounter = parts.Length;
                    if (arrCounter > 1)
                    {
                        string ending = parts[arrCounter - 1].ToLower();
                        if (ending == "xml")
                            _isxml = true;
                    }
                    if (_isxml)
                    {
                        // Serialize Data:
                        DataManipulation.DataSerialization myNewSerializedInfo = new DataManipulation.DataSerialization();
                        // The XML record carries the address, the length and a copy of the current
                        // bytes. FileMode.Create overwrites an existing file of that name.
                        myNewSerializedInfo.Start_Address = this.CurrentStartAddress;
                        myNewSerializedInfo.Byte_Length = this.CurrentBytelength;
                        myNewSerializedInfo.DataByteArray = DynamicBytes.Bytes.ToArray();

                        System.Xml.Serialization.XmlSerializer mySerializer = new System.Xml.Serialization.XmlSerializer(myNewSerializedInfo.GetType());
                        FileStream myFileStream = new FileStream(fileName, FileMode.Create);
                        mySerializer.Serialize(myFileStream, myNewSerializedInfo);
                        myFileStream.Close();
                        // For XML saves, the settings-saved text is put in the status bar here,
                        // and the common success text below replaces it right after.
                        if (App.ViewModel_MainWindow != null)
                        {
                            var mess = MESS_UCData_SavedSettings + " " + fileName;
                            App.ViewModel_MainWindow.StatusMessage = mess;
                            TraceMaster.TraceMessDateTime(TraceEventType.Information, "UCDataManipViewModel", "SaveFile", "", mess);
                        }
                    }
                    else
                    {
                        // Writes the layout OpenFile reads: address and length as four-digit
                        // decimals, then each byte as two lowercase hex digits. Example: address
                        // 10, length 2 and bytes 0xAB 0x0C give "00100002ab0c". The header holds
                        // CurrentBytelength, which matches the byte count after RefreshHex. The
                        // fields keep the four-character width OpenFile expects only for values
                        // from 0 to 9999.
                        string hextext = this.CurrentStartAddress.ToString("D4");
                        hextext += this.CurrentBytelength.ToString("D4");
                        byte[] bytes1 = this.DynamicBytes.Bytes.ToArray();
                        foreach (byte bsub in bytes1)
                            hextext += bsub.ToString("x2");
                        File.WriteAllText(fileName, hextext);
                    }

                    var mess2 = MESS_UCData_SavedSuccees + " " + fileName;
                    App.ViewModel_MainWindow.StatusMessage = mess2;
                    TraceMaster.TraceMessDateTime(TraceEventType.Information, "UCDataManipViewModel", "SaveFile", "", mess2);
                }
            }
            catch (Exception ex)
            {
                string mess3 = MESS_UCData_SavedFail + " " + fileName;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipViewModel", "SaveFile", "", mess3 + ex.Message);
                MessageBox.Show(mess3, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipViewModel", "SaveFile", "");
        }

        /// <summary>
        /// refresh hex string for HexBox 
        /// </summary>
        public void RefreshHex()
        {
            // Rebuilds the buffer at exactly CurrentBytelength bytes, keeping the leading bytes
            // and padding with zeros or dropping the tail. Example: 01 02 03 with length 5 becomes
            // 01 02 03 00 00, and with length 2 it becomes 01 02. Runs from both number setters
            // and from the LengthChanged handler, and on success ends in SetDynamicBytes, so
            // HexBoxRefreshed is raised.
            try
            {
                byte[] bytes1 = new byte[CurrentBytelength];

                byte[] bytes0 = this.GetBytes();
                for (uint i = 0; i < bytes1.Length; i++)
                {
                    if (i < bytes0.Length)
                        bytes1[i] = bytes0[i];
                }
                SetDynamicBytes(bytes1);
            }
            catch (Exception ex)
            {
                // A negative CurrentBytelength, such as the initial -1, makes the array allocation
                // throw and ends up here.
                string mess = MESS_UCData_ERR_HexBox;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipViewModel", "RefreshHex", "", mess + ex.Message);
                System.Windows.MessageBox.Show(mess, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// convert decimal or hexadecimal string value to integer
        /// </summary>
        /// <param name="val"></param>
        /// <param name="isdecimal_in"></param>
        /// <returns></returns>
        public int ConvertToInt(string val, bool isdecimal_in)
        {
            // Zero is also the result for empty, null and unparsable text, because TryParse leaves
            // 0 in val1 when it fails. Example: "1A" gives 26 in hex mode but 0 in decimal mode.
            // Hex mode accepts no "0x" prefix, so "0x1A" also gives 0.
            int val1 = 0;
            if (val != "")
            {
                try
                {
                    if (isdecimal_in)
                        Int32.TryParse(val, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out val1);
                    else
                        Int32.TryParse(val, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out val1);
                }
                catch (Exception ex)
                {
                    string mess = MESS_UCData_ERR_Format + " " + val;
                    TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "ConvertToInt", "", mess + ex.Message);
                    MessageBox.Show(mess, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return val1;
                }
            }
            return val1;
        }

        //cleanup
        protected override void OnDispose()
        {
            // Removes the handler attached in the constructor, so the main window's event no
            // longer references this instance or calls OnLanguageChanged on it after disposal.
            App.View_MainWindow.RequestLanguageChange -= this.OnLanguageChanged;
        }
        #endregion methods
    }
}
