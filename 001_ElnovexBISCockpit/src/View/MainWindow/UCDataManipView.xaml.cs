/*
 * Hosts a Windows Forms hex box inside a WPF user control and lets the user reshape its bytes: add
 * or subtract one from each byte, fill a run with counting or constant values, load or save a
 * file, and start a block-wise read or write through the application scheduler. The data handlers
 * find the UCDataManipViewModel through DataContext and stop when it is missing. The fill handlers
 * hand new bytes to it via SetDynamicBytes instead of editing the hex box. The address, length and
 * start-value boxes are cleaned on each key-up and parsed again by the buttons. The error texts
 * are set only by OnLanguageChanged, and DisableRW must run before Loaded to keep the read-mode
 * subscription off.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using System.Linq;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.ViewModel;
using Elnovex.BISCockpit.DataAccess;
using Elnovex.BIS.Enumerations;
using System.Globalization;
using System.Drawing;
using Be.Windows.Forms;

namespace Elnovex.BISCockpit.View.MainWindow
{
    public partial class UCDataManipView : UserControl
    {
        /// <summary>
        /// Starts true and is cleared only by DisableRW; once false, UserControl_Loaded returns at
        /// its first line, so neither the read-mode subscription nor the host height adjustment
        /// happens on load. No code here sets it back to true.
        /// </summary>
        private bool RWEnabled = true;
        /// <summary>
        /// Pixels subtracted from the height of HexBoxMess when sizing the Windows Forms host, in
        /// both Loaded and SizeChanged; for example a 300 pixel HexBoxMess gives a 280 pixel host.
        /// </summary>
        private const int HEIGHT_OFFSET = 20;

        /// <summary>
        /// Message texts used in the trace output and the message boxes of the button handlers.
        /// They are assigned only in OnLanguageChanged, so they stay null until that handler has
        /// run at least once.
        /// </summary>
        private String MESS_UCData_ERR_Increment;
        private String MESS_UCData_ERR_Decrement;
        private String MESS_UCData_ERR_StartAddr;
        private String MESS_UCData_ERR_ByteLength;
        private String MESS_UCData_ERR_StartValue;
        private String MESS_UCData_ERR_Serial;
        private String MESS_UCData_ERR_ByteArray;

        /// <summary>
        /// Set once OnReadModeChanged is attached to both RequestReadModeChanged sources in Loaded.
        /// It keeps a repeated Loaded event from attaching the handler a second time, which would
        /// run it twice per event, and tells the finalizer whether there is anything to detach.
        /// </summary>
        private bool isEventAssigned;

        #region Constructor / Destructor
        /// <summary>
        /// Configures the hex box and wires its events once per instance; the language texts and
        /// the read-mode subscription are set up later by OnLanguageChanged and UserControl_Loaded.
        /// </summary>
        public UCDataManipView()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "UCDataManipView", "");

            InitializeComponent();

            isEventAssigned = false;

            // enable DragDrop
            HexBox_DataManip.AllowDrop = true;

            // HEXBOX Configuration           
            HexBox_DataManip.ColumnInfoVisible = true;
            // Display settings for the hex box: gray offset and column headers, uppercase hex
            // digits, a line offset column, a character column beside the hex column, a fixed
            // count of bytes per line and a vertical scroll bar.
            HexBox_DataManip.InfoForeColor = Color.Gray;
            HexBox_DataManip.HexCasing = Be.Windows.Forms.HexCasing.Upper;
            HexBox_DataManip.LineInfoVisible = true;
            HexBox_DataManip.Name = "HexBox_DataManip";
            // ARGB colour with alpha 100 out of 255, so the inactive selection is drawn as a
            // translucent light blue over the bytes.
            HexBox_DataManip.ShadowSelectionColor = Color.FromArgb(100, 60, 188, 255);
            HexBox_DataManip.StringViewVisible = true;
            HexBox_DataManip.UseFixedBytesPerLine = true;
            HexBox_DataManip.VScrollBarVisible = true;

            // Both caret line and caret column changes go to the same handler, so Position_Changed
            // runs whenever SelectionStart moves, whether by row or within a row.
            HexBox_DataManip.CurrentLineChanged += new EventHandler(this.Position_Changed);
            HexBox_DataManip.CurrentPositionInLineChanged += new EventHandler(this.Position_Changed);
            // These are Windows Forms drag events and argument types, not WPF ones, because the
            // hex box is a Windows Forms control; AllowDrop set above is what lets them fire.
            HexBox_DataManip.DragDrop += new System.Windows.Forms.DragEventHandler(hexBox_DragDrop);
            HexBox_DataManip.DragEnter += new System.Windows.Forms.DragEventHandler(hexBox_DragEnter);
           
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "UCDataManipView", "");
        }
        #endregion

        #region ~UCDataManipView
        /// <summary>
        /// Runs on the finalizer thread during garbage collection and detaches OnReadModeChanged
        /// from the main window view and its view model, but only when UserControl_Loaded had
        /// attached it.
        /// </summary>
        ~UCDataManipView()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "~UCDataManipView", "");

            if (isEventAssigned)
            {
                App.View_MainWindow.RequestReadModeChanged -= this.OnReadModeChanged;
                App.ViewModel_MainWindow.RequestReadModeChanged -= this.OnReadModeChanged;
            }

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "~UCDataManipView", "");
        }
        #endregion

        #region UserControl_Loaded
        /// <summary>
        /// Attaches the read-mode handler once and sizes the hex box host to the height of
        /// HexBoxMess minus HEIGHT_OFFSET.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A control on which DisableRW has already run skips both the subscription and the
            // resize.
            if (!RWEnabled) return;

            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "UserControl_Loaded", "");

            // register for RW mode
            if (!this.isEventAssigned)
            {
                // Subscribes to both the main window view and its view model, so a read-mode
                // change raised by either of them updates the Read and Write buttons.
                App.View_MainWindow.RequestReadModeChanged += this.OnReadModeChanged;
                App.ViewModel_MainWindow.RequestReadModeChanged += this.OnReadModeChanged;

                this.isEventAssigned = true;
            }
            // The cast to int drops the fractional part before the offset is taken; an
            // ActualHeight of 312.6 becomes 312, and the host gets 292.
            WinFormHost_DataManip.Height = (double)((int)HexBoxMess.ActualHeight - HEIGHT_OFFSET);

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "UserControl_Loaded", "");
        }
        #endregion

        #region UserControl_Unloaded
        /// <summary>
        /// Only writes trace entries; the read-mode subscription stays in place and isEventAssigned
        /// stays true, so a later Loaded does not subscribe again.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "UserControl_Unloaded", "");
            
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "UserControl_Unloaded", "");
        }
        #endregion

        #region private void hexBox_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        /// <summary>
        /// Accepts every drag with every effect; what was dropped is checked only in
        /// hexBox_DragDrop.
        /// </summary>
        private void hexBox_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = System.Windows.Forms.DragDropEffects.All;
        }
        #endregion

        #region private void hexBox_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        /// <summary>
        /// Opens a single dropped file through the view model; drops of other data, or of several
        /// files at once, change nothing.
        /// </summary>
        private void hexBox_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "hexBox_DragDrop", "");

            // The WPF format name is a plain string that the Windows Forms data object also
            // accepts. When the drop carries no file list, GetData yields null, which the cast
            // passes through and the check below then rejects.
            object fileNameObj = e.Data.GetData(System.Windows.DataFormats.FileDrop);
            string[] fileNameArray = (string[])fileNameObj;

            // Exactly one path is required; dropping two files leaves the current data as it is.
            if (fileNameArray != null && fileNameArray.Length == 1)
            {
                UCDataManipViewModel vmResult = this.DataContext as UCDataManipViewModel;
                if (vmResult == null) return;

                vmResult.OpenFile(fileNameArray[0]);
            }

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "hexBox_DragDrop", "");
        }
        #endregion

        #region private void Position_Changed(object sender, EventArgs e)
        /// <summary>
        /// Reads the byte under the caret and builds its bit description from BitInfo together with
        /// the caret offset.
        /// </summary>
        private void Position_Changed(object sender, EventArgs e)
        {
            string s = string.Empty;
            // The byte is read only when a provider exists and SelectionStart lies inside it; with
            // 16 bytes, SelectionStart 16 (caret past the last byte) gives null and no BitInfo is
            // built.
            byte? dataByte = HexBox_DataManip.ByteProvider == null || HexBox_DataManip.ByteProvider.Length <= HexBox_DataManip.SelectionStart ? null : new byte?(HexBox_DataManip.ByteProvider.ReadByte(HexBox_DataManip.SelectionStart));
            Elnovex.BISCockpit.ViewModel.DataManipulation.BitInfo bits = dataByte != null ? new Elnovex.BISCockpit.ViewModel.DataManipulation.BitInfo(dataByte.Value, HexBox_DataManip.SelectionStart) : null;
            if (bits != null)
            {
                byte b = dataByte.Value;
                s = string.Format("Bits of Byte {0}: {1}", HexBox_DataManip.SelectionStart, bits.ToString());
            }
        }
        #endregion

        #region UserControl_SizeChanged
        /// <summary>
        /// Keeps the hex box host height matched to HexBoxMess and picks bytes per line from the
        /// control width: under 644 gives 4, 644 up to 900 gives 8, 900 and above gives 16, so a
        /// width of 750 gives 8. The three ranges together cover every width.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "UserControl_SizeChanged", "");

            UCDataManipViewModel vmResult = this.DataContext as UCDataManipViewModel;
            if (vmResult == null) return;

            // Any exception from the resize or from SetBytesPerLine is traced as a warning and is
            // not shown to the user.
            try
            {
                WinFormHost_DataManip.Height = (double)((int)HexBoxMess.ActualHeight - HEIGHT_OFFSET);

                if (this.ActualWidth < 644)
                {
                    vmResult.SetBytesPerLine(4);
                }
                else if ((this.ActualWidth >= 644) && (this.ActualWidth < 900))
                {
                    vmResult.SetBytesPerLine(8);
                }
                else if (this.ActualWidth >= 900)
                {
                    vmResult.SetBytesPerLine(16);
                }
            }
            catch (Exception exc)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "UserControl_SizeChanged", "", exc.Message);
            }

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "UserControl_SizeChanged", "");
        }
        #endregion

        #region private bool SpecTextValidation(ref string _val_str, bool _dowatch_IsDecimal, bool _isdecimal, uint maxval, uint maxlendec, uint maxlenhex)
        /// <summary>
        /// Cleans a number typed into a text box in place through the ref parameter.
        /// _dowatch_IsDecimal false forces decimal checking whatever _isdecimal says; when it is
        /// true, _isdecimal picks decimal or hex together with the matching length limit. maxval is
        /// the upper bound handed to TextValidation. bState is never changed below, so the method
        /// returns true on every path.
        /// </summary>
        private bool SpecTextValidation(ref string _val_str, bool _dowatch_IsDecimal, bool _isdecimal, uint maxval, uint maxlendec, uint maxlenhex)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "SpecTextValidation", "");
            bool bState = true;

            // Null or empty text becomes "0" before validation, so the validator never gets an
            // empty string and the box shows "0" after a key-up in an empty field.
            if (_val_str == null || _val_str == "") _val_str = "0";

            try
            {
                TextValidation txtValidation = new TextValidation();
                txtValidation.Addnum = 0;
                txtValidation.Max = maxval;

                if (_dowatch_IsDecimal)
                {
                    if (_isdecimal)
                    {
                        txtValidation.ValType = EValidationTypes.DEC;
                        txtValidation.MaxLength = maxlendec;
                    }
                    else
                    {
                        txtValidation.ValType = EValidationTypes.HEX;
                        txtValidation.MaxLength = maxlenhex;
                    }
                }
                else
                {
                    txtValidation.ValType = EValidationTypes.DEC;
                    txtValidation.MaxLength = maxlendec;
                }

                // The text carried forward is ValidatedString, read from the validator after
                // Validate has run.
                System.Windows.Controls.ValidationResult valid = txtValidation.Validate(_val_str, CultureInfo.InvariantCulture);

                _val_str = txtValidation.ValidatedString;
                // Drops one leading zero when more than one character remains: "07" becomes "7"
                // and "007" becomes "07", while a lone "0" stays as it is.
                if (_val_str.Length > 1 && _val_str.ElementAt(0) == '0')
                {
                    _val_str = _val_str.Substring(1, _val_str.Length - 1);
                }
            }
            catch (Exception exc)
            {
                string logMsg = "Wrong number format";
                // If the validator throws, _val_str keeps whatever it held before the failing
                // step, the failure is only traced, and the method still returns true.
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "SpecTextValidation", "", logMsg + exc.Message);
            }
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "SpecTextValidation", "");
            return bState;
        }
        #endregion

        #region private void textBoxStartVal_KeyUp(object sender, KeyEventArgs e)
        /// <summary>
        /// Cleans the start value on each key-up in decimal or hex, following the view model, with
        /// a maximum of 255 and at most 3 decimal or 2 hex digits. It writes the cleaned text back
        /// and stores the converted number in CurrentStartVal.
        /// </summary>
        private void textBoxStartVal_KeyUp(object sender, KeyEventArgs e)
        {
            string value_string = textBoxStartVal.Text;

            UCDataManipViewModel vmResult = this.DataContext as UCDataManipViewModel;
            if (vmResult == null) return;

            bool isDecimal = vmResult.IsDecimal;

            // Passing true as the second argument lets isDecimal pick between decimal and hex
            // checking, so "FF" is accepted in hex mode and "255" in decimal mode.
            bool valB = SpecTextValidation(ref value_string, true, isDecimal, 255, 3, 2);

            textBoxStartVal.Text = value_string;

            if (!valB) textBoxStartVal.SelectionStart = value_string.Length;

            vmResult.CurrentStartVal = vmResult.ConvertToInt(value_string, isDecimal);
        }
        #endregion

        #region private void textBoxStartAddress_KeyUp(object sender, KeyEventArgs e)
        /// <summary>
        /// Cleans the start address on each key-up. The second argument false forces decimal
        /// checking, so the hex length 4 is never used; the limits are a maximum of 0x20000 and 6
        /// digits.
        /// </summary>
        private void textBoxStartAddress_KeyUp(object sender, KeyEventArgs e)
        {
            string value_string = textBoxStartAddress.Text;

            UCDataManipViewModel vmResult = this.DataContext as UCDataManipViewModel;
            if (vmResult == null) return;

            bool valB = SpecTextValidation(ref value_string, false, true, 0x20000, 6, 4);

            textBoxStartAddress.Text = value_string;

            if (!valB) textBoxStartAddress.SelectionStart = value_string.Length;

            // Converted as decimal (true), in line with how the buttons parse this box with
            // NumberStyles.Integer.
            vmResult.CurrentStartAddress = vmResult.ConvertToInt(value_string, true);

        }
        #endregion

        #region private void textBoxByteLength_KeyUp(object sender, KeyEventArgs e)
        /// <summary>
        /// Cleans the byte length with the same decimal-only limits as the start address, then
        /// stores the converted value in CurrentBytelength.
        /// </summary>
        private void textBoxByteLength_KeyUp(object sender, KeyEventArgs e)
        {
            string value_string = textBoxByteLength.Text;

            UCDataManipViewModel vmResult = this.DataContext as UCDataManipViewModel;
            if (vmResult == null) return;

            bool valB = SpecTextValidation(ref value_string, false, true, 0x20000, 6, 4);

            textBoxByteLength.Text = value_string;

            if (!valB) textBoxByteLength.SelectionStart = value_string.Length;

            vmResult.CurrentBytelength = vmResult.ConvertToInt(value_string, true);
        }
        #endregion

        #region private void buttonIncrement_Click(object sender, RoutedEventArgs e)        
        /// <summary>
        /// Adds one to every byte of the current buffer and passes the changed copy to the view
        /// model. Nothing happens when there is no view model, no provider, a provider that is not
        /// a DynamicByteProvider, or an empty buffer.
        /// </summary>
        private void buttonIncrement_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "buttonIncrement_Click", "");

            string value_string = textBoxStartVal.Text;
            uint increment = 1;

            UCDataManipViewModel viewModel = this.DataContext as UCDataManipViewModel;
            if (viewModel == null) return;

            if (HexBox_DataManip.ByteProvider == null) return;
            try
            {
                DynamicByteProvider provider = HexBox_DataManip.ByteProvider as DynamicByteProvider;
                if (provider != null && provider.Bytes != null && provider.Bytes.Count > 0)
                {
                    // ToArray makes a separate array, so the provider's own list is not modified
                    // here; the result reaches the hex box only through SetDynamicBytes.
                    byte[] buffer = provider.Bytes.ToArray();
                    for (int i = 0; i < buffer.Length; i++)
                    {
                        // Byte arithmetic wraps in the default unchecked context: 0x41 becomes
                        // 0x42 and 0xFF becomes 0x00.
                        buffer[i] += (byte)increment;
                    }
                    viewModel.SetDynamicBytes(buffer);
                }
            }
            catch (Exception exc)
            {
                string logMsg = MESS_UCData_ERR_Increment;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonIncrement_Click", "", logMsg + exc.Message);
                MessageBox.Show(logMsg, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Information);
            }

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "buttonIncrement_Click", "");
        }
        #endregion

        #region private void buttonDecrement_Click(object sender, RoutedEventArgs e)
        /// <summary>
        /// Mirror of buttonIncrement_Click that subtracts one from every byte, under the same
        /// conditions for doing nothing.
        /// </summary>
        private void buttonDecrement_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "buttonDecrement_Click", "");

            string value_string = textBoxStartVal.Text;
            uint decrement = 1;

            UCDataManipViewModel viewModel = this.DataContext as UCDataManipViewModel;
            if (viewModel == null) return;

            if (HexBox_DataManip.ByteProvider == null) return;            
            try
            {
                DynamicByteProvider provider = HexBox_DataManip.ByteProvider as DynamicByteProvider;
                if (provider != null && provider.Bytes != null && provider.Bytes.Count > 0)
                {
                    byte[] buffer = provider.Bytes.ToArray();
                    for (int i = 0; i < buffer.Length; i++)
                    {
                        // Wraps downwards in the default unchecked context: 0x42 becomes 0x41 and
                        // 0x00 becomes 0xFF.
                        buffer[i] -= (byte)decrement;
                    }
                    viewModel.SetDynamicBytes(buffer);
                }
            }
            catch (Exception exc)
            {
                string logMsg = MESS_UCData_ERR_Decrement;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonDecrement_Click", "", logMsg + exc.Message);
                MessageBox.Show(logMsg, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Information);
            }

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "buttonDecrement_Click", "");
        }
        #endregion

        #region private void buttonSerial_Click(object sender, RoutedEventArgs e)
        /// <summary>
        /// Builds a buffer of byteLength bytes counting upward from the start value and hands it to
        /// the view model. The length is always read as decimal, and the start value as decimal or
        /// hex depending on IsDecimal.
        /// </summary>
        private void buttonSerial_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "buttonSerial_Click", "");

            string startAddr = textBoxStartAddress.Text;
            string len = textBoxByteLength.Text;
            string strStartVal = textBoxStartVal.Text;

            uint startAddress = 0;
            uint byteLength = 0;
            uint startValue = 0;

            UCDataManipViewModel viewModel = this.DataContext as UCDataManipViewModel;
            if (viewModel == null) return;

            try
            {
                // TryParse does not throw on text it cannot read: it sets the out value to 0 and
                // returns false. The return value is not checked here, so an empty or invalid
                // entry counts as 0.
                uint.TryParse(startAddr, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out startAddress);
            }
            catch (Exception exc)
            {
                string logMsg = MESS_UCData_ERR_StartAddr;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonSerial_Click", "", logMsg + exc.Message);
                MessageBox.Show(logMsg, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // init byte length
            try
            {
                uint.TryParse(len, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out byteLength);
            }
            catch (Exception exc)
            {
                string logMsg = MESS_UCData_ERR_ByteLength;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonSerial_Click", "", logMsg + exc.Message);
                MessageBox.Show(logMsg, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            try
            {
                // HexNumber reads bare hex digits without a prefix, so "1F" gives 31; Integer
                // reads decimal digits, and a negative entry does not fit uint, so it becomes 0.
                if (viewModel.IsDecimal) uint.TryParse(strStartVal, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out startValue);
                else uint.TryParse(strStartVal, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out startValue);
            }
            catch (Exception exc)
            {
                string logMsg = MESS_UCData_ERR_StartValue;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonSerial_Click", "", logMsg + exc.Message);
                MessageBox.Show(logMsg, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            try
            {
                DynamicByteProvider provider = HexBox_DataManip.ByteProvider as DynamicByteProvider;

                // optimized method for large data length
                if (byteLength != 0)
                {
                    // Reached only for a non-zero length, so a length of 0, whether typed or
                    // coming from failed parsing, leaves the view model untouched.
                    byte[] buffer = new byte[byteLength];

                    for (uint i = 0; i < buffer.Length; i++)
                    {
                        // Only the low 8 bits of the sum are kept: a start value of 0xFE with
                        // length 4 gives FE FF 00 01.
                        buffer[i] = unchecked ((byte)(startValue + i));
                    }
                    viewModel.SetDynamicBytes(buffer);
                }
            }
            catch (Exception exc)
            {
                string logMsg = MESS_UCData_ERR_Serial;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonSerial_Click", "", logMsg + exc.Message);
                MessageBox.Show(logMsg, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Information);
            }

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "buttonSerial_Click", "");
        }
        #endregion

        #region private void buttonFixedVal_Click(object sender, RoutedEventArgs e)
        /// <summary>
        /// Same parsing as buttonSerial_Click, but every byte of the new buffer gets the same
        /// value; a start value of 0x1A with length 3 gives 1A 1A 1A. A length of 0 leaves the view
        /// model untouched.
        /// </summary>
        private void buttonFixedVal_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "buttonFixedVal_Click", "");

            string startAddr = textBoxStartAddress.Text;
            string len = textBoxByteLength.Text;
            string strStartVal = textBoxStartVal.Text;

            uint startAddress = 0;
            uint byteLength = 0;
            uint startValue = 0;

            UCDataManipViewModel viewModel = this.DataContext as UCDataManipViewModel;
            if (viewModel == null) return;
            
            try
            {
                uint.TryParse(startAddr, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out startAddress);
            }
            catch (Exception exc)
            {
                string logMsg = MESS_UCData_ERR_StartAddr;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonFixedVal_Click", "", logMsg + exc.Message);
                MessageBox.Show(logMsg, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // init byte length
            try
            {
                uint.TryParse(len, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out byteLength);
            }
            catch (Exception exc)
            {
                string logMsg = MESS_UCData_ERR_ByteLength;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonFixedVal_Click", "", logMsg + exc.Message);
                MessageBox.Show(logMsg, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            try
            {
                if (viewModel.IsDecimal) uint.TryParse(strStartVal, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out startValue);
                else uint.TryParse(strStartVal, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out startValue);
            }
            catch (Exception exc)
            {
                string logMsg = MESS_UCData_ERR_StartValue;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonFixedVal_Click", "", logMsg + exc.Message);
                MessageBox.Show(logMsg, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            try
            {
                DynamicByteProvider provider = HexBox_DataManip.ByteProvider as DynamicByteProvider;

                // optimized method for large data length (because of dynamic byte provider)
                if (byteLength != 0)
                {
                    byte[] buffer = new byte[byteLength];
                    for (uint i = 0; i < buffer.Length; i++)
                    {
                        // The cast keeps the low byte of startValue, so 0x1FF would give 0xFF in
                        // each position.
                        buffer[i] = (byte)startValue;
                    }
                    viewModel.SetDynamicBytes(buffer);
                }
            }
            catch (Exception exc)
            {
                string logMsg = MESS_UCData_ERR_ByteArray;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonFixedVal_Click", "", logMsg + exc.Message);
                MessageBox.Show(logMsg, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "buttonFixedVal_Click", "");
        }
        #endregion

        #region private void buttonOpen_Click(object sender, RoutedEventArgs e)
        /// <summary>
        /// Lets the user pick a file, opens it through the view model and stores its folder in the
        /// settings so the next open or save dialog starts there.
        /// </summary>
        private void buttonOpen_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "buttonOpen_Click", "");

            // last Dir
            string actDir = Properties.Settings.Default.CurrentDirectory;

            // Create OpenFileDialog
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            // Set filter for file extension and default file extension
            dlg.DefaultExt = ".bis";
            // Pairs of description and pattern separated by bars; the first pair is the one
            // selected at first, and DefaultExt is added when the user types a name without an
            // extension.
            dlg.Filter = "ELNOVEX files (.bis)|*.bis|xml files (.xml)|*.xml|All files (.*)|*.*";

            try
            {
                dlg.InitialDirectory = actDir;
            }
            catch
            {
                // If assigning the stored directory throws, the setting is reset to the root of
                // drive C, a warning is traced, and the dialog still opens.
                Properties.Settings.Default.CurrentDirectory = "c:\\";
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonOpen_Click", "", "Unavailable directory: " + actDir);
            }

            // Display OpenFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();

            // Get the selected file name and open it
            if (result == true)
            {
                string fileName = dlg.FileName;

                UCDataManipViewModel vmResult = this.DataContext as UCDataManipViewModel;
                // When no view model is present, the method returns before the directory is
                // remembered and before the Stop trace.
                if (vmResult == null) return;

                vmResult.OpenFile(fileName);

                // GetDirectoryName removes the file name, so choosing a file inside a folder
                // stores only that folder's path.
                Properties.Settings.Default.CurrentDirectory = System.IO.Path.GetDirectoryName(fileName);
            }

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "buttonOpen_Click", "");
        }
        #endregion

        #region private void buttonSave_Click(object sender, RoutedEventArgs e)
        /// <summary>
        /// Same flow as buttonOpen_Click, but the chosen path goes to the view model's SaveFile; it
        /// shares the CurrentDirectory setting with the open dialog.
        /// </summary>
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "buttonSave_Click", "");

            // last Dir
            string actDir = Properties.Settings.Default.CurrentDirectory;

            // Create SaveFileDialog
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

            // Set filter for file extension and default file extension
            dlg.DefaultExt = ".bis";
            dlg.Filter = "ELNOVEX files (.bis)|*.bis|xml files (.xml)|*.xml|All files (.*)|*.*";

            try
            {
                dlg.InitialDirectory = actDir;
            }
            catch
            {
                Properties.Settings.Default.CurrentDirectory = "c:\\";
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonSave_Click", "", "Unavailable directory: " + actDir);
            }
            
            // Display SaveFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();

            // Get the selected file name and save to it
            if (result == true)
            {
                string fileName = dlg.FileName;

                UCDataManipViewModel vmResult = this.DataContext as UCDataManipViewModel;
                if (vmResult == null) return;

                vmResult.SaveFile(fileName);

                Properties.Settings.Default.CurrentDirectory = System.IO.Path.GetDirectoryName(fileName);
            }

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "buttonSave_Click", "");
        }
        #endregion

        #region private void buttonRead_Click(object sender, RoutedEventArgs e)
        /// <summary>
        /// Starts a block-wise read from the application scheduler. It needs App.CommunicatorObj,
        /// reads the start address and length as decimal (invalid text counts as 0), replaces the
        /// hex box content, and then calls ReadStart.
        /// </summary>
        private void buttonRead_Click(object sender, RoutedEventArgs e)
        {
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "buttonRead_Click", "");

            if (App.CommunicatorObj == null) return;

            string startAddr = textBoxStartAddress.Text;
            string len = textBoxByteLength.Text;

            uint startAddress = 0;
            uint byteLength = 0;
            
            UCDataManipViewModel viewModel = this.DataContext as UCDataManipViewModel;
            if (viewModel == null) return;

            try
            {
                uint.TryParse(startAddr, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out startAddress);
            }
            catch (Exception exc)
            {
                string logMsg = MESS_UCData_ERR_StartAddr;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonRead_Click", "", logMsg + exc.Message);
                MessageBox.Show(logMsg, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // init byte length
            try
            {
                uint.TryParse(len, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out byteLength);
            }
            catch (Exception exc)
            {
                string logMsg = MESS_UCData_ERR_ByteLength;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonRead_Click", "", logMsg + exc.Message);
                MessageBox.Show(logMsg, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // clear old buffer within provider
            byte[] buffer = new byte[5];
            // The new array is zero-filled, so the hex box shows five 00 bytes in place of the
            // previous content.
            viewModel.SetDynamicBytes(buffer);

            //read Tag data blockwise
            BlockSize blocksize = Utility.DetermineCurrent_BlockSize();
            // Receives the parsed start address and length, the current head from the main window
            // view model, and the block size that Utility determines at this moment.
            App.SchedulerObj.ReadStart(startAddress, byteLength, App.ViewModel_MainWindow.CurrentHead, blocksize);
              
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "buttonRead_Click", "");
        }
        #endregion

        #region private void buttonWrite_Click(object sender, RoutedEventArgs e)
        /// <summary>
        /// Same checks and parsing as buttonRead_Click, then calls WriteStart with the parsed
        /// address and length, the current head and the block size. Unlike a read, it leaves the
        /// hex box content as it is.
        /// </summary>
        private void buttonWrite_Click(object sender, RoutedEventArgs e)
        {
			TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "buttonWrite_Click", "");

            if (App.CommunicatorObj == null) return;

            string startAddr = textBoxStartAddress.Text;
            string len = textBoxByteLength.Text;

            uint startAddress = 0;
            uint byteLength = 0;

            UCDataManipViewModel viewModel = this.DataContext as UCDataManipViewModel;
            if (viewModel == null) return;
     
            try
            {
                uint.TryParse(startAddr, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out startAddress);
            }
            catch (Exception exc)
            {
                string logMsg = MESS_UCData_ERR_StartAddr;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonWrite_Click", "", logMsg + exc.Message);
                MessageBox.Show(logMsg, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // init byte length
            try
            {
                uint.TryParse(len, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out byteLength);
            }
            catch (Exception exc)
            {
                string logMsg = MESS_UCData_ERR_ByteLength;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "buttonWrite_Click", "", logMsg + exc.Message);
                MessageBox.Show(logMsg, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            
            //write Tag data blockwise
            BlockSize blocksize = Utility.DetermineCurrent_BlockSize();
            App.SchedulerObj.WriteStart(startAddress, byteLength, App.ViewModel_MainWindow.CurrentHead, blocksize);
                                  
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "buttonWrite_Click", "");
        }
        #endregion

        #region DataManipulations Events

        #region private void RButtonDManipDecHex_Click(object sender, RoutedEventArgs e)
        /// <summary>
        /// Switches the start-value display between decimal and hex, and only acts when the clicked
        /// radio button differs from the current mode; clicking the active mode does nothing. The
        /// text is rebuilt from CurrentStartVal before IsDecimal flips, so 200 shown in decimal
        /// becomes "C8" in hex. ToString("X") gives uppercase digits without padding, so 10 becomes
        /// "A".
        /// </summary>
        private void RButtonDManipDecHex_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UCDataManipView", "RButtonDManipDecHex_Click", "");

            UCDataManipViewModel vmResult = this.DataContext as UCDataManipViewModel;
            if (vmResult == null) return;
            
            try
            {
                // If the sender is not a RadioButton, rbtn is null, and the resulting exception is
                // only traced as a warning.
                RadioButton rbtn = sender as RadioButton;
                if (!vmResult.IsDecimal && rbtn.Name == "RButtonDManipDec")
                {
                    textBoxStartVal.Text = vmResult.CurrentStartVal.ToString();
                    vmResult.IsDecimal = true;
                    TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "RButtonDManipDecHex_Click", "");
                    return;
                }
                else if (vmResult.IsDecimal && rbtn.Name == "RButtonDManipHex")
                {
                    textBoxStartVal.Text = vmResult.CurrentStartVal.ToString("X");
                    vmResult.IsDecimal = false;
                    TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UCDataManipView", "RButtonDManipDecHex_Click", "");
                    return;
                }
            }
            catch (Exception exc)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCDataManipView", "RButtonDManipDecHex_Click", "", exc.Message);
            }
        }
        #endregion

        #endregion

        #region public void OnReadModeChanged(object sender, ReadModeChangedEventArgs e)
        /// <summary>
        /// The system flag hides both buttons. Otherwise Read is shown, and Write is shown only
        /// when the event is not in read mode. Hidden keeps the space the buttons take in the
        /// layout.
        /// </summary>
        public void OnReadModeChanged(object sender, ReadModeChangedEventArgs e)
        {
            if (e.IsSystem_BIS_L_400_035) // SYSTEM_BIS_L_400_035
            {
                buttonWrite.Visibility = Visibility.Hidden;
                buttonRead.Visibility = Visibility.Hidden;
            }
            else
            {
                buttonRead.Visibility = Visibility.Visible;

                if (e.IsReadMode) buttonWrite.Visibility = Visibility.Hidden;
                else buttonWrite.Visibility = Visibility.Visible;
            }
        }
        #endregion
        /// <summary>
        /// Hides reading, writing, loading and saving and moves the tag data group to a margin of 2
        /// on all sides. It should run before the control loads: Loaded then skips subscribing, so
        /// OnReadModeChanged never shows the buttons again.
        /// </summary>
        public void DisableRW()
        {
            RWEnabled = false;
            buttonRead.Visibility = Visibility.Hidden;
            buttonWrite.Visibility = Visibility.Hidden;
            this.groupBoxLoadSaveData.Visibility = Visibility.Hidden;
            this.buttonOpen.Visibility = Visibility.Hidden;
            this.buttonSave.Visibility = Visibility.Hidden;
            this.groupBoxTagData.Margin = new Thickness(2, 2, 2, 2);
            
        }
        #region public void OnHexBoxRefreshed(object sender, RefreshHexBoxEventArgs e)
        /// <summary>
        /// Can be raised from any thread; Dispatcher.Invoke runs the updates on the control's UI
        /// thread and blocks the caller until they finish. A null argument is ignored.
        /// </summary>
        public void OnHexBoxRefreshed(object sender, RefreshHexBoxEventArgs e)
        {
            if (e == null) return;

            // to trigger the GUI Thread (this) !
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
            {
                // Both values are written as decimal text, matching the decimal parsing the Read,
                // Write and fill buttons apply to these boxes.
                this.textBoxByteLength.Text = e.ByteLength.ToString();
                this.textBoxStartAddress.Text = e.StartAddress.ToString();
                // The line offset column then starts at the start address, so with StartAddress
                // 0x100 the first row is labelled at 100 hex rather than 0.
                this.HexBox_DataManip.LineInfoOffset = (long)e.StartAddress;
                this.HexBox_DataManip.BytesPerLine = e.BytesPerLine;
                this.HexBox_DataManip.Refresh();
            }));
        }
        #endregion

        #region public void OnLanguageChanged(object sender, EventArgs e)
        /// <summary>
        /// Loads the seven message texts from the resource class at the moment the event fires, so
        /// they follow the language active then. Any exception is swallowed, which keeps the
        /// previous texts, or null ones if this handler has never run successfully.
        /// </summary>
        public void OnLanguageChanged(object sender, EventArgs e)
        {
            try
            {
                MESS_UCData_ERR_Increment = View.CommonResources.MessageStrings.MESS_UCData_ERR_Increment;
                MESS_UCData_ERR_Decrement = View.CommonResources.MessageStrings.MESS_UCData_ERR_Decrement;
                MESS_UCData_ERR_StartAddr = View.CommonResources.MessageStrings.MESS_UCData_ERR_StartAddr;
                MESS_UCData_ERR_ByteLength = View.CommonResources.MessageStrings.MESS_UCData_ERR_ByteLength;
                MESS_UCData_ERR_StartValue = View.CommonResources.MessageStrings.MESS_UCData_ERR_StartValue;
                MESS_UCData_ERR_Serial = View.CommonResources.MessageStrings.MESS_UCData_ERR_Serial;
                MESS_UCData_ERR_ByteArray = View.CommonResources.MessageStrings.MESS_UCData_ERR_ByteArray;
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
