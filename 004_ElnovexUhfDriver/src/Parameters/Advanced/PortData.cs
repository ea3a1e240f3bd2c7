using System;
using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// This class represent a port and its exposure time.
  /// </summary>
  public class PortData
  {
    /// <summary>
    /// Gets or sets the port number.
    /// </summary>
    /// <value>The port number.</value>
    [IntSerialization(SerializedBytesCount=1,Order=1)]
    public Byte PortNumber 
    { get; set; }
    /// <summary>
    /// Gets or sets the time in milliseconds.
    /// </summary>
    /// <value>The time in milliseconds.</value>
    [IntSerialization(SerializedBytesCount=2,Order=2)]
    public Int32 TimeInMs
    { get; set; }

    /// <summary>
    /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="T:System.Object"/>.
    /// </returns>
    public override int GetHashCode()
    {
      // XOR of both fields, so equal objects hash equally. Example: port 1 with 100 ms gives 1 ^
      // 100 = 101.
      return this.PortNumber.GetHashCode() ^ this.TimeInMs.GetHashCode();
    }

    /// <summary>
    /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
    /// </summary>
    /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
    /// <returns>
    /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
    /// </returns>
    public override bool Equals(object obj)
    {
      // An exact type match is required, so a subclass instance never equals a base instance.
      if ((obj == null) || (this.GetType() != obj.GetType()))
      {
        return false;
      }
      PortData portData = obj as PortData;
      // Value equality over the two serialized fields only.
      return ((this.PortNumber == portData.PortNumber) && (this.TimeInMs == portData.TimeInMs));
    }
  }
}
