using System.Diagnostics;
using Elnovex.Uhf.Driver.Parameters.Normal;
using SyriLin;

namespace Elnovex.Uhf.UhfManager
{
    public static class AntennaPortPowerPercentage
    {
        public static ENum_ComStandards ComStandard { get; set; }

        /// <summary>
        /// Calculates the antenna power from the given port power using the standard, gain, attenuation and polarization
        /// </summary>
        /// <param name="def_portpow">Port Power.</param>
        /// <param name="gain">The gain.</param>
        /// <param name="cableLoss">The attenuation.</param>
        /// <param name="polarization">The polarization.</param>
        /// <returns></returns>
        public static double CalculateAntennaPower(double def_portpow, double gain, double cableLoss, PolarizationEnum polarization)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "AntennaPortPowerPercentage", "CalculateAntennaPower", "");
            double k = GetK(polarization);
            // Example: port 30 + (gain 6 - K 2.15) - loss 1 = 32.85.
            double def_antpow = def_portpow + (gain - k) - cableLoss;

            string message = "";
            message += "antpow[" + def_antpow.ToString("0.##") + "] = portpow[";
            message += def_portpow.ToString("0.##") + "] + ( gain[";
            message += gain.ToString("0.##") + "] - kfactor[";
            message += k.ToString("0.##") + "] ) - loss[";
            message += cableLoss.ToString("0.##");
            message += "] //standard[" + ComStandard.ToString() + "]";

            Program.TraceMessDateTime(TraceEventType.Verbose, "AntennaPortPowerPercentage", "CalculateAntennaPower", "" , message);
            Program.TraceMessDateTime(TraceEventType.Stop, "AntennaPortPowerPercentage", "CalculateAntennaPower", "");
            return def_antpow;
        }

        /// <summary>
        /// Calculates the port power from the given antenna power using the standard, gain, attenuation and polarization
        /// </summary>
        /// <param name="def_antpow">Antenna Power.</param>
        /// <param name="gain">The gain.</param>
        /// <param name="cableLoss">The attenuation.</param>
        /// <param name="polarization">The polarization.</param>
        /// <returns></returns>
        public static double CalculatePortPower(double def_antpow, double gain, double cableLoss, PolarizationEnum polarization)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "AntennaPortPowerPercentage", "CalculatePortPower", "");
            double k = GetK(polarization);
            // This is the inverse of CalculateAntennaPower. Example: antenna 32.85 - (6 - 2.15) +
            // 1 = 30.
            double def_portpow = def_antpow - (gain - k) + cableLoss;
            string message = "";
            message += "portpow[" + def_portpow.ToString("0.##") + "] = antpow[";
            message += def_antpow.ToString("0.##") + "] - ( gain[";
            message += gain.ToString("0.##") + "] - kfactor[";
            message += k.ToString("0.##") + "] ) + loss[";
            message += cableLoss.ToString("0.##");
            message += "] //standard[" + ComStandard.ToString() + "]";

            Program.TraceMessDateTime(TraceEventType.Verbose, "AntennaPortPowerPercentage", "CalculatePortPower","", message);
            Program.TraceMessDateTime(TraceEventType.Stop, "AntennaPortPowerPercentage", "CalculatePortPower", "");
            return def_portpow;
        }

        /// <summary>
        /// Gets the K factor from the current standard and the given polarization.
        /// </summary>
        /// <param name="polarization">The polarization.</param>
        /// <returns></returns>
        private static double GetK(PolarizationEnum polarization)
        {
            // K is 0 for the Brazil standard and 2.15 for every other standard, so the result
            // depends on ComStandard being set first.
            if (ComStandard == ENum_ComStandards.Brazil)          return 0;
            else                                                  return 2.15;
        }
    }
}
