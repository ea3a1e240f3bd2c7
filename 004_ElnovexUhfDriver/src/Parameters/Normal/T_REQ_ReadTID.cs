namespace Elnovex.Uhf.Driver.Parameters.Normal
{
	using System;
	using System.Text;
	using System.Linq;
	using Elnovex.Uhf.Driver.Communication;
	using Elnovex.Uhf.Driver.Serialization;


	/// <summary>
	/// Represents a single request communication packet to read the UHF TID
	/// </summary>
	/// <remarks>
	///<para> <note type="tooldoc">Tool requirements ReqReadTID T_REQ_ReadTID</note> </para> 
	/// </remarks>
	///
	internal class T_REQ_ReadTID : ElnovexRequest, IByteArraySerializable
	{

		#region members

		/// <summary>
		/// Two-phase request: phase 1 sends the command and head, and phase 2 sends the 0x02 byte
		/// and marks the protocol done.
		/// </summary>
		private bool _protocolDone = false;
		private int _phaseIndex = 1;

		/// <summary>
		/// Terminator handler used for all command which have no end or more than one end-bytes.
		/// Every terminating byte must be sent seperately.
		/// </summary>
		private MessageTerminatorHandler TerminatorHandler;

		#endregion members

		#region properties

		/// <summary>
		/// Gets or sets a value indicating whether the protocol is done after this request command.
		/// </summary>
		/// <value><c>true</c> if the protocol is done; otherwise, <c>false</c>.</value>
		public bool ProtocolDone
		{
			get { return _protocolDone; }
			private set { _protocolDone = value; }
		}

		///<inheritdoc />
		internal int PhaseCount { get { return 2; } }
		///<inheritdoc />
		internal int PhaseIndex
		{
			get { return _phaseIndex; }
			set
			{
				// The check uses the current index, not the new value. It stops advancing past
				// PhaseCount only after the index has already gone past it.
				if (_phaseIndex > PhaseCount)
					throw new NotImplementedException("This command contains only " + PhaseCount + " phase!");
				_phaseIndex = value;
			}
		}

		///<inheritdoc />
		public override string Name
		{
			get { return "T_REQ_ReadTID"; }
		}

		///<inheritdoc />
		public override string CommandId
		{
			get { return "y"; }
		}

		/// <summary>
		/// Gets or sets the number of the head which is used in this command to read the Tid of a tag in the reader's field.This property must be set always prior to calling WriteBytes!
		/// </summary>
		/// <value>The number of heads.</value>
		public int HeadNumber { get; set; }

		#endregion properties

		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T_REQ_ReadTID"/> class.
		/// </summary>
		/// <param name="headnumber">Defines the antenna in use.
		/// <para>This parameter can change for every command. If the device has only one antenna, this parameter is always "0".
		/// If the device has three antennas, this parameter has a range from "0" to "2"</para></param>
		public T_REQ_ReadTID(int headnumber)
		{
			HeadNumber = headnumber;
		}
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
			switch (PhaseIndex)
			{
				case 1:
					WriteBytes01(stream);
					break;
				case 2:
					WriteBytes02(stream);
					break;
				default:
					// After phase 2 the index stays at 2, so another WriteBytes call resends 0x02
					// instead of reaching this branch.
					throw new ElnovexProtocolException(true, 0x7);
			}
		}

		/// <summary>
		/// Writes the add first phase of bytes.
		/// </summary>
		/// <param name="stream">The stream.</param>
		private void WriteBytes01(System.IO.Stream stream)
		{
			var buffer = Encoding.ASCII.GetBytes(CommandId);
			stream.Write(buffer, 0, buffer.Length);
			// D1 sets a minimum of one digit, so head 0 to 9 is sent as one byte, but 10 or more
			// would send two bytes.
			buffer = System.Text.Encoding.ASCII.GetBytes(HeadNumber.ToString("D1"));
			stream.Write(buffer, 0, buffer.Length);
			// Advancing here is what makes the next WriteBytes call send the second phase.
			PhaseIndex++;
		}

		/// <summary>
		/// Writes the second phase of the bytes.
		/// </summary>
		/// <param name="stream">The stream.</param>
		private void WriteBytes02(System.IO.Stream stream)
		{
			var writeBytes = new byte[] { 0x02 };
			stream.Write(writeBytes, 0, writeBytes.Length);
			ProtocolDone = true;
		}

		/// <summary>
		/// Gets a new instance of the primary channel in the output channel stream.
		/// </summary>
		/// <returns></returns>
		public virtual IOutputChannel GetOutputChannelStack()
		{
			// Created lazily and reused, so every call on the same request returns the same
			// handler.
			if (TerminatorHandler == null)
				TerminatorHandler = new MessageTerminatorHandler();
			return TerminatorHandler;
		}

		/// <summary>
		/// Gets a new instance of the primary channel in the input channel stream.
		/// </summary>
		/// <returns></returns>
		public override IInputChannel GetInputChannelStack()
		{
			// Reply chain: the NAK frame monitor reads from the response buffer, which reads from
			// the terminator handler.
			var frameMonitor = new ElnovexNakFrameMonitor();
			// first channel to read answer to command
			var firstBuffer = new VariableSizeResponseBuffer(2, 2, 0);
			var termHandler = new MessageTerminatorHandler();
			frameMonitor.PreviousChannel = firstBuffer;
			firstBuffer.PreviousChannel = termHandler;
			return frameMonitor;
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
