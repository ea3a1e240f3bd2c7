namespace Elnovex.Uhf.Driver.Parameters.Normal
{
	using System;
	using System.Text;
	using Elnovex.Uhf.Driver.Communication;
	using Elnovex.Uhf.Driver.Serialization;

	/// <summary>
	/// Represents a single request communication packet containing an unselect command
	/// </summary>
	/// <remarks>
	/// <para> <note type="tooldoc">tool requirements ReqUnselect T_REQ_Unselect</note> </para> 
	/// </remarks>
	internal class T_REQ_Unselect : ElnovexRequest, IByteArraySerializable
	{
		#region Constructor

		/// <summary>
		/// The head is sent as D1, so one ASCII digit for heads 0 to 9.
		/// </summary>
		public T_REQ_Unselect(int headnumber)
		{
			HeadNumber = headnumber;
		}

		#endregion

		#region properties

		///<inheritdoc />
		internal int PhaseCount { get { return 1; } }
		///<inheritdoc />
		internal int PhaseIndex
		{
			// A single phase: the index always reads 1 and any assignment throws.
			get { return 1; }
			set { throw new NotImplementedException("This command contains only one phase!"); }
		}

		///<inheritdoc />
		public override string Name
		{
			get { return "T_REQ_Unselect"; }
		}

		///<inheritdoc />
		public override string CommandId
		{
			get { return "n"; }
		}

		/// <summary>
		/// Gets or sets the number of the head which is used in this command to read the epc of a tag in the reader's field.This property must be set always prior to calling WriteBytes!
		/// </summary>
		/// <value>The number of heads.</value>
		public int HeadNumber { get; set; }

		#endregion properties

		#region public methods

		/// <inheritdoc />
		/// <summary>
		/// Writes the add read bytes.Do not use!
		/// <see cref="WriteBytes"/>
		/// </summary>
		/// <param name="stream">The stream.</param>
		public void ReadBytes(System.IO.Stream stream)
		{
			throw new NotSupportedException();
		}

		/// <inheritdoc />
		public void WriteBytes(System.IO.Stream stream)
		{
			// The frame is the command character followed by the head digit, with no terminator
			// byte.
			var tmp_ba = Encoding.ASCII.GetBytes(CommandId);
			stream.Write(tmp_ba, 0, tmp_ba.Length);
			tmp_ba = Encoding.ASCII.GetBytes(HeadNumber.ToString("D1"));
			stream.Write(tmp_ba, 0, tmp_ba.Length);
		}
		#endregion public methods

		#region overrides

		/// <inheritdoc />
		public override string ToString()
		{
			string r = "";
			r += "CommandID: " + CommandId;
			r += ", HeadNumber: " + HeadNumber;
			return r;
		}

		#endregion overrides
	}
}
