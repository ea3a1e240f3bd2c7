using System;
using System.Globalization;

namespace Elnovex.BIS
{
	internal partial class ElnovexBIS: Interfaces.IPort
	{
		#region Elnovex Low Level functions
	
		/// <summary>
		/// Gets io-link  parameters for the currently used protocol
		/// </summary>
		/// <param name="dataParam">data returned in this structure</param>
		/// <returns>Error Object</returns>
		private Elnovex.BIS.Enumerations.Error GetIoLinkParamImpl(ref Elnovex.BIS.Enumerations.IoLinkSettings dataParam)
		{
			#region Declaration

#if TRACE
			TraceClient.TraceMessDateTime.Invoke(System.Diagnostics.TraceEventType.Start,
				new string[] { "Elnovex.BIS.ElnovexBIS", "GetIoLinkParamImpl", "" });
#endif
			Elnovex.BIS.Enumerations.Error err_en = new Elnovex.BIS.Enumerations.Error(Enumerations.ErrorList.No_Errors, Enumerations.ElnovexProtocol.Elnovex_007);
			Elnovex.BIS.Enumerations.Error FuncReturn = new Elnovex.BIS.Enumerations.Error(Enumerations.ErrorList.No_Errors, Enumerations.ElnovexProtocol.Elnovex_007);
			lock(lock_Command )
			{
				string OutBuffer = "";
				int CommTimeOut = 0;		//ticks
				int TransmittedChars = 0;	// received chars in speicher CommObject
				uint RequestedChars = 0;
				bool rxwork = false;
				Elnovex.BIS.Enumerations.RXStatus rxstatus = Elnovex.BIS.Enumerations.RXStatus.RX_Empty;
				string InBuffer="";
				dataParam = new BIS.Enumerations.IoLinkSettings();
				#endregion

				#region Wait RX Buffer of CommObject
				CommTimeOut=Environment.TickCount+500;
				do
				{
					TransmittedChars = this.CommObject.Available ;
					System.Threading.Thread.Sleep(50);
				}
				while((TransmittedChars != this.CommObject.Available ) && (CommTimeOut> Environment.TickCount));
				CommObject.FlushBuffers();
				#endregion

				#region Get IO Link Status Byte
	
				OutBuffer = "#";
				if (this._Termination == BIS.Enumerations.Termination.BCC)
				{
					OutBuffer += Convert.ToChar(this.CalculateBCC(OutBuffer)).ToString();
					RequestedChars = 2;
				}
				else if (this._Termination == BIS.Enumerations.Termination.CR)
				{
					OutBuffer += "\r";
					RequestedChars = 2;
				}
				else if (this._Termination == BIS.Enumerations.Termination.CR_E)
				{
					OutBuffer += "\r";
					RequestedChars = 3;
				}
				else if(this._Termination == BIS.Enumerations.Termination.LFCR)
				{
					OutBuffer += "\n" ;
					OutBuffer += "\r" ;
					RequestedChars = 4;
				}
			
				err_en = CommObject.TransmitData (OutBuffer,(uint)OutBuffer.Length,out TransmittedChars);
				if (err_en.ErrorNumber == Elnovex.BIS.Enumerations.ErrorList.No_Errors)
				{
					CommTimeOut=Environment.TickCount+500;
					do
					{
						rxwork = CheckRXStatus((uint)(RequestedChars - InBuffer.Length), out TransmittedChars, out rxstatus);	
									
						//when status argument Empty, than Error
						if (rxwork == false)
						{
							_LastError.Clear();
							_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.Elnovex_007_ReceiveError_LFCR,Enumerations.ElnovexProtocol.Elnovex_007));
							FuncReturn = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
							return FuncReturn;
						}
						//register chars
						if (TransmittedChars >=2 || (InBuffer.Length > 0 && TransmittedChars > 0))
						{
							string InPart;
							CommObject.ReceiveData ((uint)TransmittedChars ,out TransmittedChars, out InPart);
							InBuffer += InPart;
							err_en = ProcessElnovex007Answer (InBuffer);
							if (err_en.ErrorNumber != Elnovex.BIS.Enumerations.ErrorList.No_Errors)
							{
								_LastError.Clear();
								_LastError.Add(err_en);
								FuncReturn = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
								return FuncReturn;
							}
						}	
						System.Threading.Thread.Sleep(50);
					}
					while((rxstatus != Enumerations.RXStatus.RX_Ready) && (CommTimeOut> Environment.TickCount));
					err_en = ProcessElnovex007Answer (InBuffer);
					if (err_en.ErrorNumber != Elnovex.BIS.Enumerations.ErrorList.No_Errors)
					{
						_LastError.Clear();
						_LastError.Add(err_en);
						FuncReturn = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
						return FuncReturn;
					}
				}
				else
				{
					_LastError.Clear();
					_LastError.Add(err_en);
					FuncReturn = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
				}

