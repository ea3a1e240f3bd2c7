namespace Elnovex.Uhf.Driver.Parameters.Normal
{
	using System;
	using System.Text;
	using Elnovex.Uhf.Driver.Communication;
	using Elnovex.Uhf.Driver.Serialization;


	/// <summary>
	/// Represents a single request communication packet containing a select command
	/// </summary>
	/// <remarks>
	///<para> <note type="tooldoc">Tool requirements ReqSelect T_REQ_Select</note> </para> 
	/// </remarks>
	///
	internal class T_REQ_Select : ElnovexRequest, IByteArraySerializable
	{

		#region members

		/// <summary>
		/// A fixed 64-byte frame, always sent in full. Byte 0 carries the length, and the ID data
		/// is right-aligned at the end.
		/// </summary>
		private byte[] _iD_Bytes = new byte[64];
		private int _iD_BytesLength;
		private byte[] _userData_Bytes;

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
			get { return 1; }
			set { throw new NotImplementedException("This command contains only one phase!"); }
		}

		///<inheritdoc />
		public override string Name
		{
			get { return "T_REQ_Select"; }
		}

		///<inheritdoc />
		public override string CommandId
		{
			get { return "z"; }
		}

		/// <summary>
		/// Gets or sets a value which represents the number of heads according to the connected read/write device.
		/// </summary>
		/// <value>The number of heads.</value>
		public int HeadNumber { get; set; }

		/// <summary>
		/// Gets or sets the type which indicates the data type of the id data for select.
		/// </summary>
		/// <value>The type.</value>
		public TagDataTypeEnum ID_Type { get; set; }

		/// <summary>
		/// Gets or sets the length of the ID_bytes.
		/// </summary>
		/// <value>The length of the ID_bytes.</value>
		public int ID_BytesLength
		{
			get { return _iD_BytesLength; }
			set
			{
				_iD_BytesLength = value;
				// The length goes into byte 0 as a single byte, so a value above 255 wraps, for
				// example 300 becomes 44.
				_iD_Bytes[0] = (byte)_iD_BytesLength;
			}
		}

		/// <summary>
		/// Gets or sets the ID_bytes for the select.Max. 64 bytes, the exact byte-length is
		/// set in the variable ID_BytesLength
		/// </summary>
		/// <value>The ID_bytes.</value>
		public byte[] ID_Bytes
		{
			get { return _iD_Bytes; }
			set
			{
				var tmp_ba = value;
				var iLength = 64;
				var iPadLength = 0;
				if (tmp_ba == null || tmp_ba.Length == 0)
				{
					// For a null or empty value, 12 bytes are copied from it, so Array.Copy throws
					// for both.
					iLength = 12;
				}
				else if (tmp_ba.Length <= 64)
				{
					iLength = tmp_ba.Length;
				}

				iPadLength = 64 - iLength;
				// The first two bytes are always left untouched. With an input of 63 or 64 bytes,
				// only its first 62 bytes are copied.
				if (iPadLength < 2) iPadLength = 2;
				// Earlier bytes are not cleared, so a shorter ID leaves the previous ID's leading
				// bytes in the frame.
				Array.Copy(tmp_ba, 0, _iD_Bytes, iPadLength, 64 - iPadLength);
			}
		}

		/// <summary>
		/// Gets or sets the user data address.
		/// </summary>
		/// <value>The user data address.</value>
		public UInt32 UserData_Address { get; set; }

		/// <summary>
		/// Gets or sets the length of the user data.
		/// </summary>
		/// <value>The length of the user data.</value>
		public UInt32 UserData_Length { get; set; }
		/// <summary>
		/// Represents the optional user bytes written to the UHF tag for the EPC or manufacturer ID data during the Selection process
		/// </summary>
		/// <value>The bytes.</value>
		public byte[] UserData_Bytes
		{
			get { return _userData_Bytes; }
			set
			{
				var tmp = value;
				// A null value is ignored and keeps the previous user data. An empty array clears
				// it to length zero.
				if (tmp == null)
					return;

				var tmpLength = tmp.Length;
				if (_userData_Bytes == null)
					_userData_Bytes = new byte[tmpLength];
				else Array.Resize(ref _userData_Bytes, tmpLength);

				//cleanup to cut extra bytes on exceed
				Array.Copy(tmp, _userData_Bytes, tmpLength);
			}
		}

		#endregion properties

		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T_REQ_Select"/> class.
		/// </summary>
		/// <param name="headnumber">The number of heads read by the read/write device.</param>
		public T_REQ_Select(int headnumber)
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
			string tmp_id_dt = "";
			var buffer = Encoding.ASCII.GetBytes(CommandId);
			stream.Write(buffer, 0, buffer.Length);
			buffer = Encoding.ASCII.GetBytes(HeadNumber.ToString("D1"));
			stream.Write(buffer, 0, buffer.Length);

			// Conformant and non-conformant EPC both map to "E". Any other enum value sends no
			// type character at all.
			switch (ID_Type)
			{
				case TagDataTypeEnum.ConformantEpc:
					tmp_id_dt = "E";
					break;
				case TagDataTypeEnum.NonConformantEpc:
					tmp_id_dt = "E";
					break;
				case TagDataTypeEnum.Tid:
					tmp_id_dt = "T";
					break;
				case TagDataTypeEnum.User:
					tmp_id_dt = "U";
					break;
			}

			buffer = Encoding.ASCII.GetBytes(tmp_id_dt);
			stream.Write(buffer, 0, buffer.Length);
			// All 64 bytes are sent whatever ID_BytesLength is.
			stream.Write(ID_Bytes, 0, ID_Bytes.Length);

			// D6 zero-pads the address and length to six decimal digits, so 42 becomes "000042".
			// Values of 1,000,000 or more send more than six bytes.
			buffer = Encoding.ASCII.GetBytes(this.UserData_Address.ToString("D6"));
			stream.Write(buffer, 0, buffer.Length);
			buffer = Encoding.ASCII.GetBytes(this.UserData_Length.ToString("D6"));
			stream.Write(buffer, 0, buffer.Length);

			if (UserData_Bytes != null && UserData_Bytes.Length != 0)
				stream.Write(UserData_Bytes, 0, UserData_Bytes.Length);
		}

		/// <summary>
		/// Gets a new instance of the primary channel in the output channel stream.
		/// </summary>
		/// <returns></returns>
		public virtual IOutputChannel GetOutputChannelStack()
		{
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
			var frameMonitor = new ElnovexNakFrameMonitor();
			// first channel to read answer to command
			var firstBuffer = new FixedSizeResponseBuffer(2);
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
			r += "|CommandID: " + CommandId;
			r += "|HeadNumber: " + HeadNumber;
			r += "|ID_Type: " + ID_Type;
			if (ID_Bytes == null)
				r += "|ID_Bytes: null";
			else r += "|ID_Bytes: |" + Tracer.ByteArrayToStringLineBreak(true, ID_Bytes);
			r += "UserData_Address: " + UserData_Address;
			r += "|UserData_Length: " + UserData_Length;
			if (UserData_Bytes == null)
				r += "|UserData_Bytes: null";
			else r += "|UserData_Bytes: |" + Tracer.ByteArrayToStringLineBreak(true, UserData_Bytes);
			return r;
		}

		#endregion overrides
	}
}
