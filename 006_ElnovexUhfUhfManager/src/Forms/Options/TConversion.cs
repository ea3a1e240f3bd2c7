/*
 * Converts power between dBm and milliwatts, mW = 10^(dBm/10), so 20 dBm gives 100 mW;
 * ConvertToDBm maps 0 mW to 0 dBm.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Options {
    using System;
    using System.Resources;

    internal static class TConversion {
        public static double ConvertToMW(double dBm) {
            return Math.Pow(10.0, dBm / 10.0);
        }

        public static double ConvertToDBm(double powerInMW) {
            if(powerInMW == 0.0) {
                powerInMW = 1.0;
            }
            return 10.0 * Math.Log10(powerInMW);
        }
    }
}
