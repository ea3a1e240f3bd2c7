using System.Linq;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
	/// <summary>
	/// Get the time from the reader.
	/// </summary>
	internal class GetTime : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "GetTime"; }
		}

		/// <summary>
		/// The reply comes back as 38 + 32768 = 32806.
		/// </summary>
		public override int CommandId
		{
			get { return 38; }
		}
	}


	/// <summary>
	/// The time read from the reader.
	/// </summary>
	internal class GetTimeResponse: ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32806; }
		}

		/// <summary>
		/// The timestamp is 4 bytes on the wire and held in a long, so values up to 4294967295 fit
		/// without going negative.
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 4)]
		public long Timestamp { get; set; }
	}
}
