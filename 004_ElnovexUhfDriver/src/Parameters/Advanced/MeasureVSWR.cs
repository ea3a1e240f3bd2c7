/*
 * Measures the antenna VSWR. MeasureVSWR sends command 522 with no payload. MeasureVSWRResponse,
 * id 33290 (522 plus 0x8000), decodes its own reply: it skips two leading bytes, then reads a
 * four-byte IEEE float.
 */
using System;
using System.IO;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
	/// <summary>
	/// Measure VSWR
	/// </summary>
	internal class MeasureVSWR : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "MeasureVSWR"; }
		}

		public override int CommandId
		{
			get { return 522; }
		}
	}

	/// <summary>
	/// Response for the Measure VSWR request
	/// </summary>
	internal class MeasureVSWRResponse : ReaderModuleResponse, Serialization.IByteArraySerializable
	{
		public override int CommandId
		{
			get { return 33290; }
		}

		/// <summary>
		/// VSWR value
		/// </summary>
        public float Vswr { get; set; }

		#region IByteArraySerializable Members

		public void ReadBytes(Stream stream)
		{
			byte[] bytes;
			// The first two bytes are skipped, so the float starts after them.
			bytes = Utility.ReadBytesFromStream(stream, 2);
			bytes = Utility.ReadBytesFromStream(stream, 4);
			// The bytes are taken as little-endian on any host. For example, 00 00 C0 3F becomes
			// 0x3FC00000, which is a VSWR of 1.5.
			if (!BitConverter.IsLittleEndian) Array.Reverse(bytes);
			this.Vswr = BitConverter.ToSingle(bytes, 0);
		}

		public void WriteBytes(Stream stream)
		{
            string msg = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "MeasureVSWRResponse", "WriteBytes", System.Reflection.MethodBase.GetCurrentMethod().ToString(), msg);
            throw new NotImplementedException();
        }

		#endregion

	}
}
