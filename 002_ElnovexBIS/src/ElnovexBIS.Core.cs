using System;
using System.Diagnostics;
using System.Threading;
using Elnovex.BIS.Interfaces;
using Elnovex.BIS.Enumerations;

namespace Elnovex.BIS
{
	/// <summary>
	/// Central piece of ElnovexBIS: the state a port class (RS232, TCP_IP) fills in its
	/// constructor, the IPort properties and the public entries of the Impl routines.
	/// </summary>
	internal partial class ElnovexBIS : IPort
	{
		#region Fields
		// The channel the telegrams go through; a port class points it at itself.
		protected ICommunication CommObject;
		protected ElnovexProtocol _Protocol;
		protected Termination _Termination;
		protected BISSystem _BISSystem;
		protected PortType _Port;
		protected string _Address = "";
		// ObjectID of the DriverFunctions instance that opened the device.
		protected int _ObjectID;
		// Base answer time for systems without a base of their own (see GetAdaptiveTimeout).
		protected const int MIN_TIMEOUT_MS = 3000;
		#endregion

		#region Properties
		public uint MAX_IOBUFFER_SIZE { get { return 8192; } }
		public BISSystem BISSystem { get { return _BISSystem; } }
		public bool IsSystem_BIS_L_400_035 { get { return _IsSystem_BIS_L_400_035; } }
		public ErrorList LastError { get { return _LastError; } }
		public PortType Port { get { return _Port; } }
		public string Address { get { return _Address; } }
		public bool isOpened { get { return _isOpened; } }
		public ElnovexProtocol Protocol { get { return _Protocol; } }
		public Termination Termination { get { return _Termination; } }
		public BISInterface BISInterface { get { return _Port == PortType.TCP_IP ? BISInterface.TCP : BISInterface.RS232; } }
		public int ObjectID { get { return _ObjectID; } }
		#endregion