				if (InBuffer.Length != (int)RequestedChars)
				{
					CommObject.FlushBuffers ();
					_LastError.Clear();
					_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.Elnovex_007_ReceiveError_WrongCount,Enumerations.ElnovexProtocol.Elnovex_007));
					FuncReturn = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
					return FuncReturn;
				}

				err_en = ProcessElnovex007Answer (InBuffer);
				if (err_en.ErrorNumber != Elnovex.BIS.Enumerations.ErrorList.No_Errors)
				{
					_LastError.Clear();
					_LastError.Add(err_en);
					FuncReturn = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
					return FuncReturn;
				}

				#endregion

				#region Read Parameters
				OutBuffer ="";
				OutBuffer +="\x02";
				if (this._Termination == BIS.Enumerations.Termination.BCC)
				{
					RequestedChars = (uint)(1 + dataParam.SizeOfProtocoll + 1);
				}
				else if (this._Termination == BIS.Enumerations.Termination.CR)
				{
					RequestedChars = (uint)(1 + dataParam.SizeOfProtocoll + 1);
				}
				else if (this._Termination == BIS.Enumerations.Termination.CR_E)
				{
					OutBuffer += "\r";
					RequestedChars = (uint)(1 + dataParam.SizeOfProtocoll + 1);
				}
				else if(this._Termination == BIS.Enumerations.Termination.LFCR)
				{
					OutBuffer += "\n" ;
					OutBuffer += "\r" ;
					RequestedChars = (uint)(1 + dataParam.SizeOfProtocoll + 2);
				}

				err_en = CommObject.TransmitData (OutBuffer,(uint)OutBuffer.Length,out TransmittedChars);
				if (err_en.ErrorNumber == Elnovex.BIS.Enumerations.ErrorList.No_Errors)
				{
					CommTimeOut=Environment.TickCount+500;
					do
					{
						rxwork = CheckRXStatus(RequestedChars, out TransmittedChars, out rxstatus);	

						//when status argument Empty, than Error
						if (rxwork == false)
						{
							_LastError.Clear();
							_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.Elnovex_007_ReceiveError_LFCR,Enumerations.ElnovexProtocol.Elnovex_007));
							FuncReturn = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
							return FuncReturn;
						}
						System.Threading.Thread.Sleep(50);
					}
					while((rxstatus != Enumerations.RXStatus.RX_Ready) && (CommTimeOut> Environment.TickCount));
					err_en = CommObject.ReceiveData (RequestedChars, out TransmittedChars, out InBuffer);
					if (err_en.ErrorNumber != Elnovex.BIS.Enumerations.ErrorList.No_Errors)
					{
						CommObject.FlushBuffers ();
						_LastError.Clear();
						_LastError.Add(err_en);
						FuncReturn = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
						return FuncReturn;
					}
				
				}

				if (InBuffer.Length != (int) RequestedChars)
				{
					CommObject.FlushBuffers ();
					_LastError.Clear();
					_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.Elnovex_007_ReceiveError_WrongCount,Enumerations.ElnovexProtocol.Elnovex_007));
					FuncReturn = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
					return FuncReturn;
				}

				err_en = ProcessElnovex007Answer (InBuffer);
				if (err_en.ErrorNumber != Elnovex.BIS.Enumerations.ErrorList.No_Errors)
				{
					_LastError.Clear();
					_LastError.Add(err_en);
					FuncReturn = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
					return FuncReturn;
				}

				if (!CheckDatastreamEnd (InBuffer, this._Termination))
				{
					_LastError.Clear();
					_LastError.Add(new Enumerations.Error(Enumerations.ErrorList.GetIoLinkParam_WRONG_TERMINATION,Enumerations.ElnovexProtocol.Elnovex_007));
					FuncReturn = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
					return FuncReturn;
				}


				if (this._Termination == BIS.Enumerations.Termination.LFCR)
				{
					InBuffer = InBuffer.Substring (0,(int)RequestedChars - 2);
				}
				else
				{
					InBuffer = InBuffer.Substring (0,(int)RequestedChars - 1);
				}
				
				err_en = ProcessElnovex_007VGetIoLinkParam (InBuffer.Substring (1,(int)dataParam.SizeOfProtocoll),
					ref  dataParam  );
				if (err_en.ErrorNumber != Elnovex.BIS.Enumerations.ErrorList.No_Errors)
				{
					FuncReturn = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
				}
				#endregion
			}
