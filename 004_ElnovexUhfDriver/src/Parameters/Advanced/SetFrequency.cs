/*
 * Sets a single frequency. SetFrequency sends command 515 carrying the frequency in kHz.
 * SetFrequencyResponse, id 33283 (515 plus 0x8000), returns a one-byte result flag.
 */
namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
	/// <summary>
	/// SetFrequency
	/// </summary>
	internal class SetFrequency : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "SetFrequency"; }
		}

		public SetFrequency()
		{
		}

		public SetFrequency(int frequencyInKHz)
		{
			this.FrequencyInKHz = frequencyInKHz;
		}

		public override int CommandId
		{
			get { return 515; }
		}

		/// <summary>
		/// Only three bytes are serialized, so the value needs to fit in 24 bits. For example,
		/// 865,700 kHz is 0x0D35A4 and fits.
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 3)]
		public int FrequencyInKHz { get; set; }
	}

	/// <summary>
	/// Response for SetFrequency.
	/// </summary>
	internal class SetFrequencyResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 33283; }
		}

		/// <summary>
		/// Result of the command
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public ResultFlagEnum Result { get; set; }
	}
}
