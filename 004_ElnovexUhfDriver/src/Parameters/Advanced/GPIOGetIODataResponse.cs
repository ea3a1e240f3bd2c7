using System.Xml.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  /// <summary>
  /// Class that represent a ReaderModuleResponse GPIOGetIODataResponse message. 
  /// </summary>
  internal class GPIOGetIODataResponse : ReaderModuleResponse
  {
        #region Subclasses
    /// <summary>
    /// Card section of the reply: a one-byte card number, optionally followed by five 2-byte I/O
    /// words, read in Order.
    /// </summary>
    internal class CardData
    {
        #region Subclasses
      internal class InputsData
      {
        #region Properties
        /// <summary>
        /// Each I/O word is two bytes wide, in the Order shown, and the reply must match this
        /// sequence.
        /// </summary>
        [IntSerialization(Order=1, SerializedBytesCount=2)]
        public int PhysicalInputs
        { get; set; }

        [IntSerialization(Order = 2, SerializedBytesCount = 2)]
        public int LogicalInputs
        { get; set; }

        [IntSerialization(Order = 3, SerializedBytesCount = 2)]
        public int DebouncedLogicalInputs
        { get; set; }

        [IntSerialization(Order = 4, SerializedBytesCount = 2)]
        public int LogicalOutputs
        { get; set; }

        [IntSerialization(Order = 5, SerializedBytesCount = 2)]
        public int PhysicalOutputs
        { get; set; }
        #endregion
      }
      #endregion
      [IntSerialization(Order = 1, SerializedBytesCount = 1)]
      public byte IOCardNumber
      { get; set; }

      /// <summary>
      /// May be absent, for example when the card has no data, which leaves Inputs null.
      /// </summary>
      [ClassSerialization(Order=2,IsOptional=true)]
      public InputsData Inputs
      { get; set; }
    }
    #endregion
    /// <summary>
    /// Gets the com id of the message.
    /// </summary>
    /// <value>The com id of the messages.</value>
    public override int CommandId { get { return (int)ReaderModuleMessage.GPIOGetIODataResponse; } }
    /// <summary>
    /// Gets or sets the result of the operation.
    /// </summary>
    /// <value>The result of the operation.</value>
    [EnumSerialization]
    [IntSerialization(Order=1, SerializedBytesCount = 1)]
    public ResultFlagEnum ResultFlag { get; set; }

    /// <summary>
    /// Optional: a reply that carries only the result flag leaves Card null.
    /// </summary>
    [ClassSerialization(Order=2,IsOptional=true)]
    public CardData Card { get; set; }
  }
}
