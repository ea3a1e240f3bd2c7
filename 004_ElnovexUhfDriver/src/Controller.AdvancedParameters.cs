/*
 * Reads and writes a UHF head's advanced settings by branching each call on Curr_ProtocolType. The
 * settings are the air-interface profile, modulation, initial Q, preamble, block read and write
 * limits, and parameter sets. Legacy heads get a dedicated command object through
 * SendAndUnwrapResponse, and the typed response carries the value or a result flag that
 * ThrowExceptionIfNecessary checks. BIS 007 heads go through the numbered ReadParameter and
 * WriteParameter. IO-Link heads use ReadParameter_IOL and WriteParameter_IOL at index 0x0084, with
 * a subindex equal to the BIS parameter number. The shared DoSkipCommandCycles flag makes both
 * parameter readers return null without contacting the head.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Elnovex.Uhf.Driver.Parameters;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Classless.Hasher;
using Elnovex.IOL_Driver;

namespace Elnovex.Uhf.Driver
{
    /// <summary>
    /// This is the main controller. Clients can use this class to 
    /// send commands to the device.
    /// </summary>

    public partial class Controller : IAdvancedParameters, INormalParameters, IDisposable, ISystemSetupParameters
    {
        #region IAdvancedParameters Members
        /// <summary>
        /// Returns the profiles the head supports. Legacy heads report them in a response, BIS 007
        /// heads get a fresh collection holding the entries of BIS_V_Profiles, and IO-Link heads
        /// get a fixed list built here without any device traffic. Any other protocol value leaves
        /// the result null, as does a legacy exchange that returns no response.
        /// </summary>
        public Collection<ProfileData> GetProfileList()
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "GetProfileList" );

            Collection<ProfileData> profileList = null;
            GetProfileListResponse response = null;
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                response = (GetProfileListResponse)SendAndUnwrapResponse(new GetProfileList(), true);
                if (response != null)
                {
                    profileList = response.Profiles; 
                }
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007 || Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // The BIS entries are copied into a new collection, so adding or removing entries
                // in the returned list does not change BIS_V_Profiles itself.
                response = new GetProfileListResponse();
                if (response != null)
                {
                    response.Profiles = new Collection<ProfileData>();
                    foreach(ProfileData item in BIS_V_Profiles)
                    {
                        response.Profiles.Add(item);
                    }
                }
                if (response != null)
                {
                    profileList = response.Profiles;
                }
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // Twelve entries, each pairing a profile number with its description; the list is
                // rebuilt on every call and is never read from the head.
                profileList = new Collection<ProfileData>();
                profileList.Add(new ProfileData() { ProfileNumber = 0x0, Description = "040 kHz 040 kHz FM0" });
                profileList.Add(new ProfileData() { ProfileNumber = 0x0002, Description = "040 kHz 040 kHz M4" });
                profileList.Add(new ProfileData() { ProfileNumber = 0x0600, Description = "040 kHz 160 kHz FM0" });
                profileList.Add(new ProfileData() { ProfileNumber = 0x0602, Description = "040 kHz 160 kHz M4" });
                profileList.Add(new ProfileData() { ProfileNumber = 0x30600, Description = "080 kHz 160 kHz FM0" });
                profileList.Add(new ProfileData() { ProfileNumber = 0x30602, Description = "080 kHz 160 kHz M4" });
                profileList.Add(new ProfileData() { ProfileNumber = 0x00902, Description = "040 kHz 250 kHz M4" });
                profileList.Add(new ProfileData() { ProfileNumber = 0x30902, Description = "080 kHz 250 kHz M4" });
                profileList.Add(new ProfileData() { ProfileNumber = 0x30C01, Description = "080 kHz 320 kHz M2" });
                profileList.Add(new ProfileData() { ProfileNumber = 0x30C02, Description = "080 kHz 320 kHz M4" });
                profileList.Add(new ProfileData() { ProfileNumber = 0x30C03, Description = "080 kHz 320 kHz M8" });
                profileList.Add(new ProfileData() { ProfileNumber = 0x60F02, Description = "160 kHz 640 kHz M4" });
            }

            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "GetProfileList" );
            return profileList;
        }

        /// <summary>
        /// Reads the active profile number. It stays 0 when the protocol matches no branch or when
        /// a legacy exchange returns no response.
        /// </summary>
        public Int32 GetProfile()
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "GetProfile" );

            Int32 profileNumber = 0;
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                GetProfileResponse response = (GetProfileResponse)SendAndUnwrapResponse(new GetProfile(), true);
                if (response != null)
                {
                    profileNumber = response.ProfileNumber;
                }
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                // BitConverter decodes the first four bytes in the machine's byte order, so the
                // parameter value must hold at least four bytes. BIS bytes are taken as they
                // arrive, the same order SetProfile writes them in.
                profileNumber = BitConverter.ToInt32(ReadParameter(1), 0);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                profileNumber = BitConverter.ToInt32(ReadParameter(1), 0);
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // IO-Link delivers the value high byte first, and reversing it lets BitConverter
                // decode it on a little-endian machine. For example, the four bytes 00 03 06 00
                // become 00 06 03 00 and decode to 0x30600, which is one of the numbers in the
                // IO-Link profile list.
                byte[] tmpRes = ReadParameter_IOL(0x0084, 0x01);
                Array.Reverse(tmpRes);
                profileNumber = BitConverter.ToInt32(tmpRes, 0);
            }
            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "GetProfile" );
            return profileNumber;
        }

        /// <summary>
        /// Writes a profile number without validating it locally. On legacy heads an out-of-range
        /// result flag becomes ArgumentOutOfRangeException after a warning trace. Protocols other
        /// than the four handled here write nothing.
        /// </summary>
        public void SetProfile(Int32 profileNumber)
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "SetProfile" );

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                SetProfileResponse response = (SetProfileResponse)SendAndUnwrapResponse(new SetProfile(profileNumber), true);
                if (response.Result == ResultFlagEnum.RRUI4RESULTFLAG_OUTOFRANGE)
                {
                    string error = "InvalidOperationException(RRUI4RESULTFLAG_OUTOFRANGE)";
                    Tracer.TraceMessDateTime( TraceEventType.Warning, "Controller", "SetProfile", error );
                    throw new ArgumentOutOfRangeException("profileNumber");
                }

                // Other result flags are left to ThrowExceptionIfNecessary, which runs only after
                // the out-of-range case has been turned into its own exception.
                ThrowExceptionIfNecessary(response.Result);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                Byte[] dataToWrite = new Byte[4];
                // GetBytes yields the four bytes in the machine's byte order and replaces the
                // array created on the line above. BIS heads receive them unreversed, matching how
                // GetProfile decodes parameter 1.
                dataToWrite = BitConverter.GetBytes(profileNumber);
                WriteParameter(1,dataToWrite);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                Byte[] dataToWrite = new Byte[4];
                dataToWrite = BitConverter.GetBytes(profileNumber);
                WriteParameter(1,dataToWrite);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // The bytes are reversed so the head receives them high byte first. GetProfile reverses
                // the bytes it reads back from this same index and subindex.
                Byte[] dataToWrite = new Byte[4];
                dataToWrite = BitConverter.GetBytes(profileNumber);
                Array.Reverse(dataToWrite);
                WriteParameter_IOL(0x0084, 0x01, dataToWrite);
            }
            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "SetProfile" );
        }

        /// <summary>
        /// Returns the modulation type. It falls back to PhaseReversalAmplitudoShiftKeying when the
        /// protocol matches no branch or when the legacy exchange yields no response.
        /// </summary>
        public ModulationTypeEnum GetModulationType()
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "GetModulationType" );

            ModulationTypeEnum modulationType = ModulationTypeEnum.PhaseReversalAmplitudoShiftKeying;
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                GetModulationTypeResponse response = (GetModulationTypeResponse)SendAndUnwrapResponse(new GetModulationType(), true);
                if (response != null)
                {
                    modulationType = response.ModulationType;
                }
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                // Only the first byte of the parameter is used. The cast to the enum does not
                // check that the byte names a defined member.
                modulationType = (ModulationTypeEnum)ReadParameter(7)[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                modulationType = (ModulationTypeEnum)ReadParameter(7)[0];
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // Subindex 0x07 is the IO-Link counterpart of BIS parameter 7, so both paths read
                // the same single byte.
                modulationType = (ModulationTypeEnum)ReadParameter_IOL(0x0084, 0x07)[0];
            }

            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "GetModulationType" );
            return modulationType;
        }

        public void SetModulationType(ModulationTypeEnum modulationType)
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "SetModulationType" );

            // The enum check runs before any protocol branch, so an undefined value is rejected
            // for every transport and never reaches the head.
            Guard.EnumArgumentIsDefined( modulationType, "modulationType" );

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                SetModulationTypeResponse response = (SetModulationTypeResponse)SendAndUnwrapResponse(new SetModulationType(modulationType), true);
                ThrowExceptionIfNecessary(response.Result);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                Byte[] dataToWrite = new Byte[1];
                // The enum value is narrowed to one byte, the same byte that GetModulationType
                // reads back from parameter 7.
                dataToWrite[0] = (Byte)modulationType;
                WriteParameter(7,dataToWrite);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                Byte[] dataToWrite = new Byte[1];
                dataToWrite[0] = (Byte)modulationType;
                WriteParameter(7,dataToWrite);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                Byte[] dataToWrite = new Byte[1];
                dataToWrite[0] = (Byte)modulationType;
                WriteParameter_IOL(0x0084, 0x07, dataToWrite);
            }
            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "SetModulationType" );
        }

        /// <summary>
        /// The parameter-set methods have no protocol switch and always send the legacy command,
        /// whatever Curr_ProtocolType holds. The result stays 0 if no response comes back.
        /// </summary>
        public Int32 GetDefaultParamset()
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "GetDefaultParamset" );

            Int32 paramsetNumber = 0;
            GetDefaultParamsetResponse response = (GetDefaultParamsetResponse)SendAndUnwrapResponse(new GetDefaultParamset(), true);
            if (response != null)
            {
                paramsetNumber = response.ParamsetNumber;
            }

            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "GetDefaultParamset" );
            return paramsetNumber;
        }

        public void SetDefaultParamset(Int32 index)
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "SetDefaultParamset" );

            // The guard bounds the index by 0 and 7 before the command is built, so an index
            // outside that range never reaches the head.
            Guard.ArgumentIsInRange( index, 0, 7, "index" );

            SetDefaultParamsetResponse response = (SetDefaultParamsetResponse)SendAndUnwrapResponse(new SetDefaultParamset(index), true);
            ThrowExceptionIfNecessary(response.Result);

            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "SetDefaultParamset" );
        }

        /// <summary>
        /// Uses the same legacy-only path as GetDefaultParamset and likewise returns 0 when there
        /// is no response.
        /// </summary>
        public Int32 GetActiveParamset()
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "GetActiveParamset" );

            Int32 paramsetNumber = 0;
            GetActiveParamsetResponse response = (GetActiveParamsetResponse)SendAndUnwrapResponse(new GetActiveParamset(), true);
            if (response != null)
            {
                paramsetNumber = response.ParamsetNumber;
            }

            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "GetActiveParamset" );
            return paramsetNumber;
        }

        public void SetActiveParamset(Int32 index)
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "SetActiveParamset" );

            Guard.ArgumentIsInRange( index, 0, 7, "index" );

            SetActiveParamsetResponse response = (SetActiveParamsetResponse)SendAndUnwrapResponse(new SetActiveParamset(index), true);
            ThrowExceptionIfNecessary(response.Result);   

            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "SetActiveParamset" );
        }

        /// <summary>
        /// Sends a command with no arguments. A failing result is reported only through
        /// ThrowExceptionIfNecessary.
        /// </summary>
        public void SaveActiveParamset()
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "SaveActiveParamset" );

            SaveActiveParamsetResponse response = (SaveActiveParamsetResponse)SendAndUnwrapResponse(new SaveActiveParamset(), true);
            ThrowExceptionIfNecessary(response.Result);

            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "SaveActiveParamset" );
        }

        public void SetExtendedResultFlag(DetailedResultFlagEnum resultFlag)
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "SetExtendedResultFlag" );

            // The flag is bounded between NoTransfer and All before sending. The device's answer
            // is checked only through its result flag.
            Guard.ArgumentIsInRange( resultFlag, DetailedResultFlagEnum.NoTransfer, DetailedResultFlagEnum.All, "resultFlag" );

            SetExtResultFlagResponse response = (SetExtResultFlagResponse)SendAndUnwrapResponse(new SetExtResultFlag(resultFlag), true);

            ThrowExceptionIfNecessary(response.Result);

            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "SetExtendedResultFlag" );
        }

        /// <summary>
        /// On the BIS and IO-Link paths (parameter 2, subindex 0x02), initial Q is read as a single
        /// byte and widened to Int32, so it lies in 0 to 255 there. Legacy heads return it in their
        /// own response type.
        /// </summary>
        public Int32 GetInitialQValue()
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "GetInitialQValue" );

            Int32 qValue = 0;
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                GetInitialQValueResponse response = (GetInitialQValueResponse)SendAndUnwrapResponse(new GetInitialQValue(), true);
                if (response != null)
                {
                    qValue = response.QValue;
                }
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                qValue = (Int32)ReadParameter(2)[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                qValue = (Int32)ReadParameter(2)[0];
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                qValue = (Int32)ReadParameter_IOL(0x0084, 0x02)[0];
            }
            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "GetInitialQValue" );
            return qValue;
        }

        public void SetInitialQValue(Int32 qValue)
        {
        	
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "SetInitialQValue" );
						
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                // Only the legacy path checks the 0 to 15 range. The other paths send the low byte
                // of the value without checking it, so 5 goes out as 5 and 300 goes out as 44.
                Guard.ArgumentIsInRange(qValue, 0, 15, "qValue");
                SetInitialQValueResponse response = (SetInitialQValueResponse)SendAndUnwrapResponse(new SetInitialQValue(qValue), true);
                ThrowExceptionIfNecessary(response.Result);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                Byte[] dataToWrite = new Byte[1];
                dataToWrite[0] = (Byte)qValue;
                WriteParameter(2, dataToWrite);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                Byte[] dataToWrite = new Byte[1];
                dataToWrite[0] = (Byte)qValue;
                WriteParameter(2, dataToWrite);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                Byte[] dataToWrite = new Byte[1];
                dataToWrite[0] = (Byte)qValue;
                WriteParameter_IOL(0x0084, 0x02, dataToWrite);
            }

            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "SetInitialQValue" );
        }

        public ASyncObservedListParameters GetASyncObservedListParameters()
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "GetASyncObservedListParameters" );

            ASyncObservedListParameters parameters = null;
            GetASyncObservedListParametersResponse response = (GetASyncObservedListParametersResponse)SendAndUnwrapResponse(new GetASyncObservedListParameters(), true);
            if (response != null)
            {
                parameters = response.Parameters;
            }

            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "GetASyncObservedListParameters" );
            return parameters;
        }

        public void SetASyncObservedListParameters(ASyncObservedListParameters parameters)
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "SetASyncObservedListParameters" );

            Guard.ArgumentNotNull(parameters, "parameters");

            SetASyncObservedListParametersResponse response = (SetASyncObservedListParametersResponse)SendAndUnwrapResponse(new SetASyncObservedListParameters(parameters), true);
            ThrowExceptionIfNecessary(response.Result);

            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "SetASyncObservedListParameters" );
        }
        #endregion

        /// <summary>
        /// Unlike most getters here, preamble type has no legacy branch, so a legacy head yields 0
        /// without any traffic.
        /// </summary>
        public Int32 GetPreambleType()
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "GetPreambleType" );
						
            Int32 preamble_type = 0;
						
            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                preamble_type = (Int32)ReadParameter(6)[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                preamble_type = (Int32)ReadParameter(6)[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                preamble_type = (Int32)ReadParameter_IOL(0x0084, 0x06)[0];
            }
            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "GetPreambleType" );
            return preamble_type;
        }

        public void SetPreambleType(Int32 preamble_type)
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "SetPreambleType" );

            // The 0 to 1 range is checked and the byte is prepared once for all branches. Here a
            // legacy head is also written through the numbered WriteParameter, the same call BIS
            // heads use.
            Guard.ArgumentIsInRange(preamble_type, 0, 1, "preamble_type");
            Byte[] dataToWrite = new Byte[1];
            dataToWrite[0] = (Byte)preamble_type;

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                WriteParameter(6, dataToWrite);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                WriteParameter(6, dataToWrite);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                WriteParameter(6, dataToWrite);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                WriteParameter_IOL(0x0084, 0x06, dataToWrite);
            }

            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "SetPreambleType" );
        }

        /// <summary>
        /// Block-write use, maximum block write and maximum block read share one pattern. BIS
        /// parameters 12, 13 and 14 map to IO-Link subindices 0x0C, 0x0D and 0x0E, each value is
        /// one byte, and legacy heads get 0 from the getters.
        /// </summary>
        public Int32 GetUseBlockWrite()
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "GetUseBlockWrite" );
						
            Int32 pvalue = 0;
						
            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                pvalue = (Int32)ReadParameter(12)[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                pvalue = (Int32)ReadParameter(12)[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                pvalue = (Int32)ReadParameter_IOL(0x0084, 0x0C)[0];
            }
            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "GetUseBlockWrite" );
            return pvalue;
        }

        public void SetUseBlockWrite(Int32 pvalue)
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "SetUseBlockWrite" );

            // On a legacy head this setter validates and traces but writes nothing, because no
            // branch handles that protocol.
            Guard.ArgumentIsInRange(pvalue, 0, 1, "pvalue");
            Byte[] dataToWrite = new Byte[1];
            dataToWrite[0] = (Byte)pvalue;
						
						
            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                WriteParameter(12, dataToWrite);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                WriteParameter(12, dataToWrite);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                WriteParameter_IOL(0x0084, 0x0C, dataToWrite);
            }

            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "SetUseBlockWrite" );
        }

        public Int32 GetMaxBlockWrite()
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "GetMaxBlockWrite" );
						
            Int32 pvalue = 0;
						
            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                pvalue = (Int32)ReadParameter(13)[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                pvalue = (Int32)ReadParameter(13)[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                pvalue = (Int32)ReadParameter_IOL(0x0084, 0x0D)[0];
            }
            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "GetMaxBlockWrite" );
            return pvalue;
        }

        public void SetMaxBlockWrite(Int32 pvalue)
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "SetMaxBlockWrite" );

            // The 0 to 255 guard matches the single byte sent, so the cast on the next line loses
            // nothing; for example, 200 is sent as 0xC8.
            Guard.ArgumentIsInRange(pvalue, 0, 255, "pvalue");
            Byte[] dataToWrite = new Byte[1];
            dataToWrite[0] = (Byte)pvalue;
						
            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                WriteParameter(13, dataToWrite);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                WriteParameter(13, dataToWrite);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                WriteParameter_IOL(0x0084, 0x0D, dataToWrite);
            }

            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "SetMaxBlockWrite" );
        }

        public Int32 GetMaxBlockRead()
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "GetMaxBlockRead" );
						
            Int32 pvalue = 0;
						
            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                pvalue = (Int32)ReadParameter(14)[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                pvalue = (Int32)ReadParameter(14)[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                pvalue = (Int32)ReadParameter_IOL(0x0084, 0x0E)[0];
            }
            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "GetMaxBlockRead" );
            return pvalue;
        }

        public void SetMaxBlockRead(Int32 pvalue)
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "SetMaxBlockRead" );

            // Uses the same byte range and single-byte write as SetMaxBlockWrite, aimed at
            // parameter 14 or subindex 0x0E.
            Guard.ArgumentIsInRange(pvalue, 0, 255, "pvalue");
            Byte[] dataToWrite = new Byte[1];
            dataToWrite[0] = (Byte)pvalue;
            
            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                WriteParameter(14, dataToWrite);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                WriteParameter(14, dataToWrite);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                WriteParameter_IOL(0x0084, 0x0E, dataToWrite);
            }
            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "SetMaxBlockRead" );
        }

        /// <summary>
        /// Every read and write of the flag takes lockDoSkipCommandCycles, so a setter on one
        /// thread and a reader on another never touch the field at the same time. ReadParameter and
        /// ReadParameter_IOL check it before any exchange.
        /// </summary>
        internal bool DoSkipCommandCycles
        {
            get
            {
                lock (lockDoSkipCommandCycles)
                {
                    return _doSkipCommandCycles;
                }
            }
            set
            {
                lock (lockDoSkipCommandCycles)
                {
                    _doSkipCommandCycles = value;                
                }
            }
        }

        public event EventHandler<ScanCompletedEventArgs> ScanCompleted;

        // --- read parameter cmd ---

        /// <summary>
        /// reads parameter of read and write head acc. to BIS User Manual 1st edition. 
        /// </summary>
        /// <param name="parameterNumber">specifies which parameter shall be read</param>
        /// <returns>array of parameter values, left-adjusted; rest of array values are 0x00</returns>
        private byte[] ReadParameter( int parameterNumber, int headnum_i = -1 )
        {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "ReadParameter" );

	        byte[] data_ab = null;

            // While the flag is set, the method returns null before building a command. Callers in
            // this file index the result or pass it to BitConverter right away, so that null
            // surfaces as an exception in the caller.
            if (DoSkipCommandCycles)
            {
                return data_ab;
            }

            ReadParameterResponse parameterResponse = null;
						// A negative head number, including the default -1, selects
						// Current_UHF_Head. The command also carries the Is007_Protocol setting
						// along with the chosen head index.
						if( headnum_i < 0 )                                                 // not defined, take default
              headnum_i = Current_UHF_Head;                                  
		        ReadParameter parameter = new ReadParameter(parameterNumber)    
              { Is_007 = Is007_Protocol, Curr_HeadIndex = headnum_i };

            Tracer.TraceMessDateTime( TraceEventType.Verbose, "Controller", "ReadParameter", "head: " + headnum_i.ToString() + ", Param. ID: 0x" +  parameterNumber.ToString("X4"));
				
           	// send command to selected head
            parameterResponse = (ReadParameterResponse)SendAndUnwrapResponse(parameter, false);  
            // A missing response leaves data_ab null. The trace below records that as null, and
            // the caller receives null unchanged.
            if (parameterResponse != null)
            {
                data_ab = parameterResponse.GetParameterValue();
            }

            if (data_ab != null)
            {
                // The value is traced once, as hex and then as ASCII text separated by a bar.
                // ASCII decoding shows bytes above 0x7F as '?' in the text part.
                string param_val = Utility.Bytes_To_HexString(data_ab);
                param_val += "|" + System.Text.Encoding.ASCII.GetString(data_ab);
                Tracer.TraceMessDateTime( TraceEventType.Verbose, "Controller", "ReadParameter", "param. Val: " + param_val); 
            }
            else
            {
                Tracer.TraceMessDateTime( TraceEventType.Verbose, "Controller", "ReadParameter", "param. Val: null"); 
            }


            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "ReadParameter" );
			
			return data_ab;
        }


       private byte[] ReadParameter_IOL( int param_index, int param_subindex, int headnum_i = -1 )
       {
            Tracer.TraceMessDateTime( TraceEventType.Start, "Controller", "ReadParameter_IOL" );

       	     byte[] data_ab = null;
             string val_tx = "";
             string ascii_tx = "";

            // This is the same early exit as in ReadParameter, and it happens before the port is
            // touched.
            if (DoSkipCommandCycles)
            {
                return data_ab;
            }

            // The port is switched only for a head number of 0 or more. Callers in this file pass
            // none, so the read goes to whichever port CommController_IOL_obj last had set. The
            // casts to UInt16 keep the low 16 bits, which covers the 0x0084 index used here.
            if( headnum_i > -1 )
            {
               CommController_IOL_obj.SetPort((UInt16)headnum_i);
            }
           
            // The bytes go to the caller unchanged. Any byte-order handling, such as the reversal
            // in GetProfile, is left to each caller.
            data_ab = CommController_IOL_obj.ReadParam((UInt16)param_index, (UInt16)param_subindex); 

            val_tx = Utility.Bytes_To_HexString(data_ab);
            ascii_tx = System.Text.Encoding.ASCII.GetString(data_ab);

            Tracer.TraceMessDateTime( TraceEventType.Verbose, "Controller", "ReadParameter_IOL", "param. val: " + val_tx ); 
            Tracer.TraceMessDateTime( TraceEventType.Verbose, "Controller", "ReadParameter_IOL", "param. ascii: " + ascii_tx ); 

            Tracer.TraceMessDateTime( TraceEventType.Stop, "Controller", "ReadParameter_IOL" );
			
            return data_ab;
       }
    }
}
