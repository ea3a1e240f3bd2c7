/*
 * Converts between a three-field text record and antenna type, cable type and range values. Parse
 * checks the text against a pattern, splits it on ';' and reads a hex antenna id, a decimal range
 * and a hex cable id in that order. Format writes the same order back as two hex digits, four
 * decimal digits and two hex digits. The two description strings are independent of the ids, and
 * Parse never sets them.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;


namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    public class AntennaTypeCableTypeAndRange
    {
        public int AntennaTypeId
        {
            get;
            set;
        }

        public string AntennaType_str
        {
            get { return (_antennaType_str); }
            set
            {
                _antennaType_str = value;
            }
        }

        public int CableTypeId
        {
            get;
            set;
        }

        public string CableType_str
        {
            get { return (_cableType_str); }
            set
            {
                _cableType_str = value;
            }
        }

        public int Range
        {
            get;
            set;
        }

        /// <summary>
        /// A parsed instance keeps these default texts whatever ids the string carries.
        /// </summary>
        private string _antennaType_str = ("BIS U-302-C0");
        private string _cableType_str = ("BIS U-500-EF-01");

        public static AntennaTypeCableTypeAndRange Parse(string stringtoparse)
        {
            // A null or non-matching string is traced as a warning before the exception is thrown.
            if (stringtoparse == null)
            {
                var str = "throw ArgumentNullException( ";
                str += stringtoparse;
                str += (")");
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "AntennaTypeCableTypeAndRange", "Parse", System.Reflection.MethodBase.GetCurrentMethod().ToString(), str);
                throw new ArgumentNullException("stringtoparse");
            }

            if (!format.IsMatch(stringtoparse))
            {
                var str = "throw FormatException(";
                str += stringtoparse;
                str += (")");
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "AntennaTypeCableTypeAndRange", "Parse", System.Reflection.MethodBase.GetCurrentMethod().ToString(), str);
                throw new FormatException();
            }

            // Example: "1A;0150;0F" gives AntennaTypeId 26, Range 150 and CableTypeId 15.
            var operands = stringtoparse.Split(';');
            var antennaType = int.Parse(operands[0], System.Globalization.NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
            var range = int.Parse(operands[1], CultureInfo.InvariantCulture);
            var cableType = int.Parse(operands[2], System.Globalization.NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
            return new AntennaTypeCableTypeAndRange
            {
                AntennaTypeId = antennaType,
                CableTypeId = cableType,
                Range = range
            };
        }

        internal static string Format(int antennaTypeId, int cableTypeId, int range)
        {
            // Arguments are written in the order antenna, range, cable with uppercase hex, so
            // Format(26, 15, 150) yields "1A;0150;0F", which Parse reads back to the same values.
            return string.Format(CultureInfo.InvariantCulture,
                                 "{0:X2};{1:D4};{2:X2}",
                                 antennaTypeId, range, cableTypeId);
        }

        private static readonly Regex format = new Regex(@"[\da-fA-F]{2};\d{4};[\da-fA-F]{2}");
    }
}
