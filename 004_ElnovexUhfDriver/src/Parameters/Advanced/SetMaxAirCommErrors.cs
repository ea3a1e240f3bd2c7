namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
	/// <summary>
	/// Stet maximum air comm errors.
	/// </summary>
	internal class SetMaxAirCommErrors : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "SetMaxAirCommErrors"; }
		}

		public SetMaxAirCommErrors()
		{
		}

		public SetMaxAirCommErrors(int maxAirCommErrors)
		{
			// The count is sent in one byte, so it must be between 0 and 255.
			this.MaxAirCommErrors = maxAirCommErrors;
		}

		public override int CommandId
		{
			// The reply id is 133 + 32768 = 32901 (0x85 becomes 0x8085).
			get { return 133; }
		}

		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public int MaxAirCommErrors { get; set; }
	}

	/// <summary>
	/// Response for Set Max Air Comm Errors command.
	/// </summary>
	internal class SetMaxAirCommErrorsResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32901; }
		}

		/// <summary>
		/// Result of the command
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public ResultFlagEnum Result { get; set; }
	}

}
