/*
 * Parses a reader's EPC result payload: one leading flag byte, then tag records read one after
 * another until the stream ends. The flag is passed to each EPCDataItem so that it knows which
 * optional fields each record holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Elnovex.Uhf.Driver.Serialization;
namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
  internal class EPCData : IByteArraySerializable
  {
    #region Propertires
    public DetailedResultFlagEnum DetailedResultsFlag
    { get; set; }

    public List<EPCDataItem> Items
    { get; set; }
    #endregion
    #region Methods
    #region ReadBytes
    public void ReadBytes(System.IO.Stream stream)
    {
      Int32 result = stream.ReadByte();
      // ReadByte returns -1 on an empty stream. In that case DetailedResultsFlag keeps its default
      // and Items stays null, not an empty list.
      if (result != -1)
      {
        DetailedResultsFlag = (DetailedResultFlagEnum)((byte)result);
        this.Items = new List<EPCDataItem>();
        // Each item must consume at least one byte, otherwise this loop would never reach the
        // stream end.
        while (stream.Position != stream.Length)
        {
          EPCDataItem item = new EPCDataItem();
          item.ReadBytes(stream,DetailedResultsFlag);
          this.Items.Add(item);
        }
      }
    }
    #endregion
    #region WriteBytes
    public void WriteBytes(System.IO.Stream stream)
    {
      string Message = "throw NotImplementedException()";
      Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "EPCData", "WriteBytes", System.Reflection.MethodBase.GetCurrentMethod().ToString(), Message);
      throw new NotImplementedException();
    }
    #endregion
    #endregion
  }
}
