using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Abstract class that represent a ReaderModuleResponse. 
  /// </summary>
  internal abstract class ReaderModuleResponse : IReaderModuleMessage
  {
    #region Properties
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    [IntSerialization(Order=-1,SerializedBytesCount=2)]
    public abstract int CommandId { get; }
    #endregion
  }
}
