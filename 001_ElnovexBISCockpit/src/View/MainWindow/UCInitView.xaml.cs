/*
 * Drives a configuration view with four tabs for preparing and writing special data-carrier
 * contents: a CRC check start, a C60R address field, a read-only label configuration and a LockC
 * view. Groups of controls are collected into lists in the constructor, so the Enable_/Disable_
 * methods and the checkbox handlers can show, hide or lock a whole group at once. Typing,
 * incrementing or toggling a mode rebuilds bytes from the text boxes. Those bytes are pushed into
 * App.UCViewModel_Init and the matching hex box is refreshed. The Start/Read/Write/Init buttons
 * hand the request and App.ViewModel_MainWindow.CurrentHead to App.SchedulerObj. The public flags
 * keep each tab's mode, and the tab Loaded handlers use them to restore the checkboxes and radio
 * buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Diagnostics; 
using System.Resources;
using System.Windows.Media;
using System.Globalization;

using Elnovex.BIS.Enumerations;

using Elnovex.BISCockpit; 
using Elnovex.BISCockpit.ViewModel;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.Model;

using Elnovex.BISCockpit.View;
using Elnovex.BISCockpit.View.CommonResources;

using CommonResources = Elnovex.BISCockpit.View.CommonResources;


namespace Elnovex.BISCockpit.View.MainWindow
{
    /// <summary>
    /// Interaction logic for UCInitView.xaml
    /// </summary>
    public partial class UCInitView : UserControl
    {
        /// <summary>
        /// Controls shown and hidden together with the CRC check tab. The constructor fills this
        /// list with the start button and the shared CRC data view.
        /// </summary>
        private List<System.Windows.Controls.Control> CRCCheck_UIList = new List<Control>(0);
        /// <summary>
        /// Every control of the C60R tab that is visible whenever that tab is enabled. This covers
        /// the mode selectors, all eight hex inputs with their labels, and the start button.
        /// </summary>
        private List<System.Windows.Controls.Control> C60R_UIList = new List<Control>(0);
        /// <summary>
        /// Controls that exist only for decimal C60R input. They are visible only while
        /// checkBoxC60R_dec is checked.
        /// </summary>
        private List<System.Windows.Controls.Control> C60R_DEC_UIList = new List<Control>(0);
        /// <summary>
        /// Controls of the read-only tab that are visible whenever the tab is enabled. This covers
        /// the five hex inputs and their labels, the mode checkboxes, and the Read/Write/Init
        /// buttons.
        /// </summary>
        private List<System.Windows.Controls.Control> ReadOnly_UIList = new List<Control>(0);
        /// <summary>
        /// Controls used only in decimal read-only input: the decimal box, the increment and
        /// decrement buttons, and the bin/BCD radio buttons with their labels.
        /// </summary>
        private List<System.Windows.Controls.Control> ReadOnly_DEC_UIList = new List<Control>(0);
        /// <summary>
        /// Controls that show the computed CRC bytes. They are visible only while CRC use is on,
        /// which means checkboxReadOnly_usecrc is unchecked.
        /// </summary>
        private List<System.Windows.Controls.Control> ReadOnly_CRC_UIList = new List<Control>(0);

        /// <summary>
        /// The eight C60R hex inputs in byte order: index 0 is textBoxC60R_hex0, index 7 is
        /// textBoxC60R_hex7. FillUpC60R_HexBox relies on this order.
        /// </summary>
        private List<System.Windows.Controls.TextBox> CR60InputTextBox_UIList = new List<TextBox>(0);
        /// <summary>
        /// C60R inputs 1 to 7, which appear only in 8-byte mode. Input 0 is always visible.
        /// </summary>
        private List<System.Windows.Controls.TextBox> CR60InputTextBox_VISIBLITY_UIList = new List<TextBox>(0);
        /// <summary>
        /// Labels belonging to C60R inputs 1 to 7, toggled together with
        /// CR60InputTextBox_VISIBLITY_UIList.
        /// </summary>
        private List<System.Windows.Controls.Label> CR60InputLabel_VISIBLITY_UIList = new List<Label>(0);
        /// <summary>
        /// The five read-only hex inputs by position. Indexes 0 and 1 receive the CRC low and high
        /// bytes, and indexes 2 to 4 hold the three data bytes the CRC is computed over.
        /// </summary>
        private List<System.Windows.Controls.TextBox> ReadOnlytextBox_UIList = new List<TextBox>(0);

        /// <summary>
        /// Localized error text for an unparsable CRC start address. It is null until
        /// OnLanguageChanged has run.
        /// </summary>
        private string MESS_UCData_ERR_StartAddr;
        private string MESS_UCData_ERR_ByteLength;

        /// <summary>
        /// True when the C60R tab is in 1-byte mode. FillUpC60R_textboxes uses it to cap the
        /// decimal value at 0xFF, and tabItemC60R_Loaded uses it to restore the radio buttons.
        /// </summary>
        public bool Is1bytelength = false;
        public bool CR60_IsDecimalChecked = false;
        public bool ReadOnly_IsDecimalChecked = false;
        /// <summary>
        /// True when the read-only CRC checkbox is checked, meaning CRC bytes are not written into
        /// inputs 0 and 1. It is the inverse of "CRC in use" throughout the code.
        /// </summary>
        public bool ReadOnly_DontUseCRC = false;
        /// <summary>
        /// Last validated decimal C60R value. FillUpC60R_textboxes splits it into hex bytes.
        /// </summary>
        public uint CurrentC_60RDec = 0x00;
        /// <summary>
        /// Last validated decimal read-only value, limited to 0xFFFFFF in binary mode or 999999 in
        /// BCD mode.
        /// </summary>
        public uint CurrentReadOnlyDec = 0x00;
        /// <summary>
        /// Records which tab last lost focus. The text box Loaded handlers read it to decide
        /// whether to move focus.
        /// </summary>
        TabItem LastLostFocusedTab = null;  

        public UCInitView()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "UCInitView", "" });
  
            InitializeComponent();

          
            // Both hex boxes get identical settings and are disabled, so they only display the
            // bytes the view builds from the text inputs.
            this.hexBox1.AllowDrop = false;
            this.hexBox1.ColumnInfoVisible = true;
            this.hexBox1.InfoForeColor = System.Drawing.Color.Gray;
            this.hexBox1.HexCasing = Be.Windows.Forms.HexCasing.Upper;
            this.hexBox1.LineInfoVisible = true;
            this.hexBox1.Name = "hexBox";
            this.hexBox1.ShadowSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(188)))), ((int)(((byte)(255)))));
            this.hexBox1.StringViewVisible = true;
            this.hexBox1.UseFixedBytesPerLine = true;
            this.hexBox1.VScrollBarVisible = true;
            this.hexBox1.Enabled = false;


            this.hexBox2.AllowDrop = false;
            this.hexBox2.ColumnInfoVisible = true;
            this.hexBox2.InfoForeColor = System.Drawing.Color.Gray;
            this.hexBox2.HexCasing = Be.Windows.Forms.HexCasing.Upper;
            this.hexBox2.LineInfoVisible = true;
            this.hexBox2.Name = "hexBox";
            this.hexBox2.ShadowSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(188)))), ((int)(((byte)(255)))));
            this.hexBox2.StringViewVisible = true;
            this.hexBox2.UseFixedBytesPerLine = true;
            this.hexBox2.VScrollBarVisible = true;
            this.hexBox2.Enabled = false;


            // The order of Add calls defines the list index, which FillUpC60R_HexBox turns into
            // byte positions (index × 3).
            CR60InputTextBox_UIList.Add(textBoxC60R_hex0); 
            CR60InputTextBox_UIList.Add(textBoxC60R_hex1); 
            CR60InputTextBox_UIList.Add(textBoxC60R_hex2); 
            CR60InputTextBox_UIList.Add(textBoxC60R_hex3); 
            CR60InputTextBox_UIList.Add(textBoxC60R_hex4); 
            CR60InputTextBox_UIList.Add(textBoxC60R_hex5); 
            CR60InputTextBox_UIList.Add(textBoxC60R_hex6); 
            CR60InputTextBox_UIList.Add(textBoxC60R_hex7);

            CR60InputTextBox_VISIBLITY_UIList.Add(textBoxC60R_hex1); 
            CR60InputTextBox_VISIBLITY_UIList.Add(textBoxC60R_hex2); 
            CR60InputTextBox_VISIBLITY_UIList.Add(textBoxC60R_hex3); 
            CR60InputTextBox_VISIBLITY_UIList.Add(textBoxC60R_hex4); 
            CR60InputTextBox_VISIBLITY_UIList.Add(textBoxC60R_hex5); 
            CR60InputTextBox_VISIBLITY_UIList.Add(textBoxC60R_hex6); 
            CR60InputTextBox_VISIBLITY_UIList.Add(textBoxC60R_hex7);

            CR60InputLabel_VISIBLITY_UIList.Add(labelC60RIn1); 
            CR60InputLabel_VISIBLITY_UIList.Add(labelC60RIn2); 
            CR60InputLabel_VISIBLITY_UIList.Add(labelC60RIn3); 
            CR60InputLabel_VISIBLITY_UIList.Add(labelC60RIn4); 
            CR60InputLabel_VISIBLITY_UIList.Add(labelC60RIn5); 
            CR60InputLabel_VISIBLITY_UIList.Add(labelC60RIn6); 
            CR60InputLabel_VISIBLITY_UIList.Add(labelC60RIn7);

            // Inputs 1 to 7 and their labels start hidden, so only the first C60R input shows
            // until the 8-byte radio button handler makes them visible.
            foreach (Control ctrl in CR60InputTextBox_VISIBLITY_UIList)
                ctrl.Visibility = Visibility.Hidden;
            foreach (Control ctrl in CR60InputLabel_VISIBLITY_UIList)
                ctrl.Visibility = Visibility.Hidden;


            ReadOnlytextBox_UIList.Add(textBoxReadOnly_hex0);
            ReadOnlytextBox_UIList.Add(textBoxReadOnly_hex1); 
            ReadOnlytextBox_UIList.Add(textBoxReadOnly_hex2); 
            ReadOnlytextBox_UIList.Add(textBoxReadOnly_hex3); 
            ReadOnlytextBox_UIList.Add(textBoxReadOnly_hex4); 


            CRCCheck_UIList.Add(buttonStartCRC_Init);
            // The shared App.UCView_CRCDataManip element goes into this visibility list and is
            // also added to Grid_CRC_Check below. A WPF element can have only one visual parent,
            // so it must not already be placed in another panel.
            CRCCheck_UIList.Add(App.UCView_CRCDataManip);
            
            C60R_UIList.Add(groupBoxC60R_1);
            C60R_UIList.Add(radioButtonCR60R_1byte);
            C60R_UIList.Add(radioButtonCR60R_8byte);
            C60R_UIList.Add(labelCR60R_1);
            C60R_UIList.Add(labelCR60R_2);
            C60R_UIList.Add(checkBoxC60R_dec);


            C60R_DEC_UIList.Add(groupBoxC60R_2);
            C60R_DEC_UIList.Add(textBoxC60R_dec);
            C60R_DEC_UIList.Add(buttonC60R_Incr);
            C60R_DEC_UIList.Add(buttonC60R_Decr);


            // The hex inputs are also added to C60R_UIList, so Enable/Disable_C60R_controls show
            // them. The 1-byte/8-byte handlers still decide separately which of inputs 1 to 7 are
            // visible.
            C60R_UIList.Add(textBoxC60R_hex0);
            C60R_UIList.Add(textBoxC60R_hex1);
            C60R_UIList.Add(textBoxC60R_hex2);
            C60R_UIList.Add(textBoxC60R_hex3);
            C60R_UIList.Add(textBoxC60R_hex4);
            C60R_UIList.Add(textBoxC60R_hex5);
            C60R_UIList.Add(textBoxC60R_hex6);
            C60R_UIList.Add(textBoxC60R_hex7);

            C60R_UIList.Add(labelC60RIn0);
            C60R_UIList.Add(labelC60RIn1);
            C60R_UIList.Add(labelC60RIn2);
            C60R_UIList.Add(labelC60RIn3);
            C60R_UIList.Add(labelC60RIn4);
            C60R_UIList.Add(labelC60RIn5);
            C60R_UIList.Add(labelC60RIn6);
            C60R_UIList.Add(labelC60RIn7);

            C60R_UIList.Add(buttonC60R_Start);
            
            ReadOnly_UIList.Add(checkBoxReadOnly_dec);

            ReadOnly_DEC_UIList.Add(groupBoxReadOnly_1);
            ReadOnly_DEC_UIList.Add(textBoxReadOnly_dec);
            ReadOnly_DEC_UIList.Add(buttonBoxReadOnly_incr);
            ReadOnly_DEC_UIList.Add(buttonBoxReadOnly_decr);

            ReadOnly_UIList.Add(textBoxReadOnly_hex0);
            ReadOnly_UIList.Add(textBoxReadOnly_hex1);
            ReadOnly_UIList.Add(textBoxReadOnly_hex2);
            ReadOnly_UIList.Add(textBoxReadOnly_hex3);
            ReadOnly_UIList.Add(textBoxReadOnly_hex4);

            ReadOnly_UIList.Add(labelReadOnlyIn0);
            ReadOnly_UIList.Add(labelReadOnlyIn1);
            ReadOnly_UIList.Add(labelReadOnlyIn2);
            ReadOnly_UIList.Add(labelReadOnlyIn3);
            ReadOnly_UIList.Add(labelReadOnlyIn4);

            ReadOnly_UIList.Add(checkboxReadOnly_usecrc);

            ReadOnly_CRC_UIList.Add(groupBoxReadOnly_2);
            ReadOnly_CRC_UIList.Add(textBoxReadOnly_hex0a);
            ReadOnly_CRC_UIList.Add(textBoxReadOnly_hex1a);


            // The bin/BCD selectors join the decimal group, so they appear only in decimal
            // read-only mode. In hex mode textBox_hex_KeyUp still reads radioButton_bin, which
            // checkBoxReadOnly_dec_Click resets to binary.
            ReadOnly_DEC_UIList.Add(radioButton_bin);
            ReadOnly_DEC_UIList.Add(radioButton_bcd);
            ReadOnly_DEC_UIList.Add(labelReadOnly_1);
            ReadOnly_DEC_UIList.Add(labelReadOnly_2);

            ReadOnly_UIList.Add(buttonReadOnly_Read);
            ReadOnly_UIList.Add(buttonReadOnly_Write);
            ReadOnly_UIList.Add(buttonReadOnly_Init);

            // Add controls to layout grids

            Grid_CRC_Check.Children.Add(App.UCView_CRCDataManip);
            // The LockC tab content is a shared view object from App.
            // Enable/Disable_LockC_controls only toggle the tab item itself.
            Grid_LockC.Children.Add(App.LockC_view_obj);


            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "UCInitView", "" });
        }
        

        /// <summary>
        /// Builds the C60R byte stream from the hex inputs and shows it in hexBox1 through
        /// App.UCViewModel_Init.SetDynamicBytes. Each input byte x becomes the triple x, x^0xFF,
        /// x^0xFF; for example "3A" becomes 3A C5 C5. startaddr_out is always 0, and bytelength_out
        /// is 3 in 1-byte mode or 24 in 8-byte mode. It returns null, leaving the hex box
        /// untouched, when App.CommunicatorObj is null or any needed input fails to parse.
        /// </summary>
        private byte[] FillUpC60R_HexBox(out uint startaddr_out, out uint bytelength_out)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "FillUpC60R_HexBox", "" });

            startaddr_out = 0x00; 
            bytelength_out = 0x00;
          
            if (App.CommunicatorObj == null) // we must be in Editmode
                return null;
            
            bool isLessThan4 = true;
            byte[] retStream = null;

            // IsChecked is a nullable bool, so a null state falls into the 8-byte branch.
            if ( radioButtonCR60R_1byte.IsChecked == true ) 
            {
                bytelength_out = 0x03;
                isLessThan4 = true;
                retStream = new byte[3];
            }
            else 
            {
                bytelength_out = 0x18;
                isLessThan4 = false;
                retStream = new byte[24];
            }

            if (retStream == null)
                return null;
            
            try
            {
                // get data from user inputoriented addr
                int index = 0;
                byte x1=00, x2=0xff;
                for (int cntcr = 0; cntcr < CR60InputTextBox_UIList.Count; cntcr++)
                {
                    // In 1-byte mode only input 0 is read, so hidden inputs 1 to 7 never affect
                    // the 3-byte stream.
                    if(isLessThan4 && cntcr > 0)
                        break;

                    // Each input occupies three consecutive bytes: input 2 fills bytes 6, 7 and 8.
                    index = cntcr * 3;
                    string str = CR60InputTextBox_UIList[cntcr].Text;
                    // Parsing goes through a 16-bit value and is then truncated to a byte, so
                    // "1FF" yields 0xFF. Text that is not hex or exceeds 16 bits throws and ends
                    // in the catch.
                    x1 = (byte)Convert.ToUInt16(str, 16);

                    retStream[index] = x1;
                    retStream[index + 1] = (byte)(x1 ^ x2); // inverted byte
                    retStream[index + 2] = (byte)(x1 ^ x2); // inverted byte
                }
            }
            catch (Exception expt)
            {
                string str = "Wrong start address format";
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCInitView", "FillUpC60R_HexBox", "", str + expt.Message });
                return null;
            }

            // The C60R stream goes into the same dynamic byte buffer of App.UCViewModel_Init that
            // FillUpReadOnly_HexBox also writes. Whichever of the two ran last decides its
            // content.
            App.UCViewModel_Init.SetDynamicBytes(retStream);
            hexBox1.Refresh(); 

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "FillUpC60R_HexBox", "" });

            return retStream;
        }
        
        


        
        /// <summary>
        /// Validates the decimal C60R box, optionally stepping it by addnum (+1, -1 or 0), writes
        /// the result back and spreads it as a big-endian 32-bit number over inputs 3..0. For
        /// example, 1000 = 0x000003E8 gives hex1 "03" and hex0 "E8". It then rebuilds the hex box
        /// through FillUpC60R_HexBox. Exceptions are only traced, so the boxes may be partly
        /// updated.
        /// </summary>
        private void FillUpC60R_textboxes(int addnum)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "FillUpC60R_textboxes", "", "adnum: " + addnum.ToString() });

            try
            {
                TextValidation tvalid = new TextValidation();
                tvalid.Addnum = addnum;

                // Only 1-byte mode sets a limit here. In 8-byte mode the maximum and length are
                // whatever TextValidation uses by default.
                if(Is1bytelength == true)
                {
                    tvalid.Max = 0xFF;
                    tvalid.MaxLength = 3; // with delimiter    
                }

                ValidationResult vresult = tvalid.Validate(textBoxC60R_dec.Text, CultureInfo.InvariantCulture);
                // The box is always overwritten with the validated string, so invalid or
                // out-of-range input is replaced as the user types.
                textBoxC60R_dec.Text = tvalid.ValidatedString;
                
                CurrentC_60RDec = tvalid.ValidatedNumber;

                // All eight inputs are cleared first because the decimal value fills only inputs 0
                // to 3. Inputs 4 to 7 therefore stay "00" in decimal mode.
                foreach (TextBox tb in CR60InputTextBox_UIList) 
                {
                    tb.Text = "00";
                }

                UInt16 conv = 0x20;

                conv = (UInt16)((CurrentC_60RDec & 0xFF000000) >> 24);
                textBoxC60R_hex3.Text = conv.ToString("X2");
                conv = (UInt16)((CurrentC_60RDec & 0x00FF0000) >> 16);
                textBoxC60R_hex2.Text = conv.ToString("X2");
                conv = (UInt16)((CurrentC_60RDec & 0x0000FF00) >> 8);
                textBoxC60R_hex1.Text = conv.ToString("X2");
                conv = (UInt16)((CurrentC_60RDec & 0x000000FF));
                textBoxC60R_hex0.Text = conv.ToString("X2");
                
                uint dum1 = 0x00;
                uint dum2 = 0x00;

                // The address and length outputs are not needed here; the call is made only to
                // refresh hexBox1.
                FillUpC60R_HexBox(out dum1, out dum2 );
            }
            catch (Exception expt)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCInitView", "FillUpC60R_textboxes", "", expt.Message });
            }

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "FillUpC60R_textboxes", "" });


        }
        
        
        
        /// <summary>
        ///  The Read-Only Label can have the same content as C60R
        /// </summary>
        void FillUpReadOnly_HexBox()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "FillUpReadOnly_HexBox", "" });

             // The array must have exactly 5 elements, because ProcessUpReadOnly_textboxes leaves
             // any other size untouched.
             byte[] readout = new byte[5]; 

             ProcessUpReadOnly_textboxes(ref readout); // get data from gui

             byte[] filldata;

            MCDecoder.Encode5bytesto8(readout, out filldata);
            App.UCViewModel_Init.SetDynamicBytes(filldata);
            App.UCView_Init.hexBox2.Refresh();

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "FillUpReadOnly_HexBox", "" });

        }


        
        /// <summary>
        /// Turns the decimal read-only value into the three data inputs 2 to 4, then computes the
        /// CRC over them and refreshes the hex box. addnum steps the value before validation.
        /// Binary mode writes the value big-endian: 70000 = 0x011170 gives "01", "11", "70". BCD
        /// mode splits it into decimal pairs: 123456 gives "12", "34", "56". Those pairs are then
        /// read back as hex, producing bytes 0x12, 0x34, 0x56.
        /// </summary>
        private void FillUpReadOnly_textboxes_from_decimal(int addnum)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "FillUpReadOnly_textboxes_from_decimal", "", "adnum: " + addnum.ToString() });
            try
            {
                TextValidation tvalid = new TextValidation();
                tvalid.Addnum = addnum;

                // The validation limit follows the number format: 16777215 is the largest value
                // that fits in three binary bytes, and 999999 is the largest with six decimal
                // digits.
                if (radioButton_bin.IsChecked == true)
                {
                    tvalid.Max = 16777215; // up to 8 places
                    tvalid.MaxLength = 8;
                }
                else
                {
                    tvalid.Max = 999999; // up to 6 places
                    tvalid.MaxLength = 6;
                }

                ValidationResult vresult = tvalid.Validate(textBoxReadOnly_dec.Text, CultureInfo.InvariantCulture);
                string sdum = tvalid.ValidatedString;
                textBoxReadOnly_dec.Text = sdum;

                CurrentReadOnlyDec = tvalid.ValidatedNumber;

                byte[] barray = new byte[3]; 

                // The data inputs are reset first, so an exception during conversion leaves zeros
                // rather than stale bytes.
                textBoxReadOnly_hex2.Text = "00";
                textBoxReadOnly_hex3.Text = "00";
                textBoxReadOnly_hex4.Text = "00";

                if (radioButton_bin.IsChecked == true)
                {
                    UInt16 conv = 0x20;

                    conv = (UInt16)((CurrentReadOnlyDec & 0x00FF0000) >> 16);
                    barray[0] = (byte)conv;
                    conv = (UInt16)((CurrentReadOnlyDec & 0x0000FF00) >> 8);
                    barray[1] = (byte)conv;
                    conv = (UInt16)((CurrentReadOnlyDec & 0x000000FF));
                    barray[2] = (byte)conv;

                    textBoxReadOnly_hex2.Text = barray[0].ToString("X2");
                    textBoxReadOnly_hex3.Text = barray[1].ToString("X2");
                    textBoxReadOnly_hex4.Text = barray[2].ToString("X2");
                }
                else // BCD, convert it!
                {
                    // Each modulo 100 step takes the two lowest decimal digits, filling barray
                    // from its last element backwards.
                    UInt32 bai_i = 0x00;
                    UInt32 work_i = CurrentReadOnlyDec;
                    bai_i = work_i % 100;
                    work_i = work_i / 100;
                    barray[2] = (byte)bai_i;

                    bai_i = work_i % 100;
                    work_i = work_i / 100;
                    barray[1] = (byte)bai_i;

                    bai_i = work_i % 100;
                    work_i = work_i / 100;
                    barray[0] = (byte)bai_i;

                    // D2 prints each pair as two decimal digits. The loop below parses that text
                    // as hex, so 34 decimal becomes the byte 0x34 and the array then holds packed
                    // BCD.
                    textBoxReadOnly_hex2.Text = barray[0].ToString("D2");
                    textBoxReadOnly_hex3.Text = barray[1].ToString("D2");
                    textBoxReadOnly_hex4.Text = barray[2].ToString("D2");


                    for (int i = 0; i < 3; i++)
                    {
                        byte new_byte = 0x00;

                        byte.TryParse(ReadOnlytextBox_UIList[i + 2].Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out new_byte);
                        barray[i] = new_byte;
                    }
                }
                // CalcAppendCRC replaces barray with a longer array whose elements 3 and 4 hold
                // the CRC bytes. The three data bytes stay in front, so indexes 3 and 4 below
                // refer to the CRC.
                CRC16Counter crccalc = new CRC16Counter();
                crccalc.CalcAppendCRC(ref barray);

                textBoxReadOnly_hex0a.Text = barray[4].ToString("X2"); // CRC Low, Normal Byte Order
                textBoxReadOnly_hex1a.Text = barray[3].ToString("X2"); // CRC High
                                            // if CRC should be used for the computation !
                if (!ReadOnly_DontUseCRC)
                {
                    textBoxReadOnly_hex0.Text = barray[4].ToString("X2"); // CRC Low, Normal Byte Order
                    textBoxReadOnly_hex1.Text = barray[3].ToString("X2"); // CRC High
                }

                FillUpReadOnly_HexBox();
            }
            catch (Exception expt)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCInitView", "FillUpReadOnly_textboxes_from_decimal", "", expt.Message });
            }


            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "FillUpReadOnly_textboxes_from_decimal", "" });
        }
        
        
        /// <summary>
        /// Loads a five-byte read-only configuration into inputs 0 to 4 as two-digit hex. Any other
        /// length, or null, is ignored. The following CRC recalculation overwrites inputs 0 and 1
        /// again unless ReadOnly_DontUseCRC is set, so incoming CRC bytes are kept only in that
        /// mode.
        /// </summary>
        public void FillUpReadOnly_textboxes_from_bytearray(byte[] bytes_in)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "FillUpReadOnly_textboxes_from_decimal", "" });
            try
            {
                if (bytes_in == null)
                    return;
                if (bytes_in.Length != 5)
                    return;

                for (int i = 0; i < 5; i++ )
                 {
                    ReadOnlytextBox_UIList[i].Text = bytes_in[i].ToString("X2");
                }
                CalcReadOnly_CRC();
            }
            catch (Exception expt)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCInitView", "FillUpReadOnly_textboxes_from_decimal", "", expt.Message });
            }


            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "FillUpReadOnly_textboxes_from_decimal", "" });
        }
        


        /// <summary>
        /// Recomputes the CRC over data inputs 2 to 4 and updates the CRC displays. It also writes
        /// inputs 0 and 1 when CRC use is on, then re-encodes all five bytes into hexBox2. Every
        /// data-input keystroke and tab load reaches this method.
        /// </summary>
        private void CalcReadOnly_CRC()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "CalcReadOnly_CRC", "" });

            byte[] barray = new byte[3];
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    byte new_byte = 0x00;

                    // TryParse sets the byte to 0 when the text is not valid hex, so an empty
                    // input contributes 0x00 to the CRC.
                    byte.TryParse(ReadOnlytextBox_UIList[i + 2].Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out new_byte);
                    barray[i] = new_byte;
                }
                CRC16Counter crccalc = new CRC16Counter();
                crccalc.CalcAppendCRC(ref barray);

                textBoxReadOnly_hex0a.Text = barray[4].ToString("X2"); // CRC Low, Normal Byte Order
                textBoxReadOnly_hex1a.Text = barray[3].ToString("X2"); // CRC High
                                            // if CRC should be used for the computation !
                if (!ReadOnly_DontUseCRC)
                {
                    textBoxReadOnly_hex0.Text = barray[4].ToString("X2"); // CRC Low, Normal Byte Order
                    textBoxReadOnly_hex1.Text = barray[3].ToString("X2"); // CRC High
                }

                FillUpReadOnly_HexBox();
            }
            catch (Exception expt)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCInitView", "CalcReadOnly_CRC", "", expt.Message });
            }


            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "CalcReadOnly_CRC", "" });
        }
        
        /// <summary>
        /// for CalcReadOnly
        /// </summary>
        public void ProcessUpReadOnly_textboxes(ref byte[] bytes_out)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "ProcessUpReadOnly_textboxes", "" });
            if (bytes_out == null)
                return;
            if (bytes_out.Length != 5)
                return;

            for (int i = 0; i < 5; i++ )
            {
                 string str = ReadOnlytextBox_UIList[i].Text;
                 byte.TryParse(str, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes_out[i]);
            }
     
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "ProcessUpReadOnly_textboxes", "" });
        }
        
        /// <summary>
        /// Applies the CRC checkbox, where checked means CRC is not used. With CRC in use the CRC
        /// displays appear and the CRC is recomputed, and focus goes to the first data input
        /// because inputs 0 and 1 are filled automatically. Without CRC, decimal mode is switched
        /// off, the CRC displays are hidden and focus goes to input 0. Decimal mode and "no CRC"
        /// exclude each other. The two checkbox handlers call each other only from branches that do
        /// not call back, so they never loop.
        /// </summary>
        private void checkboxReadOnly_usecrc_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "checkboxReadOnly_usecrc_Click", "" });


            // IsChecked.Value throws if the checkbox is ever in its indeterminate state.
            ReadOnly_DontUseCRC = checkboxReadOnly_usecrc.IsChecked.Value;

            if ( ReadOnly_DontUseCRC == false )
            {
                foreach (Control ctrl in ReadOnly_CRC_UIList) 
                      ctrl.Visibility = Visibility.Visible;

                if (checkBoxReadOnly_dec.IsChecked == false)
                    textBoxReadOnly_hex2.Focus();

                CalcReadOnly_CRC();
            }
            else // we don't want the crc checkbox.
            {
                // Decimal input always derives the CRC, so it is forced off before the CRC group
                // is hidden.
                checkBoxReadOnly_dec.IsChecked = false;
                checkBoxReadOnly_dec_Click(null, null);

                foreach (Control ctrl in ReadOnly_CRC_UIList) 
                      ctrl.Visibility = Visibility.Hidden;

                if (checkBoxReadOnly_dec.IsChecked == false)
                    textBoxReadOnly_hex0.Focus();

            }

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "checkboxReadOnly_usecrc_Click", "" });
        }
        
        
        
        
        
        /// <summary>
        /// Switches the read-only tab between decimal entry and direct hex entry. Decimal mode
        /// forces CRC use on, shows the decimal group, disables all five hex inputs and rebuilds
        /// them from the decimal value. Hex mode resets the format to binary, hides the decimal
        /// group and enables the hex inputs again.
        /// </summary>
        private void checkBoxReadOnly_dec_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "checkBoxReadOnly_dec_Click", "" });
          
            ReadOnly_IsDecimalChecked = checkBoxReadOnly_dec.IsChecked.Value;
            
            if ( ReadOnly_IsDecimalChecked == true )
            {
                checkboxReadOnly_usecrc.IsChecked = false;
                // Called with null arguments; the handler reads only the checkbox state, not the
                // sender or event args.
                checkboxReadOnly_usecrc_Click(null, null);   // because of the crc textbox
                
                foreach ( Control ctrl in ReadOnly_DEC_UIList )
                    ctrl.Visibility = Visibility.Visible;

                foreach ( TextBox tb in ReadOnlytextBox_UIList )
                    tb.IsEnabled = false;

                FillUpReadOnly_textboxes_from_decimal(0);
                
                textBoxReadOnly_dec.Focus();

            }
            else
            {
                // Resetting to binary also makes textBox_hex_KeyUp validate the re-enabled inputs
                // as hex rather than BCD.
                App.UCView_Init.radioButton_bin.IsChecked = true; 

                foreach (Control ctrl in ReadOnly_DEC_UIList)
                    ctrl.Visibility = Visibility.Hidden;

                foreach (TextBox tb in ReadOnlytextBox_UIList)
                    tb.IsEnabled = true;

                if (checkboxReadOnly_usecrc.IsChecked == false)
                    textBoxReadOnly_hex2.Focus();
                else
                    textBoxReadOnly_hex0.Focus();

                
            }
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "checkBoxReadOnly_dec_Click", "" });
        }
        
        
        
        /// <summary>
        /// Toggle decimal input
        /// </summary>
        private void checkBoxC60R_dec_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "checkBoxC60R_dec_Click", "" });
          
            CR60_IsDecimalChecked = checkBoxC60R_dec.IsChecked.Value;
            
            if ( CR60_IsDecimalChecked == true )
            {
                // write text
                foreach ( Control ctrl in C60R_DEC_UIList )
                    ctrl.Visibility = Visibility.Visible;

                foreach ( TextBox tb in CR60InputTextBox_UIList ) 
                    tb.IsEnabled = false;

                labelCR60R_1.Content = "( 0 - 255 )                   BIS C-60R-001-08P-PU-_ _, BIS C-61R-001-08P-PU-_ _";
                labelCR60R_2.Content = "( 0 - 999 999 999 )     BIS C-60R-002-08P-PU-_ _, BIS C-60R-003-08P-PU-_ _";

                // Step 0 only revalidates the current decimal text and regenerates the hex inputs
                // from it.
                FillUpC60R_textboxes(0);
                textBoxC60R_dec.Focus();

            }
            else // hex addr input
            {
                foreach (Control ctrl in C60R_DEC_UIList)
                    ctrl.Visibility = Visibility.Hidden;

                foreach ( TextBox tb in CR60InputTextBox_UIList ) 
                    tb.IsEnabled = true; ;

                labelCR60R_1.Content = "( 0 - FF )                                        BIS C-60R-001-08P-PU-_ _, BIS C-61R-001-08P-PU-_ _";
                labelCR60R_2.Content = "( 0 - FF FF FF FF FF FF FF FF )  BIS C-60R-002-08P-PU-_ _, BIS C-60R-003-08P-PU-_ _";


                uint dum1 = 0x00;
                uint dum2 = 0x00;

                FillUpC60R_HexBox(out dum1, out dum2 );

                textBoxC60R_hex0.Focus();
            }
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "checkBoxC60R_dec_Click", "" });
        }

        /// <summary>
        /// Selects 1-byte mode: inputs 1 to 7 and their labels are hidden, and the data is
        /// regenerated. In decimal mode the value is revalidated against the 0xFF limit; otherwise
        /// the hex box is rebuilt as a 3-byte stream.
        /// </summary>
        private void radioButtonCR60R_1byte_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "radioButtonCR60R_1byte_Click", "" });
          
            foreach (Control ctrl in CR60InputTextBox_VISIBLITY_UIList) 
            {
                ctrl.Visibility = Visibility.Hidden; 
            }
            foreach ( Control ctrl in CR60InputLabel_VISIBLITY_UIList ) 
            {
                ctrl.Visibility = Visibility.Hidden; 
            } 
            
            Is1bytelength = true;
            
            // The decimal flag is reread from the checkbox because this handler also runs from
            // tabItemC60R_Loaded with no click.
            CR60_IsDecimalChecked = checkBoxC60R_dec.IsChecked.Value;
            
            if ( CR60_IsDecimalChecked == true )
            {
                FillUpC60R_textboxes(0);
                textBoxC60R_dec.Focus();
            }
            else
            {
                uint dum1 = 0x00;
                uint dum2 = 0x00;

                FillUpC60R_HexBox(out dum1, out dum2 );
                textBoxC60R_hex0.Focus();
            }
            
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "radioButtonCR60R_1byte_Click", "" });
        }

        /// <summary>
        /// Selects 8-byte mode: inputs 1 to 7 are shown and the data is regenerated, in the same
        /// way as the 1-byte handler, so the stream grows to 24 bytes.
        /// </summary>
        private void radioButtonCR60R_8byte_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "radioButtonCR60R_8byte_Click", "" });
          
            foreach (Control ctrl in CR60InputTextBox_VISIBLITY_UIList) 
            {
                ctrl.Visibility = Visibility.Visible; 
            }
            foreach ( Control ctrl in CR60InputLabel_VISIBLITY_UIList ) 
            {
                ctrl.Visibility = Visibility.Visible; 
            } 
            
            Is1bytelength = false;
            
            CR60_IsDecimalChecked = checkBoxC60R_dec.IsChecked.Value;
            
            if ( CR60_IsDecimalChecked == true )
            {
                FillUpC60R_textboxes(0);
                textBoxC60R_dec.Focus();
            }
            else
            {
                uint dum1 = 0x00;
                uint dum2 = 0x00;

                FillUpC60R_HexBox(out dum1, out dum2 );
                textBoxC60R_hex0.Focus();
            }
            
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "radioButtonCR60R_8byte_Click", "" });
        }

        /// <summary>
        /// Starts a CRC initialization of the data carrier using the start address and length typed
        /// into the shared CRC view. Both are parsed as unsigned decimal. A failure shows the
        /// localized message and starts nothing. Nothing happens when App.CommunicatorObj is null.
        /// </summary>
        private void buttonStartCRC_Init_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "buttonStartCRC_Init_Click", "" });

            if (App.CommunicatorObj == null) // we must be in Editmode
            { 
                return;
            }

            // Text that cannot be parsed throws, and the catch blocks show the error message.
            string startaddr_string = App.UCViewModel_CRCDataManip.CurrentStartAddress_Text;
            string bytelength_string = App.UCViewModel_CRCDataManip.CurrentBytelength_Text;
            uint startaddr = 0x00;
            uint bytelength = 0x00;

            // Start addr
            try
            {
                // NumberStyles.Integer accepts surrounding whitespace and a sign, but a negative
                // value still fails because the target type is UInt32.
                startaddr = UInt32.Parse(startaddr_string, NumberStyles.Integer, CultureInfo.InvariantCulture);
            }
            catch (Exception e3)
            {
                string str = MESS_UCData_ERR_StartAddr;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCDataManipView", "buttonStartCRC_Init_Click", "", str + e3.Message });
                MessageBox.Show(str, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // bytelength 
            try
            {
                bytelength = UInt32.Parse(bytelength_string, NumberStyles.Integer, CultureInfo.InvariantCulture);
            }
            catch (Exception e3)
            {
                string str = MESS_UCData_ERR_ByteLength;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCDataManipView", "buttonStartCRC_Init_Click", "", str + e3.Message });
                MessageBox.Show(str, App.MessBoxCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // The block size is determined at the moment the scheduler call is made, not when the
            // view was built.
            BlockSize blksize = Utility.DetermineCurrent_BlockSize();
            App.SchedulerObj.InitDataCarrierStart(startaddr, bytelength, App.ViewModel_MainWindow.CurrentHead, blksize);

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "buttonStartCRC_Init_Click", "" });

        }

        /// <summary>
        /// Writes the C60R stream to the current head. The stream, its length of 3 or 24 and start
        /// address 0 are copied into App.UCViewModel_RWDataManip before the scheduler's WriteStart
        /// is called with the same address and length.
        /// </summary>
        private void buttonC60R_Start_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "buttonC60R_Start_Click", "" });

            if (App.CommunicatorObj == null) // we must be in Editmode
            { 
                return;
            }

            uint startaddr_out = 0x00;
            uint bytelength_out = 0x00;

            // retval is null in Edit mode or on bad hex input, and then nothing is written.
            byte[] retval = FillUpC60R_HexBox(out startaddr_out, out bytelength_out);
            if (retval == null)
                return;

            App.UCViewModel_RWDataManip.CurrentBytelength = (int)bytelength_out;  
            App.UCViewModel_RWDataManip.CurrentStartAddress = (int)startaddr_out;
            App.UCViewModel_RWDataManip.SetDynamicBytes(retval);

            hexBox1.Refresh(); 


            BlockSize blksize = Utility.DetermineCurrent_BlockSize();
            App.SchedulerObj.WriteStart(startaddr_out, bytelength_out, App.ViewModel_MainWindow.CurrentHead, blksize);


            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "buttonC60R_Start_Click", "" });
        }

        /// <summary>
        /// Shows a tab and, if it belongs to tabControlUCInit, moves it to the front and selects
        /// it. For example, tabs [A, B, C] become [C, A, B] when C is enabled. A tab that is not in
        /// the control is only made visible and focused.
        /// </summary>
        public void EnableTabItem(TabItem obj)
        {
            obj.Visibility = Visibility.Visible;

            int index_to_remove = -1;

            for (int i = 0; i < tabControlUCInit.Items.Count; i++)
            {
                if (tabControlUCInit.Items[i] == obj) index_to_remove = i;
            }

            if (index_to_remove > -1)
            {
                tabControlUCInit.Items.RemoveAt(index_to_remove);
                tabControlUCInit.Items.Insert(0,obj);
                obj.IsSelected = true;
            }
            obj.Focus();
        }

        /// <summary>
        /// Backing flag for IsEnbl_CRCCheck. It is changed only by the Enable/Disable methods of
        /// this group.
        /// </summary>
        private bool _isEnbl_CRCCheck = false;
        public bool IsEnbl_CRCCheck
        {
            get { return _isEnbl_CRCCheck; }
            private set { _isEnbl_CRCCheck = value; }
        }

        /// <summary>
        /// Shows the CRC check controls and tab, and moves the tab to the front. Unlike the other
        /// Enable methods it has no early return, so it runs again each time it is called. Controls
        /// named textBoxCRC_checkLength or labelCRC_Check are shown only when the system type is
        /// BIS_U.
        /// </summary>
        public void Enable_CRCCheck_controls()
        {
            foreach (Control ctrl in CRCCheck_UIList)
            {
                if (ctrl.Name != "textBoxCRC_checkLength" && ctrl.Name != "labelCRC_Check") 
                {
                    ctrl.Visibility = Visibility.Visible;
                }
                else 
                {
                    if (App.ViewModel_MainWindow.SystemType == Elnovex.BIS.Enumerations.BISSystem.BIS_U) 
                    {
                        ctrl.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ctrl.Visibility = Visibility.Hidden;
                    }
                }
            }

            EnableTabItem(tabItemCRC_Check);
            IsEnbl_CRCCheck = true;
        }
        
        /// <summary>
        /// Hides the CRC check tab and its controls. The tab item stays in the tab control and
        /// keeps its position. Calling it while the group is not enabled does nothing.
        /// </summary>
        public void Disable_CRCCheck_controls()
        {
            if( IsEnbl_CRCCheck == false)
                return;
                
            tabItemCRC_Check.Visibility = Visibility.Hidden;
            IsEnbl_CRCCheck = false;

            foreach (Control i in CRCCheck_UIList)
            {
                i.Visibility = Visibility.Hidden;

            }
        }

        private bool _isEnbl_C60 = false;
        public bool IsEnbl_C60 
        {
            get { return _isEnbl_C60;}
            private set { _isEnbl_C60 = value;}
        }

        /// <summary>
        /// Shows the C60R group once; repeated calls return early. The decimal group is shown only
        /// if decimal input is checked. hexBox1 is a Windows Forms control, so it is shown through
        /// Visible rather than WPF Visibility.
        /// </summary>
        public void Enable_C60R_controls()
        {
            if (IsEnbl_C60 == true)
                return;

            foreach (Control i in C60R_UIList)
            {
                i.Visibility = Visibility.Visible;
            }

            // Visibility of inputs 1 to 7 is not adjusted here, even though C60R_UIList made them
            // visible above. The 1-byte/8-byte handlers, run when the tab loads, set it again.
            if (checkBoxC60R_dec.IsChecked == true)
            {
                foreach (Control ctrl in C60R_DEC_UIList)
                    ctrl.Visibility = Visibility.Visible;
            }
            stackPanelMainHeader.Visibility = Visibility.Visible;
            hexBox1.Visible = true;

             
            EnableTabItem(tabItemC60R);
            IsEnbl_C60 = true;
        }
        
        /// <summary>
        /// Hides every C60R control, including the decimal group regardless of its checkbox, and
        /// clears the enabled flag so the next Enable call runs in full.
        /// </summary>
        public void Disable_C60R_controls()
        {
            if (IsEnbl_C60 == false)
                return;

            tabItemC60R.Visibility = Visibility.Hidden;
            IsEnbl_C60 = false;

            foreach (Control i in C60R_UIList)
            {
                i.Visibility = Visibility.Hidden;
            }
            
            foreach (Control ctrl in C60R_DEC_UIList)
                ctrl.Visibility = Visibility.Hidden;

            stackPanelMainHeader.Visibility = Visibility.Hidden;
            hexBox1.Visible = false;
        }
        

        private bool _isEnbl_ReadOnlyL = false;
        public bool IsEnbl_ReadOnlyL 
        {
            get { return _isEnbl_ReadOnlyL;}
            private set { _isEnbl_ReadOnlyL = value;}
        }

        /// <summary>
        /// Shows the read-only group once. The decimal group appears only in decimal mode, and the
        /// CRC displays only while CRC use is on (checkbox unchecked).
        /// </summary>
        public void Enable_ReadOnlyL_controls()
        {
            if (IsEnbl_ReadOnlyL == true)
                return;

            foreach (Control i in ReadOnly_UIList)
            {
                i.Visibility = Visibility.Visible;
            }
            if (checkBoxReadOnly_dec.IsChecked == true)
            {
                foreach (Control ctrl in ReadOnly_DEC_UIList)
                    ctrl.Visibility = Visibility.Visible;
            }

            if (checkboxReadOnly_usecrc.IsChecked == false)
            {
                foreach (Control ctrl in ReadOnly_CRC_UIList)
                    ctrl.Visibility = Visibility.Visible;
            }
            stackPanel2.Visibility = Visibility.Visible;
            hexBox2.Visible = true;

            EnableTabItem(tabItemMakeReadOnly);
            IsEnbl_ReadOnlyL = true;
        }
        
        /// <summary>
        /// Hides the read-only tab and all three of its control groups, whatever mode was selected,
        /// and clears the enabled flag.
        /// </summary>
        public void Disable_ReadOnlyL_controls()
        {
            if (IsEnbl_ReadOnlyL == false)
                return;

            tabItemMakeReadOnly.Visibility = Visibility.Hidden;
            IsEnbl_ReadOnlyL = false;

            foreach (Control i in ReadOnly_UIList)
            {
                i.Visibility = Visibility.Hidden;
            }
            
            foreach (Control ctrl in ReadOnly_DEC_UIList)
                ctrl.Visibility = Visibility.Hidden;
            foreach (Control ctrl in ReadOnly_CRC_UIList)
                ctrl.Visibility = Visibility.Hidden;

            stackPanel2.Visibility = Visibility.Hidden;
            hexBox2.Visible = false;
        }

        private bool _isEnbl_LockC = false;
        public bool IsEnbl_LockC 
        {
            get { return _isEnbl_LockC;}
            private set { _isEnbl_LockC = value;}
        }

        /// <summary>
        /// LockC has no control lists of its own; enabling only shows the tab, moves it to the
        /// front and sets the flag.
        /// </summary>
        public void Enable_LockC_controls()
        {
            if (IsEnbl_LockC == true)
                return;

            EnableTabItem(tabItem_LockC);
            IsEnbl_LockC = true;
        }

        public void Disable_LockC_controls()
        {
            if (IsEnbl_LockC == false)
                return;

            tabItem_LockC.Visibility = Visibility.Hidden;
            IsEnbl_LockC = false;
        }

        public void Focus_TabItemCRC()
        {
            tabItemCRC_Check.Focus();
        }
        private void buttonReadOnly_Read_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "buttonReadOnly_Read_Click", "" });

            // Reads the label configuration from the current head. Unlike Init, this handler does
            // not check App.CommunicatorObj first.
            App.SchedulerObj.ReadStart_LConfig(App.ViewModel_MainWindow.CurrentHead);

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "buttonReadOnly_Read_Click", "" });

        }
        private void buttonReadOnly_Write_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "buttonReadOnly_Read_Click", "" });

            App.SchedulerObj.WriteStart_LConfig(App.ViewModel_MainWindow.CurrentHead);

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "buttonReadOnly_Read_Click", "" });
        }

        /// <summary>
        /// Starts making the current head's data carrier read-only, unless App.CommunicatorObj is
        /// null.
        /// </summary>
        private void buttonReadOnly_Init_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "buttonReadOnly_Init_Click", "" });

            if (App.CommunicatorObj == null) // we must be in Editmode
                return;

            App.SchedulerObj.MakeReadonly_LConfigStart(App.ViewModel_MainWindow.CurrentHead);

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "buttonReadOnly_Init_Click", "" });


        }
        
        
        
        
        /// <summary>
        /// Shared KeyUp for the C60R hex inputs: first the text is validated and corrected in
        /// place, then the whole stream is rebuilt so hexBox1 follows every keystroke.
        /// </summary>
        private void textBoxC60R_hex_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                this.textBox_hex_KeyUp(sender, e);

                uint hex_byte = 0x00;
                uint hex_length = 0x00;


                FillUpC60R_HexBox(out hex_byte, out hex_length);
            }
            catch (Exception expt)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCInitView", "textBoxC60R_hex_KeyUp", "", expt.Message });
            }
        }



        

        
        private void UserControl_Loaded(object sender, RoutedEventArgs e)               
        {
        }

        /// <summary>
        /// Increments the decimal C60R value by one. The validation inside FillUpC60R_textboxes
        /// keeps the result within the limit for the current mode.
        /// </summary>
        private void buttonC60R_Incr_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "buttonC60R_Incr_Click", "" });
            FillUpC60R_textboxes(1);
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "buttonC60R_Incr_Click", "" });
        }

        private void buttonC60R_Decr_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "buttonC60R_Decr_Click", "" });
            FillUpC60R_textboxes(-1);
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "buttonC60R_Decr_Click", "" });
        }

        /// <summary>
        /// Every key release in the decimal box revalidates it and regenerates the hex inputs and
        /// hex box.
        /// </summary>
        private void textBoxC60R_dec_KeyUp(object sender, KeyEventArgs e)
        {
            FillUpC60R_textboxes(0);
        }

        private void textBoxReadOnly_dec_KeyUp(object sender, KeyEventArgs e)
        {
            FillUpReadOnly_textboxes_from_decimal(0);
        }

        private void buttonBoxReadOnly_incr_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "buttonBoxReadOnly_incr_Click", "" });
            FillUpReadOnly_textboxes_from_decimal(1);
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "buttonBoxReadOnly_incr_Click", "" });
        }

        private void buttonBoxReadOnly_decr_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "buttonBoxReadOnly_decr_Click", "" });
            FillUpReadOnly_textboxes_from_decimal(-1);
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "buttonBoxReadOnly_decr_Click", "" });
        }

        /// <summary>
        /// Both format radio buttons only recompute from the decimal value; the format itself is
        /// read from radioButton_bin inside the conversion.
        /// </summary>
        private void radioButton_bin_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "radioButton_bin_Click", "" });

            FillUpReadOnly_textboxes_from_decimal(0);
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "radioButton_bin_Click", "" });
        }

        private void radioButton_bcd_Click(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "radioButton_bcd_Click", "" });
            FillUpReadOnly_textboxes_from_decimal(0);
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "radioButton_bcd_Click", "" });
        }
        
        /// <summary>
        /// Validates a two-character hex or BCD input in place and keeps the caret usable after the
        /// text is replaced. The format comes from the read-only tab's radioButton_bin, including
        /// for C60R inputs routed here. Empty text is validated as "0". Inputs whose Name contains
        /// "ReadOnly" also trigger a CRC recalculation.
        /// </summary>
        private void textBox_hex_KeyUp(object sender, KeyEventArgs e)
        {
            string s_valid = "";
            try
            {
                // The cast expects the sender to be a TextBox. Any other sender throws and is only
                // traced.
                TextBox tb = (TextBox)sender;
                s_valid = tb.Text;
                int cursorpos = tb.SelectionStart;

                if (s_valid == null || s_valid == "")
                    s_valid = "0";

                TextValidation tvalid = new TextValidation();
 
                if (radioButton_bin.IsChecked == true)
                {
                    tvalid.ValType = EValidationTypes.HEX;
                    tvalid.Max = 0xFF;
                    tvalid.MaxLength = 2;
                }
                else
                {
                    tvalid.ValType = EValidationTypes.BCD;
                    tvalid.Max = 153;
                    tvalid.MaxLength = 2;
                }

                ValidationResult valres = tvalid.Validate(s_valid, CultureInfo.InvariantCulture);
             
                // Text that fails validation is replaced with the validated form; valid text is
                // left as typed.
                if (!valres.IsValid)
                  tb.Text = tvalid.ValidatedString;

                // With MaxLength 2, a caret previously at position 2 or beyond is moved to the end
                // of the new text; otherwise it returns to where it was.
                if (cursorpos > (int)(tvalid.MaxLength - 1))
                    tb.SelectionStart = tb.Text.Length;
                else tb.SelectionStart = cursorpos;

                if ( tb.Name.Contains("ReadOnly") )
                  CalcReadOnly_CRC();
            }
            catch (Exception expt)
            {
                string strg = "Wrong string: " + s_valid;
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCInitView", "textBox_hex_KeyUp", "", strg + expt.Message });
            }

        }
        
       
        #region KeyButtonHelp

        /// <summary>
        /// Reapplies the stored read-only modes when the tab loads by setting both checkboxes and
        /// running their handlers, so visibility, enabled state and focus match the flags. It then
        /// recomputes the CRC from the current inputs.
        /// </summary>
        private void tabItemMakeReadOnly_Loaded(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "tabItemMakeReadOnly_Loaded", "" });  

            // Decimal is restored before CRC. The stored flags never have decimal on together with
            // "no CRC", because the handlers clear one when setting the other.
            checkBoxReadOnly_dec.IsChecked = ReadOnly_IsDecimalChecked;
            checkBoxReadOnly_dec_Click(null, null);

            checkboxReadOnly_usecrc.IsChecked = ReadOnly_DontUseCRC;
            checkboxReadOnly_usecrc_Click(null, null);

            CalcReadOnly_CRC();

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "tabItemMakeReadOnly_Loaded", "" });               
        }

        /// <summary>
        /// Restores the C60R decimal mode on tab load. The 1-byte/8-byte selection is restored only
        /// when the system is BIS_U, or BIS_V with the current head of type BIS_U; otherwise the
        /// radio buttons are left as they are.
        /// </summary>
        private void tabItemC60R_Loaded(object sender, RoutedEventArgs e)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCInitView", "tabItemC60R_Loaded", "" });  
            checkBoxC60R_dec.IsChecked = CR60_IsDecimalChecked;

            checkBoxC60R_dec_Click(null, null);

            int curHeadIndex = App.ViewModel_MainWindow.CurrentHeadIndex;
            if (App.ViewModel_MainWindow.SystemType == Elnovex.BIS.Enumerations.BISSystem.BIS_U
                || (App.ViewModel_MainWindow.SystemType == Elnovex.BIS.Enumerations.BISSystem.BIS_V &&  App.UCViewModel_Head_List[curHeadIndex].HeadSys == Elnovex.BIS.Enumerations.BISSystem.BIS_U))
            {
                if (Is1bytelength == true)
                {
                    radioButtonCR60R_1byte.IsChecked = true;
                    radioButtonCR60R_1byte_Click(this, null);
                }
                else
                {
                    radioButtonCR60R_8byte.IsChecked = true;
                    radioButtonCR60R_8byte_Click(this, null);
                }
            }

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCInitView", "tabItemC60R_Loaded", "" });               
        }

        /// <summary>
        /// Opens help on F1 through the view model's HelpCommand, only when the DataContext is a
        /// UCInitViewModel. When the sender is one of the four tab items, a page chosen by tab name
        /// is shown and the main window's DoSkipHelpEvent flag is set. Any other sender gets the
        /// general page without setting the flag.
        /// </summary>
        private void UserControl_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.F1)
                {
                    UCInitViewModel vmInit = this.DataContext as UCInitViewModel;
                    if (vmInit != null)
                    { 
                        string helpString = "html/ea6f56e9-5942-4494-abcd-a14f4ff88340.htm";
                        if (sender != null && sender is TabItem)
                        {
                            // Give a special key together with the html file
                            string name = ((TabItem)sender).Name;
                            switch (name)
                            {
                                case "tabItemCRC_Check":
                                    helpString = "html/5955d1ec-7d2c-4a54-a720-a335883e37ca.htm";
                                    break;
                                case "tabItemC60R":
                                    helpString = "html/40872c91-dbb0-4e73-8465-74a8de43daa9.htm";
                                    break;
                                case "tabItemMakeReadOnly":
                                    helpString = "html/82b47867-81e5-4607-91bd-2b33bd7dce7d.htm"; 
                                    break;
                                case "tabItem_LockC":
                                    helpString = "html/40872c91-dbb0-4e73-8465-74a8de43daba.htm";                                     
                                   break;
                                default:
                                    break;
                            }

                            vmInit.HelpCommand.Execute(helpString);
                            App.ViewModel_MainWindow.DoSkipHelpEvent = true;
                        }
                        else
                        {
                            // show regular help page
                            vmInit.HelpCommand.Execute(helpString);
                        }
                    }
                }
            }
            catch (Exception expt)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCInitView", "UserControl_KeyUp", "", "Exception: " + expt.Message });
            }
        }
        #endregion KeyButtonHelp
                      

        /// <summary>
        /// Each tab LostFocus handler records its tab, which the text box Loaded handlers compare
        /// against.
        /// </summary>
        private void tabItemC60R_LostFocus(object sender, RoutedEventArgs e)
        {
            LastLostFocusedTab = tabItemC60R;
        }

        private void tabItemCRC_Check_LostFocus(object sender, RoutedEventArgs e)
        {
            LastLostFocusedTab = tabItemCRC_Check;
        }

        private void tabItemMakeReadOnly_LostFocus(object sender, RoutedEventArgs e)
        {
            LastLostFocusedTab = tabItemMakeReadOnly;
        }


        /// <summary>
        /// When a read-only input is loaded, it takes focus if it is the first editable field for
        /// the current mode: the decimal box, input 0 without CRC, or input 2 with CRC. It does
        /// nothing when the read-only tab was the last to lose focus.
        /// </summary>
        private void textBoxReadOnly_text_Loaded(object sender, RoutedEventArgs e)
        {
            if (LastLostFocusedTab == tabItemMakeReadOnly) // already done
                return;

            if (sender == textBoxReadOnly_dec && ReadOnly_IsDecimalChecked == true)
                textBoxReadOnly_dec.Focus();
            if (sender == textBoxReadOnly_hex0 && ReadOnly_DontUseCRC == true && ReadOnly_IsDecimalChecked == false)
                textBoxReadOnly_hex0.Focus();
            if (sender == textBoxReadOnly_hex2 && ReadOnly_DontUseCRC == false && ReadOnly_IsDecimalChecked == false)
                textBoxReadOnly_hex2.Focus();
        }

        /// <summary>
        /// Same focus rule for the C60R inputs: the decimal box in decimal mode, otherwise input 0.
        /// It also skips when the read-only tab was the last to lose focus.
        /// </summary>
        private void textBoxC60R_text_Loaded(object sender, RoutedEventArgs e)
        {
            if (LastLostFocusedTab == tabItemMakeReadOnly) // already done
                return;

            if (sender == textBoxC60R_dec && CR60_IsDecimalChecked == true)
                textBoxC60R_dec.Focus();
            if (sender == textBoxC60R_hex0 && CR60_IsDecimalChecked == false)
                textBoxC60R_hex0.Focus();
        }

        /// <summary>
        /// Reloads the localized error messages used by buttonStartCRC_Init_Click. It must run at
        /// least once before those messages are shown, otherwise they are null.
        /// </summary>
        public void OnLanguageChanged(object sender, EventArgs e)
        {
            try
            {
                MESS_UCData_ERR_StartAddr = CommonResources.MessageStrings.MESS_UCData_ERR_StartAddr;
                MESS_UCData_ERR_ByteLength = CommonResources.MessageStrings.MESS_UCData_ERR_ByteLength;
            }
            catch (Exception e3)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, new string[] { "UCInitView", "OnLanguageChanged", "", e3.Message });
            }
        }
    }
}
