/*
 * Supplies localized section titles, a help command, and loading and saving of all parameters for
 * one parameter workspace. Titles are read from resource strings at construction, and again each
 * time the main window raises RequestLanguageChange, until OnDispose unsubscribes. StartGetParams
 * asks the device, IoLink and head view models held by App to fetch their parameters. Loading and
 * saving go through a file dialog and an XmlSerializer for ParamSerialization. Loading cleans the
 * file text in memory, deserializes it and applies it with SetCurrentParams. Saving fills the
 * object with GetCurrentParams and writes it out. Both report the outcome in the main window's
 * status bar or in a warning box.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.ViewModel.DataManipulation;
using Microsoft.Win32;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text;
using Elnovex.BISCockpit.View.MainWindow.Resources;
using Elnovex.BISCockpit.View.CommonResources;


namespace Elnovex.BISCockpit.ViewModel
{
    public class UCParamViewModel : WorkspaceViewModel
    {


        #region PrivateMembers

        /// <summary>
        /// The title backing fields are filled from UCParamStrings by OnLanguageChanged.
        /// </summary>
        private string _start_Title;
        private string _device_Title;
        private string _head_Title;
        private string _ioLink_Title;
        /// <summary>
        /// Created on the first read of HelpCommand and reused afterwards.
        /// </summary>
        private RelayCommand _helpCommand;

        #endregion

        #region PublicMembers

        public string Start_Title
        {
            get { return _start_Title; }
            set
            {
                if (value == _start_Title) return;
                _start_Title = value;
                OnPropertyChanged("Start_Title");
            }
        }
        public string Device_Title
        {
            get { return _device_Title; }
            set
            {
                if (value == _device_Title) return;
                _device_Title = value;
                OnPropertyChanged("Device_Title");
            }
        }
        public string Head_Title
        {
            get { return _head_Title; }
            set
            {
                if (value == _head_Title) return;
                _head_Title = value;
                OnPropertyChanged("Head_Title");
            }
        }
        public string IoLink_Title
        {
            get { return _ioLink_Title; }
            set
            {
                if (value == _ioLink_Title) return;
                _ioLink_Title = value;
                OnPropertyChanged("IoLink_Title");
            }
        }

      #endregion

        public UCParamViewModel(Window _viewObj)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCParamViewModel", "UCParamViewModel", "" });
            ViewObj = _viewObj;
            //subscribe event handler for language changed
            OnLanguageChanged(null, null);
            // Filling the titles before subscribing gives them the current language's values right
            // away. From here on, the main window's event holds a reference to this handler until
            // OnDispose removes it.
            App.View_MainWindow.RequestLanguageChange += OnLanguageChanged;
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCParamViewModel", "UCParamViewModel", "" });
        }

        /// <summary>
        /// Must pair with the constructor's subscription. Without it, the main window's event keeps
        /// this view model reachable and still rewriting its titles on every language change.
        /// </summary>
        protected override void OnDispose()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCParamViewModel", "OnDispose", "" });
            // unsubscribe from event handler for language changed
            App.View_MainWindow.RequestLanguageChange -= OnLanguageChanged;
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCParamViewModel", "OnDispose", "" });
        }



        /// <summary>
        /// Returns the command that, when invoked, attempts to show a help event
        /// </summary>
        public ICommand HelpCommand
        {
            get
            {
                if (_helpCommand == null)
                {
                    // Can-execute always returns true, so the command is never disabled. The
                    // parameter is passed on as the help topic text.
                    _helpCommand = new RelayCommand(param => HelpCommandExecuted(param),
                                                     param => true);
                }
                return _helpCommand;
            }
        }

        /// <summary>
        /// Force the help event to be skipped the next time MouseDown fires.
        /// </summary>
        public Boolean DoSkipHelpEvent
        {
            get;
            set;
        }
        private void HelpCommandExecuted(object parameter)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCParamViewModel", "HelpCommandExecuted", "" });
            String Descr = parameter as String;
            // A non-string parameter becomes null through the as cast and, like an empty or
            // whitespace string, shows no help.
            if (!String.IsNullOrWhiteSpace(Descr) && (!DoSkipHelpEvent))
            {
                HelpProvider.ShowHelpTopic(Descr);
            }
            // The flag is reset whether or not help was shown, including for blank or non-string
            // parameters, so setting it suppresses exactly the next execution.
            DoSkipHelpEvent = false;
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCParamViewModel", "HelpCommandExecuted", "" });
        }
        public void OnLanguageChanged(object sender, EventArgs e)
        {
            // Sender and e are never read, which is why the constructor can pass nulls. If a
            // resource lookup throws, the failure is traced as a warning. Titles assigned before
            // the failure keep their new values, and the rest keep their old ones.
            try
            {
                Start_Title = UCParamStrings.Start_Title;
                Device_Title = UCParamStrings.Device_Title;
                Head_Title = UCParamStrings.Head_Title;
                IoLink_Title = UCParamStrings.IoLink_Title;
            }
            catch (Exception ex)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCParamViewModel", "OnLanguageChanged", "", ex.Message });
            }
        }
        /// <summary>
        /// Fetches run in a fixed order: device, network, IoLink, then head parameters. Nothing is
        /// caught here, so an exception in one call stops the remaining fetches and passes to the
        /// caller.
        /// </summary>
        public void StartGetParams()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCParamViewModel", "StartGetParams", "" });
            App.UCViewModel_ParamDevice.GetDeviceParameter();
            App.UCViewModel_ParamDevice.GetNetParameter();
            App.UCViewModel_ParamIoLink.GetIoLinkParameter();
            App.UCViewModel_ParamHead.GetHeadParameter();
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCParamViewModel", "StartGetParams", "" });
        }
        public void ParameterDataLoadFromFile()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCParamViewModel", "ParameterDataLoadFromFile", "" });
            // Declared outside the try so the catch can name the chosen file. It stays empty if
            // the failure happens before the dialog returns.
            string _filePath = String.Empty;
            try
            {
                string _startPath = Properties.Settings.Default.CurrentDirectory;
                // Configure open file dialog box
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.DefaultExt = ".xml"; // Default file extension
                dlg.Filter = "XML documents (.xml)|*.xml"; // Filter files by extension
                try
                {
                    // This assignment is wrapped on its own so a bad stored folder does not abort
                    // the load. The setting is reset to the fixed root path for later dialogs, and
                    // this dialog keeps its default start folder.
                    dlg.InitialDirectory = _startPath;
                }
                catch
                {
                    Properties.Settings.Default.CurrentDirectory = "c:\\";
                    TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCParamViewModel", "ParameterDataLoadFromFile", "", "Unavailable directory: " + _startPath });
                }

                // Show open file dialog box
                Nullable<bool> result = dlg.ShowDialog();
                // Read before the result is checked, so a later failure can report the path.
                _filePath = dlg.FileName;
                // Process open file dialog box results
                if (result == true)
                {
                    // The folder of the chosen file becomes the start folder for the next load or
                    // save dialog.
                    Properties.Settings.Default.CurrentDirectory = System.IO.Path.GetDirectoryName(_filePath);
                    ParamSerialization _paramSerialization = new ParamSerialization();
                    // The serializer is built for the runtime type of a fresh ParamSerialization,
                    // and that instance is then replaced by the deserialized one.
                    XmlSerializer ser = new XmlSerializer(_paramSerialization.GetType());
                    string messageText;
                    // The lines are copied into memory instead of parsed straight from the file,
                    // so the text can be altered before the XML reader sees it.
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        // Open document
                        string currLineInFile = string.Empty;
                        // The file is decoded as UTF-8, the encoding the serializer writes. Each
                        // line is written back followed by a line break.
                        IEnumerable<string> linesInFile = File.ReadLines(_filePath, Encoding.UTF8);
                        // we repair wrong serialisation
                        foreach (string line in linesInFile)
                        {
                            currLineInFile = line;
                            // A "&#x0;" reference names a character that XML 1.0 forbids, and
                            // XmlReader would reject the whole document. Removing it lets such
                            // files still load.
                            currLineInFile = currLineInFile.Replace("&#x0;", "");
                            // The byte count of the encoded line is passed here.
                            byte[] lineBytes = Encoding.UTF8.GetBytes(currLineInFile + "\n");
                            memoryStream.Write(lineBytes, 0, lineBytes.Length);
                        }
                        using (new StreamWriter(memoryStream))
                        {
                            // Writing left the position at the end, so it must be rewound. Without
                            // this, the reader would find no content and deserialization would
                            // throw.
                            memoryStream.Position = 0;
                            XmlReaderSettings readerSettings = new XmlReaderSettings();
                            // A DOCTYPE in the file is skipped rather than processed, and with no
                            // resolver the reader fetches no external resources.
                            readerSettings.DtdProcessing = DtdProcessing.Ignore;
                            readerSettings.XmlResolver = null;
                            using (XmlReader xmlReader = XmlReader.Create(memoryStream, readerSettings))
                            {
                                _paramSerialization = (ParamSerialization)ser.Deserialize(xmlReader);
                            }
                        }
                        // Runs only after deserialization succeeded. If reading or parsing throws,
                        // the catch below reports the failure and no values from the file are
                        // applied.
                        _paramSerialization.SetCurrentParams();
                    }
                    // The success text is the resource message, a space and the full path; it goes
                    // to the status bar and the trace.
                    messageText = MessageStrings.MESS_UCData_OpenedSuccess + " " + _filePath;
                    App.ViewModel_MainWindow.StatusMessage = messageText;
                    TraceMaster.TraceMessDateTime(TraceEventType.Information, new string[] { "UCParamViewModel", "ParameterDataLoadFromFile", "", messageText });
                }
                else
                {
                    // User select no file -> show an empty message in status bar
                    App.ViewModel_MainWindow.StatusMessage = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog, reading, parsing or applying lands here. It is
                // traced, the status bar is cleared, and a warning box shows the failure text
                // followed by the path.
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCParamViewModel", "ParameterDataLoadFromFile", "", "Exception: " + ex.Message });
                // A null path becomes an empty string, so the message then ends right after the
                // colon.
                if (string.IsNullOrEmpty(_filePath))
                    _filePath = string.Empty;
                string messageText = MessageStrings.MESS_UCData_OpenedFail + ": " + _filePath;
                App.ViewModel_MainWindow.StatusMessage = string.Empty;
                MessageBox.Show(messageText, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCParamViewModel", "ParameterDataLoadFromFile", "" });
        }
        public void ParameterDataSaveToFile()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCParamViewModel", "ParameterDataSaveToFile", "" });
            // Kept outside the try, as in loading, so the failure message can include the path.
            string _filePath = String.Empty;
            try
            {
                string _startPath = Properties.Settings.Default.CurrentDirectory;
                // Configure save file dialog box
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.DefaultExt = ".xml"; // Default file extension
                dlg.Filter = "XML documents (.xml)|*.xml"; // Filter files by extension
                try
                {
                    // Wrapped on its own, as in loading: an unusable stored folder resets the
                    // setting but does not stop the save.
                    dlg.InitialDirectory = _startPath;
                }
                catch
                {
                    Properties.Settings.Default.CurrentDirectory = "c:\\";
                    TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCParamViewModel", "ParameterDataSaveToFile", "", "Unavailable directory: " + _startPath });
                }

                // Show save file dialog box
                Nullable<bool> result = dlg.ShowDialog();
                _filePath = dlg.FileName;
                // Process save file dialog box results
                if (result == true)
                {
                    // Remembers the folder of the saved file as the start folder for the next
                    // dialog.
                    Properties.Settings.Default.CurrentDirectory = System.IO.Path.GetDirectoryName(_filePath);
                    ParamSerialization _paramSerialization = new ParamSerialization();
                    // Gathers the current parameter values into the object before serializing it.
                    _paramSerialization.GetCurrentParams();
                    XmlSerializer ser = new XmlSerializer(_paramSerialization.GetType());
                    string messageText;
                    // FileMode.Create overwrites an existing file's contents or creates a new
                    // file. The using block closes the file even if Serialize throws.
                    using (FileStream fileStream = new FileStream(_filePath, FileMode.Create))
                    {
                        // Save document
                        ser.Serialize(fileStream, _paramSerialization);
                    }
                    messageText = MessageStrings.MESS_UCData_SavedSuccees + " " + _filePath;
                    App.ViewModel_MainWindow.StatusMessage = messageText;
                    TraceMaster.TraceMessDateTime(TraceEventType.Information, new string[] { "UCParamViewModel", "ParameterDataSaveToFile", "", messageText });
                }
                else
                {
                    // User select no file -> show an empty message in status bar
                    App.ViewModel_MainWindow.StatusMessage = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Failures in the dialog, in collecting values or in writing are reported the same
                // way as in loading, but with the save failure text.
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCParamViewModel", "ParameterDataSaveToFile", "", "Exception: " + ex.Message });
                if (string.IsNullOrEmpty(_filePath))
                {
                    _filePath = string.Empty;
                }
                string messageText = MessageStrings.MESS_UCData_SavedFail + ": " + _filePath;
                App.ViewModel_MainWindow.StatusMessage = string.Empty;
                MessageBox.Show(messageText, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCParamViewModel", "ParameterDataSaveToFile", "" });
        }

    }
}