#if TRACE
			TraceClient.TraceMessDateTime.Invoke(System.Diagnostics.TraceEventType.Stop,
				new string[] { "Elnovex.BIS.ElnovexBIS", "GetIoLinkParamImpl", "" });
#endif
			return FuncReturn;
		}

		/// <summary>
		/// Processes the received string from the device, calculates all data parts and returns these in a structure.
		/// </summary>
		/// <param name="DataBuffer">Data string from the device</param>
		/// <param name="dataParam">structure contains data from device</param>
		private Elnovex.BIS.Enumerations.Error ProcessElnovex_007VGetIoLinkParam (string DataBuffer,
			ref Elnovex.BIS.Enumerations.IoLinkSettings dataParam)
		{
#if TRACE
			TraceClient.TraceMessDateTime.Invoke(System.Diagnostics.TraceEventType.Information,
				new string[] { "Elnovex.BIS.ElnovexBIS", "ProcessElnovex_007VGetIoLinkParam", "", DataBuffer });
#endif
			Elnovex.BIS.Enumerations.Error err_en = new Elnovex.BIS.Enumerations.Error(Enumerations.ErrorList.No_Errors, Enumerations.ElnovexProtocol.Elnovex_007);
			try
			{
				if (DataBuffer.Length == dataParam.SizeOfProtocoll)
				{
					byte[] PWD =  new byte[16];
					#region Man Comp ID
					try
					{
						for (int i =0; i<PWD.Length; i++)
						{
							PWD[i] = Convert.ToByte (DataBuffer[24+i]);
						}
					}
					catch 
					{
						_LastError.Clear();
						_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.GetIoLinkParam_RX_WRONG_PWD,Enumerations.ElnovexProtocol.Elnovex_007));
						err_en = new Enumerations.Error (Enumerations.ErrorList.NotAvailableForCurrentProtocol,Enumerations.ElnovexProtocol.Elnovex_007);
						return err_en ;
					}
					#endregion

					dataParam = new Elnovex.BIS.Enumerations.IoLinkSettings (	Convert.ToByte(DataBuffer.Substring (0,1),10),
						Convert.ToByte(DataBuffer.Substring (1,2),10),
						Convert.ToByte(DataBuffer.Substring (3,1),10),
						Convert.ToByte(DataBuffer.Substring (4,1),10),
						Convert.ToByte(DataBuffer.Substring (5,1),10),
						Convert.ToByte(DataBuffer.Substring (6,1),10),
						Convert.ToByte(DataBuffer.Substring (7,1),10),
						Convert.ToByte(DataBuffer.Substring (8,1),10),
						Convert.ToByte(DataBuffer.Substring (9,1),10),
						HexToByte (DataBuffer.Substring (10,4)),
						HexToByte (DataBuffer.Substring (14,6)),
						Convert.ToByte(DataBuffer.Substring (20,2),10),
						Convert.ToByte(DataBuffer.Substring (22,2),10),
						PWD
						);
				}
			}
			catch 
			{
				dataParam = new Elnovex.BIS.Enumerations.IoLinkSettings () ;
				_LastError.Clear();
				_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007));
				err_en = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
			}
			return err_en ;
		}
		/// <summary>
		/// Sets the protocol end to default setting.
		/// </summary>
		protected Elnovex.BIS.Enumerations.Error SetProtocolEnding()
		{	
#if TRACE
			TraceClient.TraceMessDateTime.Invoke(System.Diagnostics.TraceEventType.Start,
				new string[] { "Elnovex.BIS.ElnovexBIS", "SetProtocolEnding", "" });
#endif
			Elnovex.BIS.Enumerations.Error err_en = new Elnovex.BIS.Enumerations.Error(Enumerations.ErrorList.No_Errors, Enumerations.ElnovexProtocol.Elnovex_007);
			Elnovex.BIS.Enumerations.Error FuncReturn = new Enumerations.Error(Enumerations.ErrorList.No_Errors, Enumerations.ElnovexProtocol.Elnovex_007);
			lock(lock_Command )
			{
				string OutBuffer;
				int TransmittedChars =0;	// received chars in speicher CommObject
				int RequestedChars =0;
				if (this.Protocol == Enumerations.ElnovexProtocol.Elnovex_007)
				{
					err_en = (CommObject.TransmitData ("OO",2,out TransmittedChars));
					if (err_en.ErrorNumber == Enumerations.ErrorList.No_Errors)
					{
						err_en = (CommObject.ReceiveData (35, out RequestedChars, out OutBuffer));
						if (err_en.ErrorNumber == Enumerations.ErrorList.No_Errors)
						{
							if (OutBuffer.Length != 35)
							{
								_LastError.Clear();
								_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.Elnovex_007_ReceiveError_WrongCount,Enumerations.ElnovexProtocol.Elnovex_007));
								return new Enumerations.Error (Enumerations.ErrorList.No_Ident_Name,Enumerations.ElnovexProtocol.Elnovex_007);
							}
							if ( (err_en = ProcessElnovex007Answer (OutBuffer)).ErrorNumber!= Enumerations.ErrorList.No_Errors)
							{
								_LastError.Clear();
								_LastError.Add(err_en);
								return new Enumerations.Error (Enumerations.ErrorList.No_Ident_Name,Enumerations.ElnovexProtocol.Elnovex_007);
							}
						}
						else
						{
							_LastError.Clear();
							_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.Elnovex_007_ReceiveError_WrongCount,Enumerations.ElnovexProtocol.Elnovex_007));
							return new Enumerations.Error (Enumerations.ErrorList.No_Ident_Name,Enumerations.ElnovexProtocol.Elnovex_007);
						}				
					}
					else
					{
						_LastError.Clear();
						_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.Elnovex_007_ErrorSending,Enumerations.ElnovexProtocol.Elnovex_007));
						return new Enumerations.Error (Enumerations.ErrorList.No_Ident_Name,Enumerations.ElnovexProtocol.Elnovex_007);
					}
				}
				else if (this.Protocol == Enumerations.ElnovexProtocol.EasyLoop)
				{
					_Termination = Enumerations.Termination.BCC;
				}
				FuncReturn = new Enumerations.Error (Enumerations.ErrorList.No_Errors,Enumerations.ElnovexProtocol.Elnovex_007);
			}
