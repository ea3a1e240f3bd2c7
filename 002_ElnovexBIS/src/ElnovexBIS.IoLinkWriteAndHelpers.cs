using System;
using System.Globalization;
using Elnovex.BIS.Interfaces;
using Elnovex.BIS.Enumerations;

using System.Resources;

namespace Elnovex.BIS
{
	/// <summary>
	/// Summary description for ElnovexBIS.
	/// </summary>
	internal partial class ElnovexBIS : IPort
	{  
        protected ushort _SocketPort = 10001;

        protected bool _isOpened = false;

        protected ErrorList _LastError = new ErrorList();
        
        protected bool _IsSystem_BIS_L_400_035 = false;
        
        protected bool _Is_No_ReadTagID = false;

		protected BlockSize _Current_BlockSize_BISC = BlockSize._small;

		// For BIS-V this object stores the property values for the read/write heads.
		private BISSystem[] BIS_V_HeadTypesArray = new BISSystem[4];
        private BlockSize[] BIS_V_HeadBlockSizeArray = new BlockSize[4] { BlockSize._small, BlockSize._small, BlockSize._small, BlockSize._small };
        private string[] BIS_V_HeadStringArray = new string[4] { "", "", "", "" };

        internal static CultureInfo CurrentCulture = CultureInfo.InvariantCulture;

        #region Public Methods for special Command

        /// <summary>
        /// Delegation for wait
        /// </summary>
        /// <param name="millisec"></param>
        internal delegate void WaitDelegate(int millisec);

        object lock_Command = new object();
        /// <summary>
        /// Writes a buffer to the given address with two commands
        /// </summary>
        /// <param name="uaddress"></param>
        /// <param name="ulength"></param>
        /// <param name="out_buffer_ba"></param>
        /// <returns></returns>
        #region Write_IOLink_SYNC

        public Error Write_IOLink_SYNC(uint uaddress, uint ulength, byte[] out_buffer_ba)
        {

            TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "Write_IOLink_SYNC", "");
            Error tmp_error_str = new Error(0, ElnovexProtocol.Elnovex_007, "");
            Error return_error_str = new Error(0, ElnovexProtocol.Elnovex_007, "");
            // Port must be opened.
            lock (lock_Command)
            {
                string tmp_str = "";
                int end_time = 0;

                int bytes_written_i;
                int bytes_in_receive_buffer_i;
                uint expected_num_bytes_i = 0;
                bool read_loop;
                RXStatus Stat_rx = RXStatus.RX_Empty;
                string tmp_receive_str = "";
                // Clear Buffer first
                WaitToCommObject(500);
                // The first command is the letter X, then the address and the length, each as at
                // least three decimal digits. For example, address 5 and length 12 give "X005012".
                // The terminator is added after that.
                tmp_str = string.Format("X{0:d3}{1:d3}", uaddress, ulength);
                AppendChecksum(ref expected_num_bytes_i, ref tmp_str);

                // The reader's acknowledgement is counted as 2 characters, whatever AppendChecksum
                // added to the counter before. The same count is used when the reply is read and
                // when its length is checked.
                expected_num_bytes_i = 2;
                if ((tmp_error_str = CommObject.TransmitData(tmp_str, (uint)tmp_str.Length, out bytes_written_i)).ErrorNumber == 0)
                {
                    // This gives a window of 500 ticks, polled every 50 ms, so about ten polls
                    // before the loop gives up on RX_Ready.
                    end_time = Environment.TickCount + 500;
                    do
                    {
                        read_loop = CheckRXStatus(expected_num_bytes_i,
                            out bytes_in_receive_buffer_i,
                            out Stat_rx);

                        // CheckRXStatus returns false only when no CommObject is assigned. That
                        // case is recorded as error 66 and reported to the caller as 4.
                        if (!read_loop)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Error(66, ElnovexProtocol.Elnovex_007, ""));
                            return_error_str = new Error(4, ElnovexProtocol.Elnovex_007, "");
                            return return_error_str;
                        }
                        // Receive the no of requested bytes
                        if (bytes_in_receive_buffer_i >= (int)expected_num_bytes_i)
                        {
                            CommObject.ReceiveData((uint)bytes_in_receive_buffer_i,
                                out bytes_in_receive_buffer_i,
                                out tmp_receive_str);

                            // An error reply to the first command ends the method before the data
                            // block is sent.
                            if ((tmp_error_str = ProcessElnovex007Answer(tmp_receive_str)).ErrorNumber != 0)
                            {
                                _LastError.Clear();
                                _LastError.Add(tmp_error_str);
                                return_error_str = new Error(tmp_error_str.ErrorNumber, ElnovexProtocol.Elnovex_007, "");
                                return return_error_str;
                            }
                        }
                        // Wait a little time to try again

                        
                        System.Threading.Thread.Sleep(50);
                    }
                    while (Stat_rx != RXStatus.RX_Ready && end_time > Environment.TickCount);

