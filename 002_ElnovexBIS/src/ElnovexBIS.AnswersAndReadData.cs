using System;
using System.Threading;
using System.Diagnostics;
using Elnovex.BIS.Interfaces;
using Elnovex.BIS.Enumerations;

namespace Elnovex.BIS
{
	internal partial class ElnovexBIS: IPort
	{
		#region private functions

		/*******************************************************************************
		 * private function ProcessEasyLoopUID													*
		 * Description: Processes the buffer data of the full protocol, while an ID-chip*
		 * 				  is in the field!																*
		 *																										*
		 * Parameter																						*
		 * DataBuffer:			Input buffer string												*
		 * DeviceNumber:		Get the state of all devices? : Then it is 99			*
		 * _uIDList:			List which receives the tag UIDs								*
		 *																										*
		 * it returns:		ErrorClass of the execution.											*
		 *******************************************************************************/
		private Elnovex.BIS.Enumerations.Error ProcessEasyLoopUID(string	DataBuffer, 
																		 int		DeviceNumber, 
																		 ref TagUIDList	_uIDList)
		{
			Error				ErrorObject	= new Error(0, ElnovexProtocol.Elnovex_007, "");
			StatusByte		UIDStatus;
			Heads				Head			= Heads.Head1;
			// The character at index 10 is the status digit; the first ten characters are passed
			// to HexToASCII as the tag identifier, so the buffer must hold at least eleven
			// characters or the indexing throws.
			UIDStatus = GetStatusByte(Convert.ToByte(DataBuffer[10]));

			int deviceNumber = DeviceNumber;
			string TagId;

			// processing no error data
			if (DataBuffer[10] == '0')
			{
				// For status '0' only a BIS_L system adds an entry; on BIS_C and BIS_M a good read
				// leaves the list unchanged and the method still returns error 0.
				switch(_BISSystem)
				{
					case BISSystem.BIS_C:
						break;
					case BISSystem.BIS_L:
						TagId = HexToASCII(DataBuffer.Substring(0, 10));
						// Device numbers in the list are one-based, so the caller's zero-based
						// DeviceNumber is raised by one here and in every branch below.
						_uIDList.Add(new TagUID(UIDStatus,
														true,
														CodeTagType.Default,
														Head,
														deviceNumber + 1,
														TagId,
														0,
														""));
						break;
					case BISSystem.BIS_M:
						break;
				}
			}
			else if (DataBuffer[10] == '1')
			{
				// no tag detected
				_LastError.Add(new Error(1, ElnovexProtocol.Elnovex_007, ""));
				// A "no tag" answer still adds an entry, marked not present, with status OK and
				// the ten leading characters decoded as its identifier.
				TagId = HexToASCII(DataBuffer.Substring(0, 10));
				_uIDList.Add(new TagUID(StatusByte.StatusOK,
												false,
												CodeTagType.Not_CodeTag_,
												Head,
												deviceNumber + 1,
												TagId,
												0,
												""));
				// Each error branch both appends to _LastError and returns the same code, so
				// callers can read it from either place; _LastError is appended to here, never
				// cleared.
				return new Error(1, ElnovexProtocol.Elnovex_007, "");
			}
			else if (DataBuffer[10] == '2')  // CRC'error 
			{
				_LastError.Add(new Error(14, ElnovexProtocol.Elnovex_007, ""));
				TagId = HexToASCII(DataBuffer.Substring(0, 10));
				_uIDList.Add(new TagUID(StatusByte.CRCerror,
												true,
												CodeTagType.Default,
												Head,
												deviceNumber + 1,
												TagId,
												0,
												CommonFunctions.GetErrorByStr(14)));
				return new Error(14, ElnovexProtocol.Elnovex_007, "");
			}
			else if (DataBuffer[10] == '4')
			{
				// BCC'error
				_LastError.Add(new Error(8, ElnovexProtocol.Elnovex_007, ""));
				TagId = HexToASCII(DataBuffer.Substring(0, 10));
				_uIDList.Add(new TagUID(StatusByte.BCCerror,
												true,
												CodeTagType.Unknown,
												Head,
												deviceNumber + 1,
												TagId,
												0,
												CommonFunctions.GetErrorByStr(8)
			));
				return new Error(8, ElnovexProtocol.Elnovex_007, "");
			}
			// Status digits other than '0', '1', '2' and '4' fall through to this error 0 without
			// adding to the list.
			return ErrorObject;
		}

