using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Serialization;
namespace Elnovex.Uhf.Driver.Parameters.Normal
{


	/// <summary>
	/// Command for writing user data on the tag in front of the reading antennas
	/// </summary>
	internal class WriteTag : ElnovexRequest, IByteArraySerializable
	{
		/// <inheritdoc/>
		public override string Name
		{
			get
			{
				return "WriteTag";
			}
		}

		/// <summary>
		/// Indicates whether the tag is BIS V system or not
		/// </summary>
		public bool IsBIS_V { get; set; }

		/// <summary>
		/// Index of the BIS-V head 
		/// </summary>
		public int BIS_V_HeadIndex { get; set; }


		#region IByteArraySerializable Members

		/// <inheritdoc/>
		public void ReadBytes(Stream stream)
		{
			string debugString = string.Format("throw NotImplementedException()");
			Tracer.TraceMessDateTime(TraceEventType.Warning, "WriteTag", "ReadBytes", "", debugString);

			throw new NotImplementedException();
		}

		/// <inheritdoc/>
		public void WriteBytes(Stream stream)
		{
			// command execution request
			byte[] send = Encoding.ASCII.GetBytes(this.CommandId);
			// The one-character command id goes first so the reader can identify the request
			// before any parameters follow.
			stream.Write(send, 0, send.Length);

			byte[] data;                    // transmission byte buffer

			byte[] tagdata;                 // cloned tag data 

			// The BIS U and BIS V branches build different frame layouts, so a field added to one
			// branch is not automatically sent by the other.
			if (this.IsBIS_V == false)
			{ // BIS U
			  // in the generic mode the tag data block must be a multiple of two
			  // the tag data is passed in byte[] as efficient as possible
			  // while writing to the ASCII encoded stream the tag data must be 
			  // reversed

				switch (this.TagDataType)
				{
					case TagDataTypeEnum.ConformantEpc:
					case TagDataTypeEnum.NonConformantEpc:
                        // The property is cloned before reversing so that the caller's TagData
                        // array keeps its original byte order.
                        tagdata = (byte[])this.TagData.Clone();
                        Array.Reverse(tagdata);
                        // For Epc496 the data goes into a fixed 64-byte field: the first two bytes
                        // hold the length in ASCII and the reversed data is right-aligned. For
                        // example, 12 bytes of EPC give "12" at offset 0 and the data at offsets
                        // 52..63. Data longer than 62 bytes would overlap the length digits, and
                        // data longer than 64 bytes would make CopyTo throw.
                        if (this.EpcType == EpcTypeEnum.Epc496)                         // generic protocol request for EPC>=96bit
                        {
                            data = new byte[64];	    // number of char fields for generic command parameter
                            Encoding.ASCII.GetBytes((this.TagData.Length).ToString("D2", CultureInfo.InvariantCulture)).CopyTo(data, 0x00);      // The length of the EPC in byte as ASCII character
                            tagdata.CopyTo(data, 64 - tagdata.Length);
                        }
                        else
                        {
                            // For other EPC types the reversed bytes are sent as they are, with no
                            // length prefix or padding.
                            data = tagdata; // generic protocal for TIS 
                        }
                        break;
					case TagDataTypeEnum.User:
						// User data is cloned but not reversed, so it reaches the stream in the
						// caller's order.
						data = (byte[])this.TagData.Clone();
						break;
					default:
						string debugString1 = string.Format("throw 2InvalidOperationException()");
						Tracer.TraceMessDateTime(TraceEventType.Warning, "WriteTag", "WriteBytes", "", debugString1);

						throw new InvalidOperationException();
				}

				// The tag id must follow the command id and come before the type letter. The
				// reader parses the frame by position.
				this.Id.WriteBytes(stream, this.EpcType);			// write the EPC part of tag id in ASCII

				// The data-type switch runs a second time because the type letter is written after
				// the id, while the data buffer had to be built first.
				string tagtyp = "";							    // tag type definition
				switch (this.TagDataType)
				{
					case TagDataTypeEnum.ConformantEpc:
						tagtyp = "E";
						break;
					case TagDataTypeEnum.NonConformantEpc:
						tagtyp = "e";
						break;
					case TagDataTypeEnum.User:
						tagtyp = "U";
						break;
					default:
						string debugString2 = string.Format("throw InvalidOperationException()");
						Tracer.TraceMessDateTime(TraceEventType.Warning, "WriteTag", "WriteBytes", "", debugString2);

						throw new InvalidOperationException();
				}
				send = Encoding.ASCII.GetBytes(tagtyp);		// convert to ASCII		
				stream.Write(send, 0, send.Length);

				send = Encoding.ASCII.GetBytes("\0");		// escape character for data mode (not used)
				stream.Write(send, 0, send.Length);

				// D6 pads to six digits, so 5 becomes "000005". A value above 999999 would produce
				// more digits and move every later field.
				send = Encoding.ASCII.GetBytes(this.UserDataStartAddress.ToString("D6", CultureInfo.InvariantCulture));	// start address from where writing starts
				stream.Write(send, 0, send.Length);
				send = Encoding.ASCII.GetBytes(this.UserDataLength.ToString("D6", CultureInfo.InvariantCulture));		// number of bytes to be written
				stream.Write(send, 0, send.Length);

				send = Encoding.ASCII.GetBytes("\0\0");		// for future use (not used)
				stream.Write(send, 0, send.Length);

				// write the the data 
				stream.Write(data, 0, data.Length);		
			} // BIS U
			else
			{ // BIS V

				// Only the first byte is written, so a head index of 10 or more loses its trailing
				// digits. A negative index would send just the "-".
				send = Encoding.ASCII.GetBytes(this.BIS_V_HeadIndex.ToString("D1", CultureInfo.InvariantCulture));	// index of the head
				stream.Write(send, 0, 1);

				this.Id.WriteBytes_BIS_V(stream, this.EpcType);			// write the EPC part of tag id in ASCII
                
				string str_tagdatatype = " ";	// data type indication
				switch (this.TagDataType)
				{
					case TagDataTypeEnum.ConformantEpc:
					case TagDataTypeEnum.NonConformantEpc:
						// Both EPC variants send "E" here. Unlike BIS U, BIS V has no lowercase
						// letter for the non-conformant case.
						str_tagdatatype = "E";		// EPC/UII(Header + EPC + Checksum) data written to User memory
						break;
					case TagDataTypeEnum.Tid:
						str_tagdatatype = "T";		// TID data written to User memory
						break;
					case TagDataTypeEnum.User:
						str_tagdatatype = "U";		// plain user data written to User memory
						break;
					default:
						string debugString2 = string.Format("throw InvalidOperationException()");
						Tracer.TraceMessDateTime(TraceEventType.Warning, "WriteTag", "WriteBytes", "", debugString2);

						throw new InvalidOperationException();
				}
				send = Encoding.ASCII.GetBytes(str_tagdatatype);		
				stream.Write(send, 0, 1);



                send = Encoding.ASCII.GetBytes(this.UserDataStartAddress.ToString("D6", CultureInfo.InvariantCulture));	// start address from where writing starts
				stream.Write(send, 0, send.Length);
				send = Encoding.ASCII.GetBytes(this.UserDataLength.ToString("D6", CultureInfo.InvariantCulture));		// number of bytes to be written
				stream.Write(send, 0, send.Length);

				// write the the data 
				stream.Write(this.TagData, 0, this.TagData.Length);


			} // BIS V
		}

