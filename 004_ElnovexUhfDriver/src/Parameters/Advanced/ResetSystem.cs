namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
	/// <summary>
	/// Total hardware initialization applied.
	/// </summary>
	internal class ResetSystem : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "ResetSystem"; }
		}

		public override int CommandId
		{
			// The reply id is 68 + 32768 = 32836.
			get { return 68; }
		}

		/// <summary>
		/// This fixed pair of bytes, 90 (0x5A) then 165 (0xA5), is always sent in this order. It
		/// has no setter, so callers cannot change it.
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1, Order = 1)]
		public byte Constant1
		{
			get { return 90; }
		}

		[Serialization.IntSerialization(SerializedBytesCount = 1, Order = 2)]
		public byte Constant2
		{
			get { return 165; }
		}
	}

	/// <summary>
	/// Response for reset system request.
	/// </summary>
	internal class ResetSystemResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32836; }
		}

		/// <summary>
		/// Result of the command
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public ResultFlagEnum Result { get; set; }
	}
}
