/*
 * Maps reader responses to message types and converts between message objects and byte arrays.
 * Encode serializes any message with ByteArraySerializer. Decode reads a two-octet little-endian
 * command ID from the start of the data, looks up the matching type, then deserializes the whole
 * array as that type. The lookup table is either built by reflection over the executing assembly
 * or supplied by the caller, who keeps the same dictionary instance.
 */
namespace Elnovex.Uhf.Driver.Communication
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Reflection;
  using Elnovex.Uhf.Driver.Parameters.Advanced;
  using Elnovex.Uhf.Driver.Serialization;

  internal class ReaderModule : IEncoder
  {
    /// <summary>
    /// Keys are command IDs held as decimal, and Decode builds its key in the same numeric form, so
    /// both sides must agree on it.
    /// </summary>
    private Dictionary<decimal, Type> messageTypeLookup = null;

    public ReaderModule()
    {
      this.messageTypeLookup = this.CreateLookupTableFromAssembly();
    }

    public ReaderModule(Dictionary<decimal, Type> messageTypeLookup)
    {
      this.messageTypeLookup = messageTypeLookup;
    }

    #region Implementation of IEncoder

    public byte[] Encode(object message)
    {
      byte[] encodedByte;
      using (MemoryStream ms = new MemoryStream())
      {
        ByteArraySerializer serializer = new ByteArraySerializer();
        serializer.Serialize(ms, message);
        encodedByte = ms.ToArray();
      }

      // return
      return encodedByte;
    }

    public object Decode(byte[] data)
    {
      // Octet 0 is the low byte, so data[0]=0x34 and data[1]=0x12 give 0x1234. Data shorter than
      // two octets throws here, before the traced block.
      decimal responseId = ((decimal)data[1] * 256M) + ((decimal)data[0]);
      int resId = (int) responseId;
      Type responseType = null;
      string txt = "";
      try
      {
        // An ID that is not in the table makes the indexer throw, so the catch below traces every
        // known ID and its type before rethrowing.
        responseType = this.messageTypeLookup[responseId];
        txt = "responseId: 0x";
        txt += resId.ToString("X", CultureInfo.InvariantCulture).PadLeft(6, '0');
        txt += ", response: ";
        txt += responseType.ToString();
        Tracer.TraceMessDateTime(TraceEventType.Verbose, "ReaderModule", "Decode", MethodBase.GetCurrentMethod().ToString(), txt);
      }
      catch (Exception ex)
      {
        txt = "responseId: 0x";
        txt += resId.ToString("X", CultureInfo.InvariantCulture).PadLeft(6, '0');
        txt += ", available messageTypeLookup: ";
        for (int i = 0; i < this.messageTypeLookup.Count; i++)
        {
          txt += "[0x";
          resId = (int)this.messageTypeLookup.ElementAt(i).Key;
          txt += resId.ToString("X", CultureInfo.InvariantCulture).PadLeft(6, '0');
          txt += ", ";
          txt += this.messageTypeLookup.ElementAt(i).Value.ToString();
          txt += "]; ";
        }
        txt += ", catch exception: ";
        txt += ex.Message;
        Tracer.TraceMessDateTime(TraceEventType.Warning, "ReaderModule", "Decode", MethodBase.GetCurrentMethod().ToString(), txt);
        throw;
      }

      ByteArraySerializer deserializer = new ByteArraySerializer();
      // The stream starts at offset 0, so the two ID octets are handed to the deserializer as
      // well.
      using (MemoryStream ms = new MemoryStream(data))
      {
        try
        {
          // here the below method gets a data (response from device)
          return deserializer.Deserialize(ms, responseType);
        }
        catch (Exception ex)
        {
          txt = "catch exception: ";
          txt += ex.Message;
          Tracer.TraceMessDateTime(TraceEventType.Warning, "ReaderModule", "Decode", MethodBase.GetCurrentMethod().ToString(), txt);
          throw;
        }
      }
    }

    #endregion Implementation of IEncoder

    private Dictionary<decimal, Type> CreateLookupTableFromAssembly()
    {
      // Every non-abstract type implementing IReaderModuleMessage becomes one entry, and two types
      // with the same CommandId make ToDictionary throw.
      return Array.FindAll(Assembly.GetExecutingAssembly().GetTypes(), type => !type.IsAbstract && type.GetInterfaces().Contains(typeof(IReaderModuleMessage))).ToDictionary(this.GetCommandIdFromMessageType);
    }

    private decimal GetCommandIdFromMessageType(Type messageType)
    {
      // Each type is instantiated once only to read its CommandId, so it needs a constructor
      // Activator can call without arguments.
      return (decimal)((IReaderModuleMessage)Activator.CreateInstance(messageType)).CommandId;
    }
  }
}
