using System.Xml.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// class that have the cable loss and antenna gain
  /// </summary>
  public class CableLossAndAntennaGain
  {
    /// <summary>
    /// Gets or sets the cable loss in decibels.
    /// </summary>
    /// <value>The cable loss in decibels.</value>
    public double CableLoss { get; set; }

    /// <summary>
    /// Gets or sets the antenna gain value.
    /// </summary>
    /// <value>The antenna gain value.</value>
    public double AntennaGain { get; set; }
  }
}
