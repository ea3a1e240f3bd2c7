namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
	/// <summary>
	/// SetAntennaNumber... Rx and Tx ports are mapped like:
	///   1:Tx/Rx,
	///   2:Tx/Rx,
	///   3:Rx,
	///   4:Rx
	/// 90:0xFF, 
	/// 91:Tx1/Rx1, 
	/// 92:Tx1/Rx2, 
    /// 93:Tx1/Rx3, 
    /// 94:Tx1/Rx4,
    /// 95:Tx2/Rx1,
    /// 96:Tx2/Rx2,
    /// 97:Tx2/Rx3,
    /// 98:Tx2/Rx4,
    /// 99:Tx3/Rx1, 
    /// 100:Tx3/Rx2,
    /// 101:Tx3/Rx3,
    /// 102:Tx3/Rx4,
    /// 103:Tx4/Rx1,
    /// 104:Tx4/Rx2,
    /// 105:Tx4/Rx3,
    /// 106:Tx4/Rx4
    /// </summary>
	internal class SetAntenna : ReaderModuleRequest
	{
		/// <summary>
		/// The port number is sent in one byte, so values above 255 do not fit the field.
		/// </summary>
		public override string Name
		{
			get { return "SetAntenna"; }
		}

		public SetAntenna()
		{
		}

		/// <summary>
		/// Switches to the antenna with the specified port number
		/// </summary>
		/// <param name="antennaPortNumber">Port number of the antenna to switch to.</param>
		public SetAntenna(int antennaPortNumber)
		{
			this.AntennaPortNumber = antennaPortNumber;
		}

		public override int CommandId
		{
			// The reply id is 514 + 32768 = 33282.
			get { return 514; }
		}

		/// <summary>
		/// Physical port number of the antenna the user wants to switch to.
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public int AntennaPortNumber { get; set; }
	}

	/// <summary>
	/// Response to a set active antenna request
	/// </summary>
	internal class SetAntennaResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 33282; }
		}

		/// <summary>
		/// Result of the command
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public ResultFlagEnum Result { get; set; }
	}
}
