/*
 * Holds the per-port antenna settings (power, cable loss, gain, polarization, beamwidth) and
 * converts them to and from a five-field text record. Each field is a signed number with three
 * integer and two fraction digits, and the fields are separated by ';'. Parse validates the whole
 * string against a composite pattern, splits it and maps the fourth field to Linear when it equals
 * zero and Circular otherwise; the two write-related values start at zero. Format builds each
 * field by adding the sign by hand and printing the magnitude through a number format whose sign
 * strings are empty.
 */
using System;
using System.Globalization;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    public class PortParameters
    {
        /// <summary>
        /// Pattern for one signed field, used for four of the five slots in compositeFormat; the
        /// third slot uses a fixed pattern for +000.00 and +003.00 instead.
        /// </summary>
        private const string paramFormat = @"\+|-\d{3}\.\d{2}";
        private static readonly Regex compositeFormat =
            new Regex(@"^" + paramFormat
                      + @";" + paramFormat
                      + @";" + @"\+00[0|3]\.00"
                      + @";" + paramFormat
                      + @";" + paramFormat + @"$");
        /// <summary>
        /// Empty positive and negative signs let Format print only the digits, so the sign it
        /// prepends is not doubled.
        /// </summary>
        private static readonly NumberFormatInfo customNumberFormatInfo;

        static PortParameters()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "PortParameters", "PortParameters", MethodBase.GetCurrentMethod().ToString());
            customNumberFormatInfo = new NumberFormatInfo
            {
                NegativeSign = "",
                PositiveSign = ""
            };
            Tracer.TraceMessDateTime(TraceEventType.Stop, "PortParameters", "PortParameters", MethodBase.GetCurrentMethod().ToString());
        }

        /// <summary>
        /// increments 0.01 dBm
        /// </summary>
        public double Def_AntPow
        {
            get; set;
        }

        public double AntennaGain
        {
            get;
            set;
        }

        public double CableLoss
        {
            get;
            set;
        }

        public PolarizationEnum Polarization
        {
            get;
            set;
        }

        public double Beamwidth
        {
            get;
            set;
        }

        public double AntPow_WriteAddOn
        {
            get;
            set;
        }

        public double Curr_AntPower
        {
            get;
            set;
        }

        internal static PortParameters Parse(string s)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "PortParameters", "Parse", MethodBase.GetCurrentMethod().ToString());
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "PortParameters", "Parse", MethodBase.GetCurrentMethod().ToString(), s);
            if (s == null)
            {
                var str = "throw ArgumentNullException(s: ";
                str += s;
                str += (")");
                Tracer.TraceMessDateTime(TraceEventType.Warning, "PortParameters", "Parse", MethodBase.GetCurrentMethod().ToString(), str);
                throw new ArgumentNullException("s");
            }
            else if (!compositeFormat.IsMatch(s))
            {
                var str = "throw FormatException(s: ";
                str += s;
                str += (")");
                Tracer.TraceMessDateTime(TraceEventType.Warning, "PortParameters", "Parse", MethodBase.GetCurrentMethod().ToString(), str);
                throw new FormatException();
            }

            var operands = s.Split(';');
            var portPower = double.Parse(operands[0], CultureInfo.InvariantCulture);
            var cableLoss = double.Parse(operands[1], CultureInfo.InvariantCulture);
            var antennaGain = double.Parse(operands[2], CultureInfo.InvariantCulture);
            // Polarization is read from the fourth field; only an exact 0 counts as Linear, so 3
            // or any other value becomes Circular.
            var polarization = double.Parse(operands[3], CultureInfo.InvariantCulture);
            var beamwidth = double.Parse(operands[4], CultureInfo.InvariantCulture);

            // Joins the raw field texts into one verbose trace line, labelled in the order Parse
            // read them.
            var tMessage = "";
            if (operands != null)
            {
                if (operands.Length > 0) tMessage = tMessage + "portPower: " + operands[0];
                if (operands.Length > 1) tMessage = tMessage + ", cableLoss: " + operands[1];
                if (operands.Length > 2) tMessage = tMessage + ", antennaGain: " + operands[2];
                if (operands.Length > 3) tMessage = tMessage + ", polarization: " + operands[3];
                if (operands.Length > 4) tMessage = tMessage + ", beamwidth: " + operands[4];
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "PortParameters", "Parse", MethodBase.GetCurrentMethod().ToString(), tMessage);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "PortParameters", "Parse", MethodBase.GetCurrentMethod().ToString());

            return new PortParameters
            {
                Def_AntPow = portPower,
                AntennaGain = antennaGain,
                CableLoss = cableLoss,
                Polarization = polarization == 0 ? PolarizationEnum.Linear : PolarizationEnum.Circular,
                Beamwidth = beamwidth,
                AntPow_WriteAddOn = 0,
                Curr_AntPower = 0
            };
        }

        private static string Format(double param)
        {
            var sb = new StringBuilder();
            // Math.Sign gives 0 for zero, so 0 is written as "+000.00"; -3.5 becomes "-" plus
            // "003.50", i.e. "-003.50".
            sb.Append(Math.Sign(param) >= 0 ? "+" : "-");
            // Magnitudes of 1000 or more print four integer digits, e.g. 1234.5 gives "+1234.50".
            sb.AppendFormat(customNumberFormatInfo, "{0:000.00}", param);
            return sb.ToString();
        }

        internal static string Format(double portPower, double cableLoss, double antennaGain,
                                             PolarizationEnum polarization, double beamwidth)
        {
            // Polarization is encoded as the number 0 for Linear and 3 for any other value, then
            // formatted like the other fields as +000.00 or +003.00.
            var dbl_Polarization = polarization == PolarizationEnum.Linear ? 0 : 3;
            // Fields are joined in the order power, cable loss, gain, polarization, beamwidth, the
            // same order in which Parse assigns them.
            return string.Join(";", Format(portPower), Format(cableLoss), Format(antennaGain), Format(dbl_Polarization), Format(beamwidth));
        }
    }
}
