namespace Elnovex.Uhf.UhfManager.Utility
{
    using System;
    using System.Diagnostics;
    using Elnovex.Uhf.Driver.Parameters.Normal;

    using SyriLin;

    /// <summary>
    /// Infrastructure Conversion class 
    /// </summary>
    public static class Converters
    {
        /// <summary>
        /// Convert EpcType Enum to Epc Bit Number
        /// </summary>
        /// <param name="epcType">EpcTypeEnum</param>
        /// <returns>EPC Bit Number</returns>
        public static  int ConvertToBitNumber(EpcTypeEnum epcType)
        {
            switch (epcType)
            {
                // The bit lengths must stay in step with ConvertToEpcType, which maps the same two
                // values back.
                case EpcTypeEnum.Epc96: return 96; 
                case EpcTypeEnum.Epc496: return 496;
            }

            Program.TraceMessDateTime(TraceEventType.Warning, "Converters", "ConvertToBitNumber", "", "throw - ArgumentOutOfRangeException()");
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Convert EPC Bit Number to EpcType Enum
        /// </summary>
        /// <param name="bitNumber">EPC Bit Number</param>
        /// <returns>EpcTypeEnum</returns>
        public static EpcTypeEnum ConvertToEpcType(int bitNumber)
        {
            switch(bitNumber)
            {
                case 496: return EpcTypeEnum.Epc496; 
                case 96: return EpcTypeEnum.Epc96;
            }

            Program.TraceMessDateTime(TraceEventType.Warning, "Converters", "ConvertToEpcType", "", "throw - ArgumentOutOfRangeException()");
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Function to convert a Hex-String to a Byte array.
        /// e.g.: HexString = "1A-3B-2C-4D", SplitChar = "-" -> array[4] = {0x1A, 0x3B, 0x2C, 0x4D};
        /// </summary>
        /// <param name="HexString">The Hex-String.</param>
        /// <param name="SplitChar">the split character (e.g. "-").</param>
        /// <returns>resulting Byte-Array</returns>
        public static byte[] HexStringToArray(this string HexString, object SplitChar)
        {
            byte[] bArray = null;

            // Null or empty input returns null.
            if (string.IsNullOrEmpty(HexString))
                return bArray;

            try
            {
                // SplitChar goes through Convert.ToChar, so a one-character string also works.
                if (SplitChar != null)
                {
                    string[] segments = HexString.Split(Convert.ToChar(SplitChar));
                    bArray = new byte[segments.Length];

                    for (int k = 0; k < segments.Length; k++)
                        bArray[k] = Convert.ToByte(segments[k], 16);
                }
                else
                {
                    // Without a separator the string is read in pairs, e.g. "1A3B" gives {0x1A,
                    // 0x3B}. A trailing odd character is ignored.
                    bArray = new byte[HexString.Length / 2];

                    for (int k = 0; k < HexString.Length / 2; k++)
                        bArray[k] = Convert.ToByte(HexString.Substring(k * 2, 2), 16);
                }
            }
            catch (Exception Ex)
            {
                // After a parse error null is returned, as for empty input.
                Program.TraceMessDateTime(TraceEventType.Warning, "Converters", "HexStringToArray", "", Ex.Message);
                bArray = null;
            }

            return bArray;
        }

        /// <summary>
        /// Calculates the formula to power
        /// </summary>
        /// <param name="val">current Power value (byte format)</param>
        /// <returns>
        /// power value.
        /// </returns>
        public static double CalcPower(byte val)
        {            
            // Each unit is a quarter step, e.g. 40 gives 10.0.
            return val * 0.25;
        }

        /// <summary>
        /// Calculates the formula to power
        /// </summary>
        /// <param name="val">current Power value (int format)</param>
        /// <returns>
        /// power value.
        /// </returns>
        public static double CalcPower(int val)
        {
            return val * 0.25;
        }

        /// <summary>
        /// Calculates the formula to power
        /// </summary>
        /// <param name="val">current Power value (short format)</param>
        /// <returns>
        /// power value.
        /// </returns>
        public static double CalcPower(short val)
        {
            return val * 0.25;
        }

        /// <summary>
        /// Gets the UHF antenna information from the ANTDESC list, in order
        /// to fill the connect to type list-box's field.
        /// </summary>
        /// <param name="ant_name">The ant_name.</param>
        /// <param name="temp_type">The antenna type template.</param>
        /// <param name="temp_country_key">The antenna country template</param>
        /// <returns></returns>
        public static Boolean GetAntennaTypeAndCountry(ref string ant_name, ref string temp_type, ref string temp_country_key)
        {
            bool result = false;

            //index of the SEPARATOR char of the antenna Type:CountryKey
            int i = ant_name.LastIndexOf(":");

            if (i > -1)
            {
                // Example: "Ant12:DE" gives type "12", country key "DE" and name "Ant12". Fewer
                // than two characters before or after the last colon throw
                // ArgumentOutOfRangeException.
                temp_type = ant_name.Substring(i - 2, 2);
                temp_country_key = ant_name.Substring(i + 1, 2);
                ant_name = ant_name.Substring(0, i);
                result = true;
            }

            return result;
        }
    }
}
