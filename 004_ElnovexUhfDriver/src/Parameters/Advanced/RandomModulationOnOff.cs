using System;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
	/// <summary>
	/// Request Random Modulation ON/OFF.
	/// 1:ON    2:OFF
	/// </summary>
	internal class RandomModulationOnOff : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "RandomModulationOnOff"; }
		}

		public RandomModulationOnOff()
		{
		}

		/// <summary>
		/// The flag is sent as is, with no range check, so any byte value goes out.
		/// </summary>
		public RandomModulationOnOff(byte onOffFlag)
		{
			this.OnOffFlag = onOffFlag;
		}

		public override int CommandId
		{
			// The reply id is 519 + 32768 = 33287.
			get { return 519; }
		}

		/// <summary>
		/// One byte on the wire, with 1 meaning on and 2 meaning off according to the class
		/// summary.
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public byte OnOffFlag { get; set; }
	}

	/// <summary>
	/// Result of Random modulation ON/OFF action. Expected response value: FlagEnum.Complete.
	/// </summary>
	internal class RandomModulationOnOffResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 33287; }
		}

		/// <summary>
		/// Result of the operation
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public ResultFlagEnum Result { get; set; }
	}
}
