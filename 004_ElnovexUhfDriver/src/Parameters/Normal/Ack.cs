using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
	/// <summary>
	/// Acknowledgement (NAK/ACK)
	/// </summary>
	internal class Ack : IByteArraySerializable
	{
		/// <summary>
		/// read a buffer from the stream and determine if
		/// the command was successful, or this exception is thrown
		/// </summary>
		public void ReadBytes(Stream stream)
		{
			// The whole stream is read, so the stream must support Length.
			int len = (int)stream.Length;
            byte[] response = new byte[len];
			stream.Read(response, 0, len);
            // 0x06 is ASCII ACK. Any other first byte is treated as a NAK, and the second byte is
            // reported in hex as the error code. A one-byte reply would make that index throw.
            if (response[0] != 0x06)
			{
				throw new SerializationException("NAK: " + response[1].ToString("X2"));
			}
		}

		/// <inheritdoc/>
		public void WriteBytes(Stream stream)
		{
			string debugString = string.Format("throw NotImplementedException()");
			Tracer.TraceMessDateTime(TraceEventType.Warning, "Ack", "WriteBytes", System.Reflection.MethodBase.GetCurrentMethod().ToString(), debugString);

			throw new NotImplementedException();
		}
	}
}
