/*
 * Measures transmit power. MeasureTxPwr sends command 520 with no payload. MeasureTxPwrResponse,
 * id 33288 (520 plus 0x8000), decodes its own reply: it skips two leading bytes, then reads a
 * four-byte IEEE float as dBm.
 */
using System;
using System.IO;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
	/// <summary>
	/// Response of the measure Tx pwr request
	/// </summary>
	internal class MeasureTxPwrResponse : ReaderModuleResponse, Serialization.IByteArraySerializable
	{
		public override int CommandId
		{
			get { return 33288; }
		}

		/// <summary>
		/// Tx power in dBm
		/// </summary>
        public float TxPowerInDBm { get; set; }

		#region IByteArraySerializable members
		public void ReadBytes(Stream stream)
		{
			byte[] bytes;
			// The first two bytes are skipped, so the float starts after them.
			bytes = Utility.ReadBytesFromStream(stream, 2);
			bytes = Utility.ReadBytesFromStream(stream, 4);
			// The bytes are taken as little-endian on any host. For example, 00 00 20 41 becomes
			// 0x41200000, which is 10.0 dBm.
			if (!BitConverter.IsLittleEndian) Array.Reverse(bytes);
			this.TxPowerInDBm = BitConverter.ToSingle(bytes, 0);
		}

		public void WriteBytes(Stream stream)
		{
            string msg = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "MeasureTxPwrResponse", "WriteBytes", System.Reflection.MethodBase.GetCurrentMethod().ToString(), msg);
            throw new NotImplementedException();
		}

		#endregion

	}

	/// <summary>
	/// Measure Tx Power
	/// </summary>
	internal class MeasureTxPwr : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "MeasureTxPwr"; }
		}

		public override int CommandId
		{
			get { return 520; }
		}
	}
}
