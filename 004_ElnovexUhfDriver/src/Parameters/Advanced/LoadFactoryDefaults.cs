namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
	/// <summary>
	/// Load factory defaults on reader.
	/// </summary>
	internal class LoadFactoryDefaults : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "LoadFactoryDefaults"; }
		}

		public override int CommandId
		{
			// The reply id is 64 + 32768 = 32832.
			get { return 64; }
		}
	}

	/// <summary>
	/// Response for loading factory defauls on reader.
	/// </summary>
	internal class LoadFactoryDefaultsResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32832; }
		}

		/// <summary>
		/// Result of the command
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public ResultFlagEnum Result { get; set; }
	}
}