		/*******************************************************************************
		 * private function ProcessElnovex007Answer											*
		 * Description: processes the state errorcodes the fullprotokoll answers		*
		 *																										*
		 * Parameter																						*
		 * Answer:		String containing the (raw) answer								*
		 *																										*
		 * it returns:	ErrorClass object. Use .ErrorNr for getting errortype		*
		 *******************************************************************************/
		private Elnovex.BIS.Enumerations.Error ProcessElnovex007Answer(string Answer)
		{
			// CR LF pairs are shown as '|' so a multi-line answer stays on one trace line; the
			// answer itself is unchanged.
			string printAnswer = Answer.Replace("\r\n", "|");
			TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Information, "Elnovex.BIS.ElnovexBIS", "ProcessElnovex007Answer", "", printAnswer);

			Error ErrorObject = new Error(0, ElnovexProtocol.Elnovex_007, "");

			if (Answer.Length == 0)
			{
				// An empty answer maps to error 65; this is the only path that yields a non-zero
				// code without reading the answer's characters.
				ErrorObject = new Error(65, ElnovexProtocol.Elnovex_007, "");
			}
			else
			{
				// On this system every non-empty answer counts as success and the status
				// characters are never examined.
				if (IsSystem_BIS_L_400_035)
				{
					// Special Handling of BIS U-XXX-35 small Antenna
					return new Error(0, ElnovexProtocol.Elnovex_007, "");
				}

				// Character 6 followed by '0' is the positive answer. Answer[1] is indexed without
				// a length check, so a one-character answer that starts with 6 or 21 throws here.
				if ((Answer[0] == 6) && (Answer[1] == '0'))
				{
					//Normal Message
					return new Error(0, ElnovexProtocol.Elnovex_007, "");
				}
				else if (Answer[0] == 21)
				{
					//Failure Message
					int ErrorCode = Answer[1];
					// The error number is the character code of the second character itself, not a
					// parsed digit, so '5' (code 53) gives error 53.
					return new Error(ErrorCode, ElnovexProtocol.Elnovex_007, "");
				}
			}
			// A non-empty answer that starts with neither 6 nor 21 is treated as success with
			// error 0.
			return ErrorObject;
		}

		/*******************************************************************************
		 * private function ProcessEasyLoopAnswer											*
		 * Description: processes the state errorcodes the fullprotokoll answers		*
		 *																										*
		 * Parameter																						*
		 * Answer:		String containing the (raw) answer								*
		 *																										*
		 * it returns:	ErrorClass object. Use .ErrorNr for getting errortype		*
		 *******************************************************************************/
		private Error ProcessEasyLoopAnswer(string Answer)
		{
			return new Error(0, ElnovexProtocol.Elnovex_007, "");
		}

		/*******************************************************************************
		 * private function CalculateBCC														*
		 *																										*
		 * Description: Calculates the CCITT8-Byte to add to telegram. Is like all other*
		 * 				  valid BCC's only XOR-Connected.										*
		 *																										*
		 * Parameter																						*
		 * InputString:	The String, we want to add BCC to.								*
		 ********************************************************************************/
		private byte CalculateBCC(string InputString)
		{
			int Result = 0;
			// A single character is returned as it is; XOR over one character would give the same
			// value, so this branch only skips the loop.
			if (InputString.Length == 1) return System.Convert.ToByte(InputString[0]);
			else
			{
				for (int i = 0; i < InputString.Length; i++)
				{
					// Each character must fit into a byte or Convert.ToByte throws. Example: "AB"
					// gives 0x41 ^ 0x42 = 0x03.
					Result = Result ^ Convert.ToByte(InputString[i]);
				}
				return Convert.ToByte(Result);
			}
		}

