/*
 * Provides an IP-address entry control whose text boxes select all their text on focus and, after
 * each key release, pass their text through a TextValidation rule (Addnum 0, Max 255, MaxLength
 * 3), writing the rule's ValidatedString back into the box. Exceptions during validation are
 * logged as warnings, not rethrown.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using Elnovex.BISCockpit.Helpers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Elnovex.BISCockpit.View.MainWindow
{
    // Interaction logic for UCParamIPaddressBox.xaml
    public partial class UCParamIPaddressBox : UserControl
    {
        public UCParamIPaddressBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Selecting everything on focus lets the next keystroke replace the whole field instead of
        /// appending to it.
        /// </summary>
        private void textBoxIPx_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            if (textbox != null)
                textbox.SelectAll();
        }


        private void textBoxIP_KeyUp(object sender, KeyEventArgs e)
        {
            ValidateIP_textbox(sender as TextBox);
        }

        private void ValidateIP_textbox(TextBox textbox)
        {
            try
            {
                string data = textbox.Text;
                // A null or empty field is validated as "0", so the rule never receives an empty
                // string.
                if (data == null || data == "")
                    data = "0";
                TextValidation rule = new TextValidation
                {
                    Addnum = 0,
                    Max = 255,
                    MaxLength = 3
                };
                var va = rule.Validate(data, CultureInfo.InvariantCulture);
                // The text written back comes from ValidatedString, not from the result returned
                // by Validate.
                data = rule.ValidatedString;
                textbox.Text = data;
            }
            catch (Exception)
            {
                // The exception is swallowed here; only a trace warning records it.
                string mess = "Wrong string: " + textbox.ToString();
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UCTCPView", "ValidateIP_textbox", "", mess);
            }
        }
    }
}
