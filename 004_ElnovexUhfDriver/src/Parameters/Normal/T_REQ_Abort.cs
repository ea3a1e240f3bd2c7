namespace Elnovex.Uhf.Driver.Parameters.Normal
{
	using System;
	using System.Text;
	using Elnovex.Uhf.Driver.Communication;
	using Elnovex.Uhf.Driver.Serialization;

	/// <summary>
	/// Represents a single request communication packet containing an abort (cancel method) command
	/// </summary>
	/// <remarks>
	/// <para> <note type="tooldoc"> Tool requirements ReqAbort T_REQ_Abort </note></para> 
	/// </remarks>
	internal class T_REQ_Abort : ElnovexRequest, IByteArraySerializable
	{

		#region members

		/// <summary>
		/// Terminator handler used for all command which have no end or more than one end-bytes.
		/// Every terminating byte must be sent seperately.
		/// </summary>
		private MessageTerminatorHandler TerminatorHandler;

		#endregion members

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
			get { return "T_REQ_Abort"; }
		}

		///<inheritdoc />
		public override string CommandId
		{
			get { return "Q"; }
		}

		#endregion properties

		#region constructors

		#endregion constructors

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
			// Sends only the one command character, with no head number or terminator byte.
			var buffer = Encoding.ASCII.GetBytes(CommandId);
			stream.Write(buffer, 0, buffer.Length);
		}

		#endregion public methods

		#region overrides

		/// <inheritdoc />
		public override string ToString()
		{
			return "|CommandID: " + CommandId;
		}

		/// <inheritdoc />
		public virtual IOutputChannel GetOutputChannelStack()
		{
			if (TerminatorHandler == null)
				TerminatorHandler = new MessageTerminatorHandler();
			return TerminatorHandler;
		}

		/// <inheritdoc />
		public override IInputChannel GetInputChannelStack()
		{
			// The reply is read as a fixed two-byte frame through the NAK monitor.
			var frameMonitor = new ElnovexNakFrameMonitor();
			// first channel to read answer to command
			var firstBuffer = new FixedSizeResponseBuffer(2);
			var termHandler = new MessageTerminatorHandler();
			frameMonitor.PreviousChannel = firstBuffer;
			firstBuffer.PreviousChannel = termHandler;
			return frameMonitor;
		}

		#endregion overrides

	}
}
