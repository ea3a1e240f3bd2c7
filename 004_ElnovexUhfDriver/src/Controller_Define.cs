/*
 * Sends commands to the UHF reader and reads or writes its settings, picking the wire format from
 * the active protocol. Tag and user-data commands go through SendAndUnwrapResponse, and each is
 * checked before it is sent. Settings methods branch on Curr_ProtocolType: the two 007 protocols
 * use ReadParameter/WriteParameter with a numeric parameter id, and UHF_IOL uses
 * ReadParameter_IOL/WriteParameter_IOL with an index and subindex. Some state is shared between
 * calls. WriteTagUserData raises CommandTimeout and then restores it. Read_Current_TXPower sets
 * IsInt16_TXPower_IOL_Mode, which the IOL TX-power writes use to choose a 1- or 2-byte value, so
 * on IOL that read should come before those writes.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Globalization;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.Driver.Parameters;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using System.Text.RegularExpressions;
using Elnovex.IOL_Driver;

namespace Elnovex.Uhf.Driver
{ 
    public partial class Controller: IAdvancedParameters, INormalParameters, IDisposable, ISystemSetupParameters
    {
        #region Commands

        #region New API
        #region Start Group

        /// <summary>
        /// Sets the controller to scan the specified Gen2 tag in the field of view using the specified memory bank for data, and at the same time writes the specified user data to that tag.
        /// </summary>
        /// <param name="tagId">The ID of the tag to write to.</param>
        /// <param name="startAddress">The start address of the user data in the tag memory.</param>
        /// <param name="length">Length of user data to write.</param>
        /// <param name="userData">The user data to be written to the tag.</param>
        /// <exception cref="NotConnectedException"/>
        /// <exception cref="Elnovex.Uhf.Driver.NoTagFoundException"/>
        /// <exception cref="TimeoutException"/>
        /// <exception cref="TagErrorException"/>
        /// <exception cref="InvalidDataException"/>
        /// <exception cref="Elnovex.Uhf.Driver.Internal.AlienhighLevelErrorException"/>
        /// <exception cref="ArgumentNullException">tagId or userData is a null reference</exception>
        /// <exception cref="ArgumentException">tag Type is not Gen2 user OR startAddress is out of valid range (0-999998) OR length is out of valid range: 1-999999</exception>
        public void WriteTagUserData(TagId tagId, int startAddress, int length, Byte[] userData)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "WriteTagUserData");

            // All argument checks run before any tracing of data or timeout change, so a bad
            // argument throws with nothing sent and CommandTimeout untouched.
            ValidateTagId(tagId);
            Guard.ArgumentNotNull(userData, "userData");
            // The two ranges are checked separately, so startAddress 999998 with length 999999
            // passes even though the end lies far past either bound.
            Guard.ArgumentIsInRange(startAddress, 0, 999998, "startAddress");
            Guard.ArgumentIsInRange(length, 1, 999999, "length");

            // The EPC type is read once and placed in the command, so the command carries the
            // value in force at this point.
            EpcTypeEnum current_epctype = Current_EPC_type;
            // Builds a verbose trace of every data byte as two-digit hex; for bytes 0x0A and 0xFF,
            // ToString("X") gives "A" and "FF", PadLeft makes "0A", and the text is "userData:
            // |0x0A, 0xFF, ".
            String s1 = "userData: |";
            foreach (Byte b in userData)
            {
                s1 += "0x";
                s1 += b.ToString("X", CultureInfo.InvariantCulture).PadLeft(2, '0');
                s1 += ", ";
            }
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "WriteTagUserData", s1);


            // CommandTimeout is shared by every command on this controller, so its current value
            // is kept for the finally block to restore.
            int tempCommandTimeout = CommandTimeout;
            // Extra timeout added per full 500 bytes of length, in the same units as
            // CommandTimeout: 1000 on legacy, 30000 on the 007 protocol.
            int exttimeout = 1000;

            if (Is007_Protocol)
            { exttimeout = 30000; }


            // The base timeout is replaced with a protocol-specific constant before the
            // length-based extra is added on top.
            if (Is007_Protocol)
            {
                CommandTimeout = Constants.Command_Timeout_Proto_007;
            }
            else
            {
                CommandTimeout = Constants.Command_Timeout_Proto_Legacy_UHF;
            }


            // The head index is set from Current_UHF_Head, and IsBIS_V comes from the static
            // Controller.Is007_Protocol, so the same WriteTag type serves both protocols.
            var cmd = new WriteTag
            {
                IsBIS_V = Controller.Is007_Protocol,
                BIS_V_HeadIndex = Current_UHF_Head,
                Id = tagId,
                EpcType = current_epctype,
                TagData = userData,
                TagDataType = TagDataTypeEnum.User,
                UserDataLength = length,
                UserDataStartAddress = startAddress,
            };
            try
            {
                // Integer division drops partial blocks: length 1200 gives 1200/500 = 2, so 2 *
                // 30000 = 60000 is added under 007 and 2000 on legacy; any length below 500 adds
                // nothing.
                int i = (length / 500) * exttimeout;
                CommandTimeout += i;
                SendAndUnwrapResponse(cmd);
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged; the block exists so that the finally below
                // runs on failure as well.
                throw;
            }
            finally
            {
                // Restoring here keeps later commands from running with the extended timeout,
                // whether the send succeeded or threw.
                CommandTimeout = tempCommandTimeout;
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "WriteTagUserData");
        }

        /// <summary>
        /// Throws on a null tag or null IdData, then checks the byte length of IdData against the
        /// tag type. EPC types are checked by Current_EPC_type: exactly 12 bytes for Epc96, 1 to 62
        /// bytes for Epc496, and InvalidOperationException for any other EPC type. Tid must match
        /// Current_TID_Length exactly, and User must match Configuration.Instance.UserDataLength
        /// exactly. A TagIdType outside these four cases passes with no length check.
        /// </summary>
        private void ValidateTagId(TagId tagId)
        {
            Guard.ArgumentNotNull(tagId, "tagId");
            Guard.ArgumentNotNull(tagId.IdData, "tagId.IdData");
            switch (tagId.TagIdType)
            {
                case TagDataTypeEnum.ConformantEpc:
                case TagDataTypeEnum.NonConformantEpc: //Allow the same ARG1 length for all the Gen2 Commands
                    {
                        switch (Current_EPC_type)
                        {
                            // 12 bytes is the full 96-bit EPC, so shorter IDs are rejected for
                            // this EPC type.
                            case EpcTypeEnum.Epc96: { Guard.ArrayArgumentLengthIsInRange(tagId.IdData, 12, 12, "tagId.IdData"); } break; //  Upto 12 bytes (96bits)
                            // 62 bytes is 496 bits, the upper limit for this EPC type; any length
                            // from 1 up to that is accepted.
                            case EpcTypeEnum.Epc496: { Guard.ArrayArgumentLengthIsInRange(tagId.IdData, 1, 62, "tagId.IdData"); } break;

                            default:
                                {
                                    // The warning logs the tag's TagIdType as its numeric value
                                    // ("D" format), not the EPC type that caused the throw.
                                    String msg = "throw InvalidOperationException() - tagId.TagIdType:";
                                    msg += tagId.TagIdType.ToString("D", CultureInfo.InvariantCulture);
                                    Tracer.TraceMessDateTime(TraceEventType.Warning, "Controller", "ValidateTagId", msg);
                                    throw new InvalidOperationException();
                                }
                        }
                    }break;

                case TagDataTypeEnum.Tid:
                    {
                        var requiredLength =  Current_TID_Length;
                        Guard.ArrayArgumentLengthIsInRange(tagId.IdData, requiredLength, requiredLength, "tagId.IdData"); 
                    }
                    break;

                case TagDataTypeEnum.User:
                    {
                        var requiredLength = Configuration.Instance.UserDataLength;
                        Guard.ArrayArgumentLengthIsInRange(tagId.IdData, requiredLength, requiredLength, "tagId.IdData");
                    }
                    break;
            }
        }
        #endregion

        #region ReadInputStates

        /// <summary>
        /// Sends a command to the controller to read the input pin states. 
        /// </summary>
        /// <returns>InputStates which contains the state of the pins.</returns>
        /// <exception cref="NotConnectedException"/>
        /// <exception cref="TimeoutException"/>
        /// <exception cref="InvalidDataException"/>
        public InputStates ReadInputStates()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadInputStates");
            InputStates ret = null;
            ReadInputsResponse response = null;
            
            // The reply is cast to ReadInputsResponse; a null reply leaves ret null, so callers
            // must handle a null result.
            response = (ReadInputsResponse) SendAndUnwrapResponse(new ReadInputs());
                        
            if (response != null)
            {
                // Only the two input states carried by the reply are copied into the returned
                // object.
                ret = new InputStates
                {
                    Input1State = response.Input1State,
                    Input2State = response.Input2State,
                };
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadInputStates");
            return ret;
        }

        #endregion ReadInputstates

        #region SetOutputStates
        /// <summary>
        /// Sends a command to the controller to set the output pin states.
        /// </summary>
        /// <returns>OutputStates which contains the state of the pin.</returns>
        /// <exception cref="NotConnectedException"/>
        /// <exception cref="TimeoutException"/>
        /// <exception cref="InvalidDataException"/>
        public OutputStates SetOutputStates(IOStateChangeEnum output1State, IOStateChangeEnum output2State, IOStateChangeEnum output3State, IOStateChangeEnum output4State)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetOutputStates");
            OutputStates ret = null;

            SetOutputsResponse response = null;

            // All four requested states go out in one command, and the returned object holds the
            // states the reply reports, not the values passed in.
            response = (SetOutputsResponse)SendAndUnwrapResponse(new SetOutputs(output1State, output2State, output3State, output4State));

            if (response != null)
            {
                ret = new OutputStates
                {
                    Output1State = response.Output1State,
                    Output2State = response.Output2State,
                    Output3State = response.Output3State,
                    Output4State = response.Output4State,
                };
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetOutputStates");
            return ret;
        }
        #endregion SetOutputstates

        #region Standby
        /// <summary>
        /// Sets the standby mode of the controller.
        /// </summary>
        /// <param name="mode">StandByMode</param>
        /// <returns>The standby mode reported by the controller.</returns>
        /// <exception cref="NotConnectedException"/>
        /// <exception cref="TimeoutException"/>
        /// <exception cref="InvalidDataException"/>
        public StandByModeEnum StandBy(StandByModeEnum mode)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "StandBy");
            StandByResponse response = null;
            // Off is returned whenever no reply was received, which includes every protocol other
            // than UHF_Legacy.
            StandByModeEnum retval = StandByModeEnum.Off;

            // The command is sent only on the UHF_Legacy protocol; on any other protocol nothing
            // is sent and standby_mode is left as it was.
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                response = (StandByResponse)SendAndUnwrapResponse(new StandBy(mode));
            }

            if (response != null)
            {
                retval = response.Mode;
                // The requested mode is stored in standby_mode, while the caller receives the mode
                // the reply reports; the two can differ.
                standby_mode = mode;
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "StandBy");
            return retval;            
        }
        #endregion



        #region Other Functions
        #region ReadAutoScanTime
        /// <summary>
        /// Command to Read Autoscan Time(Autoscan Stand By Time). 
        /// </summary>
        /// <returns>Byte.</returns>
        public int ReadAutoScanTime()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadAutoScanTime");
            // Stays 0 when the protocol is none of the three handled below, so no parameter is
            // read in that case.
            int retval = 0;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // Both 007 protocols use parameter id 15 and take only the first byte of the
                // reply.
                retval = ReadParameter(15)[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                retval = ReadParameter(15)[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL) //IOL
            {
                // On IOL the same setting sits at index 132, subindex 15.
                retval = ReadParameter_IOL(132, 15)[0];
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadAutoScanTime");
            return retval;
        }
        #endregion

        #region WriteAutoScanTime
        /// <summary>
        /// Command to Write Autoscan Time (Autoscan Stand By Time).
        /// </summary>
        public void WriteAutoScanTime(int autoscantime)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "WriteAutoScanTime");
            byte[] autotime = new byte[1];
            // The cast keeps only the low 8 bits, so 300 is sent as 44; no range check is made
            // first.
            autotime[0] = (byte)autoscantime;

            // On a protocol outside these three branches, nothing is written and no error is
            // raised.
            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)            
            {
                WriteParameter(15, autotime);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                WriteParameter(15, autotime);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL) //IOL
            {
                WriteParameter_IOL(132, 15, autotime);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "WriteAutoScanTime");
        }
        #endregion

        #region ReadIsAutoSetupActive
        /// <summary>
        /// Command to Read Is AutoSetup Active. 
        /// </summary>
        /// <returns>Boolean.</returns>
        public Boolean ReadIsAutoSetupActive()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadIsAutoSetupActive");
            Boolean retval = false;
            byte[] isactive = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                // Only BIS_V_007 reads parameter 16; isactive is null on every other protocol.
                isactive = ReadParameter(16);
            }
            
            // Any nonzero first byte counts as active.
            if (isactive[0] == 0)
            {
                retval = false;
            }
            else
            {
                retval = true;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadIsAutoSetupActive");
            return retval;
        }
        #endregion

        #region WriteIsAutoSetupActive
        /// <summary>
        /// Command to Write Is Autosetup Active. 
        /// </summary>
        public void WriteIsAutoSetupActive(Boolean isactive)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "WriteIsAutoSetupActive");
            byte[] autosetup = new byte[1];
            
            // Encodes the flag as one byte, 1 for active and 0 for inactive, the form read back by
            // ReadIsAutoSetupActive.
            if (isactive == true)
            {
                autosetup[0] = 1;
            }
            else
            {
                autosetup[0] = 0;
            }
            

            // Only BIS_V_007 writes parameter 16; on other protocols the call does nothing.
            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                WriteParameter(16, autosetup);
            }         

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "WriteIsAutoSetupActive");
        }
        #endregion

        #region Read_Default_TXPower
        /// <summary>
        /// Command to Read Default TX Power. 
        /// </summary>
        /// <returns>Byte.</returns>
        public int Read_Default_TXPower()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Read_Default_TXPower");
            int retval_u = 0;
            byte[] retval_b =null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // The 007 protocols return the default TX power as a single unsigned byte, so
                // values run from 0 to 255.
                retval_b = ReadParameter(8);
                retval_u = retval_b[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                retval_b = ReadParameter(8);
                retval_u = retval_b[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL) //IOL
            {
                // On IOL the reply may be one or two bytes long, and the length decides how it is
                // decoded; any other length leaves the result at 0.
                retval_b = ReadParameter_IOL(132, 8);
                if (retval_b.Length == 1)
                {
                    retval_u = retval_b[0];
                }
                else if (retval_b.Length == 2)
                {
                    // Two bytes arrive most significant first and are reversed for BitConverter on
                    // a little-endian host: {0x01, 0x2C} becomes {0x2C, 0x01} and decodes to 300.
                    // The value is signed, so {0xFF, 0xFF} gives -1.
                    Array.Reverse(retval_b, 0, retval_b.Length);
                    retval_u = System.BitConverter.ToInt16(retval_b, 0);                   
                }
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Read_Default_TXPower");
            return retval_u;
        }
        #endregion

        #region Write_Default_TXPower
        /// <summary>
        /// Command to Write Default TX Power. 
        /// </summary>
        public void Write_Default_TXPower(int param_Default_TXPower) 
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Write_Default_TXPower");

            byte[] deftxpow = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // The value is truncated to one byte, so 256 would be sent as 0.
                deftxpow = new byte[1];
                deftxpow[0] = (byte)param_Default_TXPower;
                WriteParameter(8, deftxpow);
                // On 007 the default (parameter 8) and the current power (parameter 4097) receive
                // the same byte, so the change takes effect now as well as being stored as the
                // default.
                WriteParameter(4097, deftxpow); //Write Same for Current
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                deftxpow = new byte[1];
                deftxpow[0] = (byte)param_Default_TXPower;
                WriteParameter(8, deftxpow);
                WriteParameter(4097, deftxpow); //Write Same for Current
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL) //IOL
            {
                // The width comes from the flag last set by Read_Current_TXPower; before that read
                // has run, the flag's default value decides the width.
                if (IsInt16_TXPower_IOL_Mode)
                {
                    deftxpow = new byte[2];
                    // GetBytes gives host order and Reverse makes it most significant first on a
                    // little-endian host: 300 gives {0x2C, 0x01} and then {0x01, 0x2C}, matching
                    // the decode in Read_Default_TXPower.
                    deftxpow = BitConverter.GetBytes((Int16)param_Default_TXPower);
                    Array.Reverse(deftxpow);
                }
                else
                {
                    deftxpow = new byte[1];
                    deftxpow[0] = (byte)param_Default_TXPower;
                }
                // On IOL only the default is written; unlike the 007 branch, the current power is
                // not set here.
                WriteParameter_IOL(132, 8, deftxpow);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Write_Default_TXPower");
        }
        #endregion

        #region Read_Increase_TXPower
        /// <summary>
        /// Command to Read Increase TX Power. 
        /// </summary>
        /// <returns>Byte.</returns>
        public int Read_Increase_TXPower()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Read_Increase_TXPower");
            int retval_u = 0;
            byte[] retval_b = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // Both 007 protocols use parameter id 9.
                retval_b = ReadParameter(9);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                retval_b = ReadParameter(9);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL) //IOL
            {
                retval_b = ReadParameter_IOL(132, 9);
            }
            // Only the first byte is used on every protocol; unlike the other TX-power reads, a
            // two-byte IOL reply is not decoded as 16 bits.
            retval_u = retval_b[0];
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Read_Increase_TXPower");
            return retval_u;
        }
        #endregion

        #region Write_Increase_TXPower
        /// <summary>
        /// Command to Write Increase TX Power. 
        /// </summary>
        public void Write_Increase_TXPower(int param_Increase_TXPower) 
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Write_Increase_TXPower");
            // The 0 to 40 range is checked before any protocol branch, so the byte cast below
            // never truncates.
            Guard.ArgumentIsInRange(param_Increase_TXPower, 0, 40, "param_Increase_TXPower");
            byte[] increasetxpow = new byte[1];
            increasetxpow[0] = (byte)param_Increase_TXPower;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                WriteParameter(9, increasetxpow);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                WriteParameter(9, increasetxpow);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL) //IOL
            {
                WriteParameter_IOL(132, 9, increasetxpow);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Write_Increase_TXPower");
        }
        #endregion

        #region Read_Current_TXPower
        /// <summary>
        /// Command to Read Current TX Power. 
        /// </summary>
        /// <returns>Byte.</returns>
        public int Read_Current_TXPower()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Read_Current_TXPower");
            int retval_u = 0;
            byte[] retval_b = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // Parameter 4097 is the same id that the default-power writes also update.
                retval_b = ReadParameter(4097); 
                retval_u = retval_b[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                retval_b = ReadParameter(4097);
                retval_u = retval_b[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL) //IOL
            {
                // Current power on IOL is at index 133, subindex 1. The reply length here is what
                // sets IsInt16_TXPower_IOL_Mode for the later IOL TX-power writes.
                retval_b = ReadParameter_IOL(133, 1);
                if (retval_b.Length == 1)
                {
                    // A 1-byte reply switches later writes to single-byte values.
                    IsInt16_TXPower_IOL_Mode = false;
                    retval_u = retval_b[0];
                }
                else if (retval_b.Length == 2)
                {
                    // A 2-byte reply switches later writes to 16-bit big-endian values; {0x00,
                    // 0x1E} decodes to 30.
                    IsInt16_TXPower_IOL_Mode = true;
                    Array.Reverse(retval_b, 0, retval_b.Length);
                    retval_u = System.BitConverter.ToInt16(retval_b, 0);
                }
                
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Read_Current_TXPower");
            return retval_u;
        }
        #endregion 

        #region Write_Current_TXPower
        /// <summary>
        /// Command to Write Current TX Power. 
        /// </summary>
        public void Write_Current_TXPower(int param_Current_TXPower)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Write_Current_TXPower");
            byte[] curtxpow = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                curtxpow = new byte[1];
                curtxpow[0] = (byte)param_Current_TXPower;
                WriteParameter(4097, curtxpow);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                curtxpow = new byte[1];
                curtxpow[0] = (byte)param_Current_TXPower;
                WriteParameter(4097, curtxpow);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL) //IOL
            {
                // The same width rule as Write_Default_TXPower applies here, driven by the flag
                // set on the last Read_Current_TXPower.
                if (IsInt16_TXPower_IOL_Mode)
                {
                    curtxpow = new byte[2];
                    curtxpow = BitConverter.GetBytes((Int16)param_Current_TXPower);
                    Array.Reverse(curtxpow);
                }
                else
                {
                    curtxpow = new byte[1];
                    curtxpow[0] = (byte)param_Current_TXPower;
                }
                // Written to index 133, subindex 1, the location that Read_Current_TXPower reads.
                WriteParameter_IOL(133, 1, curtxpow);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Write_Current_TXPower");
        }
        #endregion
       
        #region Write_AccessPassword
        /// <summary>
        /// Write Access Password Set for Tag Reader
        /// </summary>
        public void Write_AccessPassword(uint pw_ui)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Write_AccessPassword");

            // GetBytes returns host byte order, and the reversal on big-endian hosts makes the
            // four bytes least significant first on any host: 0x12345678 becomes {0x78, 0x56,
            // 0x34, 0x12}.
            byte[] pw_b = BitConverter.GetBytes(pw_ui);

            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(pw_b);
            }
            // The trace holds a fixed mask and never the password bytes.
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "Write_AccessPassword", "AccessPassword: ****");

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                WriteParameter(4098, pw_b);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                WriteParameter(4098, pw_b);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL) //IOL
            {
                // The IOL branch sends the same 4-byte, least-significant-first array to index
                // 133, subindex 2.
                WriteParameter_IOL(133, 2, pw_b);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Write_AccessPassword");
        }
        #endregion

        #region Write_Membank
        /// <summary>
        /// Write Membank 
        /// </summary>
        public void Write_Membank(MemBankTypeEnum bankParam = MemBankTypeEnum.USER)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Write_Membank");

            byte[] Membank_b = new byte[1];
            // The 007 protocols receive the enum's own numeric value cast to a byte; the IOL
            // branch below overwrites it.
            Membank_b[0] = (byte)bankParam;

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "Write_Membank", "Membank: " + bankParam.ToString());

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                WriteParameter(4100, Membank_b);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                WriteParameter(4100, Membank_b);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL) //IOL
            {
                // On IOL the four banks are remapped to codes 0 to 3 (RES, EPC, TID, USER); any
                // other enum value keeps the cast value from above.
                switch (bankParam)
                {
                    case MemBankTypeEnum.RES: Membank_b[0] = 0; break;
                    
                    case MemBankTypeEnum.EPC: Membank_b[0] = 1; break;

                    case MemBankTypeEnum.TID: Membank_b[0] = 2; break;

                    case MemBankTypeEnum.USER: Membank_b[0] = 3; break;
                }
                // Written to index 133, subindex 4.
                WriteParameter_IOL(133, 4, Membank_b);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Write_Membank");
        }
        #endregion

        #region Write_AutoSetup
        /// <summary>
        /// Write AutoSetup 
        /// </summary>
        public void Write_AutoSetup(Boolean onoff)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Write_AutoSetup");
            byte[] autosetup = new byte[1];

            // Encoded as one byte, 1 for on and 0 for off.
            if (onoff == true)
            {
                autosetup[0] = 1;
            }
            else
            {
                autosetup[0] = 0;
            }

            // Parameter 4099 is written only on the two 007 protocols; on IOL the call does
            // nothing.
            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                WriteParameter(4099, autosetup);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                WriteParameter(4099, autosetup);
            }             

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Write_AutoSetup");
        }
        #endregion

        #region Read_AutoSetup
        /// <summary>
        /// Read AutoSetup. 
        /// </summary>
        public byte Read_AutoSetup()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Read_AutoSetup");
            byte retval = 0;

            byte[] RbuUpdateMode_b = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // Reads back parameter 4099, the one Write_AutoSetup sets.
                RbuUpdateMode_b = ReadParameter(4099);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                RbuUpdateMode_b = ReadParameter(4099);
            }
            
            // Returns the raw first byte instead of converting it to a bool, so values other than
            // 0 and 1 reach the caller unchanged.
            retval = RbuUpdateMode_b[0];

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Read_AutoSetup");
            return retval;
        }

        #endregion

        #region Read_Maximum_TXPower
        /// <summary>
        /// Command to Read Maximum TX Power. 
        /// </summary>
        /// <returns>Byte.</returns>
        public int Read_Maximum_TXPower()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Read_Maximum_TXPower");
            int retval = 0;
            
            byte[] maxtxpow = null;
             
            // Only BIS_V_007 reads parameter 32771; BIS_U_61xx_007 and any other protocol outside
            // these branches return 0 without a read.
            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                maxtxpow = ReadParameter(32771);
                retval = maxtxpow[0];
            }            
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL) //IOL
            {
                // IOL maximum power is at index 134, subindex 2, decoded by the same 1- or 2-byte
                // rule as the other TX-power reads; unlike Read_Current_TXPower, this read does
                // not change IsInt16_TXPower_IOL_Mode.
                maxtxpow = ReadParameter_IOL(134, 2);
                if (maxtxpow.Length == 1)
                {
                    retval = maxtxpow[0];
                }
                else if (maxtxpow.Length == 2)
                {
                    Array.Reverse(maxtxpow, 0, maxtxpow.Length);
                    retval = System.BitConverter.ToInt16(maxtxpow, 0);
                }
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Read_Maximum_TXPower");
            return retval;
        }       
        #endregion
                
        #region Read_ActiveAntenna
        /// <summary>
        /// Command to Read Active Antenna were bitmask returned is LSB.
        /// </summary>
        /// <returns>Byte.</returns>
        public byte Read_ActiveAntenna()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Read_ActiveAntenna");
            byte retval = 0;

            // With no live connection, the method returns 0 at once, with no parameter read and no
            // Stop trace entry.
            if (!this.IsConnectionAlive)
            {
                return 0;
            }

            // Parameter 18 is read the same way on every protocol, with no protocol branch; bit 0
            // of the returned mask is the first bit of the bitmask.
            retval = ReadParameter(18)[0];
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Read_ActiveAntenna");
            return retval;                     
        }
        #endregion

        #region Write_ActiveAntenna
        /// <summary>
        /// Write Active Antenna were bitmask given is LSB.
        /// </summary>
        public void Write_ActiveAntenna(byte bitmask_b)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Write_ActiveAntenna");
          
            byte[] activeantennabuff = new byte[1];
            activeantennabuff[0] = bitmask_b;
            // Parameter 18 is written whatever the current protocol is, and with no connection
            // check, unlike the read.
            WriteParameter(18, activeantennabuff);

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Write_ActiveAntenna");
        }
        #endregion
               
        #region ReadUserData_007
        /// <summary>
        /// Read Userdata for UHF Legacy with ProtocolBIS007.
        /// </summary>
        public byte[] ReadUserData_007(int headnum, UInt32 startaddress_ui, UInt32 length_ui, String bankParam = "U")
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadUserData_007");
            byte[] retval = null;
            
            // A negative head number returns null without sending; so does any protocol other than
            // the two 007 ones.
            if (headnum < 0)
            {
                return retval;
            }

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007 || Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                T_REQ_ReadUserData cmd_req = new T_REQ_ReadUserData(headnum)
                    {
                        UserData_Address = startaddress_ui,
                        UserData_Length = length_ui,
                        Bank = bankParam,
                    };

                T_RESP_ReadUserDataResponse cmd_resp = null;

                // ProtocolDone is a static flag on the response type, checked after every reply,
                // and InitClass is called before the first send of this read.
                T_RESP_ReadUserDataResponse.InitClass();

                Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "ReadUserData_007", cmd_req.ToString());

                // The flag is cleared before the loop so a leftover value cannot stop the transfer
                // after a single send.
                this.DoSkipCommandCycles = false;
                // The same request is sent again until a reply is null, the static ProtocolDone is
                // set, or DoSkipCommandCycles is set. Only the last reply's Data is returned.
                do
                {                    
                    cmd_resp = (T_RESP_ReadUserDataResponse)SendAndUnwrapResponse(cmd_req);
                }
                while (cmd_resp != null && !T_RESP_ReadUserDataResponse.ProtocolDone && !this.DoSkipCommandCycles);
                
                // Cleared again so a skip request made during this transfer does not cut short the
                // next looped command.
                this.DoSkipCommandCycles = false;

                if (cmd_resp != null)
                {
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "ReadUserData_007", cmd_resp.ToString());
                    retval = cmd_resp.Data;
                    
                }
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadUserData_007");
            return retval;
        }
        #endregion

        #region ReadUserData_IOL
        /// <summary>
        /// Read Userdata for UHF Legacy with Protocol IOL.
        /// </summary>
        public byte[] ReadUserData_IOL(UInt32 startaddress_ui, UInt32 length_ui)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadUserData_IOL");
            byte[] retval = null;

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // Both values are cast to UInt16, which keeps the low 16 bits: an address of 70000
                // becomes 4464. On a non-IOL protocol the result is null.
                retval = CommController_IOL_obj.ReadUserData((UInt16)startaddress_ui, (UInt16)length_ui);
            }
             


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadUserData_IOL");
            return retval;
        }
        #endregion

        #region WriteUserData_007
        /// <summary>
        /// Write Userdata for UHF Legacy with ProtocolBIS007.
        /// </summary>
        public void WriteUserData_007(int headnum, UInt32 uaddress, UInt32 ulength, byte[] udata, String bankParam = "U")        
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "WriteUserData_007");

            // A negative head number returns without sending anything.
            if (headnum < 0)
            {
                return;
            }

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007 || Curr_ProtocolType == ENum_ProtocolType.BIS_V_007) 
            {
                T_REQ_WriteUserData cmd_req = new T_REQ_WriteUserData
                {
                    BIS_V_HeadIndex = headnum,
                    UserData_Address = uaddress,
                    UserData_Length = ulength,
                    UserData_Bytes = udata,
                    Bank = bankParam,
                };
                
                Ack cmd_resp = null;

                Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "WriteUserData_007", cmd_req.ToString());

                // Same repeat pattern as ReadUserData_007, except that ProtocolDone is read from
                // this request instance rather than a static flag. The loop ends on a null reply,
                // on completion, or on a skip request.
                this.DoSkipCommandCycles = false;
                do
                {                    
                    cmd_resp = (Ack)SendAndUnwrapResponse(cmd_req);
                }
                while (cmd_resp != null && (!cmd_req.ProtocolDone && !this.DoSkipCommandCycles));
                
                this.DoSkipCommandCycles = false;

                if (cmd_resp != null)
                {
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "WriteUserData_007", cmd_resp.ToString());                   
                }
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "WriteUserData_007");
        }
        #endregion

        #region WriteUserData_IOL
        /// <summary>
        /// Write Userdata for UHF Legacy with Protocol IOL.
        /// </summary>
        public void WriteUserData_IOL( UInt32 uaddress, byte[] udata)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "WriteUserData_IOL");

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // The address is truncated to UInt16, and the data length goes with the array
                // itself, since no separate length argument is passed.
                CommController_IOL_obj.WriteUserData((UInt16)uaddress, udata);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "WriteUserData_IOL");
        }

        #endregion

        #region Select_007
        /// <summary>
        /// Sends one selection request to the given head, carrying the tag ID and user-data fields,
        /// with no repeat loop. It does nothing for a negative head number or on protocols other
        /// than the 007 ones; the Ack reply is only traced.
        /// </summary>
        public void Select_007(int headnum, TagDataTypeEnum idtype, int idlength, byte[] id_bytes, UInt32 uaddress, UInt32 ulength, byte[] udata)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Select_007");
            if (headnum < 0)
            {
                return;
            }

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007 || Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                T_REQ_Select cmd_req = new T_REQ_Select(headnum)
                {
                    ID_Type = idtype,
                    ID_BytesLength = idlength,
                    ID_Bytes = id_bytes,
                    UserData_Address = uaddress,
                    UserData_Length = ulength,
                    UserData_Bytes = udata,
                };

                Ack cmd_resp = null;

                Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "Select_007", cmd_req.ToString());

                cmd_resp = (Ack)SendAndUnwrapResponse(cmd_req);


                if (cmd_resp != null)
                {
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "Select_007", cmd_resp.ToString());
                }
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Select_007");
        }

        #endregion

        #region Select_IOL
        /// <summary>
        /// On IOL, asks the IOL controller to select the tag by ID; isepch is passed through
        /// unchanged. A false result throws a plain Exception, and on other protocols the call does
        /// nothing.
        /// </summary>
        public void Select_IOL(bool isepch, byte[] id_bytes)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Select_IOL");

            
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                if (!CommController_IOL_obj.SelectTag(isepch, id_bytes))
                {
                    throw new Exception("Select has failed!");
                }
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Select_IOL");
        }
        #endregion
        #endregion
        #endregion  NEW API
        #endregion
    }
}
