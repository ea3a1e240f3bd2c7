namespace Elnovex.BIS {
	using System;
	using System.Diagnostics;
	using System.IO.Ports;
	using System.Runtime.InteropServices;
	using System.Threading;

	using Elnovex.BIS.Enumerations;
	using Elnovex.BIS.Interfaces;

	partial class ElnovexBIS : IPort {
		#region Access Hardware LEDs and Read Firmware
		/// <summary>
		///		Makes the BIS U IL module parameters read only.
		///		
		///		A power cycle is needed to restore writeable parameters.
		/// </summary>
		/// <param name="Head">Specifies the head the command is directed to.</param>
		/// <returns>Error code and associated error message.</returns>
		public Error MakeReadonly_LConfig(Heads Head) {
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "MakeReadonly_LConfig", "");
			Error returnError = new Error(0, ElnovexProtocol.Elnovex_007);
			Error RxError = new Error(0, ElnovexProtocol.Elnovex_007);

			Monitor.Enter(lock_Command);
			try {
				string TXString = "";
				int TimeoutEnd = 0;
				int TXBytesSent = 0;
				int bytesAvailable = 0;
				uint RXExpectedBytes = 0;
				RXStatus RetStatus = RXStatus.RX_Empty;
				string RXString = "";

				TimeoutEnd = Environment.TickCount + 1500;
				// Waits until the receive count stops changing between two 50 ms samples, or 1500
				// ms pass, so late bytes from an earlier exchange are not mixed into this reply.
				do {
					bytesAvailable = CommObject.Available;

					Thread.Sleep(50);
				} while (bytesAvailable != CommObject.Available && TimeoutEnd > Environment.TickCount);

				// Flush buffers
				CommObject.FlushBuffers();

				int PrintedHeadNumber = 0;
				switch (Head) {
					case Enumerations.Heads.Head1:
						PrintedHeadNumber = 1;
						break;
					case Enumerations.Heads.Head2:
						PrintedHeadNumber = 2;
						break;
					case Enumerations.Heads.Head3:
						PrintedHeadNumber = 3;
						break;
					case Enumerations.Heads.Head4:
						PrintedHeadNumber = 4;
						break;
				}

				TXString = String.Format("J{0}", PrintedHeadNumber);

				// The expected reply length depends on the termination mode: 2 bytes for BCC and
				// CR, 3 for CR_E, 4 for LFCR. With no matching mode nothing is appended and 0
				// bytes are expected.
				if (Termination == Enumerations.Termination.BCC) {
					// The block check character is computed over "J" plus the head digit only,
					// before it is appended.
					TXString += ((char)CalculateBCC(TXString)).ToString();
					RXExpectedBytes = 2;
                }
                else if(Termination ==Enumerations.Termination.CR)
                {
                    TXString += "\r";
                    RXExpectedBytes = 2;
                }
				else if (Termination == Enumerations.Termination.CR_E) {
					TXString += "\r";
					RXExpectedBytes = 3;
				}
				else if (Termination == Enumerations.Termination.LFCR) {
					TXString += "\n";
					TXString += "\r";
					RXExpectedBytes = 4;
				}

				returnError = CommObject.TransmitData(TXString, (uint)TXString.Length, out TXBytesSent);
				if (returnError.ErrorNumber == 0) {
					// The reply deadline is adaptive per head, unlike the fixed 1500 ms settle
					// wait above.
					TimeoutEnd = Environment.TickCount + GetAdaptiveTimeout(0, Head);
					do {
						// A false result from CheckRXStatus ends the call at once with error 66 in
						// the last-error list and code 2 to the caller, without waiting for the
						// timeout.
						if (CheckRXStatus((uint)(RXExpectedBytes - RXString.Length), out bytesAvailable, out RetStatus) == false) {
							_LastError.Clear();
							_LastError.Add(new Error(66, ElnovexProtocol.Elnovex_007));
							RxError = new Error(2, ElnovexProtocol.Elnovex_007);
							TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "MakeReadonly_LConfig", "",
								"ERR1: " +
								_LastError.At((uint)(_LastError.Count - 1)).ErrorString);
							return RxError;
						}


						// If we have bytes now, read them
						if (bytesAvailable >= 2 || (RXString.Length > 0 && bytesAvailable > 0)) {
							string RXChunk;
							CommObject.ReceiveData((uint)bytesAvailable, out bytesAvailable, out RXChunk);
							RXString += RXChunk;

							if ((returnError = ProcessElnovex007Answer(RXString)).ErrorNumber != 0) {
								_LastError.Clear();
								_LastError.Add(returnError);
								RxError = new Error(2, ElnovexProtocol.Elnovex_007);
								TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "MakeReadonly_LConfig", "",
									"ERR2: " +
									_LastError.At((uint)(_LastError.Count - 1)).ErrorString);
								return RxError;
							}
						}

						// Check timeout or successuful feedback
						Thread.Sleep(50);
					} while (RetStatus != RXStatus.RX_Ready && TimeoutEnd > Environment.TickCount);

					// Parsed again after the loop because the loop can also end on timeout, when
					// the last read may be stale or empty.
					if ((returnError = ProcessElnovex007Answer(RXString)).ErrorNumber != 0) {
						_LastError.Clear();
						_LastError.Add(returnError);
						RxError = new Error(2, ElnovexProtocol.Elnovex_007);
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "MakeReadonly_LConfig", "",
							"ERR3: " +
							_LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return RxError;
					}
				}
				else {
					_LastError.Clear();
					_LastError.Add(returnError);
					RxError = new Error(2, ElnovexProtocol.Elnovex_007);
				}
				// After the receive loop the reply must be exactly the termination's expected
				// length, otherwise a short or overlong answer is reported as error 77 even if its
				// content parsed.
				if (RXString.Length != RXExpectedBytes) {
					// Flushing drops any trailing bytes so the next command starts with an empty
					// buffer.
					CommObject.FlushBuffers();		// In case more bytes are comming...
					_LastError.Clear();
					_LastError.Add(new Error(77, ElnovexProtocol.Elnovex_007));
					RxError = new Error(2, ElnovexProtocol.Elnovex_007);
					TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "MakeReadonly_LConfig", "",
						"ERR4: " +
						_LastError.At((uint)(_LastError.Count - 1)).ErrorString);
					return RxError;
				}

				if ((returnError = ProcessElnovex007Answer(RXString)).ErrorNumber != 0) {
					_LastError.Clear();
					_LastError.Add(returnError);
					RxError = new Error(2, ElnovexProtocol.Elnovex_007);
					TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "MakeReadonly_LConfig", "",
						"ERR5: " +
						_LastError.At((uint)(_LastError.Count - 1)).ErrorString);
					return RxError;
				}
			} finally {
				Monitor.Exit(lock_Command);
			}
			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "MakeReadonly_LConfig", "");
			// RxError still holds code 0 here unless the transmit failed, so success returns the
			// initial value.
			return RxError;
		}
		#endregion

		#region Reset
		/// <summary>
		///		This command is used to test the IL cable and cordset (see BIS U 4xx-04);
		///		also used by some PLCs to verify connectivity.
		/// </summary>
		/// <returns>Error code and associated error message.</returns>
		public Error CableBreakTest() {
			// The trace entries use the name "ResetUnit", not the method name, so log filters must
			// look for that.
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "ResetUnit", "");
			Error returnError = new Error(0, ElnovexProtocol.Elnovex_007);
			Monitor.Enter(lock_Command);
			try {
				// The test command is the single control byte 18; the device may echo it back.
				string TXString = new string(new char[] { (char)18 });	// 0x12, [18]
				string RXString;
				int TimeoutEnd = 0;

				int TXBytesSent = 0;
				int bytesAvailable = 0;
				RXStatus RetStatus = RXStatus.RX_Empty;
				_LastError.Clear();

				TimeoutEnd = System.Environment.TickCount + 1500;
				do {
					bytesAvailable = CommObject.Available;

					Thread.Sleep(50);
				} while (bytesAvailable != CommObject.Available && TimeoutEnd > Environment.TickCount);

				// Under the Elnovex_007 protocol the test is refused with last error 79 and code
				// 9. This happens after the settle wait, so that wait still costs up to 1500 ms.
				if (Protocol == ElnovexProtocol.Elnovex_007) {
					_LastError.Clear();
					_LastError.Add(new Error(79, ElnovexProtocol.Elnovex_007));
					return new Error(9, ElnovexProtocol.Elnovex_007);
				}

				if ((returnError = CommObject.TransmitData(TXString, 1, out TXBytesSent)).ErrorNumber == 0) {
					// The reply window is a fixed 300 ms; the loop polls without sleeping, and the
					// result of CheckRXStatus is ignored.
					TimeoutEnd = System.Environment.TickCount + 300;
					do {
						// The expected count is given as 2 although the comment allows a 3-byte
						// reply; a longer answer is still read in full below, because the receive
						// uses the available count.
						CheckRXStatus((uint)2, out bytesAvailable, out RetStatus);			// 2 or 3
					} while (RetStatus != RXStatus.RX_Ready && TimeoutEnd > Environment.TickCount);

					if ((returnError = CommObject.ReceiveData((uint)bytesAvailable, out bytesAvailable, out RXString)).ErrorNumber == 0) {
						CommObject.FlushBuffers();		// In case more bytes are comming...

						// A single byte that is not the echoed 18 counts as success, with code 0
						// recorded as the last error. Any other reply, including the plain echo,
						// goes through the answer parser.
						if (bytesAvailable == 1 && RXString[0] != 18) {
							_LastError.Clear();
							_LastError.Add(new Error(0, ElnovexProtocol.Elnovex_007));
							returnError = new Error(0, ElnovexProtocol.Elnovex_007);
						}
						else
							if ((returnError = ProcessElnovex007Answer(RXString)).ErrorNumber != 0) {
							_LastError.Clear();
							_LastError.Add(returnError);
							returnError = new Error(9, ElnovexProtocol.Elnovex_007);
						}
					}
				}
			} finally {
				Monitor.Exit(lock_Command);
			}
			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "ResetUnit", "");
			return returnError;
		}
		#endregion
		#region Set/Get Device Parameters
		/// <summary>
		///		Sets the device parameters for e.g. port mode and head active states.
		/// </summary>
		/// <param name="dataParam">Defines the parameters to be written.</param>
		/// <returns>Error code and associated error message.</returns>
		public Error SetDeviceParam(DeviceSettings dataParam) {
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "SetDeviceParam", "");
			Error returnError = new Error(0, ElnovexProtocol.Elnovex_007);

			// EasyLoop and Elnovex_007 cannot carry device, network, head or IO-Link parameters;
			// these calls all reject them with last error 79 and return code 7 before touching the
			// port.
			if (Protocol == ElnovexProtocol.EasyLoop || Protocol == ElnovexProtocol.Elnovex_007) {
				_LastError.Clear();
				_LastError.Add(new Error(79, ElnovexProtocol.Elnovex_007));
				TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "SetDeviceParam", "",
					"ERR1: " +
					_LastError.At((uint)(_LastError.Count - 1)).ErrorString);
				return new Error(7, ElnovexProtocol.Elnovex_007);
			}

			returnError = SetDeviceParamImpl(dataParam);
			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "SetDeviceParam", "");
			return returnError;
		}

		/// <summary>
		///		Gets the device parameters for e.g. port mode and head active states.
		/// </summary>
		/// <param name="dataParam">Specifies where to return the parameters.</param>
		/// <returns>Error code and associated error message.</returns>
		public Error GetDeviceParam(out DeviceSettings dataParam) {
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "GetDeviceParam", "");
			Error returnError = new Error(0, ElnovexProtocol.Elnovex_007);
			// The out parameter is set first so callers get a default instance on every early
			// return.
			dataParam = new DeviceSettings();
			DeviceSettings retVals = new DeviceSettings();

			if (Protocol == ElnovexProtocol.EasyLoop || Protocol == ElnovexProtocol.Elnovex_007) {
				_LastError.Clear();
				_LastError.Add(new Error(79, ElnovexProtocol.Elnovex_007));
				TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "GetDeviceParam", "",
					"ERR1: " +
					_LastError.At((uint)(_LastError.Count - 1)).ErrorString);
				return new Error(7, ElnovexProtocol.Elnovex_007);
			}

			returnError = GetDeviceParamImpl(ref retVals);
			// A fresh copy is handed out even when the read failed, so the caller must check the
			// returned error before using the values.
			dataParam = new DeviceSettings(retVals.deviceParam, retVals.portMode, retVals.head1Enabled, retVals.head2Enabled, retVals.head3Enabled, retVals.head4Enabled, retVals.reserved1, retVals.reserved2);

			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "GetDeviceParam", "");
			return returnError;
		}
		#endregion

		#region Set/Get Network Parameters
		/// <summary>
		///		Sets the network parameters.
		/// </summary>
		/// <param name="dataParam">Defines the parameters to be written.</param>
		/// <returns>Error code and associated error message.</returns>
		public Error SetNetworkParam(NetworkSettings dataParam) {
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "SetNetworkParam", "");
			Error returnError = new Error(0, ElnovexProtocol.Elnovex_007);

			if (Protocol == ElnovexProtocol.EasyLoop || Protocol == ElnovexProtocol.Elnovex_007) {
				_LastError.Clear();
				_LastError.Add(new Error(79, ElnovexProtocol.Elnovex_007));
				TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "SetNetworkParam", "",
					"ERR1: " +
					_LastError.At((uint)(_LastError.Count - 1)).ErrorString);
				return new Error(7, ElnovexProtocol.Elnovex_007);
			}

			returnError = SetNetworkParamImpl(dataParam);
			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "SetNetworkParam", "");
			return returnError;
		}

		/// <summary>
		///		Gets the network parameters.
		/// </summary>
		/// <param name="dataParam">Specifies where to return the parameters.</param>
		/// <returns>Error code and associated error message.</returns>
		public Error GetNetworkParam(out NetworkSettings dataParam) {
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "GetNetworkParam", "");
			Error returnError = new Error(0, ElnovexProtocol.Elnovex_007);
			dataParam = new NetworkSettings();
			NetworkSettings retVals = new NetworkSettings();

			if (Protocol == ElnovexProtocol.EasyLoop || Protocol == ElnovexProtocol.Elnovex_007) {
				_LastError.Clear();
				_LastError.Add(new Error(79, ElnovexProtocol.Elnovex_007));
				TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "GetNetworkParam", "",
					"ERR1: " +
					_LastError.At((uint)(_LastError.Count - 1)).ErrorString);
				return new Error(7, ElnovexProtocol.Elnovex_007);
			}

			returnError = GetNetworkParamImpl(ref retVals);
			dataParam = new NetworkSettings(retVals.address, retVals.netmask, retVals.gateway, retVals.isStatic);

			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "GetNetworkParam", "");
			return returnError;
		}
		#endregion

		#region Set/Get Head Parameters
		/// <summary>
		///		Sets the head parameters.
		/// </summary>
		/// <param name="Head">Specifies the head the command is directed to.</param>
		/// <param name="dataParam">Defines the parameters to be written.</param>
		/// <returns>Error code and associated error message.</returns>
		public Error SetHeadParam(Heads Head, HeadSettings dataParam) {
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "SetHeadParam", "");
			Error returnError = new Error(0, ElnovexProtocol.Elnovex_007);

			if (Protocol == ElnovexProtocol.EasyLoop || Protocol == ElnovexProtocol.Elnovex_007) {
				_LastError.Clear();
				_LastError.Add(new Error(79, ElnovexProtocol.Elnovex_007));
				TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "SetHeadParam", "",
					"ERR1: " +
					_LastError.At((uint)(_LastError.Count - 1)).ErrorString);
				return new Error(7, ElnovexProtocol.Elnovex_007);
			}
			else if (Protocol == ElnovexProtocol.Elnovex_007V) {
				// Only under Elnovex_007V is the head checked. It is rejected with error 91 only
				// when it is none of Head1 to Head4 and also differs from the head number in the
				// settings.
				if (Head != Heads.Head1 && Head != Heads.Head2 && Head != Heads.Head3 && Head != Heads.Head4 && Head != dataParam.headNo) {
					_LastError.Clear();
					_LastError.Add(new Error(91, ElnovexProtocol.Elnovex_007));
					TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "SetHeadParam", "",
						"ERR2: " +
						_LastError.At((uint)(_LastError.Count - 1)).ErrorString);
					return new Error(91, ElnovexProtocol.Elnovex_007);
				}
			}

			returnError = SetHeadParamImpl(Head, dataParam);
			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "SetHeadParam", "");
			return returnError;
		}

		/// <summary>
		///		Gets the head parameters.
		/// </summary>
		/// <param name="head_en">Specifies the head for which the parameters are returned.</param>
		/// <param name="dataParam">Specifies where to return the parameters.</param>
		/// <returns>Error code and associated error message.</returns>
		public Error GetHeadParam(Heads head_en, out HeadSettings dataParam) {
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "GetHeadParam", "");
			int iTmp = 0;
			// The initial error is built from the head and a zero value; it is overwritten on
			// every path that returns.
			Error returnError = new Error(head_en, iTmp, 0);
			dataParam = new HeadSettings();
			HeadSettings retVals = new HeadSettings();

			if (Protocol == ElnovexProtocol.EasyLoop || Protocol == ElnovexProtocol.Elnovex_007) {
				_LastError.Clear();
				_LastError.Add(new Error(79, ElnovexProtocol.Elnovex_007));
				TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "GetHeadParam", "",
					"ERR1: " +
					_LastError.At((uint)(_LastError.Count - 1)).ErrorString);
				return new Error(7, ElnovexProtocol.Elnovex_007);
			}
			else if (Protocol == ElnovexProtocol.Elnovex_007V) {
				// dataParam is freshly constructed at this point, so the comparison is against a
				// default HeadSettings head number, not anything the caller supplied.
				if (head_en != Heads.Head1 && head_en != Heads.Head2 && head_en != Heads.Head3 && head_en != Heads.Head4 && head_en != dataParam.headNo) {
					_LastError.Clear();
					_LastError.Add(new Error(head_en, iTmp, 91));
					TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "GetHeadParam", "",
						"ERR2: " +
						_LastError.At((uint)(_LastError.Count - 1)).ErrorString);
					return new Error(91, ElnovexProtocol.Elnovex_007);
				}
			}

			returnError = GetHeadParamImpl(head_en, ref retVals);
			dataParam = new HeadSettings(retVals.headNo, retVals.headMode, retVals.tagType, retVals.compareCount, retVals.tagPresentStatus, retVals.customCmd, retVals.paramStartAddress, retVals.paramByteLength, retVals.reserved1, retVals.reserved2);

			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "GetHeadParam", "");
			return returnError;
		}
		#endregion

		#region Set/Get IO-Link Parameters
		/// <summary>
		///		Sets the IO-Link parameters.
		/// </summary>
		/// <param name="dataParam">Defines the parameters to be written.</param>
		/// <returns>Error code and associated error message.</returns>
		public Error SetIoLinkParam(IoLinkSettings dataParam) {
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "SetIoLinkParam", "");
			Error returnError = new Error(0, ElnovexProtocol.Elnovex_007);

			if (Protocol == ElnovexProtocol.EasyLoop || Protocol == ElnovexProtocol.Elnovex_007) {
				_LastError.Clear();
				_LastError.Add(new Error(79, ElnovexProtocol.Elnovex_007));
				TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "SetIoLinkParam", "",
					"ERR1: " +
					_LastError.At((uint)(_LastError.Count - 1)).ErrorString);
				return new Error(7, ElnovexProtocol.Elnovex_007);
			}

			returnError = SetIoLinkParamImpl(dataParam);
			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "SetIoLinkParam", "");
			return returnError;
		}

		/// <summary>
		///		Gets the IO-Link parameters.
		/// </summary>
		/// <param name="dataParam">Specifies where to return the parameters.</param>
		/// <returns>Error code and associated error message.</returns>
		public Error GetIoLinkParam(out IoLinkSettings dataParam) {
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "GetIoLinkParam", "");
			dataParam = new IoLinkSettings();
			IoLinkSettings retVals = new IoLinkSettings();
			Error returnError = new Error(0, ElnovexProtocol.Elnovex_007);

			if (Protocol == ElnovexProtocol.EasyLoop || Protocol == ElnovexProtocol.Elnovex_007) {
				_LastError.Clear();
				_LastError.Add(new Error(79, ElnovexProtocol.Elnovex_007));
				TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "GetIoLinkParam", "",
					"ERR1: " +
					_LastError.At((uint)(_LastError.Count - 1)).ErrorString);
				return new Error(7, ElnovexProtocol.Elnovex_007);
			}

			returnError = GetIoLinkParamImpl(ref retVals);
			// The result is copied through the IoLinkSettings copy constructor, whereas the other
			// getters list the fields one by one.
			dataParam = new IoLinkSettings(retVals);

			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "GetIoLinkParam", "");
			return returnError;
		}
        #endregion
    }
}