#if TRACE
			TraceClient.TraceMessDateTime.Invoke(System.Diagnostics.TraceEventType.Stop,
				new string[] { "Elnovex.BIS.ElnovexBIS", "SetProtocolEnding", "" });
#endif
			return FuncReturn;
		}

		#endregion

		#region Interface Functions

		/// <summary>
		/// Sets culture info
		/// </summary>
		/// <param name="lang_str">string language or empty</param>
		/// <returns>bool</returns>
		public bool SetLanguage(string lang_str)
		{
			bool b = false;
			try
			{
				if ( lang_str.Length > 0 )
					CurrentCulture = new CultureInfo(lang_str);
				else
					CurrentCulture = CultureInfo.InvariantCulture;
				b = true;
			}
			catch (Exception ex)
			{
#if TRACE
				TraceClient.TraceMessDateTime.Invoke(System.Diagnostics.TraceEventType.Warning,
					new string[] { "Elnovex.BIS.ElnovexBIS", "SetLanguage", "", ex.Message });
#endif
			}
			return b;
		}



		/// <summary>
		/// Sets the area to write or read protected
		/// </summary>
		/// <param name="head_en">Head to access</param>
		/// <param name="maskhigh">Mask high byte</param>
		/// <param name="masklow">Mask low byte</param>
		/// <param name="actionhigh">Action High</param>
		/// <param name="actionlow">Action low</param>
		/// <returns>Error class</returns>
		public Enumerations.Error SetLock (Enumerations.Heads head_en, byte maskhigh, byte masklow, byte actionhigh, byte actionlow)
		{
#if TRACE
			TraceClient.TraceMessDateTime.Invoke(System.Diagnostics.TraceEventType.Start,
				new string[] { "Elnovex.BIS.ElnovexBIS", "SetLock", "" });
#endif
			Enumerations.Error err_en = new Enumerations.Error(Enumerations.ErrorList.No_Errors, Enumerations.ElnovexProtocol.Elnovex_007);
			#region Protocol Section

			if ((this.Protocol == Enumerations.ElnovexProtocol.EasyLoop) || (this.Protocol == Enumerations.ElnovexProtocol.Elnovex_007))
			{
				this._LastError.Clear();
				this._LastError.Add (new Elnovex.BIS.Enumerations.Error (Enumerations.ErrorList.Elnovex_007_NotSupported,Enumerations.ElnovexProtocol.Elnovex_007));
#if TRACE
				TraceClient.TraceMessDateTime.Invoke(System.Diagnostics.TraceEventType.Warning,
					new string[] { "Elnovex.BIS.ElnovexBIS", "SetLock", "", "ERR1: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString });
#endif
				return new Elnovex.BIS.Enumerations.Error (Enumerations.ErrorList.NotAvailableForCurrentProtocol,Enumerations.ElnovexProtocol.Elnovex_007);   
				
			}

			#endregion

			#region Elnovex_007V Header Section
			else if ((this.Protocol == Enumerations.ElnovexProtocol.Elnovex_007V) &&
				(head_en != Enumerations.Heads.Head1) &&
				(head_en != Enumerations.Heads.Head2) &&
				(head_en != Enumerations.Heads.Head3) &&
				(head_en != Enumerations.Heads.Head4) )
			{
				this._LastError.Clear();
				this._LastError.Add (new Elnovex.BIS.Enumerations.Error (Enumerations.ErrorList.GetIoLinkParam_RX_WRONG_PWD,Enumerations.ElnovexProtocol.Elnovex_007));
#if TRACE
				TraceClient.TraceMessDateTime.Invoke(System.Diagnostics.TraceEventType.Warning,
					new string[] { "Elnovex.BIS.ElnovexBIS", "SetLock", "", "ERR2: " + _LastError.At((uint)(_LastError.Count - 1)).ErrorString });
#endif
				return new Elnovex.BIS.Enumerations.Error (Enumerations.ErrorList.GetIoLinkParam_RX_WRONG_PWD,Enumerations.ElnovexProtocol.Elnovex_007);;
			}
			#endregion

			#region Now Call Work Function
			err_en = SetLock_Impl (head_en , maskhigh, masklow, actionhigh, actionlow);
			#endregion
#if TRACE
			TraceClient.TraceMessDateTime.Invoke(System.Diagnostics.TraceEventType.Stop,
				new string[] { "Elnovex.BIS.ElnovexBIS", "SetLock", "" });
#endif
			return err_en;
		}

		/// <summary>
		/// Sets the area to write or read protected
		/// </summary>
		/// <param name="head_en">Head to access</param>
		/// <param name="maskhigh">Mask high byte</param>
		/// <param name="masklow">Mask low byte</param>
		/// <param name="actionhigh">Action High</param>
		/// <param name="actionlow">Action low</param>
		/// <returns>Error class</returns>
		public Enumerations.Error SetLock_Impl (Enumerations.Heads head_en, byte maskhigh, byte masklow, byte actionhigh, byte actionlow)
		{
#if TRACE
			TraceClient.TraceMessDateTime.Invoke(System.Diagnostics.TraceEventType.Start,
				new string[] { "Elnovex.BIS.ElnovexBIS", "SetLock_Impl", "" });
#endif
			Elnovex.BIS.Enumerations.Error err_en = new Elnovex.BIS.Enumerations.Error(Enumerations.ErrorList.No_Errors, Enumerations.ElnovexProtocol.Elnovex_007);
			Elnovex.BIS.Enumerations.Error FuncReturn = new Elnovex.BIS.Enumerations.Error(Enumerations.ErrorList.No_Errors, Enumerations.ElnovexProtocol.Elnovex_007);
			lock(lock_Command )
			{
				string OutBuffer = "";
				int CommTimeOut = 0;		//ticks
				int TransmittedChars = 0;	// received chars in speicher CommObject
				uint RequestedChars = 0;
				bool rxwork = false;
				Elnovex.BIS.Enumerations.RXStatus rxstatus = Elnovex.BIS.Enumerations.RXStatus.RX_Empty;
				string InBuffer="";
				WaitToCommObject(500);
				OutBuffer = "l";
				OutBuffer += HeadToString (head_en);
				OutBuffer += maskhigh.ToString("X2");
				OutBuffer += masklow.ToString("X2");
				OutBuffer += actionhigh.ToString("X2");
				OutBuffer += actionlow.ToString("X2");
				AppendChecksum (ref RequestedChars, ref OutBuffer);
				RequestedChars =2;
				FuncReturn = CommObject.TransmitData (OutBuffer,(uint)OutBuffer.Length,out TransmittedChars);
				if (FuncReturn.ErrorNumber == Elnovex.BIS.Enumerations.ErrorList.No_Errors)
				{
					CommTimeOut=Environment.TickCount+500;
					do
					{
						rxwork = CheckRXStatus(RequestedChars, out TransmittedChars, out rxstatus);	
										
						//when status argument Empty, than Error
						if (rxwork == false)
						{
							_LastError.Clear();
							_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.Elnovex_007_ReceiveError_LFCR,Enumerations.ElnovexProtocol.Elnovex_007));
							err_en = new Enumerations.Error (Enumerations.ErrorList.Writing,Enumerations.ElnovexProtocol.Elnovex_007);
							return err_en;
						}
						//register chars
						if (TransmittedChars >=RequestedChars)
						{
							CommObject.ReceiveData ((uint)TransmittedChars ,out TransmittedChars, out InBuffer);
							FuncReturn = ProcessElnovex007Answer (InBuffer);
							if (FuncReturn.ErrorNumber != Elnovex.BIS.Enumerations.ErrorList.No_Errors)
							{
								_LastError.Clear();
								_LastError.Add(FuncReturn);
								err_en = new Enumerations.Error (FuncReturn.ErrorNumber,Enumerations.ElnovexProtocol.Elnovex_007);
								return err_en;
							}
						}	
						System.Threading.Thread.Sleep(50);
					}
					while((rxstatus != Enumerations.RXStatus.RX_Ready) && (CommTimeOut> Environment.TickCount));
				}
				else
				{
					_LastError.Clear();
					_LastError.Add(FuncReturn);
					err_en = new Enumerations.Error(FuncReturn.ErrorNumber,Enumerations.ElnovexProtocol.Elnovex_007);
				}
				OutBuffer ="";
				OutBuffer +="\x02";
				RequestedChars =2;
				InBuffer ="";
				FuncReturn = CommObject.TransmitData (OutBuffer,(uint)OutBuffer.Length,out TransmittedChars);
				if (FuncReturn.ErrorNumber == Elnovex.BIS.Enumerations.ErrorList.No_Errors)
				{
					CommTimeOut=Environment.TickCount+500;
					do
					{
						rxwork = CheckRXStatus(RequestedChars, out TransmittedChars, out rxstatus);	
									
						//when status argument Empty, than Error
						if (rxwork == false)
						{
							_LastError.Clear();
							_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.Elnovex_007_ReceiveError_LFCR,Enumerations.ElnovexProtocol.Elnovex_007));
							err_en = new Enumerations.Error (Enumerations.ErrorList.Writing,Enumerations.ElnovexProtocol.Elnovex_007);
							return err_en;
						}
						//register chars
						if (TransmittedChars >=RequestedChars)
						{
							CommObject.ReceiveData ((uint)TransmittedChars ,out TransmittedChars, out InBuffer);
							FuncReturn = ProcessElnovex007Answer (InBuffer);
							if (FuncReturn.ErrorNumber != Elnovex.BIS.Enumerations.ErrorList.No_Errors)
							{
								_LastError.Clear();
								_LastError.Add(FuncReturn);
								err_en = new Enumerations.Error (FuncReturn.ErrorNumber,Enumerations.ElnovexProtocol.Elnovex_007);
								return err_en;
							}
						}	
						System.Threading.Thread.Sleep(50);
					}
					while((rxstatus != Enumerations.RXStatus.RX_Ready) && (CommTimeOut> Environment.TickCount));
				}
				else
				{
					_LastError.Clear();
					_LastError.Add(FuncReturn);
					err_en = new Enumerations.Error(FuncReturn.ErrorNumber,Enumerations.ElnovexProtocol.Elnovex_007);
				}
				if ((FuncReturn.ErrorNumber == Elnovex.BIS.Enumerations.ErrorList.No_Errors) && (InBuffer.Length < RequestedChars))
				{
					_LastError.Clear();
					_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.Elnovex_007_ReceiveError_WrongCount,Enumerations.ElnovexProtocol.Elnovex_007));
					err_en = new Enumerations.Error (Enumerations.ErrorList.Writing,Enumerations.ElnovexProtocol.Elnovex_007);
				}
				
			}