		#region Public Methods
		/// <summary>
		/// Reads the tag IDs with the routine of the protocol and family and adds them to _uIDList.
		/// </summary>
		public Error ReadTagID(ref TagUIDList _uIDList)
		{
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "ReadTagID", "");
			Error RetValue;
			if (Protocol == ElnovexProtocol.EasyLoop)
				RetValue = ReadTagID_EasyLoop_Impl(ref _uIDList);
			else if (Protocol == ElnovexProtocol.Elnovex_007V)
				RetValue = ReadTagID_007_BISV(ref _uIDList);
			else if (BISSystem == BISSystem.BIS_L)
				RetValue = ReadTagID_007_BISL(ref _uIDList);
			else if (BISSystem == BISSystem.BIS_M)
				RetValue = ReadTagID_007_BISM(ref _uIDList);
			else
				RetValue = ReadTagID_007_BISC(ref _uIDList);
			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "ReadTagID", "");
			return RetValue;
		}

		/// <summary>
		/// The request is checked as WriteData checks it (protocol, head, block size) before
		/// ReadDataImpl is called; a failed check returns READ_DATA_FAILED.
		/// </summary>
		public Error ReadData(uint Address, uint Length, Heads Head, BlockSize BlockS, out string DataBuffer)
		{
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "ReadData", "");
			DataBuffer = "";
			Error RetValue = CheckAccess("ReadData", Head, BlockS, ErrorList.READ_DATA_FAILED);
			if (RetValue.ErrorNumber == ErrorList.ERROR_0)
				RetValue = ReadDataImpl(Address, Length, Head, BlockS, out DataBuffer);
			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "ReadData", "");
			return RetValue;
		}

		/// <summary>
		/// Reads the 8 characters of the L-Config block; like WriteData_LConfig only on
		/// Elnovex_007 and there only for heads 1 and 2.
		/// </summary>
		public Error ReadData_LConfig(Heads Head, out string DataBuffer)
		{
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "ReadData_LConfig", "");
			DataBuffer = "";
			Error RetValue = new Error(ErrorList.ERROR_0);
			if (Protocol == ElnovexProtocol.EasyLoop)
				return Refuse("ReadData_LConfig", ErrorList.ERR80_NOT_AVAIL, ErrorList.READ_DATA_FAILED);
			if (Protocol == ElnovexProtocol.Elnovex_007)
			{
				if (Head != Heads.Head1 && Head != Heads.Head2)
					return Refuse("ReadData_LConfig", ErrorList.ERR91_COMMAND_NOT_AVAIL, ErrorList.READ_DATA_FAILED);
				RetValue = ReadDataImpl_LConfig(0, 8, Head, out DataBuffer);
			}
			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "ReadData_LConfig", "");
			return RetValue;
		}

		/// <summary>
		/// Overwrites Length bytes from address 0; checked as WriteData (protocol, head, block size).
		/// </summary>
		public Error InitDataCarrier(uint Length, Heads Head, BlockSize BlockS)
		{
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "InitDataCarrier", "");
			Error RetValue = CheckAccess("InitDataCarrier", Head, BlockS, ErrorCode.COMMUNICATION_PREPARE_ERROR);
			if (RetValue.ErrorNumber == ErrorList.ERROR_0)
				RetValue = InitDataCarrierImpl(Length, Head, BlockS);
			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "InitDataCarrier", "");
			return RetValue;
		}

		/// <summary>
		/// Reads the version text ("V", answered by the text and the termination). Under
		/// Elnovex_007V the text goes on with one '|'-separated part per head: head type
		/// character, block size character, head description; these fill the BIS V head arrays.
		/// </summary>
		public Error GetVersion(out string VersionBuffer)
		{
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "GetVersion", "");
			VersionBuffer = "";
			if (Protocol == ElnovexProtocol.EasyLoop)
				return Refuse("GetVersion", ErrorList.ERR80_NOT_AVAIL, ErrorList.No_Ident_Name);
			string Answer;
			Error RetValue;
			lock (lock_Command)
			{
				uint Count = 0;
				string TXString = "V";
				WaitToCommObject(500);
				AppendChecksum(ref Count, ref TXString);
				RetValue = Exchange(TXString, 0, out Answer);
				if (RetValue.ErrorNumber == 0 && !CheckDatastreamEnd(Answer, _Termination))
					RetValue = new Error(89);
			}
			if (RetValue.ErrorNumber != 0)
				return Refuse("GetVersion", RetValue.ErrorNumber, ErrorList.No_Ident_Name);
			VersionBuffer = Answer.Substring(0, Answer.Length - (Termination == Termination.LFCR ? 2 : 1));
			string[] Parts = VersionBuffer.Split('|');
			for (int i = 1; Protocol == ElnovexProtocol.Elnovex_007V && i <= 4 && i < Parts.Length && Parts[i].Length >= 2; i++)
			{
				BIS_V_HeadTypesArray[i - 1] = (BISSystem)Parts[i][0];
				BIS_V_HeadBlockSizeArray[i - 1] = (BlockSize)Parts[i][1];
				BIS_V_HeadStringArray[i - 1] = Parts[i].Substring(2);
			}
			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "GetVersion", "");
			return RetValue;
		}

		// The BIS V head properties (type, block size, description of heads 1 to 4), kept in this
		// object; a setter takes the first four entries of an array of at least four.
		public bool GetBIS_V_HeadTypes(out BISSystem[] headtypes) { headtypes = (BISSystem[])BIS_V_HeadTypesArray.Clone(); return true; }

		public bool SetBIS_V_HeadTypes(BISSystem[] headtypes) { return SetHeadArray(headtypes, BIS_V_HeadTypesArray); }

		public bool GetBIS_V_HeadBlockSizes(out BlockSize[] blocksizes) { blocksizes = (BlockSize[])BIS_V_HeadBlockSizeArray.Clone(); return true; }

		public bool SetBIS_V_HeadBlockSizes(BlockSize[] blocksizes) { return SetHeadArray(blocksizes, BIS_V_HeadBlockSizeArray); }

		public bool GetBIS_V_HeadStrings(out string[] headstrings) { headstrings = (string[])BIS_V_HeadStringArray.Clone(); return true; }

		public bool SetBIS_V_HeadStrings(string[] headstrings) { return SetHeadArray(headstrings, BIS_V_HeadStringArray); }
		#endregion

		#region Head and IO-Link parameters
		/// <summary>
		/// Head parameters, "g" telegram as "f" and "j" are built: head digit, mode, tag type and
		/// compare count as two hex digits, tag present and custom command flags, start address
		/// and byte length as four hex digits, the reserved bytes as two hex digits.
		/// </summary>
		private Error SetHeadParamImpl(Heads Head, HeadSettings dataParam)
		{
			string Payload = HeadToString(Head) + string.Format("{0:X2}{1:X2}{2:X2}{3}{4}{5:X4}{6:X4}{7:X2}{8:X2}", dataParam.headMode,
				dataParam.tagType, dataParam.compareCount, dataParam.tagPresentStatus ? '1' : '0', dataParam.customCmd ? '1' : '0',
				dataParam.paramStartAddress, dataParam.paramByteLength, dataParam.reserved1, dataParam.reserved2);
			return SetParam("SetHeadParamImpl", "g" + Payload);
		}

		/// <summary>Head parameters: "h" and the head digit, answered with the payload SetHeadParamImpl sends.</summary>
		private Error GetHeadParamImpl(Heads Head, ref HeadSettings dataParam)
		{
			string P;
			Error RetValue = GetParam("GetHeadParamImpl", "h" + HeadToString(Head), dataParam.SizeOfProtocoll, out P);
			if (RetValue.ErrorNumber == 0)
				dataParam = new HeadSettings((Heads)P[0], Convert.ToByte(P.Substring(1, 2), 16), Convert.ToByte(P.Substring(3, 2), 16),
					Convert.ToByte(P.Substring(5, 2), 16), P[7] != '0', P[8] != '0', Convert.ToUInt32(P.Substring(9, 4), 16),
					Convert.ToUInt16(P.Substring(13, 4), 16), Convert.ToByte(P.Substring(17, 2), 16), Convert.ToByte(P.Substring(19, 2), 16));
			return RetValue;
		}

		/// <summary>IO-Link parameters: "$" and the 40 characters GetIoLinkParamImpl reads back.</summary>
		private Error SetIoLinkParamImpl(IoLinkSettings dataParam)
		{
			string Payload = string.Format("{0:D1}{1:D2}{2:D1}{3:D1}{4:D1}{5:D1}{6:D1}{7:D1}{8:D1}", dataParam.cycleTimeBase,
				dataParam.cycleTime, dataParam.port4Func, dataParam.port2Func, dataParam.safeState, dataParam.validationType,
				dataParam.parameterServer, dataParam.parameterUpload, dataParam.parameterDownload);
			Payload += BitConverter.ToString(dataParam.vendorID).Replace("-", "") + BitConverter.ToString(dataParam.deviceID).Replace("-", "");
			Payload += string.Format("{0:D2}{1:D2}", dataParam.outputLength, dataParam.inputLength);
			for (int i = 0; i < 16; i++)
				Payload += (char)(i < dataParam.serialNumber.Length ? dataParam.serialNumber[i] : 0);
			return SetParam("SetIoLinkParamImpl", "$" + Payload);
		}
		#endregion

		#region private helpers
		// The checks WriteData makes: EasyLoop refused, heads 1-2 under Elnovex_007 and 1-4 under
		// Elnovex_007V, on BIS C only the small and big block sizes.
		private Error CheckAccess(string Method, Heads Head, BlockSize BlockS, int FailNumber)
		{
			bool Head12 = Head == Heads.Head1 || Head == Heads.Head2;
			if (Protocol == ElnovexProtocol.EasyLoop)
				return Refuse(Method, ErrorList.ERR80_NOT_AVAIL, FailNumber);
			if ((Protocol == ElnovexProtocol.Elnovex_007 && !Head12) ||
				(Protocol == ElnovexProtocol.Elnovex_007V && !Head12 && Head != Heads.Head3 && Head != Heads.Head4) ||
				(BlockS != BlockSize._small && BlockS != BlockSize._big && BISSystem == BISSystem.BIS_C))
				return Refuse(Method, ErrorList.ERR91_COMMAND_NOT_AVAIL, FailNumber);
			return new Error(ErrorList.ERROR_0);
		}

		// Leaves the cause as the only entry of _LastError and returns the general error.
		private Error Refuse(string Method, int Cause, int FailNumber)
		{
			_LastError.Clear();
			_LastError.Add(new Error(Cause));
			TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", Method, "", "ERR: " + _LastError.At(0).ErrorString);
			return new Error(FailNumber);
		}

		private bool SetHeadArray<T>(T[] Source, T[] Target)
		{
			if (Source == null || Source.Length < 4)
				return false;
			Array.Copy(Source, Target, 4);
			return true;
		}

		// Length of the acknowledgement (ACK, '0' and the ending the termination adds).
		private uint AckLength()
		{
			return Termination == Termination.CR_E ? 3u : Termination == Termination.LFCR ? 4u : 2u;
		}

		// Sends one telegram and waits up to 500 ms for Expected characters (0: any number, until
		// no more arrive); returns 0 or the cause: the reader's NAK number, 65 nothing received,
		// 77 wrong length.
		private Error Exchange(string Telegram, uint Expected, out string Answer)
		{
			int Written, Available = 0, Before;
			RXStatus Status;
			Answer = "";
			Error RetValue = CommObject.TransmitData(Telegram, (uint)Telegram.Length, out Written);
			if (RetValue.ErrorNumber != 0)
				return RetValue;
			int End = Environment.TickCount + 500;
			do
			{
				Before = Available;
				Thread.Sleep(50);
				CheckRXStatus(Expected, out Available, out Status);
			} while (Status != RXStatus.RX_Ready && !(Expected == 0 && Available > 0 && Available == Before) && End > Environment.TickCount);
			if ((RetValue = CommObject.ReceiveData(Expected, out Available, out Answer)).ErrorNumber != 0)
				return RetValue;
			if ((RetValue = ProcessElnovex007Answer(Answer)).ErrorNumber != 0)
				return RetValue;
			if (Expected != 0 && Answer.Length != Expected)
			{
				CommObject.FlushBuffers();
				return new Error(77);
			}
			return RetValue;
		}

		// Get parameters in two phases as GetDeviceParamImpl: the command is acknowledged, then
		// STX fetches the lead character, Size payload characters and the ending. Fails with
		// GET_SETTINGS (75), the cause in _LastError.
		private Error GetParam(string Method, string Command, uint Size, out string Payload)
		{
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", Method, "");
			string Answer = "";
			uint Count = 0;
			Payload = "";
			Error RetValue;
			lock (lock_Command)
			{
				WaitToCommObject(500);
				AppendChecksum(ref Count, ref Command);
				string Stx = "\x02";
				if (Termination == Termination.CR_E || Termination == Termination.LFCR)
					AppendChecksum(ref Count, ref Stx);
				if ((RetValue = Exchange(Command, AckLength(), out Answer)).ErrorNumber == 0 &&
					(RetValue = Exchange(Stx, 1 + Size + (Termination == Termination.LFCR ? 2u : 1u), out Answer)).ErrorNumber == 0 &&
					!CheckDatastreamEnd(Answer, _Termination))
					RetValue = new Error(ErrorList.MissingCR);
			}
			if (RetValue.ErrorNumber != 0)
				return Refuse(Method, RetValue.ErrorNumber, ErrorList.Exception);
			Payload = Answer.Substring(1, (int)Size);
			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", Method, "");
			return RetValue;
		}

		// Set parameters in two phases as SetNetworkParamImpl: the command with its payload is
		// acknowledged, then STX (ended except in BCC mode) is acknowledged. Fails with
		// SET_SETTINGS (76), the cause in _LastError.
		private Error SetParam(string Method, string Command)
		{
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", Method, "");
			string Answer;
			uint Count = 0;
			Error RetValue;
			lock (lock_Command)
			{
				WaitToCommObject(500);
				AppendChecksum(ref Count, ref Command);
				string Stx = "\x02";
				if (Termination != Termination.BCC)
					AppendChecksum(ref Count, ref Stx);
				if ((RetValue = Exchange(Command, AckLength(), out Answer)).ErrorNumber == 0)
					RetValue = Exchange(Stx, AckLength(), out Answer);
			}
			if (RetValue.ErrorNumber != 0)
				return Refuse(Method, RetValue.ErrorNumber, ErrorList.WriteError);
			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", Method, "");
			return RetValue;
		}
		#endregion
	}
}
