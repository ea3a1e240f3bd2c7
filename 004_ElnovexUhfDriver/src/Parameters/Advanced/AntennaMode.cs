using System.Xml.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that maintain the antenna mode.
  /// </summary>
  public class AntennaMode
  {
    /// <summary>
    /// Gets or sets the sync antenna mode.
    /// </summary>
    /// <value>The sync antenna mode.</value>
    public AntennaModeEnum SyncMode { get; set; }
    /// <summary>
    /// Gets or sets the async antenna mode.
    /// </summary>
    /// <value>The aync antenna mode.</value>
    public AntennaModeEnum AsyncMode { get; set; }
  }
}
