using System;
using System.IO;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
	/// <summary>
	/// Set parameter by ID.
	/// </summary>
	internal class SetParameterByIdResponse : ReaderModuleResponse
	{
		/// <summary>
		/// This answers a set-by-id request numbered 33 (32801 - 32768). No request class for it is
		/// defined among these messages.
		/// </summary>
		public override int CommandId
		{
			get { return 32801; }
		}


		/// <summary>
		/// Result of the operation.
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1, Order = 1)]
		public ResultFlagEnum Result { get; set; }


		/// <summary>
		/// ID of the parameter that is set. This will be present only if Result is not Complete.
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 4, Order = 2, IsOptional=true)]
		public long ParameterID { get; set; }
	}

	/// <summary>
	/// Get active paramset.
	/// </summary>
	internal class GetActiveParamset : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "GetActiveParamset"; }
		}

		public override int CommandId
		{
			// The reply id is 29 + 32768 = 32797.
			get { return 29; }
		}
	}

	/// <summary>
	/// Active parameter set returned from reader
	/// </summary>
	internal class GetActiveParamsetResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32797; }
		}

		/// <summary>
		/// paramset number
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public int ParamsetNumber { get; set; }
	}

	/// <summary>
	/// Get antenna mode.
	/// </summary>
	internal class GetAntennaMode : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "GetAntennaMode"; }
		}

		public override int CommandId
		{
			get { return 9; }
		}
	}

	/// <summary>
	/// Antenna mode returned from reader.
	/// </summary>
	internal class GetAntennaModeResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32777; }
		}

		/// <summary>
		/// Sync operation mode of the reader
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public AntennaModeEnum SyncMode { get; set; }


		/// <summary>
		/// ASync operation mode of the reader
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public AntennaModeEnum AsyncMode { get; set; }
	}

	/// <summary>
	/// Get ASync observed list parameters.
	/// </summary>
	internal class GetASyncObservedListParameters : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "GetASyncObservedListParameters"; }
		}

		public override int CommandId
		{
			// Hex 0x86 is 134; its reply is 134 + 32768 = 32902.
			get { return 0x86; }
		}
	}

	/// <summary>
	/// Async observed list parameters returned from reader
	/// </summary>
	internal class GetASyncObservedListParametersResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32902; }
		}

		/// <summary>
		/// ObservedListParameters.
		/// </summary>
		[Serialization.ClassSerialization]
		public ASyncObservedListParameters Parameters { get; set; }
	}

	/// <summary>
	/// Get Cable loss and antenna gain.
	/// </summary>
	internal class GetCableLossAndAntennaGain : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "GetCableLossAndAntennaGain"; }
		}

		public GetCableLossAndAntennaGain()
		{
		}

		/// <summary>
		/// The port number is sent in one byte.
		/// </summary>
		public GetCableLossAndAntennaGain(int portNumber)
		{
			this.PortNumber = portNumber;
		}

		public override int CommandId
		{
			get { return 13; }
		}

		/// <summary>
		/// Port number of the antenna
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public int PortNumber { get; set; }
	}

	/// <summary>
	/// Cable loss and antenna gain returned from the reader
	/// </summary>
	internal class GetCableLossAndAntennaGainResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32781; }
		}

		/// <summary>
		/// Result of the command
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1, Order = 1)]
		public ResultFlagEnum Result { get; set; }

		/// <summary>
		/// Port number of the antenna
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1, Order = 2)]
		public int PortNumber { get; set; }

		/// <summary>
		/// Cable Loss of the port
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1, Order = 3, IsOptional = true)]
		public int CableLoss { get; set; }

		/// <summary>
		/// Antenna gain of the port
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1, Order = 4, IsOptional = true, IsSigned = true)]
		public int AntennaGain { get; set; }
	}

	/// <summary>
	/// Get the default param set
	/// </summary>
	internal class GetDefaultParamset : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "GetDefaultParamset"; }
		}

		public override int CommandId
		{
			get { return 27; }
		}
	}

	/// <summary>
	/// Response returned from reader
	/// </summary>
	internal class GetDefaultParamsetResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32795; }
		}

		/// <summary>
		/// Param set number
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public int ParamsetNumber { get; set; }
	}

	/// <summary>
	/// Get ETSI port channel list
	/// </summary>
	internal class GetETSIPortChannelList : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "GetETSIPortChannelList"; }
		}

		public GetETSIPortChannelList()
		{
		}

		public GetETSIPortChannelList(int antennaPort)
		{
			this.AntennaPort = antennaPort;
		}

		public override int CommandId
		{
			get { return 15; }
		}

		/// <summary>
		/// Antenna port to get channel list for
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public int AntennaPort { get; set; }
	}

	/// <summary>
	/// ETSI Channel list returned from reader
	/// </summary>
	internal class GetETSIPortChannelListResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			// The reply id is 15 + 32768 = 32783.
			get { return 32783; }
		}

		/// <summary>
		/// Commad result
		/// </summary>
		[Serialization.EnumSerialization(Order = 1)]
		[Serialization.IntSerialization(SerializedBytesCount = 1, Order = 1)]
		public ResultFlagEnum Result { get; set; }

		/// <summary>
		/// Port number of the antenna
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1, Order = 2)]
		public byte AntennaPort { get; set; }

		/// <summary>
		/// Available channels of the antenna
		/// </summary>
		[Serialization.ListSerialization(Order = 3)]
		[Serialization.IntSerialization(SerializedBytesCount = 1, Order = 3)]
		public System.Collections.ObjectModel.Collection<int> Channels { get; set; }
	}

	/// <summary>
	/// Get initial Q value.
	/// </summary>
	internal class GetInitialQValue : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "GetInitialQValue"; }
		}

		public override int CommandId
		{
			// Hex 0x82 is 130; its reply is 32898.
			get { return 0x82; }
		}
	}

	/// <summary>
	/// Initial q value returned from reader
	/// </summary>
	internal class GetInitialQValueResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32898; }
		}

		/// <summary>
		/// Initial QValue.
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public int QValue { get; set; }
	}


	/// <summary>
	/// Get Modulation Type.
	/// </summary>
	internal class GetModulationType : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "GetModulationType"; }
		}

		public override int CommandId
		{
			get { return 22; }
		}
	}


	/// <summary>
	/// Modulation type returned from reader.
	/// </summary>
	internal class GetModulationTypeResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32790; }
		}

		/// <summary>
		/// Modulation type of the reader
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public ModulationTypeEnum ModulationType { get; set; }
	}

	/// <summary>
	/// Get parameter by id.
	/// </summary>
	internal class GetParameterById : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "GetParameterById"; }
		}

		public GetParameterById()
		{
		}

		public GetParameterById(long parameterID)
		{
			this.ParameterID = parameterID;
		}

		public override int CommandId
		{
			get { return 32; }
		}

		/// <summary>
		/// Parameter ID
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 4)]
		public long ParameterID { get; set; }
	}

	/// <summary>
	/// Response of the Get Parameter by Id request
	/// </summary>
	internal class GetParameterByIdResponse : ReaderModuleResponse, Serialization.IByteArraySerializable
	{
		/// <summary>
		/// Backing fields are filled only by ReadBytes, and the public properties are read-only.
		/// </summary>
		private long parameterId;
		private long parameterValue;

		public override int CommandId
		{
			get { return 32800; }
		}

		/// <summary>
		/// Command result
		/// </summary>
		public ResultFlagEnum Result { get; set; }

		/// <summary>
		/// Parameter Id
		/// </summary>
		public long ParameterID { get { return this.parameterId; } }

		/// <summary>
		/// Parameter value
		/// </summary>
		public long ParameterValue { get { return this.parameterValue; } }

		#region IByteArraySerializable Members

		/// <summary>
		/// Layout: a 2-byte prefix that is skipped, a 1-byte result, an optional 4-byte id, then up
		/// to 4 value bytes.
		/// </summary>
		public void ReadBytes(System.IO.Stream stream)
		{
			byte[] bytes;
			bytes = Utility.ReadBytesFromStream(stream, 2);
			bytes = Utility.ReadBytesFromStream(stream, 1);
			// The byte is turned into a decimal string and parsed by name or number. A value such
			// as 3 becomes ResultFlagEnum 3 even if no member is named for it.
			this.Result = (ResultFlagEnum)Enum.Parse(typeof(ResultFlagEnum), bytes[0].ToString(System.Globalization.CultureInfo.InvariantCulture));
			// The id is present only if bytes remain after the result. Otherwise parameterId keeps
			// its default of 0.
			if (stream.Position < stream.Length)
			{
				bytes = Utility.ReadBytesFromStream(stream, 4);
				// Four bytes are padded with zeros to 8, so the id reads as an unsigned 32-bit
				// value. For example, FF FF FF FF gives 4294967295, not -1.
				Array.Resize(ref bytes, 8);
				if (!BitConverter.IsLittleEndian) Array.Reverse(bytes);
				this.parameterId = BitConverter.ToInt64(bytes, 0);
			}
			// The value reads whatever is left, up to 4 bytes. Missing high bytes stay zero, so
			// the 2 bytes 01 02 give 0x0201 = 513, and no bytes give 0.
			bytes = new byte[8];
			int i = 0;
			while ((stream.Position < stream.Length) && (i < 4))
			{
				bytes[i++] = (byte)stream.ReadByte();
			}
			if (!BitConverter.IsLittleEndian) Array.Reverse(bytes);
			this.parameterValue = BitConverter.ToInt64(bytes, 0);
		}

		/// <summary>
		/// Writing is not supported, and the call throws after logging a warning.
		/// </summary>
		public void WriteBytes(System.IO.Stream stream)
		{
            string msg = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "GetParameterByIdResponse", "WriteBytes", System.Reflection.MethodBase.GetCurrentMethod().ToString(), msg);
            throw new NotImplementedException();
        }

		#endregion
	}

	/// <summary>
	/// Get profile.
	/// </summary>
	internal class GetProfile : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "GetProfile"; }
		}

		public override int CommandId
		{
			// Hex 0x14 is 20; its reply is 32788.
			get { return 0x14; }
		}
	}

	/// <summary>
	/// Get Profile list
	/// </summary>
	internal class GetProfileList : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "GetProfileList"; }
		}

		public override int CommandId
		{
			// Hex 0x13 is 19; its reply is 32787.
			get { return 0x13; }
		}
	}

	/// <summary>
	/// Response of get profile list
	/// </summary>
	internal class GetProfileListResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32787; }
		}

		//Profile names can be of zero length
		[Serialization.ListSerialization(IsOptional = true)]
		[Serialization.ClassSerialization (IsOptional = true)]
		public System.Collections.ObjectModel.Collection<ProfileData> Profiles { get; set; }
	}

	/// <summary>
	/// Response from reader
	/// </summary>
	internal class GetProfileResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32788; }
		}

		/// <summary>
		/// Profile number
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public int ProfileNumber { get; set; }
	}

	/// <summary>
	/// Profile data
	/// </summary>
	public class ProfileData
	{
		/// <summary>
		/// Profile number
		/// </summary>
		[Serialization.IntSerialization(Order = 1, SerializedBytesCount = 1)]
		public int ProfileNumber { get; set; }

		/// <summary>
		/// Profile description
		/// </summary>
		[Serialization.StringSerialization(Order = 2, StringTermination = "\x00")]
		public string Description { get; set; }

		public override bool Equals(object obj)
		{
			// The exact runtime type must match, so a subclass never equals a base instance. That
			// also makes the cast below non-null.
			if ((obj == null) || (this.GetType() != obj.GetType()))
			{
				return false;
			}
			else
			{
				ProfileData temp = obj as ProfileData;
				return ((this.ProfileNumber == temp.ProfileNumber)
				   && (this.Description == temp.Description));
			}
		}

		public override int GetHashCode()
		{
			// This is consistent with Equals, because it combines the same two fields.
			return (this.ProfileNumber.GetHashCode() ^ this.Description.GetHashCode());
		}
	}

	/// <summary>
	/// Save active paramset.
	/// </summary>
	internal class SaveActiveParamset : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "SaveActiveParamset"; }
		}

		public override int CommandId
		{
			get { return 31; }
		}
	}

	/// <summary>
	/// Response for reader
	/// </summary>
	internal class SaveActiveParamsetResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32799; }
		}

		/// <summary>
		/// Result of the command
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public ResultFlagEnum Result { get; set; }
	}

	/// <summary>
	/// Set active paramset.
	/// </summary>
	internal class SetActiveParamset : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "SetActiveParamset"; }
		}

		public SetActiveParamset()
		{
		}

		public SetActiveParamset(int paramsetNumber)
		{
			this.ParamsetNumber = paramsetNumber;
		}

		public override int CommandId
		{
			// The reply id is 30 + 32768 = 32798.
			get { return 30; }
		}

		/// <summary>
		/// ParamsetNumber
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public int ParamsetNumber { get; set; }
	}

	/// <summary>
	/// Parameter ser response.
	/// </summary>
	internal class SetActiveParamsetResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32798; }
		}

		/// <summary>
		/// Result of the command
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public ResultFlagEnum Result { get; set; }
	}

	/// <summary>
	/// Set antenna mode.
	/// </summary>
	internal class SetAntennaMode : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "SetAntennaMode"; }
		}

		public SetAntennaMode()
		{
		}

		/// <summary>
		/// The sync mode is written before the async mode, matching the GetAntennaMode reply
		/// layout.
		/// </summary>
		public SetAntennaMode(AntennaModeEnum syncMode, AntennaModeEnum asyncMode)
		{
			this.SyncMode = syncMode;
			this.AsyncMode = asyncMode;
		}

		public override int CommandId
		{
			get { return 10; }
		}

		/// <summary>
		///  Sync mode of the antenna
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public AntennaModeEnum SyncMode { get; set; }

		/// <summary>
		/// Async mode of the antenna
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public AntennaModeEnum AsyncMode { get; set; }
	}

	/// <summary>
	///  Response for antenna mode.
	/// </summary>
	internal class SetAntennaModeResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32778; }
		}

		/// <summary>
		/// Response result
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public ResultFlagEnum Result { get; set; }
	}

	/// <summary>
	/// Set Async observed list parameters.
	/// </summary>
	internal class SetASyncObservedListParameters : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "SetASyncObservedListParameters"; }
		}

		public SetASyncObservedListParameters()
		{
		}

		public SetASyncObservedListParameters(ASyncObservedListParameters parameters)
		{
			this.Parameters = parameters;
		}

		public override int CommandId
		{
			// Hex 0x87 is 135; its reply is 32903.
			get { return 0x87; }
		}

		/// <summary>
		/// Parameters
		/// </summary>
		[Serialization.ClassSerialization]
		public ASyncObservedListParameters Parameters { get; set; }
	}

	/// <summary>
	/// Response of giving async observed list parameters
	/// </summary>
	internal class SetASyncObservedListParametersResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32903; }
		}

		/// <summary>
		/// Response result
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public ResultFlagEnum Result { get; set; }
	}

	/// <summary>
	/// Set cable loss and antenna gain.
	/// </summary>
	internal class SetCableLossAndAntennaGain : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "SetCableLossAndAntennaGain"; }
		}

		public SetCableLossAndAntennaGain()
		{
		}

		/// <summary>
		/// The gain may be negative because it is sent signed. The port and cable loss are unsigned
		/// single bytes.
		/// </summary>
		public SetCableLossAndAntennaGain(int portNumber, int cableLoss, int antennaGain)
		{
			this.PortNumber = portNumber;
			this.CableLoss = cableLoss;
			this.AntennaGain = antennaGain;
		}

		public override int CommandId
		{
			// Hex 0x0E is 14; its reply is 32782.
			get { return 0x0E; }
		}

		/// <summary>
		/// Port number of the antenna
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1, Order = 1)]
		public int PortNumber { get; set; }

		/// <summary>
		/// Cable loss of the antenna
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1, Order = 2)]
		public int CableLoss { get; set; }

		/// <summary>
		/// Antenna gain of the antenna
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1, Order = 3, IsSigned = true)]
		public int AntennaGain { get; set; }
	}

	/// <summary>
	/// Response message for the Set cable loss and antenna gain request
	/// </summary>
	internal class SetCableLossAndAntennaGainResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32782; }
		}

		/// <summary>
		/// Result of the command
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1, Order = 1)]
		public ResultFlagEnum Result { get; set; }

		/// <summary>
		/// PortNumber
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1, Order = 2)]
		public byte PortNumber { get; set; }
	}

	/// <summary>
	/// SetCommStandard.
	/// </summary>
	internal class SetCommStandard : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "SetCommStandard"; }
		}

		public SetCommStandard()
		{
		}

		public SetCommStandard(CommunicationsStandardEnum standard)
		{
			this.Standard = standard;
		}

		public override int CommandId
		{
			// The reply id is 4 + 32768 = 32772.
			get { return 4; }
		}

		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public CommunicationsStandardEnum Standard { get; set; }
	}

	/// <summary>
	/// Response to the Set comm standard request
	/// </summary>
	internal class SetCommStandardResponse : ReaderModuleResponse
	{
		public override int CommandId
		{
			get { return 32772; }
		}

		/// <summary>
		/// Response result of the comm standard
		/// </summary>
		[Serialization.EnumSerialization]
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public ResultFlagEnum Result { get; set; }
	}

	/// <summary>
	/// Set default param set.
	/// </summary>
	internal class SetDefaultParamset : ReaderModuleRequest
	{
		public override string Name
		{
			get { return "SetDefaultParamset"; }
		}

		public SetDefaultParamset()
		{
		}

		public SetDefaultParamset(int paramsetNumber)
		{
			this.ParamsetNumber = paramsetNumber;
		}

		public override int CommandId
		{
			get { return 28; }
		}

		/// <summary>
		/// The paramset number is one byte; the reply would be 28 + 32768 = 32796.
		/// </summary>
		[Serialization.IntSerialization(SerializedBytesCount = 1)]
		public int ParamsetNumber { get; set; }
	}
}
