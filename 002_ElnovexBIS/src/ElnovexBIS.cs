/*
 * Checks and sends write, key-change and reset commands for a BIS reader over CommObject, and
 * reports the outcome through a returned Error plus the shared _LastError list. Each public method
 * first rejects any combination of Protocol, head, BISSystem, block size or buffer length that the
 * code does not accept. On rejection it clears _LastError, adds one detailed error, traces it and
 * returns a generic code. Accepted write requests go to the matching Impl method, while ChangeKey
 * and ResetUnit build and exchange their own frames under lock_Command. Both of those drain and
 * flush the receive buffer before sending, then poll CheckRXStatus against a TickCount deadline
 * for the reply.
 */
using System;
using System.Diagnostics;

using Elnovex.BIS.Interfaces;
using Elnovex.BIS.Enumerations;

namespace Elnovex.BIS
{
	internal partial class ElnovexBIS : IPort
	{
		#region Public Methods
		/// <summary>
		/// Writes the Pattern character over Length bytes starting at Address by delegating to
		/// WritePatternImpl, once Protocol, Head and BlockS have passed their checks. Every
		/// rejection returns ERROR_4 straight away, so the Stop trace at the end is written only
		/// when the method falls through to its last lines.
		/// </summary>
		public Error WritePattern(uint Address, uint Length, Heads Head, BlockSize BlockS, char Pattern)
		{
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "WritePattern", "");

			// Stays ERROR_0 unless WritePatternImpl runs and replaces it.
			Error RetValue = new Error(ErrorList.ERROR_0);

			if(Protocol == ElnovexProtocol.EasyLoop)		// EasyLoop
			{
				// Clearing before Add leaves exactly one entry, so the Count - 1 index in the
				// trace always picks the error just added.
				_LastError.Clear();
				_LastError.Add(new Error(ErrorList.ERR80_NOT_AVAIL));
				TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "WritePattern", "",
					"ERR1: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
				// The caller gets only the generic ERROR_4, and the specific cause stays in
				// _LastError for later lookup.
				return new Error(ErrorList.ERROR_4);
			}else{
				// Only Elnovex_007 reaches the write. Any other non-EasyLoop protocol returns
				// ERROR_0 without sending anything.
				if(Protocol == ElnovexProtocol.Elnovex_007)		// Elnovex_007
				{
					if(Head != Heads.Head1 && Head != Heads.Head2)	// only head 1 and 2
					{
						_LastError.Clear();
						_LastError.Add(new Error(ErrorList.ERR91_COMMAND_NOT_AVAIL));
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "WritePattern", "",
							"ERR2: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return new Error(ErrorList.ERROR_4);
					}

					// Block size is limited to _small or _big only when BISSystem is BIS_C, and
					// every other system passes any BlockS to the Impl method.
					if((BlockS != BlockSize._small && BlockS != BlockSize._big) && BISSystem == BISSystem.BIS_C )
					{
						_LastError.Clear();
						_LastError.Add(new Error(ErrorList.ERR91_COMMAND_NOT_AVAIL));
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "WritePattern", "",
							"ERR3: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return new Error(ErrorList.ERROR_4);
					}

					RetValue = WritePatternImpl(Address, Length, Head, BlockS, Pattern);
				}
			}

			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "WritePattern", "");

