/*
 * Measures received power. MeasureRxPwr sends command 521 with no payload. MeasureRxPwrResponse,
 * id 33289 (521 plus 0x8000), decodes its own reply: it skips two leading bytes, then reads a
 * four-byte IEEE float as dBm.
 */
using System;
using System.IO;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
	/// <summary>
	/// Response for Measure Rx Power command
	/// </summary>
	internal class MeasureRxPwrResponse : ReaderModuleResponse, Serialization.IByteArraySerializable
	{
		public override int CommandId
		{
			get { return 33289; }
		}

		/// <summary>
		/// Rx power in dBm
		/// </summary>
        public float RxPowerInDBm { get; set; }

		#region IByteArraySerializable Members

		public void ReadBytes(Stream stream)
		{
			byte[] bytes;
			// The first two bytes are skipped, so the float starts after them.
			bytes = Utility.ReadBytesFromStream(stream, 2);
			bytes = Utility.ReadBytesFromStream(stream, 4);
			// The bytes are taken as little-endian on any host. For example, 00 00 8C C2 becomes
			// 0xC28C0000, which is -70.0 dBm.
			if (!BitConverter.IsLittleEndian) Array.Reverse(bytes);
			this.RxPowerInDBm = BitConverter.ToSingle(bytes, 0);
		}

		public void WriteBytes(Stream stream)
		{
            string msg = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "MeasureRxPwrResponse", "WriteBytes", System.Reflection.MethodBase.GetCurrentMethod().ToString(), msg);
            throw new NotImplementedException();
		}

		#endregion

	}

	/// <summary>
	/// Measure Rx Power
	/// </summary>
	internal class MeasureRxPwr : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "MeasureRxPwr"; }
		}

		public override int CommandId
		{
			get { return 521; }
		}
	}
}