#if TRACE
			TraceClient.TraceMessDateTime.Invoke(System.Diagnostics.TraceEventType.Stop,
				new string[] { "Elnovex.BIS.ElnovexBIS", "SetLock_Impl", "" });
#endif
			return err_en;
		}

		/// <summary>
		/// Read data from filed bus synchron relative to process orientated n:n communication
		/// </summary>
		/// <param name="uaddress">no input of physical address type is allowed here</param>
		/// <param name="ulength">process data length in bytes</param>
		/// <param name="in_buffer_ba">input buffer for data read</param>
		/// <returns>error class</returns>
		public Enumerations.Error Read_IOLink_SYNC (uint uaddress, uint ulength, out byte[] in_buffer_ba)
		{
			#region Declaration
#if TRACE
			TraceClient.TraceMessDateTime.Invoke(System.Diagnostics.TraceEventType.Start,
				new string[] { "Elnovex.BIS.ElnovexBIS", "Read_IOLink_SYNC", "" });
#endif
			Elnovex.BIS.Enumerations.Error err_en = new Elnovex.BIS.Enumerations.Error(Enumerations.ErrorList.No_Errors, Enumerations.ElnovexProtocol.Elnovex_007);
			Elnovex.BIS.Enumerations.Error FuncReturn = new Elnovex.BIS.Enumerations.Error(Enumerations.ErrorList.No_Errors, Enumerations.ElnovexProtocol.Elnovex_007);
			lock(lock_Command )
			{
				string OutBuffer = "";
				int CommTimeOut = 0;		//ticks
				int TransmittedChars = 0;	// received chars in speicher CommObject
				uint RequestedChars = 0;
				bool rxwork = false;
				Elnovex.BIS.Enumerations.RXStatus rxstatus = Elnovex.BIS.Enumerations.RXStatus.RX_Empty;
				string InBuffer="";
				in_buffer_ba = null;
				#endregion

				#region Wait RX Buffer of CommObject
				WaitToCommObject(500);
				#endregion
				#region Find Services
				OutBuffer = string.Format ("Y{0:d3}{1:d3}",uaddress,ulength);
				AppendChecksum (ref RequestedChars, ref OutBuffer);
				RequestedChars =2;
				FuncReturn = CommObject.TransmitData (OutBuffer,(uint)OutBuffer.Length,out TransmittedChars);
				if (FuncReturn.ErrorNumber == Elnovex.BIS.Enumerations.ErrorList.No_Errors)
				{
					CommTimeOut=Environment.TickCount+500;
					do
					{
						rxwork = CheckRXStatus(RequestedChars, out TransmittedChars, out rxstatus);	
										
						//when status argument Empty, than Error
						if (rxwork == false)
						{
							_LastError.Clear();
							_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.Elnovex_007_ReceiveError_LFCR,Enumerations.ElnovexProtocol.Elnovex_007));
							err_en = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
							return err_en;
						}
						//register chars
						if (TransmittedChars >=RequestedChars)
						{
							CommObject.ReceiveData ((uint)TransmittedChars ,out TransmittedChars, out InBuffer);
							FuncReturn = ProcessElnovex007Answer (InBuffer);
							if (FuncReturn.ErrorNumber != Enumerations.ErrorList.No_Errors)
							{
								_LastError.Clear();
								_LastError.Add(FuncReturn);
								err_en = new Enumerations.Error (FuncReturn.ErrorNumber,Enumerations.ElnovexProtocol.Elnovex_007);
								return err_en;
							}
						}	
						System.Threading.Thread.Sleep(50);
					}
					while((rxstatus != Enumerations.RXStatus.RX_Ready) && (CommTimeOut> Environment.TickCount));
				}
				else
				{
					_LastError.Clear();
					_LastError.Add(FuncReturn);
					err_en = new Enumerations.Error(FuncReturn.ErrorNumber,Enumerations.ElnovexProtocol.Elnovex_007);
				}
				#endregion
				#region Read Buffer
				OutBuffer ="";
				OutBuffer +="\x02";
				RequestedChars = 4+ulength;
				FuncReturn = CommObject.TransmitData (OutBuffer,(uint)OutBuffer.Length,out TransmittedChars);
				if (FuncReturn.ErrorNumber == Elnovex.BIS.Enumerations.ErrorList.No_Errors)
				{
					CommTimeOut=Environment.TickCount+500;
					do
					{
						rxwork = CheckRXStatus(RequestedChars, out TransmittedChars, out rxstatus);	
						
						//when status argument Empty, than Error
						if (rxwork == false)
						{
							_LastError.Clear();
							_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.Elnovex_007_ReceiveError_LFCR,Enumerations.ElnovexProtocol.Elnovex_007));
							err_en = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
							return err_en;
						}
						System.Threading.Thread.Sleep(50);
					}
					while((rxstatus != Enumerations.RXStatus.RX_Ready) && (CommTimeOut> Environment.TickCount));

					FuncReturn = CommObject.ReceiveData (RequestedChars, out TransmittedChars, out InBuffer);
					if (FuncReturn.ErrorNumber != Elnovex.BIS.Enumerations.ErrorList.No_Errors)
					{
						CommObject.FlushBuffers ();
						_LastError.Clear();
						_LastError.Add(FuncReturn);
						err_en = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
						return err_en;
					}
				
				}
				#endregion
				#region Processing
				if (InBuffer.Length != RequestedChars)
				{
					CommObject.FlushBuffers ();
					_LastError.Clear();
					_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.Elnovex_007_ReceiveError_WrongCount,Enumerations.ElnovexProtocol.Elnovex_007));
					err_en = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
					return err_en;
				}
				FuncReturn = ProcessElnovex007Answer (InBuffer);
				if (FuncReturn.ErrorNumber != Elnovex.BIS.Enumerations.ErrorList.No_Errors)
				{
					_LastError.Clear();
					_LastError.Add(FuncReturn);
					err_en = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
					return err_en;
				}
				if (!CheckDatastreamEnd (InBuffer, this._Termination))
				{
					_LastError.Clear();
					_LastError.Add(new Enumerations.Error (Enumerations.ErrorList.GetIoLinkParam_WRONG_TERMINATION,Enumerations.ElnovexProtocol.Elnovex_007));
					err_en = new Enumerations.Error (Enumerations.ErrorList.ReadingError,Enumerations.ElnovexProtocol.Elnovex_007);
					return err_en;
				}

				string tempbuffer1;
				tempbuffer1 = InBuffer.Substring (1,2);
				int tempbuffer2 =0;
				bool tb2 = Int32.TryParse (tempbuffer1,out tempbuffer2);
				if(tb2)
				{
					in_buffer_ba = new byte [tempbuffer2];
				
					string tempbufferstring ;
					tempbufferstring = InBuffer.Substring (3,tempbuffer2);
					char[] ByteBuffer = tempbufferstring.ToCharArray ();
					for (int i=0; i<in_buffer_ba.Length ; i++)
					{
						in_buffer_ba[i] = Convert.ToByte (ByteBuffer[i]);
					}
				}
				#endregion
			}
			#region end
#if TRACE
			TraceClient.TraceMessDateTime.Invoke(System.Diagnostics.TraceEventType.Stop,
				new string[] { "Elnovex.BIS.ElnovexBIS", "Read_IOLink_SYNC", "" });
#endif
			#endregion
			return err_en;
		}
		#endregion
	}
}