		/*******************************************************************************
		 * private function ReadDataImpl														*
		 *																										*
		 * Description: Sends and Receives telegrams in generic way 						*
		 *																										*
		 * Parameter																						*
		 * Adress				Starting address where reading begins							*
		 * Length				Length of data to be processed									*
		 * Head					Tagtype on which to operate										*
		 * Blockmode			Size of the block to use by module								*
		 * DataBuffer			Buffer where received information will be copied to.	*
		 ********************************************************************************/
		private Error ReadDataImpl(uint Address, uint Length, Heads Head, BlockSize BlockS, out string DataBuffer)
		{
			// Reads one block in two exchanges: a read request that the device acknowledges, then
			// a request character after which the data arrive. Every failure clears _LastError,
			// stores the detailed code there and returns the generic error 2.
			TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "ReadDataImpl", "");
			Error CommunicationStatus = new Error(0, ElnovexProtocol.Elnovex_007, "");
			Error ErrorStatus = new Error(0, ElnovexProtocol.Elnovex_007, "");
			// The whole two-step exchange holds lock_Command so no other command can put bytes on
			// the line between the request and its data.
			lock (lock_Command)
			{
				string telegram = "";	// Sendingbuffer
				int endTime = 0;	// Timecounter
				int DataCount, Available;
				uint DataEnding = 0;
				bool success;
				RXStatus rxstatus = RXStatus.RX_Empty;
				string returnBuffer = "";	// Receivingbuffer
				DataBuffer = "";

				// Check, if valid length
				if (Length < 1)
				{
					_LastError.Clear();
					_LastError.Add(new Error(70, ElnovexProtocol.Elnovex_007, ""));		// invalid parameter
					ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");			// command can't be successfully completed

					return ErrorStatus;
				}

				// This value is replaced by the adaptive timeout once the request is sent.
				endTime = Environment.TickCount + 1500;

				// If Databuffer not yet finished, clear it
				CommObject.FlushBuffers();

				if (Protocol == ElnovexProtocol.Elnovex_007V)
				{
					// Address and length are zero-padded to six digits in this protocol and to
					// four otherwise; larger values simply widen the field. Example: address 12,
					// length 8 gives "L000012000008" followed by the head and block size
					// characters.
					telegram = string.Format("L{0:d6}{1:d6}{2}{3}",
													  Address,
													  Length,
													  (char)Head, 
													  (char)BlockS);
				}
				else
				{
					telegram = string.Format("L{0:d4}{1:d4}{2}{3}",
													  Address,
													  Length,
													  (char)Head,
													  (char)BlockS);
				}
			 
				// add the end of message termination
				if (Termination == Termination.BCC)
				{
					// The BCC covers everything before it and is added as a single character.
					telegram += ((char)CalculateBCC(telegram)).ToString();
					// DataEnding is the expected length of the acknowledge answer: the two status
					// characters plus the termination characters the device adds for the selected
					// mode.
					DataEnding = 2;
				}
				else if (Termination == Termination.CR)
				{
					telegram += "\r";
					DataEnding = 2;
				}
				else if (Termination == Termination.CR_E)
				{
					telegram += "\r";
					DataEnding = 3;
				}
				else if (Termination == Termination.LFCR)
				{
					telegram += '\n';
					telegram += '\r';
					DataEnding = 4;
				}

				// Send telegram
				CommunicationStatus = CommObject.TransmitData(telegram, (uint)telegram.Length, out DataCount);

				// if the data was sent OK, lets get the returned contents
				if (CommunicationStatus.ErrorNumber == 0)
				{
					// The wait time is recomputed from the length and head after sending, so
					// longer reads get longer to answer.
					endTime = Environment.TickCount + GetAdaptiveTimeout(Length, Head);
					
					///////////////////////////////////////////
					// Evaluate 1st answer (Status of action)
					// Wait for data to return and evaluate it
					///////////////////////////////////////////
					do
					{
						// A false result ends the read with timeout error 66 at once, before the
						// time limit is checked.
						success = CheckRXStatus((uint)(DataEnding - returnBuffer.Length), out Available, out rxstatus);
						if (!success)
						{
							//TimeoutError
							_LastError.Clear();
							_LastError.Add(new Error(66, ElnovexProtocol.Elnovex_007, ""));
							ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");				// command can't be successfully completed

							return ErrorStatus;
						}
						// Check if telegram has been received as well
						if (Available >= 2 || (returnBuffer.Length > 0 && Available > 0))
						{
							//Read the received data
							string returnPart;
							CommObject.ReceiveData((uint)Available, out Available, out returnPart);
							returnBuffer += returnPart;
							// Check the status the device answers
							CommunicationStatus = ProcessElnovex007Answer(returnBuffer);
							// Generic comm-module error
							if (CommunicationStatus.ErrorNumber != 0)
							{
								//ErrorComm
								_LastError.Clear();
								_LastError.Add(CommunicationStatus);
								ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");						// command can't be successfully completed

								return ErrorStatus;
							}
						}

						// Polls every 50 ms until the answer is complete or the deadline passes;
						// leaving on the deadline is caught by the length check further on.
						Thread.Sleep(50);
					} while ((rxstatus != RXStatus.RX_Ready) && (endTime > Environment.TickCount));


					// Last but not least, check if header shows no error
					CommunicationStatus = ProcessElnovex007Answer(returnBuffer);
					// Generic comm-module error
					if (CommunicationStatus.ErrorNumber != 0)
					{
						//ErrorComm
						_LastError.Clear();
						_LastError.Add(CommunicationStatus);
						ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");							// command can't be successfully completed

						return ErrorStatus;
					}
				}
				// Generic comm-module error
				else
				{
					//ErrorComm
					_LastError.Clear();
					_LastError.Add(CommunicationStatus);
					// A failed send records its error but does not return; the length check below
					// then fails because returnBuffer is still empty.
					ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");								// command can't be successfully completed
				}
				// Is length received as long as exptected?
				if (returnBuffer.Length != DataEnding)
				{
					//Unknown Error
					CommObject.FlushBuffers();
					_LastError.Clear();
					_LastError.Add(new Error(77, ElnovexProtocol.Elnovex_007, ""));
					ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");							// command can't be successfully completed
					return ErrorStatus;
				}
				// Check the status the device answers
				CommunicationStatus = ProcessElnovex007Answer(returnBuffer);
				// Generic comm-module error
				if (CommunicationStatus.ErrorNumber != 0)
				{
					//ErrorComm
					_LastError.Clear();
					_LastError.Add(CommunicationStatus);
					ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");							// command can't be successfully completed
					return ErrorStatus;
				}

				///////////////////////////////////////////
				// Evaluate 2nd answer (length of data)
				///////////////////////////////////////////
				telegram = "";
				// A single STX character asks the device to send the data it has read.
				telegram += "\x02";
				if (Termination == Termination.BCC)
				{
					// The data answer is Length characters plus its termination: one character for
					// BCC or CR, two for LF CR.
					DataEnding = Length + 1;
				}
				else if (Termination == Termination.CR)
				{
					DataEnding = Length + 1;
				}
				else if (Termination == Termination.CR_E)
				{
					telegram += "\r";
					DataEnding = Length + 1;
				}
				else if (Termination == Termination.LFCR)
				{
					telegram += '\n';
					telegram += '\r';
					DataEnding = Length + 2;
				}

				// Send telegram
				CommunicationStatus = CommObject.TransmitData(telegram, (uint)telegram.Length, out DataCount);

				// if the data was sent OK, lets get the returned contents
				if (CommunicationStatus.ErrorNumber == 0)
				{
					endTime = Environment.TickCount + GetAdaptiveTimeout(Length, Head);
					// Get the returned data (long processing time here)
					do
					{
						success = CheckRXStatus(DataEnding, out Available, out rxstatus);
						if (!success)
						{
							//TimeoutError
							_LastError.Clear();
							_LastError.Add(new Error(66, ElnovexProtocol.Elnovex_007, ""));
							ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");				// command can't be successfully completed
							return ErrorStatus;
						}
					
						Thread.Sleep(50);
					} while ((rxstatus != RXStatus.RX_Ready) && (endTime > Environment.TickCount));

					// Ok, then get the received data...
					CommunicationStatus = CommObject.ReceiveData(DataEnding, out Available, out returnBuffer);
					if (CommunicationStatus.ErrorNumber != 0)
					{
						//ErrorComm
						CommObject.FlushBuffers();
						_LastError.Clear();
						_LastError.Add(CommunicationStatus);
						ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");							// command can't be successfully completed

						return ErrorStatus;
					}
				}
				// Is length received as long as exptected?
				if (returnBuffer.Length != DataEnding)
				{
					//Unknown Error
					CommObject.FlushBuffers();
					_LastError.Clear();
					_LastError.Add(new Error(77, ElnovexProtocol.Elnovex_007, ""));
					ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");							// command can't be successfully completed

					return ErrorStatus;
				}
				// Check the status the device answers
				CommunicationStatus = ProcessElnovex007Answer(returnBuffer);
				// Generic comm-module error
				if (CommunicationStatus.ErrorNumber != 0)
				{
					//ErrorComm
					_LastError.Clear();
					_LastError.Add(CommunicationStatus);
					ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");							// command can't be successfully completed

					return ErrorStatus;
				}

				// We have reached end of the data, we can finish it off strip out <CR> and <STX>
				if (CheckDatastreamEnd(returnBuffer, _Termination) == false)
				{
					// Unknown error
					_LastError.Clear();
					_LastError.Add(new Error(89, ElnovexProtocol.Elnovex_007, ""));
					ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");						// command can't be successfully completed

					return ErrorStatus;
				}

				if (Termination == Termination.LFCR)
				{
					// Only the termination is removed, leaving Length characters. Example: Length
					// 8 with LF CR gives DataEnding 10 and keeps the first 8.
					DataBuffer = returnBuffer.Substring(0, (int)(DataEnding - 2));
				}
				else
				{
					DataBuffer = returnBuffer.Substring(0, (int)(DataEnding - 1));
				}
			} /* lock(command)*/
			TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "ReadDataImpl", "");
			return ErrorStatus;
		}

		/*******************************************************************************
		 * private function ReadDataImpl_LConfig									*
		 *																										*
		 * Description:	Sends and Receives telegrams in generic way	without		*
		 *	using the full protocol command						*
		 *																										*
		 * Parameter																						*
		 * Adress				Starting address where reading begins							*
		 * Length				Length of data to be processed									*
		 * Head					Tagtype on which to operate										*
		 * DataBuffer			Buffer where received information will be copied to.	*
		 ********************************************************************************/
		private Error ReadDataImpl_LConfig(uint Address, uint Length, Heads Head, out string DataBuffer)
		{
			// Same two-step exchange as ReadDataImpl, but with the 'X' command and the head passed
			// as a number in place of the block size.
			TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "ReadDataImpl_LConfig", "");
			Error CommunicationStatus = new Error(0, ElnovexProtocol.Elnovex_007, "");
			Error ErrorStatus = new Error(0, ElnovexProtocol.Elnovex_007, "");
			lock (lock_Command)
			{
				string telegram = "";	// Sendingbuffer
				int endTime = 0;	// Timecounter
				int DataCount, Available;
				uint DataEnding = 0;
				bool success;
				RXStatus rxstatus = RXStatus.RX_Empty;
				string returnBuffer = "";	// Receivingbuffer
				DataBuffer = "";

				// Check, if valid length

				// Size should be at least 8 bytes -> "exxxxxxxxx" 
				if (Length < 8)
				{
					_LastError.Clear();
					_LastError.Add(new Error(70, ElnovexProtocol.Elnovex_007, ""));	// invalid parameter
					ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");						// command can't be successfully completed

					return ErrorStatus;
				}

				endTime = Environment.TickCount + 1500;

				// Check if there's no "old" incoming Data in Readbuffer
				bool repeat;
				// Waits while the receive count is still changing, so that a late answer to an
				// earlier command has finished arriving before the flush removes it; the wait is
				// capped at about 1.5 s.
				do
				{
					Available = CommObject.Available;
					Thread.Sleep(50);
					repeat = (Available != CommObject.Available) && (endTime > Environment.TickCount);
				} while (repeat);

				// If Databuffer not yet finished, clear it
				CommObject.FlushBuffers();

				// Any head outside Head1 to Head4 leaves 0 in the telegram.
				int Blockmode = 0;
				switch(Head)
				{
					case Heads.Head1:
						Blockmode = 1;
						break;
					case Heads.Head2:
						Blockmode = 2;
						break;
					case Heads.Head3:
						Blockmode = 3;
						break;
					case Heads.Head4:
						Blockmode = 4;
						break;
				}
				// The telegram always ends with the digit 1. Example: address 0, length 8, Head2
				// gives "X0000000821".
				telegram = string.Format("X{0:d4}{1:d4}{2}1",
												 Address,
												 Length,
												 Blockmode);

				// add the end of message termination
				if (Termination == Termination.BCC)
				{
					telegram += ((char)CalculateBCC(telegram)).ToString();
					DataEnding = 2;
				}
				else if (Termination == Termination.CR)
				{
					telegram += "\r";
					DataEnding = 2;
				}
				else if (Termination == Termination.CR_E)
				{
					telegram += "\r";
					DataEnding = 3;
				}
				else if (Termination == Termination.LFCR)
				{
					telegram += '\n';
					telegram += '\r';
					DataEnding = 4;
				}

				// Send telegram
				CommunicationStatus = CommObject.TransmitData(telegram, (uint)telegram.Length, out DataCount);

				// if the data was sent OK, lets get the returned contents
				if (CommunicationStatus.ErrorNumber == 0)
				{
					endTime = Environment.TickCount + GetAdaptiveTimeout(Length, Head);
					
					///////////////////////////////////////////
					// Evaluate 1st answer (Status of action)
					// Wait for data to return and evaluate it
					///////////////////////////////////////////
					do
					{
						success = CheckRXStatus((uint)(DataEnding - returnBuffer.Length), out Available, out rxstatus);
						if (success == false)
						{
							//TimeoutError
							_LastError.Clear();
							_LastError.Add(new Error(66, ElnovexProtocol.Elnovex_007, ""));
							ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");				// command can't be successfully completed

							return ErrorStatus;
						}
						// Check if telegram has been received as well
						if (Available >= 2 || (returnBuffer.Length > 0 && Available > 0))
						{
							//Read the received data
							string returnPart;
							CommObject.ReceiveData((uint)Available, out Available, out returnPart);
							returnBuffer += returnPart;
							// Check the status the device answers
							CommunicationStatus = ProcessElnovex007Answer(returnBuffer);
							// Generic comm-module error
							if (CommunicationStatus.ErrorNumber != 0)
							{
								//ErrorComm
								_LastError.Clear();
								_LastError.Add(CommunicationStatus);
								ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");				// command can't be successfully completed

								return ErrorStatus;
							}
						}
						Thread.Sleep(50);
					} while ((rxstatus != RXStatus.RX_Ready) && (endTime > Environment.TickCount));

					// Last but not least, check if header shows no error
					CommunicationStatus = ProcessElnovex007Answer(returnBuffer);
					// Generic comm-module error
					if (CommunicationStatus.ErrorNumber != 0)
					{
						//ErrorComm
						_LastError.Clear();
						_LastError.Add(CommunicationStatus);
						ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");				// command can't be successfully completed

						return ErrorStatus;
					}
				}
				// Generic comm-module error
				else
				{
					//ErrorComm
					_LastError.Clear();
					_LastError.Add(CommunicationStatus);
					// As in ReadDataImpl, a failed send does not return here; the length check
					// below returns error 2.
					ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");					// command can't be successfully completed
				}
				// Is length received as long as exptected?
				if (returnBuffer.Length != DataEnding)
				{
					//Unknown Error
					CommObject.FlushBuffers();
					_LastError.Clear();
					_LastError.Add(new Error(77, ElnovexProtocol.Elnovex_007, ""));
					ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");					// command can't be successfully completed

					return ErrorStatus;
				}
				// Check the status the device answers
				CommunicationStatus = ProcessElnovex007Answer(returnBuffer);
				// Generic comm-module error
				if (CommunicationStatus.ErrorNumber != 0)
				{
					//ErrorComm
					_LastError.Clear();
					_LastError.Add(CommunicationStatus);
					ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");					// command can't be successfully completed

					return ErrorStatus;
				}

				///////////////////////////////////////////
				// Evaluate 2nd answer (length of data)
				///////////////////////////////////////////
				telegram = "";
				telegram += "\x02";
				if (Termination == Termination.BCC)
				{
					DataEnding = Length + 1;
				}
				else if (Termination == Termination.CR)
				{
					DataEnding = Length + 1;
				}
				else if (Termination == Termination.CR_E)
				{
					telegram += "\r";
					DataEnding = Length + 1;
				}
				else if (Termination == Termination.LFCR)
				{
					telegram += '\n';
					telegram += '\r';
					DataEnding = Length + 2;
				}

				// Send telegram
				CommunicationStatus = CommObject.TransmitData(telegram, (uint)telegram.Length, out DataCount);

				// if the data was sent OK, lets get the returned contents
				if (CommunicationStatus.ErrorNumber == 0)
				{
					endTime = Environment.TickCount + GetAdaptiveTimeout(Length, Head);
					// Get the returned data (long processing time here)
					do
					{
						success = CheckRXStatus(DataEnding, out Available, out rxstatus);
						if (success == false)
						{
							//TimeoutError
							_LastError.Clear();
							_LastError.Add(new Error(66, ElnovexProtocol.Elnovex_007, ""));
							ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");			// command can't be successfully completed

							return ErrorStatus;
						}
					
						Thread.Sleep(50);
					} while ((rxstatus != RXStatus.RX_Ready) && (endTime > Environment.TickCount));

					// Ok, then get the received data...
					CommunicationStatus = CommObject.ReceiveData(DataEnding, out Available, out returnBuffer);
					if (CommunicationStatus.ErrorNumber != 0)
					{
						//ErrorComm
						CommObject.FlushBuffers();
						_LastError.Clear();
						_LastError.Add(CommunicationStatus);
						ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");						// command can't be successfully completed

						return ErrorStatus;
					}
				}
				// Is length received as long as exptected?
				if (returnBuffer.Length != DataEnding)
				{
					//Unknown Error
					CommObject.FlushBuffers();
					_LastError.Clear();
					_LastError.Add(new Error(77, ElnovexProtocol.Elnovex_007, ""));
					ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");						// command can't be successfully completed

					return ErrorStatus;
				}
				// Check the status the device answers
				CommunicationStatus = ProcessElnovex007Answer(returnBuffer);
				// Generic comm-module error
				if (CommunicationStatus.ErrorNumber != 0)
				{
					//ErrorComm
					_LastError.Clear();
					_LastError.Add(CommunicationStatus);
					ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");						// command can't be successfully completed

					return ErrorStatus;
				}

				// We have reached end of the data, we can finish it off strip out <CR> and <STX>
				if (CheckDatastreamEnd(returnBuffer, _Termination) == false)
				{
					// Unknown error
					_LastError.Clear();
					_LastError.Add(new Error(89, ElnovexProtocol.Elnovex_007, ""));
					ErrorStatus = new Error(2, ElnovexProtocol.Elnovex_007, "");						// command can't be successfully completed

					return ErrorStatus;
				}

				if (Termination == Termination.LFCR)
				{
					DataBuffer = returnBuffer.Substring(0, (int)(DataEnding - 2));
				}
				else
				{
					DataBuffer = returnBuffer.Substring(0, (int)(DataEnding - 1));
				}
			} /* lock(command)*/
			TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "ReadDataImpl_LConfig", "");
			return ErrorStatus;
		}

		/// <summary>
		/// Function to read BIS C60X2.
		/// Description: Reads out the UID of each head.
		/// </summary>
		private Error Workaround_BIS_C60X2(ref TagUIDList _uIDList)
		{
			Error CommunicationStatus = new Error(0, ElnovexProtocol.Elnovex_007, "");
			string BufferString = "";
			string strHead		= "";
			BlockSize Blocksize = _Current_BlockSize_BISC;
			foreach (Heads Head in Enum.GetValues(typeof(Heads)))  
			{
				if (Head == Heads.Head1) strHead = "1";
				if (Head == Heads.Head2) strHead = "2";
				// Head3 and Head4 are skipped, so only the first two heads are queried.
				if (Head == Heads.Head3) continue;
				if (Head == Heads.Head4) continue;
				CommunicationStatus = ReadDataImpl(1, 1, Head, Blocksize, out BufferString);
				if (CommunicationStatus.ErrorNumber == 0)
				{
					// Only the head number string is passed, not the data just read. A failure on
					// Head1 does not stop the Head2 read, and the returned status is that of the
					// last head.
					ProcessElnovex_007UID(strHead,
												 ref _uIDList,
												 Head);	
				}
			}
			return CommunicationStatus;
		}
		/*******************************************************************************
		 * private function ReadTagID_007_BISC											*
		 *																										*
		 * Description:	Sends and Receives telegrams in generic way	without		*
		 *	using the full protocol command						*
		 *																										*
		 * Parameter																						*
		 * _uIDList				UID list which is filled during process							*
		 ********************************************************************************/
		private Error ReadTagID_007_BISC(ref TagUIDList _uIDList)
		{
			// Queries the tag identifiers with "H?" and adds one entry per head found in the
			// answer; answers of 5 to 10 characters hold one head, longer answers may hold both.
			TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "ReadTagID_007_BISC", "");
			Error CommunicationStatus = new Error(0, ElnovexProtocol.Elnovex_007, "");
			lock (lock_Command)
			{
				string returnBuffer = "";
				string telegram = "";	// Sendingbuffer
				int timeCounter = 0;	// Timecounter
				int Available, DataCount;
				RXStatus rxstatus = RXStatus.RX_Empty;
				uint DataEnding = 0;
				// _LastError is reset to a single error 0 so that success also leaves a fresh
				// entry.
				_LastError.Clear();
				_LastError.Add(new Error(0, ElnovexProtocol.Elnovex_007, ""));
				if (_Is_No_ReadTagID)
				{
					// This path reads each head in turn through ReadDataImpl, which takes
					// lock_Command again; Monitor locks can be re-entered by the same thread.
					CommunicationStatus = Workaround_BIS_C60X2(ref _uIDList);
					return CommunicationStatus;
				}
				timeCounter = Environment.TickCount + 1500;

				// Check if there's no "old" incoming Data in Readbuffer
				bool repeat;
				do
				{
					Available = CommObject.Available;
					Thread.Sleep(50);
					repeat = (Available != CommObject.Available) && (timeCounter > Environment.TickCount);
				} while (repeat);

				telegram += "H";
				telegram += "?";
				// add the end of message termination
				if (Termination == Termination.BCC)
				{
					// In this command DataEnding is the minimum length to wait for, not an exact
					// length; CR_E waits for the same length as CR.
					DataEnding = 2;
					telegram += ((char)CalculateBCC(telegram)).ToString();
				}
				else if (Termination == Termination.CR)
				{
					DataEnding = 2;
					telegram += "\r";
				}
				else if (Termination == Termination.CR_E)
				{
					DataEnding = 2;
					telegram += "\r";
				}
				else if (Termination == Termination.LFCR)
				{
					DataEnding = 3;
					telegram += '\n';
					telegram += '\r';
				}

				// Send telegram
				CommunicationStatus = CommObject.TransmitData(telegram, (uint)telegram.Length, out DataCount);

				// if the data was sent OK, lets get the returned contents
				if (CommunicationStatus.ErrorNumber == 0)
				{
					timeCounter = Environment.TickCount + 1500;

					// Wait for the answer and its end of message termination
					do
					{
						// The result of CheckRXStatus is ignored here, and the loop polls without
						// sleeping until the answer is ready or 1.5 s have passed.
						CheckRXStatus(DataEnding, out Available, out rxstatus);
						// Wait for <CR> or <BCC>
					} while ((rxstatus != RXStatus.RX_Ready) && (timeCounter > Environment.TickCount));
					// Received data shorter than expected, we got an unknown error, clear buffers
					if (Available < DataEnding)
					{	// Unknown error
						CommObject.FlushBuffers();
						_LastError.Clear();
						_LastError.Add(new Error(77, ElnovexProtocol.Elnovex_007, ""));
						return new Error(62, ElnovexProtocol.Elnovex_007, "");
					}
					// Device is sending data
					CommunicationStatus = CommObject.ReceiveData((uint)Available, out Available, out returnBuffer);

					if(CommunicationStatus.ErrorNumber != 0)
					{	//ErrorComm
						CommObject.FlushBuffers();
						_LastError.Clear();
						_LastError.Add(CommunicationStatus);

						return CommunicationStatus;
					}

					// Check the status the device answers
					CommunicationStatus = ProcessElnovex007Answer(returnBuffer);
					// Generic comm-module error
					if (CommunicationStatus.ErrorNumber != 0)
					{
						//ErrorComm
						_LastError.Clear();
						_LastError.Add(CommunicationStatus);
						return new Error(2, ElnovexProtocol.Elnovex_007, "");					// command can't be successfully completed
					}
				}

				// Is Tag in Field
				Heads Head;
				Head = Heads.Head1;
				// For a one-head answer the head digit sits at index 3 and five characters
				// starting there are passed on; only '2' selects Head2, anything else counts as
				// Head1. A 5- to 7-character answer is too short for that and ends with error 2.
				if ((returnBuffer.Length >= 5) && (returnBuffer.Length <= 10))
				{
					if (returnBuffer.Length < 8)
					{	// Unknown error
						_LastError.Clear();
						_LastError.Add(new Error(77, ElnovexProtocol.Elnovex_007, ""));
						return new Error(2, ElnovexProtocol.Elnovex_007, "");					// command can't be successfully completed
					}
					/* determine which head contains the tag */
					if (returnBuffer[3] ==  '2') Head = Heads.Head2;
					CommunicationStatus = ProcessElnovex_007UID(returnBuffer.Substring(3, 5),
																					ref _uIDList,
																					Head);
				}
				if (returnBuffer.Length > 10)
				{	// Both heads may report together
					// In a combined answer each head is found by its "H1" or "H2" marker, and five
					// characters starting at the digit after 'H' are passed on.
					int h1pos = returnBuffer.IndexOf("H1");
					int h2pos = returnBuffer.IndexOf("H2");
					if (h1pos > -1)
					{
						Head = Heads.Head1;
						CommunicationStatus = ProcessElnovex_007UID(returnBuffer.Substring(h1pos+1, 5),
																						ref _uIDList,
																						Head);
					}
					Head = Heads.Head1;
					if (h2pos > -1)
					{
						Head = Heads.Head2;
						// When both heads are present, the returned status is that of Head2.
						CommunicationStatus = ProcessElnovex_007UID(returnBuffer.Substring(h2pos+1, 5),
																						ref _uIDList,
																						Head);
					}
				}
			} /* lock(command)*/
			TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "ReadTagID_007_BISC", "");
			return CommunicationStatus;
		}
		#endregion
	}
}