			return RetValue;
		}

		/// <summary>
		/// Sends the string DataBuffer as Length bytes at Address through WriteDataImpl, passing
		/// IsInit through unchanged. Checks run in a fixed order (protocol, head range, block size
		/// for BIS_C, then buffer length), and the first one that fails sets _LastError and returns
		/// ERROR_4.
		/// </summary>
		public Error WriteData(uint Address, uint Length, Heads Head, BlockSize BlockS, string DataBuffer, bool IsInit)
		{
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "WriteData", "");

			Error RetValue = new Error(ErrorList.ERROR_0);

			if(Protocol == ElnovexProtocol.EasyLoop)		// EasyLoop
			{
				_LastError.Clear();
				_LastError.Add(new Error(ErrorList.ERR80_NOT_AVAIL));
				TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "WriteData", "",
					"ERR1: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
				return new Error(ErrorList.ERROR_4);
			}else{
				// Elnovex_007 allows heads 1 and 2, and Elnovex_007V allows heads 1 to 4. Both
				// are checked before the block size and buffer length.
				if(Protocol == ElnovexProtocol.Elnovex_007 || Protocol == ElnovexProtocol.Elnovex_007V)	// Elnovex_007 or Elnovex_007V
				{
					// Elnovex_007V requests skip this test and get their own wider head check
					// next.
					if(Protocol == ElnovexProtocol.Elnovex_007 && Head != Heads.Head1 && Head != Heads.Head2)	// only head 1 and 2
					{
						_LastError.Clear();
						_LastError.Add(new Error(ErrorList.ERR91_COMMAND_NOT_AVAIL));
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "WriteData", "",
							"ERR2: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return new Error(ErrorList.ERROR_4);
					}

					if(Protocol == ElnovexProtocol.Elnovex_007V && Head != Heads.Head1 && Head != Heads.Head2
						&& Head != Heads.Head3 && Head != Heads.Head4)	// only head 1 - 4
					{
						_LastError.Clear();
						_LastError.Add(new Error(ErrorList.ERR91_COMMAND_NOT_AVAIL));
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "WriteData", "",
							"ERR3: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return new Error(ErrorList.ERROR_4);
					}

					if((BlockS != BlockSize._small && BlockS != BlockSize._big) && BISSystem == BISSystem.BIS_C )
					{
						_LastError.Clear();
						_LastError.Add(new Error(ErrorList.ERR91_COMMAND_NOT_AVAIL));
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "WriteData", "",
							"ERR4: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return new Error(ErrorList.ERROR_4);
					}

					// The int length is compared with the uint Length as long values, so no wrap
					// occurs. For example, Length 10 with an 8-character buffer fails with ERR90,
					// while a 12-character buffer passes and only Length is handed on. A null
					// DataBuffer throws here.
					if(DataBuffer.Length < Length)
					{
						_LastError.Clear();
						_LastError.Add(new Error(ErrorList.ERR90_LESS_DATA_AVAILABLE));
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "WriteData", "",
							"ERR5: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return new Error(ErrorList.ERROR_4);
					}

					// RetValue takes whatever WriteDataImpl reports, including its failures.
					RetValue = WriteDataImpl(Address, Length, Head, BlockS, DataBuffer, IsInit);
				}
			}

			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "WriteData", "");

			return RetValue;
		}

		/// <summary>
		/// Writes the fixed-size L-Config block for a head through WriteDataImpl_LConfig, with
		/// address and length fixed in the method instead of supplied by the caller.
		/// </summary>
		public Error WriteData_LConfig(Heads Head, string DataBuffer)
		{
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "WriteData_LConfig", "");

			// The L-Config block is always written from address 0.
			uint Address	= 0;
			uint Length		= 8;// L-Config length

			Error RetValue	= new Error(ErrorList.ERROR_0);

			if(Protocol == ElnovexProtocol.EasyLoop)		// EasyLoop
			{
				_LastError.Clear();
				_LastError.Add(new Error(ErrorList.ERR80_NOT_AVAIL));
				TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "WriteData_LConfig", "",
					"ERR1: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
				return new Error(ErrorList.ERROR_4);
			}
			else
			{
				// L-Config writes are supported only on Elnovex_007, and there only for heads 1
				// and 2.
				if(Protocol == ElnovexProtocol.Elnovex_007)		// Elnovex_007
				{
					if(Head != Heads.Head1 && Head != Heads.Head2)	// only head 1 and 2
					{
						_LastError.Clear();
						_LastError.Add(new Error(ErrorList.ERR91_COMMAND_NOT_AVAIL));
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "WriteData_LConfig", "",
							"ERR2: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return new Error(ErrorList.ERROR_4);
					}

					// A buffer shorter than 8 characters fails with ERR90, for example a
					// 5-character string. A longer buffer passes, and Length stays 8.
					if(DataBuffer.Length < Length)
					{
						_LastError.Clear();
						_LastError.Add(new Error(ErrorList.ERR90_LESS_DATA_AVAILABLE));
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "WriteData_LConfig", "",
							"ERR3: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return new Error(ErrorList.ERROR_4);
					}

					RetValue = WriteDataImpl_LConfig(Address, Length, Head, DataBuffer);
				}
			}

			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "WriteData_LConfig", "");

			return RetValue;
		}

        //---------------------------------------------------------------
		public Error ChangeKey(Heads Head, BISItem ItemType, string NewKey)
		{
			// Sends a key-change frame for a head's code tag or read/write head and accepts only a
			// reply starting with ACK then '0'. Every failure returns ERROR_60 with the real cause
			// in _LastError, and on success it returns the result of ProcessElnovex007Answer.
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "ChangeKey", "");

			Error _Reply = new Error(ErrorList.ERROR_0);

			// All validation and the send and receive exchange happen inside the lock, so a second
			// caller waits until this command's reply has been read.
			lock(lock_Command)	// ensure only 1 command is submitted
			{					// Host Client might call this method from different threads

				#region *** Variables ***
				string		TXString		= "K";

				string		ReceiveString	= "";

				int			ushtAvailable	= 0;

				int			TXCount			= 0;

				uint		AnswerLength	= 0;

				RXStatus	enumRxStauts	= RXStatus.RX_Empty;

				int			dwEnd			= 0;

				#endregion *** Variables ***

				if(Protocol == ElnovexProtocol.EasyLoop)		// EasyLoop
				{
					_LastError.Clear();
					_LastError.Add(new Error(ErrorList.ERR80_NOT_AVAIL));
					TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "ChangeKey", "",
						"ERR1: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
					// EasyLoop has no key command. Any protocol other than EasyLoop and
					// Elnovex_007 skips every branch and returns ERROR_0 without sending.
					return new Error(ErrorList.ERROR_60);
				}
				else
				if(Protocol == ElnovexProtocol.Elnovex_007)		// Elnovex_007
				{
					if(Head != Heads.Head1 && Head != Heads.Head2)
					{
						_LastError.Clear();
						_LastError.Add(new Error(ErrorList.ERR91_COMMAND_NOT_AVAIL));
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "ChangeKey", "",
							"ERR2: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return new Error(ErrorList.ERROR_60);
					}

					// Only CodeTag and RW_Head have a command letter below, so any other item is
					// rejected before anything is sent.
					if(ItemType != BISItem.CodeTag && ItemType != BISItem.RW_Head)
					{
						_LastError.Clear();
						_LastError.Add(new Error(ErrorList.ERR91_COMMAND_NOT_AVAIL));
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "ChangeKey", "",
							"ERR3: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return new Error(ErrorList.ERROR_60);
					}

					// The key command is allowed only on BIS_M systems.
					if(BISSystem != BISSystem.BIS_M)
					{
						_LastError.Clear();
						_LastError.Add(new Error(ErrorList.ERR88_NO_COMMAND_FOR_BIS_SYSTEM));
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "ChangeKey", "",
							"ERR4: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return new Error(ErrorList.ERROR_60);
					}

					// The key must be exactly 6 characters, because it is appended to the frame
					// unchanged.
					if(NewKey.Length != 6)
					{
						_LastError.Clear();
						_LastError.Add(new Error(ErrorList.ERR86_WRONG_KEY_LENGTH));
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "ChangeKey", "",
							"ERR5: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return new Error(ErrorList.ERROR_60);
					}

					// Samples Available twice 50 ms apart and loops while the count is still
					// changing, for at most 1500 ms. This lets a late reply from an earlier
					// command finish arriving before the flush discards it.
					dwEnd = Environment.TickCount + 1500;
					// Ensure no data is left over in receive buffer
					int dwAvailableBeforeFlush;
					int dwAvailableAfterFlush;
					do
					{
						dwAvailableBeforeFlush = CommObject.Available;
						System.Threading.Thread.Sleep(50);
						dwAvailableAfterFlush = CommObject.Available;
					} while(dwAvailableAfterFlush != dwAvailableBeforeFlush &&
						dwEnd > Environment.TickCount);

					// Flushing after the drain stops leftover bytes from being read as the answer
					// to this command.
					CommObject.FlushBuffers();

					// 2. build BIS string, submit it, wait for answer, process answer
					if(ItemType == BISItem.RW_Head)
						TXString	+= "R";			// R = RW_Head
					else
					if(ItemType == BISItem.CodeTag)
						TXString	+= "T";			// T = Code tag

					// The Head enum value is sent as a single character. With CodeTag, key
					// "123456" and CR termination, the frame is 'K', 'T', the head character, the
					// six key characters and 13, giving 10 characters in all.
					TXString			+= (char)Head;					// cHead = char(Head)
					TXString			+= NewKey;						// supplied NewKey
					
					
					// The termination both ends the frame and sets AnswerLength, the reply size to
					// wait for: 2 for BCC or CR, 3 for CR_E and 4 for LFCR. With any other
					// Termination value nothing is appended and AnswerLength stays 0.
					if(Termination == Termination.BCC)
					{
						// In BCC mode the check character is computed over everything built so
						// far, so it has to be appended last.
						TXString			+= (char)CalculateBCC(TXString);
						AnswerLength		= 2;
					}
					else
					if(Termination == Termination.CR)
					{
						TXString			+= (char)13;
						AnswerLength		= 2;
					}
					else
					if(Termination == Termination.CR_E)
					{
						TXString			+= (char)13;
						AnswerLength		= 3;
					}
					else
					if(Termination == Termination.LFCR)
					{
						TXString			+= "\n\r";
						AnswerLength		= 4;
					}

					// The assignment keeps the transmit result in _Reply, so a failed send is
					// logged with its own error under ERR9.
					if((_Reply = CommObject.TransmitData(TXString, (uint)TXString.Length, out TXCount)).ErrorNumber == ErrorList.ERROR_0)
					{
						// wait for data arrival
						dwEnd = Environment.TickCount + 800;
						// Polls until CheckRXStatus reports AnswerLength bytes ready or 800 ms
						// pass. On timeout it still goes on to ReceiveData, which then reports its
						// own error.
						do
						{
							CheckRXStatus(AnswerLength, out ushtAvailable, out enumRxStauts);
						} while(enumRxStauts != RXStatus.RX_Ready && dwEnd > Environment.TickCount);

						if((_Reply = CommObject.ReceiveData(AnswerLength, out ushtAvailable, out ReceiveString)).ErrorNumber != ErrorList.ERROR_0)
						{
							// A failed receive can leave a partial reply, which is flushed so the
							// next command starts on an empty buffer.
							CommObject.FlushBuffers();
							_LastError.Clear();
							_LastError.Add(_Reply);
							TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "ChangeKey", "",
								"ERR6: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
							return new Error(ErrorList.ERROR_60);
						}
					}
					else
					{
						_LastError.Clear();
						_LastError.Add(_Reply);
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "ChangeKey", "",
							"ERR9: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return new Error(ErrorList.ERROR_60);
					}

					// process the answer, get an indication that something strange happened
					if((_Reply = ProcessElnovex007Answer(ReceiveString)).ErrorNumber != ErrorList.ERROR_0)
					{
						_LastError.Clear();
						_LastError.Add(_Reply);
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "ChangeKey", "",
							"ERR7: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return new Error(ErrorList.ERROR_60);
					}
					else
					if((int)ReceiveString[0] != 6 || ReceiveString[1] != '0')
					{
						// Even when ProcessElnovex007Answer reports no error, the reply must begin
						// with ACK (6) followed by '0', or the key change is treated as failed.
						_LastError.Clear();
						_LastError.Add(_Reply);
						TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "ChangeKey", "",
							"ERR8: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
						return new Error(ErrorList.ERROR_60);
					}
				}// if(Protocol == ElnovexProtocol.Elnovex_007)		// Elnovex_007
			}// lock(lock_Command)		// ensure only 1 command is submitted

			TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "ChangeKey", "");

			return _Reply;
		}

		//---------------------------------------------------------------
		public Error ResetUnit()
		{
			// Resets the unit by sending a short frame one byte at a time and returns as soon as
			// any reply arrives. Unlike the other methods it has no EasyLoop check: Elnovex_007
			// sends 'Q' plus termination, and every other protocol sends a single SYN byte.
			TraceClient.TraceMessDateTime(TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "ResetUnit", "");

			Error _Reply = new Error(ErrorList.ERROR_0);

			lock(lock_Command)	// ensure only 1 command is submitted
			{					// Host Client might call this method from different threads

				#region *** Variables ***

				int ushtAvailable			= 0;
				int TXCount					= 0;

				string		ReceiveString	= "";
				string		TransmitString	= "";

				int			dwEnd			= 0;

				int			i				= 0;

				RXStatus	enumRxStauts	= RXStatus.RX_Empty;

				#endregion *** Variables ***

				// A 200 ms receive timeout applies for the whole reset, and each return path below
				// sets it back to 15000.
				CommObject.ReceiveTimeout = 200;

				// The same drain-then-flush as in ChangeKey: it waits until Available stops
				// changing between 50 ms samples, for at most 1500 ms.
				dwEnd = Environment.TickCount + 1500;
				// Ensure no data is left over in receive buffer
				int dwAvailableBeforeFlush;
				int dwAvailableAfterFlush;
				do
				{
					dwAvailableBeforeFlush = CommObject.Available;
					System.Threading.Thread.Sleep(50);
					dwAvailableAfterFlush = CommObject.Available;
				} while(dwAvailableAfterFlush != dwAvailableBeforeFlush &&
					dwEnd > Environment.TickCount);

				CommObject.FlushBuffers();

				// 2. set up a reset string
				if(Protocol == ElnovexProtocol.Elnovex_007)
				{
					// For Elnovex_007 the reset is 'Q' followed by the termination. In BCC mode
					// that termination is a second 'Q'. Both CR and CR_E end with 13. Any other
					// protocol sends only SYN (22).
					TransmitString	+= "Q";				// Q = Reset command

					if(Termination == Termination.BCC)
						TransmitString	+= "Q";
					else
					if(Termination == Termination.CR)
						TransmitString	+= (char)13;
					else
					if(Termination == Termination.CR_E)
						TransmitString	+= (char)13;
					else
					if(Termination == Termination.LFCR)
						TransmitString	+= "\n\r";
                }else
                    TransmitString	+= (char)22;

                // 3. Send reset command byte by byte
                while(i < TransmitString.Length)
                {
                    // Each byte is sent on its own, so the unit can answer before the rest of the
                    // frame is sent, and that first answer ends the method.
                    if((_Reply = CommObject.TransmitData(TransmitString.Substring(i, 1), (uint)1, out TXCount)).ErrorNumber == ErrorList.ERROR_0)
                    {
                        // wait for data arrival
                        dwEnd = Environment.TickCount + 100;
                        // Waits up to 100 ms after each byte for up to 4 bytes of reply.
                        do
                        {
                            CheckRXStatus(4, out ushtAvailable, out enumRxStauts);
                        } while(enumRxStauts != RXStatus.RX_Ready && dwEnd > Environment.TickCount);

                        // receive buffer may contain ACK/NAK for transmitted command
                        // or the answer as a result of the reset or none (receive buffer still empty)
                        if(ushtAvailable > 0)
                            CommObject.ReceiveData(4, out ushtAvailable, out ReceiveString);

                        // If nothing has arrived yet, the next byte is sent. For example, with CR
                        // termination, 'Q' then 13 are sent, each followed by its own 100 ms wait.
                        if(ReceiveString.Length == 0)
                        {
                            i++;
                            continue;
                        }

                        // A SYN reply counts as a successful reset and returns ERROR_0.
                        if((int)ReceiveString[0] == 22)	// got SYN (22) answer
                        {
                            CommObject.ReceiveTimeout = 15000;
                            _LastError.Clear();
                            _LastError.Add(new Error(ErrorList.ERROR_0));
                            TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "ResetUnit", "",
                                "ERR1: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
                            return new Error(ErrorList.ERROR_0);
                        }
                        else
                            if((int)ReceiveString[0] == 21 || ReceiveString[0] == 'Q')	// got NAK or Q
                        {
                            // NAK (21) or an echoed 'Q' is also accepted as success here and
                            // returns ERROR_0.
                            CommObject.ReceiveTimeout = 15000;
                            _LastError.Clear();
                            _LastError.Add(new Error(ErrorList.ERROR_0));
                            TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "ResetUnit", "",
                                "ERR2: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
                            return new Error(ErrorList.ERROR_0);
                        }
                        else	// got some other answer
                        {
                            // Any other first character is logged as ERR48 and returns ERROR_83.
                            CommObject.ReceiveTimeout = 15000;
                            _LastError.Clear();
                            _LastError.Add(new Error(ErrorList.ERR48_INAPPROPRIATE_ANSWER));
                            TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "ResetUnit", "",
                                "ERR3: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
                            return new Error(ErrorList.ERROR_83);
                        }
                    }
                    else	// transmission failed
                    {
                        // A failed byte transmit is logged as ERR78 and returns ERROR_83.
                        CommObject.ReceiveTimeout = 15000;
                        _LastError.Clear();
                        _LastError.Add(new Error(ErrorList.ERR78_TIMEOUT));
                        TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "ResetUnit", "",
                            "ERR4: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
                        return new Error(ErrorList.ERROR_83);
                    }
                }// while(i < TransmitString.Length)

                    // loops through and exits. Timeout reached, nothing received so far
                
                if(i == TransmitString.Length)
                {
                    // Every byte was sent without any reply arriving, which is logged as ERR48 and
                    // returns ERROR_83.
                    CommObject.ReceiveTimeout = 15000;
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorList.ERR48_INAPPROPRIATE_ANSWER));
                    TraceClient.TraceMessDateTime(TraceEventType.Warning, "Elnovex.BIS.ElnovexBIS", "ResetUnit", "",
                        "ERR5: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString);
                    return new Error(ErrorList.ERROR_83);
                }

                CommObject.ReceiveTimeout = 15000;

            }// lock(lock_Command)		// ensure only 1 command is submitted

            TraceClient.TraceMessDateTime(TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "ResetUnit", "");

            return _Reply;
        }
        #endregion Public Methods

	}//internal partial class ElnovexBIS : IPort
}//namespace Elnovex.BIS