                    if (tmp_receive_str.Length < (int)expected_num_bytes_i)
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(new Error(77, ElnovexProtocol.Elnovex_007, ""));
                        return_error_str = new Error(4, ElnovexProtocol.Elnovex_007, "");
                        return return_error_str;
                    }
                }
                else
                {
                    // Send command failed.
                    _LastError.Clear();
                    _LastError.Add(tmp_error_str);
                    return_error_str = new Error(tmp_error_str.ErrorNumber, ElnovexProtocol.Elnovex_007, "");
                }
                #region second command

                // Each byte becomes the character with the same code (0 to 255). No hex text is
                // produced, so the data is sent as raw characters.
                string hexoutput;
                hexoutput = "";
                for (int i = 0; i < out_buffer_ba.Length; i++)
                {
                    hexoutput = hexoutput + (char)out_buffer_ba[i];
                }
                tmp_str = "";
                // The data block starts with the STX control character. The terminator or BCC is
                // computed over the whole block, STX included.
                tmp_str += "\u0002";
                tmp_str += hexoutput;
                AppendChecksum(ref expected_num_bytes_i, ref tmp_str);

                expected_num_bytes_i = 2;
                if ((tmp_error_str = CommObject.TransmitData(tmp_str, (uint)tmp_str.Length, out bytes_written_i)).ErrorNumber == 0)
                {
                    end_time = Environment.TickCount + 500;
                    do
                    {
                        read_loop = CheckRXStatus(expected_num_bytes_i,
                            out bytes_in_receive_buffer_i,
                            out Stat_rx);

                        if (!read_loop)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Error(66, ElnovexProtocol.Elnovex_007, ""));
                            return_error_str = new Error(4, ElnovexProtocol.Elnovex_007, "");
                            return return_error_str;
                        }
                        // Wait a little time to try again                       
                        
                        System.Threading.Thread.Sleep(50);

                    }
                    while (Stat_rx != RXStatus.RX_Ready && end_time > Environment.TickCount);
                    // Receive the 2 OK

                    if ((tmp_error_str = CommObject.ReceiveData(expected_num_bytes_i, out bytes_in_receive_buffer_i,
                        out tmp_receive_str)).ErrorNumber != 0)
                    {
                        CommObject.FlushBuffers();
                        // Receive buffer failed.
                        _LastError.Clear();
                        _LastError.Add(tmp_error_str);
                        return_error_str = new Error(4, ElnovexProtocol.Elnovex_007, "");
                        return return_error_str;
                    }
                }
                else
                {
                    // Send data block failed.
                    _LastError.Clear();
                    _LastError.Add(tmp_error_str);
                    return_error_str = new Error(tmp_error_str.ErrorNumber, ElnovexProtocol.Elnovex_007, "");
                    return return_error_str;
                }
                // The reply must be exactly 2 characters. Any other length flushes the port and is
                // reported as error 77 internally and as 4 to the caller.
                if ((tmp_receive_str.Length != (int)expected_num_bytes_i))
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Error(77, ElnovexProtocol.Elnovex_007, ""));
                    return_error_str = new Error(4, ElnovexProtocol.Elnovex_007, "");
                    return return_error_str;
                }

                // Process tmp_receive_str for ERRORs
                if ((tmp_error_str = ProcessElnovex007Answer(tmp_receive_str)).ErrorNumber != 0)
                {
                    // ERROR from Driver.
                    _LastError.Clear();
                    _LastError.Add(tmp_error_str);
                    return_error_str = new Error(4, ElnovexProtocol.Elnovex_007, "");
                    return return_error_str;
                }
                #endregion
            }
            // The Stop trace is written only on paths that reach the end. Every early return skips
            // it.
            TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "Write_IOLink_SYNC", "");
            return return_error_str;
        }

        #endregion
        
        /// <summary>
		/// This function will verify that the communication is completed.
		/// If a Synchrone Read is performed, this function will always return True
		/// </summary>
		/// <returns></returns>
		public bool Wait_ForCommand_Completed()
		{
            TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "Wait_ForCommand_Completed", "");
			// Port must be opened.
			
			bool tmp_b = false;
            lock (lock_Command)
            {
                // Commands run synchronously inside lock_Command, so once the lock is taken no
                // command is still running and the result is always true.
                tmp_b = true; // Sync Read
            }
            TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "Wait_ForCommand_Completed", "");
			return tmp_b;
		}
        #endregion
        
        /// <summary>
		/// Function call to extract status byte meaning
		/// </summary>
		private StatusByte GetStatusByte(byte SBValue)
		{
			// Bit 0x02 is checked first, so a byte with both 0x02 and 0x04 set is reported as
			// CRCerror.
			if ((SBValue & 0x02) == 0x02)
				return StatusByte.CRCerror;
			if ((SBValue & 0x04) == 0x04)
				return StatusByte.BCCerror;
			else
				return StatusByte.StatusOK;
		}

		/// <summary>
		/// The stream needs at least one character, or two for LFCR, or the index throws. For BCC,
		/// the last character must equal the BCC of all the characters before it. For CR and CR_E
		/// it must be character 13. For LFCR the last two must be 10 then 13. Any other termination
		/// setting is accepted without a check.
		/// </summary>
		private bool CheckDatastreamEnd(string Datastream, Termination EndingSetting)
		{
			if (EndingSetting == Termination.BCC)
			{
				// Check for BCC (last char)
				if (Datastream[(Datastream.Length - 1)] != CalculateBCC(Datastream.Substring(0, (Datastream.Length - 1))))
				{
					return false;
				}
			}
			else if (EndingSetting == Termination.CR)
			{
				// Check for CR (last char)
				if (Datastream[(Datastream.Length - 1)] != (char)13)
				{
					return false;
				}
			}
			else if (EndingSetting == Termination.CR_E)
			{
				// Check for CR (last char)
				if (Datastream[(Datastream.Length - 1)] != (char)13)
				{
					return false;
				}
			}
			else if (EndingSetting == Termination.LFCR)
			{
				// Check for LFCR
				if (Datastream[(Datastream.Length - 2)] != (char)10 || Datastream[(Datastream.Length - 1)] != (char)13)
				{
					return false;
				}
			}

			// No problem
			return true;
		}  

		// Queries Communication Component for RX status
		// If Rx buffer overun has occured, error dialogue is shown and false is returned indicating RX_Overrun	
		protected bool CheckRXStatus(uint BytesToRead, out int BytesReceived, out RXStatus Status)
		{
			// The status compares the available count with BytesToRead: 0 gives RX_Empty, fewer
			// gives RX_No_Overrun, equal gives RX_Ready and more gives RX_Overrun. The method
			// returns false only when CommObject is null. An overrun still returns true.
			int tmp_i = 0;
			Status = RXStatus.RX_Empty;
			BytesReceived = 0;

			if (CommObject != null)
			{
				tmp_i = CommObject.Available;

				if (tmp_i == 0)
				{
					BytesReceived = 0;
					Status = RXStatus.RX_Empty;
				}
				else if (tmp_i < (int)BytesToRead)
				{
					BytesReceived = tmp_i;
					Status = RXStatus.RX_No_Overrun;
				}
				else if (tmp_i == (int)BytesToRead)
				{
					BytesReceived = tmp_i;
					Status = RXStatus.RX_Ready;
				}
				else
				{
					BytesReceived = tmp_i;
					Status = RXStatus.RX_Overrun;
				}
			}
			else
			{
				// No CommObject assigned to Write_Read_Port.  
				return false;
			}
			return true;
		}

		//  Appends BCC or the user defined termination string (CR or LFCR) to tmp_str and
		// adds the number of respective bytes to tmp_i.
		//  tmp_i and tmp_str should have been initialized before calling this function.
		protected void AppendChecksum(ref uint tmp_i, ref string tmp_str)
		{
			// BCC is calculated over the string as built so far, so it must be appended last. A
			// termination outside these four cases appends nothing and leaves the counter
			// unchanged.
			if (Termination == Termination.BCC)
			{
				tmp_str += (char)CalculateBCC(tmp_str);
				tmp_i += 1;
			}
			else if (Termination == Termination.CR)
			{
				tmp_str += (char)13;
				tmp_i += 1;
			}
			else if (Termination == Termination.CR_E)
			{
				tmp_str += (char)13;
				tmp_i += 1;
			}
			else if (Termination == Termination.LFCR)
			{
				tmp_str += (char)10;
				tmp_str += (char)13;
				tmp_i += 2;
			}
		}

		//  Waits for tmp_time_limit milliseconds for CommObject.Available count to become stable
		//  then flushes buffers in the port.
		//  Used to make sure any response received after serial port errors has been read before
		//  sending next command.
		protected void WaitToCommObject(int tmp_time_limit_i)
		{
			int tmp_end_time_i = 0;
			int available_i = 0;

			// The loop stops once the available count stays the same across one 50 ms sleep, or
			// when the time limit runs out. The buffers are flushed either way, so any reply still
			// pending is discarded before the next command.
			tmp_end_time_i = Environment.TickCount + tmp_time_limit_i;
            do
            {
                available_i = CommObject.Available;
                System.Threading.Thread.Sleep(50);
            }
            while (available_i != CommObject.Available && tmp_end_time_i > Environment.TickCount);
			CommObject.FlushBuffers();
		}
		
		// Reads the Device Family with \x16
		// This function will clear all buffers.
		protected bool GetDeviceFamily()
		{
            TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "GetDeviceFamily", "");
		        //16 Hex corresponds to 22 Bytes in Easyloop and 21 Bytes in BIS007
		        uint tmp_expected_num_bytes_im = 0;
				int tmp_bytes_in_out_buffer_im;
		        int tmp_bytes_in_receive_buffer_im;
		        RXStatus tmp_status_im = RXStatus.RX_Empty;
		        int tmp_end_time_im = 0;
		        Error tmp_error_str;

		        string tmp_answer_str;  
   
		        // Port must be opened.
                lock (lock_Command)
                {
                    string tmp_send_to_reader_str = "";
                    // The family query is the single character 0x16. The reader answers with one
                    // identifying character, plus the terminator under Elnovex_007.
                    tmp_send_to_reader_str += "\x16";
                    #region Assign expect number of bytes
                    // The expected reply length depends on the termination: 2 for BCC and CR, 3
                    // for CR_E, 4 for LFCR. Any other termination leaves it at 0.
                    if (Protocol == ElnovexProtocol.Elnovex_007)
                    {
                        if (Termination == Termination.BCC)
                        {
                            // 16BCC
                            tmp_expected_num_bytes_im = 2;
                        }
                        else if (Termination == Termination.CR)
                        {
                            // CCCR
                            tmp_expected_num_bytes_im = 2;
                        }
                        else if (Termination == Termination.CR_E)
                        {
                            // CCCRE
                            tmp_expected_num_bytes_im = 3;
                        }
                        else if (Termination == Termination.LFCR)
                        {
                            // LFCRLFCR
                            tmp_expected_num_bytes_im = 4;
                        }
                    }
                    else if (Protocol == ElnovexProtocol.EasyLoop)
                    {
                        // EasyLoop replies with the single identifying character and no
                        // terminator.
                        tmp_expected_num_bytes_im = 1;
                    }
                    #endregion
                    if ((tmp_error_str = CommObject.TransmitData(tmp_send_to_reader_str,
                        (uint)tmp_send_to_reader_str.Length, out tmp_bytes_in_out_buffer_im)).ErrorNumber == 0)
                    {
                        tmp_end_time_im = Environment.TickCount + 500;
                        // This loop polls without sleeping until RX_Ready or 500 ticks have
                        // passed. The result of CheckRXStatus is not checked here.
                        do
                        {
                            // Run this loop until response is complete or timout occurs.
                            CheckRXStatus(tmp_expected_num_bytes_im,
                                out tmp_bytes_in_receive_buffer_im,
                                out tmp_status_im);
                        }
                        while (tmp_status_im != RXStatus.RX_Ready && tmp_end_time_im > Environment.TickCount);

                        // The read asks for the expected count even if the wait above timed out.
                        if ((tmp_error_str = CommObject.ReceiveData(tmp_expected_num_bytes_im,
                            out tmp_bytes_in_receive_buffer_im, out tmp_answer_str)).ErrorNumber == 0)
                        {
                            // Process the header + data properly for different protocols.
                            if ((tmp_bytes_in_out_buffer_im == 1) && (tmp_bytes_in_receive_buffer_im == (int)tmp_expected_num_bytes_im) &&
                                (tmp_answer_str[0] == 21) && (Protocol == ElnovexProtocol.Elnovex_007))
                            {
                                _LastError.Clear();
                                _LastError.Add(new Error(0, ElnovexProtocol.Elnovex_007, ""));
                                return true;
                            }
                            else if ((tmp_bytes_in_out_buffer_im == 1) && (tmp_bytes_in_receive_buffer_im == (int)tmp_expected_num_bytes_im) &&
                                (tmp_answer_str[0] == 22) && (Protocol == ElnovexProtocol.EasyLoop))
                            {
                                _LastError.Clear();
                                _LastError.Add(new Error(0, ElnovexProtocol.Elnovex_007, ""));
                                return true;
                            }
                            else
                            {
                                _LastError.Clear();
                                if (Protocol == ElnovexProtocol.Elnovex_007)
                                {
                                    _LastError.Add(new Error(79, ElnovexProtocol.Elnovex_007, ""));
                                }
                                else if (Protocol == ElnovexProtocol.EasyLoop)
                                {
                                    _LastError.Add(new Error(80, ElnovexProtocol.Elnovex_007, ""));
                                }
                                return false;
                            }
                        }
                        else
                        {
                            // A failed receive is recorded as error 77 (READ_FROM_PORT). A failed
                            // transmit is recorded as 78 (WRITE_TO_PORT).
                            _LastError.Clear();
                            _LastError.Add(new Error(77, ElnovexProtocol.Elnovex_007, ""));
                            return false;
                        }
                    }
                    else
                    {
                        _LastError.Clear();
                        _LastError.Add(new Error(78, ElnovexProtocol.Elnovex_007, ""));
                        return false;
                    }
                }
		}

		
		/// <summary>
		/// This function will calculate new timeout for a specified length
        /// IMPORTANT: the "length" parameter is equal to the product of size of blocks and
        /// the number of blocks used for performing read or write on CodeTag
		/// </summary>

		private int GetAdaptiveTimeout(uint length, Heads Head)
		{
			int adaptive_timeout = 0;

            // For a head outside Head1 to Head4, head_index stays -1. The BIS_V branches below
            // then add only MIN_TIMEOUT_MS.
            int head_index = -1; // Only valid for BIS_V
            if (_BISSystem == BISSystem.BIS_V)
            {
                switch (Head)
                {
                    case Heads.Head1:
                        head_index = 0; break;
                    case Heads.Head2:
                        head_index = 1; break;
                    case Heads.Head3:
                        head_index = 2; break;
                    case Heads.Head4:
                        head_index = 3; break;
                }
            }
			// bytes to be transmitted and received, depend on command (ex: read or write)
			double tmp_length;
			// delay needed to transmit or read 1024 bytes in function (GetAdaptiveTimeout)
			double delay_1024;

			// The time scales linearly at 50000 per 1024 bytes before the system factor. For
			// example, length 2048 on BIS_C gives 2.0 × 50000 × 4 = 400000, plus 8000, so 408000.
			// Length 512 on BIS_L gives 0.5 × 50000 × 15 = 375000, plus 30000, so 405000.
			tmp_length = length / 1024.000;
			delay_1024 = tmp_length * 50000;

            if (_BISSystem == BISSystem.BIS_C)
            {
                delay_1024 = delay_1024 * 4;
            }
            else if (_BISSystem == BISSystem.BIS_L)
            {
                delay_1024 = delay_1024 * 15;
            }
			// multiply by appropriate factor for BIS_Vs
            else if (head_index > -1 && _BISSystem == BISSystem.BIS_V)
            {
                if (BIS_V_HeadTypesArray[head_index] == BISSystem.BIS_C)
                    delay_1024 = delay_1024 * 4;
                else if (BIS_V_HeadTypesArray[head_index] == BISSystem.BIS_L)
                    delay_1024 = delay_1024 * 15;
                else if (BIS_V_HeadTypesArray[head_index] == BISSystem.BIS_M)
                    delay_1024 = delay_1024 * 15;
                else if (BIS_V_HeadTypesArray[head_index] == BISSystem.BIS_U)
                    delay_1024 = delay_1024 * 15;
            }

			// With length 0 the delay is 0, so only the fixed base below is returned.
			if (delay_1024 > 0)
				adaptive_timeout = (int)delay_1024;

			// initially give some extra time for doing some initialization
            if (_BISSystem == BISSystem.BIS_C)
            {
                adaptive_timeout += 8000;
            }
            else if (_BISSystem == BISSystem.BIS_L)
            {
                adaptive_timeout += 30000;
            }
            else if (head_index > -1 && _BISSystem == BISSystem.BIS_V)
            {
                if (BIS_V_HeadTypesArray[head_index] == BISSystem.BIS_C)
                    adaptive_timeout += 8000;
                else if (BIS_V_HeadTypesArray[head_index] == BISSystem.BIS_L)
                    adaptive_timeout += 30000;
                else if (BIS_V_HeadTypesArray[head_index] == BISSystem.BIS_M)
                    adaptive_timeout += 30000;
                else if (BIS_V_HeadTypesArray[head_index] == BISSystem.BIS_U)
                    adaptive_timeout += 30000;
                else
                    adaptive_timeout += MIN_TIMEOUT_MS;
            }
            else
                adaptive_timeout += MIN_TIMEOUT_MS;


			TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Information,
                "Elnovex.BIS.ElnovexBIS", "GetAdaptiveTimeout", "",
				"adaptive_timeout: " + adaptive_timeout.ToString());
			return adaptive_timeout; 
		}

		// Converts Head enumerated type to respective int
		private int HeadToInt(Heads Head)
		{
			// A Heads value outside Head1 to Head4 maps to 0, so HeadToString returns "0" for it.
			int tmp_int = 0;

			switch (Head)
			{
				case Heads.Head1 :
					tmp_int = 1;
					break;
				case Heads.Head2 :
					tmp_int = 2;
					break;
				case Heads.Head3 :
					tmp_int = 3;
					break;
				case Heads.Head4 :
					tmp_int = 4;
					break;
			}

			return tmp_int;
		}

		private string HeadToString(Heads Head)
		{
			int tmp_i = HeadToInt(Head);
			return string.Format("{0}", tmp_i);
		}

		/// <summary>
		/// Converts Hex Array as String then convert each Hex as ASCII then convert value 
        /// of reference Array to the ASCII
		/// Depend on the function local call, return value can be used
		/// </summary>
		private string HexToASCII(string HexInput)
		{
			// Hex digits are read in pairs. An odd trailing digit is ignored. Any pair that does
			// not parse makes the whole result an empty string, not a partial one.
			string HexOutput = "";
			try
			{
				for (int i = 0; i < HexInput.Length / 2; i++)
				{
					HexOutput = HexOutput + ((char)Convert.ToUInt32(HexInput.Substring(i * 2, 2), 16));
				}
			}
			catch
			{
				return ""; // 返回空值
			}
			return HexOutput;
		}

		private byte[] HexToByte(string HexInput)
		{
			// The array starts zeroed, so += stores the parsed byte. A bad pair returns an empty
			// array. An odd trailing digit is ignored.
			byte[] HexOutput = new byte[HexInput.Length / 2];
			try
			{
				for (int i = 0; i < HexInput.Length / 2; i++)
				{
					// By this line, we just convert hex to byte
					HexOutput[i] += (Convert.ToByte(HexInput.Substring(i * 2, 2), 16));
				}
			}
			catch
			{
				return new byte[0];
			}
			return HexOutput;
		}
	}
}
