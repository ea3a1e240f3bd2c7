namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
	/// <summary>
	/// Response for reading software version numbers
	/// </summary>
	internal class GetSWVersionResponse : ReaderModuleResponse
	{
		/// <summary>
		/// Response ids are the request id plus 32768 (0x8000). This one answers request 41,
		/// ReaderModuleMessage.GetSWVersion.
		/// </summary>
		public override int CommandId
		{
			get { return 32809; }
		}

		//major of major version.minor.release.build
		[Serialization.IntSerialization(SerializedBytesCount = 2, Order = 1)]
		public int MajorVersionNumber { get; set; }

		//minor of major version.minor.release.build
		[Serialization.IntSerialization(SerializedBytesCount = 2, Order = 2)]
		public int MiddleVersionNumber { get; set; }

		//release of major version.minor.release.build
		[Serialization.IntSerialization(SerializedBytesCount = 2, Order = 3)]
		public int MinorVersionNumber { get; set; }

		//build number of major version.minor.release.build
		[Serialization.IntSerialization(SerializedBytesCount = 4, Order = 4)]
		public long BuildNumber { get; set; }
	}
}
