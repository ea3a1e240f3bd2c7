using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleRequest GPIOGetIOData message. 
  /// </summary>
  internal class GPIOGetIOData : ReaderModuleRequest
  {
        #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="GPIOGetIOData"/> class.
    /// </summary>
    public GPIOGetIOData() { }
    /// <summary>
    /// Initializes a new instance of the <see cref="GPIOGetIOData"/> class.
    /// </summary>
    /// <param name="cardNumber">The card number to get its IOs.</param>
    public GPIOGetIOData(byte cardNumber)
    {
      // One byte on the wire selects the I/O card whose input and output state is requested.
      this.CardNumber = cardNumber;
    }
    #endregion
    /// <summary>
    /// Gets the name of the message.
    /// </summary>
    /// <value>The name of the message.</value>
    public override string Name { get { return "GPIOGetIOData"; } }

    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GPIOGetIOData; } }
    /// <summary>
    /// Gets or sets the card number.
    /// </summary>
    /// <value>The card number.</value>
    [IntSerialization(SerializedBytesCount=1)]
    public byte CardNumber { get; set; }
  }
}
