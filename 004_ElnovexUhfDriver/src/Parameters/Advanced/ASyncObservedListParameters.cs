using System;
using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// class that have the async observed list parameters
  /// </summary>
  public class ASyncObservedListParameters
  {
        #region Prpoerties
    /// <summary>
    /// Gets or sets the count up to tag goes from observed list to glimpesed list.
    /// </summary>
    /// <value>The glimpsed timeout count.</value>
    [IntSerialization(SerializedBytesCount=1, Order=1) ]
    public int GlimpsedTimeoutCount
    { get; set; }

    /// <summary>
    /// Gets or sets the threshold count up to tag goes to observed.
    /// </summary>
    /// <value>The observed threshold count.</value>
    [IntSerialization(SerializedBytesCount = 1, Order = 2)]
    public int ObservedThresholdCount
    { get; set; }

    /// <summary>
    /// Gets or sets the count up to tag goes out from observed
    /// </summary>
    /// <value>The observed timeout count.</value>
    [IntSerialization(SerializedBytesCount = 1, Order = 3)]
    public int ObservedTimeoutCount
    { get; set; }
    #endregion
        #region Methods
        #region Equals

    /// <summary>
    /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
    /// </summary>
    /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
    /// <returns>
    /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
    /// </returns>
    public override bool Equals(object obj)
    {
      // An exact type match is required, so derived instances never compare equal to this type.
      if ((obj == null) || (this.GetType() != obj.GetType()))
      {
        return false;
      }
      ASyncObservedListParameters asyncObservedTagParams = obj as ASyncObservedListParameters;
      // Equality covers all three one-byte counters that are serialized, in Order 1 to 3.
      return ((this.GlimpsedTimeoutCount == asyncObservedTagParams.GlimpsedTimeoutCount) &&
          (this.ObservedThresholdCount == asyncObservedTagParams.ObservedThresholdCount) &&
          (this.ObservedTimeoutCount == asyncObservedTagParams.ObservedTimeoutCount));
    }

        #endregion

        #region GetHashCode

    /// <summary>
    /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="T:System.Object"/>.
    /// </returns>
    public override int GetHashCode()
    {

      // XOR is order-insensitive, so permuted values collide. Example: (1,2,3) and (3,2,1) both
      // hash to 0. Equals still tells them apart, and equal objects always hash equally.
      return this.GlimpsedTimeoutCount.GetHashCode() ^
          this.ObservedThresholdCount.GetHashCode() ^
          this.ObservedTimeoutCount.GetHashCode();

    }
        #endregion
        #endregion
  }
}
