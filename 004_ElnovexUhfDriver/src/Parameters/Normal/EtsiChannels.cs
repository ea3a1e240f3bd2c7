/*
 * Converts the availability of ETSI channels 4, 7, 10 and 13 between three forms: four boolean
 * properties, a text of four two-digit fields separated by semicolons, and a 4-bit mask. The two
 * Parse overloads build a new value from text or from a mask, and Format and FormatToByte convert
 * back the other way. Each conversion reads only the value it is given.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Globalization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    public struct EtsiChannels
    {
        /// <summary>
        /// Each field must be one of these five values, and the anchored pattern demands exactly
        /// four fields, so "04;07;10" and "4;07;10;13" do not match.
        /// </summary>
        private static string ch = @"(00|04|07|10|13)";
        private static readonly Regex format = new Regex("^" + ch + ";" + ch + ";" + ch + ";" + ch + "$");

        public bool IsChannel4Available { get; set; }
        public bool IsChannel7Available { get; set; }
        public bool IsChannel10Available { get; set; }
        public bool IsChannel13Available { get; set; }

        /// <summary>
        /// Parses thes string and create the equivalent <see cref="EtsiChannels"/> object.
        /// </summary>
        /// <param name="stringtoparse">The value that need to parse eg: "00;00;10;13", "04;00;10;00" .</param>
        public static EtsiChannels Parse(string stringtoparse)
        {
            if (stringtoparse == null)
            {
                string strMsg = "Empty ETSI string!";
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "EtsiChannels", "Parse", System.Reflection.MethodBase.GetCurrentMethod().ToString(), strMsg);
                MessageBox.Show(strMsg, "UHF DLL warning!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // A text that does not match is reported through the trace and a modal message box
            // that shows the rejected text.
            if (!EtsiChannels.format.IsMatch(stringtoparse))
            {
                string strMsg = "Not available ETSI string value: ";
                strMsg += stringtoparse;
                strMsg += "!";

                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "EtsiChannels", "Parse", System.Reflection.MethodBase.GetCurrentMethod().ToString(), strMsg);
                MessageBox.Show(strMsg, "UHF DLL warning!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            string[] channels = stringtoparse.Split(';');
            var rtn = new EtsiChannels();

            int channel;
            // Field positions do not matter, because each field sets the flag of the channel it
            // names: "10;00;04;00" sets channels 10 and 4, and "00" sets nothing.
            // NumberStyles.None accepts digits only, so "04" parses to 4.
            for (int i = 0; i < 4; i++)
            {
                channel = int.Parse(channels[i], NumberStyles.None, CultureInfo.InvariantCulture);
                if (channel == 4)
                {
                    rtn.IsChannel4Available = true;
                }
                else if (channel == 7)
                {
                    rtn.IsChannel7Available = true;
                }
                else if (channel == 10)
                {
                    rtn.IsChannel10Available = true;
                }
                else if (channel == 13)
                {
                    rtn.IsChannel13Available = true;
                }
            }
            return rtn;
        }

        /// <summary>
        /// Parses thes byte and create the equivalent <see cref="EtsiChannels"/> object.
        /// </summary>
        /// <param name="bytetoparse">The value that need to parse eg: 0x00(00;00;00;00), 0x01(04;00;00;00), 0x05(04;00;10;00) .</param>
        public static EtsiChannels Parse(int bytetoparse)
        {
            // A mask of zero stands for no channel; it is reported by trace and message box, and
            // the value returned has every flag false.
            if (bytetoparse == 0)
            {
                string strMsg = "Not available ETSI mask value: 0x";
                strMsg += bytetoparse.ToString("x2");
                strMsg += " !";

                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "EtsiChannels", "Parse", System.Reflection.MethodBase.GetCurrentMethod().ToString(), strMsg);
                MessageBox.Show(strMsg, "UHF DLL warning!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            var rtn = new EtsiChannels();

            // Bit 1 is channel 4, bit 2 is channel 7, bit 4 is channel 10 and bit 8 is channel 13.
            // Higher bits are ignored, so 0x15 gives channels 4 and 10, the same as 0x05.
            if ((bytetoparse & 1) > 0)
            {
                rtn.IsChannel4Available = true;
            }

            if ((bytetoparse & 2) > 0)
            {
                rtn.IsChannel7Available = true;
            }

            if ((bytetoparse & 4) > 0)
            {
                rtn.IsChannel10Available = true;
            }

            if ((bytetoparse & 8) > 0)
            {
                rtn.IsChannel13Available = true;
            }

            return rtn;
        }

        /// <summary>
        /// Always writes the channels in the order 4, 7, 10, 13, so parsing "10;00;04;00" and then
        /// formatting gives "04;00;10;00".
        /// </summary>
        public string Format()
        {
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0};{1};{2};{3}",
                this.Format(4, this.IsChannel4Available),
                this.Format(7, this.IsChannel7Available),
                this.Format(10, this.IsChannel10Available),
                this.Format(13, this.IsChannel13Available));
        }

        /// <summary>
        /// An unavailable channel is written as "00"; an available one is padded to two digits, so
        /// 4 becomes "04".
        /// </summary>
        private string Format(int channel, bool isAvailable)
        {
            if (!isAvailable)
            {
                return "00";
            }

            return channel.ToString("D2", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Format the <see cref="EtsiChannels"/> object into an 8bit int.
        /// </summary>
        public byte FormatToByte()
        {
            // Uses the same bit assignment as Parse(int), so the two round-trip. Channels 4 and 13
            // give 1 | 8 = 0x09, and the result never exceeds 0x0F.
            byte rtn = 0;
            //use bit operation to Shrink the data
            if (this.IsChannel4Available)
            {
                rtn |= 1;
            }
            if (this.IsChannel7Available)
            {
                rtn |= 2;
            }
            if (this.IsChannel10Available)
            {
                rtn |= 4;
            }
            if (this.IsChannel13Available)
            {
                rtn |= 8;
            }

            return rtn;
        }
    }
}
