/*
 * Asks the reader for its temperature. GetTemp sends command 40 with no payload. GetTempResponse,
 * whose id 32808 is 40 plus 0x8000, decodes the reply by hand instead of through the serialization
 * attributes: it skips two leading bytes and reads the next two as a signed 16-bit value.
 */
using System;
using System.Linq;
using System.IO;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
	/// <summary>
	/// Get the temperature value from the reader.
	/// </summary>
	internal class GetTemp : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "GetTemp"; }
		}

		public override int CommandId
		{
			get { return 40; }
		}
	}

	internal class GetTempResponse : ReaderModuleResponse, Serialization.IByteArraySerializable
	{
		public override int CommandId
		{
			get { return 32808; }
		}

		/// <summary>
		/// Temperature value read from the reader hardware
		/// </summary>
        public short Temperature { get; set; }

		#region IByteArraySerializable Members

		public void ReadBytes(Stream stream)
		{
			byte[] bytes;
			// These two bytes are dropped, because the next read replaces the array.
			bytes = Utility.ReadBytesFromStream(stream, 2);
			bytes = Utility.ReadBytesFromStream(stream, 2);
			// The bytes are taken as little-endian on any host. For example, 0x19 0x00 gives 25
			// and 0xFF 0xFF gives -1.
			if (!BitConverter.IsLittleEndian) Array.Reverse(bytes);
			this.Temperature = BitConverter.ToInt16(bytes, 0);
		}

		public void WriteBytes(Stream stream)
		{
            string msg = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "GetTempResponse", "WriteBytes", System.Reflection.MethodBase.GetCurrentMethod().ToString(), msg);
            throw new NotImplementedException();
		}

		#endregion

	}
}