        /// <summary>
        /// Gets an object which provides access to the output channel of this request object
        /// </summary>
        public virtual IOutputChannel GetOutputChannelStack()
        {
            if (this.TerminatorHandler == null)
            {
                // The handler is created lazily and then reused on later calls.
                this.TerminatorHandler = new MessageTerminatorHandler();
            }
            return this.TerminatorHandler;
        }

        /// <summary>
        /// Gets an object which provides access to the input channel of this request object
        /// </summary>
        public override IInputChannel GetInputChannelStack()
        {
            // The reply is expected to be two bytes (acknowledgement code plus one byte) followed
            // by the terminator.
            int minLen = 1 + 1;
            int terLen = 1 + 1;

            // A BCC terminator takes one byte, while the default assumption is two, so the fixed
            // buffer size changes with the configuration.
            if (Configuration.Instance.MessageTerminatorType == MessageTerminatorTypeEnum.BCC)
            {
                terLen = 1;
            }

            var ack = new ElnovexNakFrameMonitor();
            FixedSizeResponseBuffer buffer = new FixedSizeResponseBuffer(minLen + terLen);
            MessageTerminatorHandler handler = new MessageTerminatorHandler();

            // The channels are chained as: NAK monitor, then fixed-size buffer, then terminator
            // handler. Only the monitor is returned to the caller.
            ack.PreviousChannel = buffer;
            buffer.PreviousChannel = handler;

            return ack;
        }

		/// <inheritdoc/>
		public override string CommandId
		{
			get { return "W"; }
		}

		/// <summary>
		/// Tag ID
		/// </summary>
		public TagId Id { get; set; }

		/// <summary>
		/// type of data stored on the tag
		/// </summary>
		public TagDataTypeEnum TagDataType { get; set; }

		/// <summary>
		/// type of EPC
		/// </summary>
		public EpcTypeEnum EpcType { get; set; }

		/// <summary>
		/// start position of write operation on the tag
		/// </summary>
		public int UserDataStartAddress { get; set; }

		/// <summary>
		/// number of bytes to write to the tag
		/// </summary>
		public int UserDataLength { get; set; }

		/// <summary>
		/// tag data
		/// </summary>
		public byte[] TagData { get; set; }

        private MessageTerminatorHandler TerminatorHandler;
		#endregion
	}
}
