/*
 * Checks and corrects text typed as a decimal, BCD digit string or hexadecimal number, as a WPF
 * ValidationRule. Validate rewrites offending characters, trims the length, parses the value,
 * clamps it to Min and Max and applies the Addnum offset, leaving the corrected number and text in
 * the public ValidatedNumber and ValidatedString fields. ValidateArray splits space-separated
 * input into tokens, runs Validate on each and joins the corrected strings. Every correction is
 * logged through TraceMaster, and any correction makes Validate report the input as invalid even
 * though the corrected result is still stored.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Elnovex.BISCockpit.Helpers
{
    public enum EValidationTypes
    {
        DEC, BCD, HEX
    }

    public class TextValidation : ValidationRule
    {
        /// <summary>
        /// The default range, 0 to 999999999 with at most nine digits, always fits in a uint.
        /// </summary>
        private const uint MAXDECVAL = 999999999;
        private const int MAXDECLENGTH = 9;
        private const uint MINDECVAL = 0;
        private EValidationTypes _valType;
        private uint _min;
        private uint _max;
        private uint _maxlength;
        /// <summary>
        /// Signed step applied to the parsed value after clamping; see Validate for when it takes
        /// effect.
        /// </summary>
        private int _addnum;

        private void Init()
        {
            _addnum = 0;
            _valType = EValidationTypes.DEC;
            _min = MINDECVAL;
            _max = MAXDECVAL;
            _maxlength = MAXDECLENGTH;
        }

        /// <summary>
        /// Outputs of the most recent Validate call; ValidateArray reads them after each token, so
        /// they are state shared by both methods and overwritten on every call.
        /// </summary>
        public uint ValidatedNumber = 0;
        public String ValidatedString = "0";

        public TextValidation()
        {
            Init();
        }

        public EValidationTypes ValType
        {
            get
            {
                return _valType;
            }
            set
            {
                _valType = value;
            }
        }

        public uint Min
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
            }
        }

        public uint Max
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
            }
        }

        public uint MaxLength
        {
            get
            {
                return _maxlength;
            }
            set
            {
                _maxlength = value;
            }
        }

        public int Addnum
        {
            get
            {
                return _addnum;
            }
            set
            {
                _addnum = value;
            }
        }

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            uint addr = 0;

            // Value must be a string or null, since any other type makes the cast throw
            // InvalidCastException; empty input resets the outputs to 0 and "0" and fails.
            if ((value == null) || (((string)value).Length == 0))
            {
                ValidatedNumber = 0;
                ValidatedString = "0";
                string strhelp = "Empty string!";
                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "TextValidation", "Validate", "", strhelp);
                return new ValidationResult(false, strhelp);
            }

            var text = (string)value;
            bool textChanged = false;


            #region Check for decimal values
            if (ValType == EValidationTypes.DEC || ValType == EValidationTypes.BCD)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    string strhelp = "";
                    bool helpok = false;
                    bool helpspace = false;
                    // A space is removed and i is decremented so the character that slides into
                    // position i is checked next; e.g. "1 2" becomes "12".
                    if (text[i] == ' ')
                    {
                        strhelp += "to: remove";
                        helpok = true;
                        helpspace = true;
                        text = text.Remove(i, 1);
                        i--;
                    }
                    else if (text[i] > '9')
                    {
                        strhelp += "to: 9";
                        helpok = true;
                        // Replace swaps every occurrence of the offending character, not just
                        // position i, to '9' above the digits or '0' below them; e.g. "1a2a"
                        // becomes "1929".
                        text = text.Replace(text[i], '9');
                    }
                    else if (text[i] < '0')
                    {
                        strhelp += "to: 0";
                        helpok = true;
                        text = text.Replace(text[i], '0');
                    }
                    if (helpok)
                    {
                        string msgStr = "Not decimal string: ";
                        msgStr += text;
                        msgStr += ", replaced: ";

                        // After a removal text[i] is already the next character, so it is left out
                        // of the message; the length check covers a removal at the end.
                        if ((helpspace == false) && (text.Length > i))
                            msgStr += text[i].ToString();

                        msgStr += strhelp;

                        TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "TextValidation", "Validate", "", msgStr);
                        textChanged = true;
                    }
                }
            }
            #endregion

            #region Check for hexadecimal values
            else
            {
                for (int i = 0; i < text.Length; i++)
                {
                    string strhelp = "";
                    bool helpok = false;
                    // The checks run one after another on the updated text: ':' to '@' become '9',
                    // 'G' to '`' and anything after 'f' become 'F', and anything below '0',
                    // including a space, becomes '0'; lowercase a to f are kept, so "1g z" becomes
                    // "1F0F".
                    if (text[i] > '9' && text[i] < 'A')
                    {
                        strhelp += "to: 9";
                        helpok = true;
                        text = text.Replace(text[i], '9');
                    }
                    if (text[i] > 'F' && text[i] < 'a')
                    {
                        strhelp += "to: F";
                        helpok = true;
                        text = text.Replace(text[i], 'F');
                    }
                    if (text[i] > 'f')
                    {
                        strhelp += "to: F";
                        helpok = true;
                        text = text.Replace(text[i], 'F');
                    }
                    if (text[i] < '0')
                    {
                        strhelp += "to: 0";
                        helpok = true;
                        text = text.Replace(text[i], '0');
                    }
                    if (helpok)
                    {
                        string msgStr = "Not hexadecimal string: ";
                        msgStr += text;
                        msgStr += ", replaced: ";
                        msgStr += text[i].ToString();
                        msgStr += strhelp;

                        TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "TextValidation", "Validate", "", msgStr);
                        textChanged = true;
                    }
                }
            }
            #endregion
            // BCD text only gets the digit cleanup; it is neither length-checked nor parsed, and
            // ValidatedNumber keeps its previous value.
            if (ValType != EValidationTypes.BCD)
            {
                #region Check for len
                if (text.Length > MaxLength)
                {
                    string strhelp = "Too long string, length: " + text.Length.ToString();
                    // Keeps the leading characters; with MaxLength 9, "1234567890" becomes
                    // "123456789".
                    text = text.Substring(0, (int)MaxLength);
                    textChanged = true;
                    TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "TextValidation", "Validate", "", strhelp);

                }
                #endregion

                #region decode the number
                try
                {
                    if (text.Length > 0)
                    {
                        // DEC parses base 10 and HEX base 16; only for HEX does a failed TryParse
                        // count as a correction, while a failed DEC parse leaves addr at 0.
                        if (ValType == EValidationTypes.DEC)
                            UInt32.TryParse(text, NumberStyles.Integer, cultureInfo, out addr);
                        else if (ValType == EValidationTypes.BCD)
                            UInt32.TryParse(text, NumberStyles.HexNumber, cultureInfo, out addr);
                        else if (ValType == EValidationTypes.HEX)
                            textChanged |= !UInt32.TryParse(text, NumberStyles.HexNumber, cultureInfo, out addr);
                    }
                }
                catch (Exception e)
                {
                    // Handle and indicate error. 
                    ValidatedNumber = 0;
                    ValidatedString = "0";
                    TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "TextValidation", "Validate", "", e.Message + " :" + text);
                    return new ValidationResult(false, "Illegal characters or " + e.Message);
                }
                #endregion
                // Max is checked before Min, so if Min exceeds Max the value ends at Min.
                if (addr > Max)
                {
                    TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "TextValidation", "Validate", "", "The value is too big :" + text);
                    addr = Max;
                    textChanged = true;
                }

                if (addr < Min)
                {
                    TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "TextValidation", "Validate", "", "The value is too small :" + text);
                    addr =Min;
                    textChanged = true;
                }
                #region Handle Addnum hack
                // The offset is added only below Max and subtracted only above Min, so a value at
                // the limit is left alone: with Min 0, Max 10 and Addnum 1, "9" gives 10 and "10"
                // stays 10, while with Addnum 5, "8" gives 13, outside the range.
                if ((addr < Max) && (Addnum > 0))
                {
                    addr = addr + Convert.ToUInt32(Addnum);
                }

                if ((addr > Min) && (Addnum < 0))
                {
                    addr = addr - Convert.ToUInt32(Math.Abs(Addnum));
                }
                #endregion
                ValidatedNumber = addr;
                if (ValType == EValidationTypes.DEC)
                {
                    ValidatedString = addr.ToString();
                }
                else
                {
                    // X2 gives uppercase hex of at least two digits: 10 becomes "0A", 300 becomes
                    // "12C".
                    ValidatedString = addr.ToString("X2");
                }
            }
            else
            {
                ValidatedString = text;
            }

            // Any correction fails validation with a range message, yet ValidatedNumber and
            // ValidatedString already hold the corrected value.
            if (textChanged)
                return new ValidationResult(false, "Please enter a number in the range: " + Min.ToString() + " - " + Max.ToString() + ".");
            else
                return new ValidationResult(true, null);
        }

        /// <summary>
        /// Leaves the joined result in ValidatedString; ValidatedNumber stays as the last token's
        /// Validate call set it.
        /// </summary>
        public ValidationResult ValidateArray(Object value, CultureInfo cultureInfo, int arraysize)
        {
            if ((value == null) || (((string)value).Length == 0))
            {
                ValidatedNumber = 0;
                ValidatedString = "0";
                string strhelp = "Empty string!";
                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "TextValidation", "ValidateArray", "", strhelp);
                return new ValidationResult(false, strhelp);
            }

            var text = (string)value;
            bool textChanged = false;
            string newstr = "";
            int counter = 0;
            int i;
            char splitsign = ' ';

            #region Count valid tokens
            // Splitting on single spaces yields empty tokens for repeated, leading or trailing
            // spaces; these are skipped and at most arraysize tokens are counted, so with
            // arraysize 2, "11  22 33" keeps "11" and "22", and an arraysize of zero or less
            // fails.
            string[] tokenholder = text.Split(splitsign);
            for (i = 0; i < tokenholder.Length; i++)
            {
                if ((tokenholder[i] != "") && (counter < arraysize))
                {
                    counter++;
                }
            }
            if (counter == 0)
            {
                string strhelp = "Empty string array!";
                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "TextValidation", "ValidateArray", "", strhelp);
                return new ValidationResult(false, strhelp);
            }
            #endregion

            #region Remove null tokens
            string[] tokens = new string[counter];
            int j = 0;
            // Copies the first counter non-empty tokens, keeping their order.
            for (i = 0; ((i < tokenholder.Length) && (j < counter)); i++)
            {
                if (tokenholder[i] != "")
                {
                    tokens[j] = tokenholder[i];
                    j++;
                }
            }
            #endregion

            try
            {
                #region Process input
                if (text.Length == 0)
                {
                    string strhelp = "Empty string!";
                    TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "TextValidation", "ValidateArray", "", strhelp);
                    return new ValidationResult(false, strhelp);
                }
                ValidatedString = "";
                for (i = 0; i < tokens.Length; i++)
                {
                    // An invalid token is only logged; its corrected string is still used and the
                    // method still returns true.
                    ValidationResult vr = Validate(tokens[i], cultureInfo);
                    if (!vr.IsValid)
                    {
                        string strhelp = "Invalid token: ";
                        strhelp += tokens[i] + ", at: " + i.ToString();
                        TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "TextValidation", "ValidateArray", "", strhelp);
                    }
                    if (i > 0) newstr += " ";
                    // A one-character result gets a leading 0, so DEC "5 12" becomes "05 12" and
                    // HEX "a 1G" becomes "0A 1F".
                    if (ValidatedString.Length == 1) newstr += "0";
                    newstr += ValidatedString;
                }
                ValidatedString = newstr;
                #endregion
            }
            catch (Exception ex)
            {
                string strhelp = ex.Message;
                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "TextValidation", "ValidateArray", "", strhelp);
                return new ValidationResult(false, strhelp);
            }


            return new ValidationResult(true, null);
        }
    }
}
