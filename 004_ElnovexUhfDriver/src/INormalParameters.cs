using System;
using System.Collections.ObjectModel;
using System.IO.Ports;
using Elnovex.Uhf.Driver.Parameters.Normal;

namespace Elnovex.Uhf.Driver
{
    /// <summary>
    /// Normal Parameters
    /// advanced parameters can be accessed with another interface
    /// 
    /// Note: only after the right controller type is set, they will be implemented
    /// </summary>
    public interface INormalParameters
    {
		/// <summary>
        /// Occured when a scan completes
		/// </summary>
        event EventHandler<ScanCompletedEventArgs> ScanCompleted;
		/// <summary>
        /// Read the Reader Version
		/// </summary>
		/// <returns>The Reader Version</returns>
		UhfVersionInfo ReadVersion();
		/// <summary>
        /// Read the error history
		/// </summary>
        /// <returns>Error status</returns>
		ErrorInfo ReadErrorHistory();
		/// <summary>
        /// Reset Error History
		/// </summary>            
		void Reset();

		#region scan

		/// <summary>
		/// Controls what types of tags the reader will scan for.
		/// By default, the reader scans for conformant EPCs only.
		/// </summary>
		/// <param name="scanConformantEpc">If true, the scan will look for tags containing EPCs defined by EPCglobal</param>
		/// <param name="scanNonConformantEpc">If true, the scan will look for tags containing non-EPCglobal conformant EPCs</param>
		/// <param name="scanTid">If true, the scan will look for tags containing TIDs</param>
        /// <param name="scanUser">If true, the scan will look for tags containing user data</param>
        /// <returns>The collection of tags found</returns>
        Collection<TagData> Scan(bool scanConformantEpc, bool scanNonConformantEpc, bool scanTid, bool scanUser);

        /// <summary>
        /// Controls what types of tags the reader will scan for.
        /// By default, the reader scans for conformant EPCs only.
        /// </summary>
        /// <param name="scanConformantEpc">If true, the scan will look for tags containing EPCs defined by EPCglobal</param>
        /// <param name="scanNonConformantEpc">If true, the scan will look for tags containing non-EPCglobal conformant EPCs</param>
        /// <param name="scanTid">If true, the scan will look for tags containing TIDs</param>
        /// <param name="scanUser">If true, the scan will look for tags containing user data</param>
        void ScanAsync(bool scanConformantEpc, bool scanNonConformantEpc, bool scanTid, bool scanUser);

        /// <summary>
        /// Cancels an asynchronous scan (if currently running)
        /// </summary>
        void ScanAsyncCancel();

        #endregion

        #region read/write parameters
        /// <summary>    
        /// Read the carrier follow up time of the reader    
        /// </summary>    
        /// <returns>The carrier follow up time</returns>    
        int ReadCarrierFollowUpTime();
        /// <summary>    
        /// Write the carrier follow up time of the reader    
        /// </summary>    
        /// <param name="followUpTime">The carrier follow up time</param>     
        void WriteCarrierFollowUpTime(int followUpTime);
        /// <summary>    
        /// Read the baud rate of the reader    
        /// </summary>    
        /// <returns>The baud rate</returns>
        int ReadBaudRate();
        /// <summary>    
        /// Write the baud rate of the reader    
        /// </summary>    
        /// <param name="baudRate">The baud rate</param>    
        void WriteBaudRate(int baudRate);
        /// <summary>    
        /// Read the parity of the reader    
        /// </summary>    
        /// <returns>The parity</returns>    
        Parity ReadParity();
        /// <summary>    
        /// Write the parity of the reader    
        /// </summary>
        /// <param name="parity">The parity</param>    
        void WriteParity(Parity parity);
        /// <summary>    
        /// Read the stop bits of the reader    
        /// </summary>    
        /// <returns>The stop bits</returns>
        StopBits ReadStopBits();
        /// <summary>    
        /// Write the stop bits of the reader
        /// </summary>
        /// <param name="stopBits">The stop bits</param>    
        void WriteStopBits(StopBits stopBits);
        /// <summary>    
        /// Read the message terminator type of the reader    
        /// </summary>    
        /// <returns>The message terminator type</returns>    
        MessageTerminatorTypeEnum ReadMessageTerminatorType();
		/// <summary>
		/// Write the message terminator type of the reader
		/// </summary>
		/// <param name="type">The message terminator type</param>
        void WriteMessageTerminatorType(MessageTerminatorTypeEnum type);
        /// <summary>
        /// Start Address is a parameter value from user to set start address for user specified data in read and write tag
        /// </summary>
        int ReadUserDataStartAddress();
        /// <summary>
        /// Start Address is a parameter value from user to set start address for user specified data in read and write tag
        /// </summary>
        /// <param name="address">The start address</param>
        void WriteUserDataStartAddress(int address);
        /// <summary>
        /// Length of the user data area used when reading and writing tags.
        /// </summary>
        int ReadUserDataLength();
        /// <summary>
        /// Sets the length of the user data area used when reading and writing tags.
        /// </summary>
        void WriteUserDataLength(int length);
        /// <summary>
        /// Reads the EPC type the reader is set to.
        /// </summary>
        EpcTypeEnum ReadEpcFormat();
        /// <summary>
        /// Sets the type of the EPC beeing used.
        /// </summary>
        /// <param name="epcType">The EPC type</param>
        void WriteEpcFormat(EpcTypeEnum epcType);
        /// <summary>
        /// Reads the number of tags expected in the field.
        /// </summary>
        int ReadExpectedTagCount();
        /// <summary>
        /// Sets the number of tags expected in the field.
        /// </summary>
        void WriteExpectedTagCount(int count);
        /// <summary>
        /// Reads the environmental condition level.
        /// </summary>
        int ReadEnvironmentalCondition();
        /// <summary>
        /// Sets the environmental condition level.
        /// </summary>
        void WriteEnvironmentalCondition(int level);
        /// <summary>
        /// Reads which advanced parameter set type is in use.
        /// </summary>
        AdvancedParameterSetTypeEnum ReadAdvancedParameterSetType();
        /// <summary>
        /// Selects the advanced parameter set type.
        /// </summary>
        void WriteAdvancedParameterSetType(AdvancedParameterSetTypeEnum type);
        /// <summary>
        /// Reads whether filtering is on.
        /// </summary>
        bool ReadFiltering();
        /// <summary>
        /// Turns filtering on or off.
        /// </summary>
        void WriteFiltering(bool isFilteringOn);
        /// <summary>
        /// Reads the TID length.
        /// </summary>
        int ReadTidLength();
        /// <summary>
        /// Sets the TID length.
        /// </summary>
        void WriteTidLength(int length);
        /// <summary>
        /// Reads the available ETSI channels.
        /// </summary>
        EtsiChannels ReadAvailableEtsiChannels();
        /// <summary>
        /// Sets the available ETSI channels.
        /// </summary>
        void WriteAvailableEtsiChannels(EtsiChannels channels);
        /// <summary>
        /// Reads the parameters of one antenna port.
        /// </summary>
        PortParameters ReadPortParameters(int portNumber);
        /// <summary>
        /// Writes the parameters of one antenna port.
        /// </summary>
        void WritePortParameters(int portNumber, PortParameters port_params);
        /// <summary>
        /// Reads the antenna type, cable type and range of one port.
        /// </summary>
        AntennaTypeCableTypeAndRange ReadAntennaTypeCableTypeAndRange(int portNumber);
        /// <summary>
        /// Writes antenna type, cable type and range of one port as numeric IDs.
        /// </summary>
        void WriteAntennaTypeCableTypeAndRange(int portNumber, int antennaTypeId, int cableTypeId, int range);
        /// <summary>
        /// Writes antenna and cable type of one port given as strings; no range is passed in this
        /// form.
        /// </summary>
        void WriteAntennaTypeCableTypeAndRange(int portNumber, string antennaTypeId_str, string cableTypeId_str);
        #endregion

		/// <summary>    
		/// Reads the conformant EPC from the specified tag.    
		/// </summary>   
		/// <param name="tagId">The ID of the tag</param>
		/// <returns>An object containing the conformant EPC and its CRC</returns>
		TagData ReadTagConformantEpc(TagId tagId);
		/// <summary>    
		/// Reads the non-conformant EPC from the specified tag.    
		/// </summary>    
		/// <param name="tagId">The ID of the tag</param>
		/// <returns>An object containing the non-conformant EPC and its CRC</returns>
		TagData ReadTagNonConformantEpc(TagId tagId);
		/// <summary>    
		/// Reads the TID.
		/// </summary>    
		/// <param name="tagId">The ID of the tag</param>
		/// <returns>An object containing the TID and its CRC</returns>
		TagData ReadTagTid(TagId tagId);
		/// <summary>    
		/// Reads the user data.    
		/// </summary>
		/// <param name="tagId">The ID of the tag</param>
        /// <param name="startAddress">The start location to begin reading, in words</param>
        /// <param name="length">The user data length</param>
		/// <returns>An object containing the user data and its CRC</returns>
        TagData ReadTagUserData(TagId tagId, int startAddress, int length);

		/// <summary>
		/// Writes the conformant EPC to the indicated tag.
		/// </summary>
		/// <example>
		/// <code lang="cs">   
		/// public void Write(Epc epc)
		/// {
		///   byte[] x = epc.GetBytes();
		///   WriteTagConformantEpc(TagId.Nonspecific, x);
		/// }
		/// </code>
		/// </example>
		/// <param name="tagId">The ID of the tag</param>
		/// <param name="epc">The EPC to write</param>
		void WriteTagConformantEpc(TagId tagId, byte[] epc);
		/// <summary>
		/// Writes the non-conformant EPC to the indicated tag.
		/// </summary>
		/// <example>
		/// <code lang="cs">   
		/// public void Write(Epc epc)
		/// {
		///   byte[] x = epc.GetBytes();
		///   WriteTagNonConformantEpc(TagId.Nonspecific, x);
		/// }
		/// </code>
		/// </example>
		/// <param name="tagId">The ID of the tag</param>
		/// <param name="epc">The EPC to write</param>
		void WriteTagNonConformantEpc(TagId tagId, byte[] epc);
		/// <summary>
		/// Replaces the user data memory of the indicated tag.
		/// </summary>
		/// <param name="tagId">The ID of the tag</param>
        /// <param name="startAddress">the user data start location to begin writing, in words</param>
		/// <param name="length">The length of the user data to write, in bytes</param>
		/// <param name="userData">The user data</param>
        void WriteTagUserData(TagId tagId, int startAddress, int length, byte[] userData);

        /// <summary>
        /// Reads the current states of the input switches
        /// </summary>
		InputStates ReadInputStates();
        /// <summary>
        /// Sets the states of the outputs
        /// </summary>
        OutputStates SetOutputStates(IOStateChangeEnum output1State, IOStateChangeEnum output2State, IOStateChangeEnum output3State, IOStateChangeEnum output4State);

		/// <summary>
		/// Sets the reader into stand by mode.
		/// </summary>
		/// <param name="mode">the type of standby mode to set</param>
		/// <returns>standby mode</returns>
		StandByModeEnum StandBy(StandByModeEnum mode);

        /// <summary>
        /// Sets the Current HeadNumber for UHF into Driver Instance for supporting multiple heads like BIS V
        /// </summary>
        /// <param name="current_BIS_V_Head">Number of the head</param>
        void Set_Current_UHF_Head(int current_BIS_V_Head);

        /// <summary>
        /// Gets the Current HeadNumber for UHF to read from Driver Instance for supporting multiple heads like BIS V
        /// </summary>
        /// <returns>Number of Current Head</returns>
        int Get_Current_UHF_Head();

        #region BIS-V - UHF-IOL BIS-M both (Both have New Params)

        /// <summary>
        /// Reads the autoscantime (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <returns>Time for scan in milliseconds</returns>
        int ReadAutoScanTime();

        /// <summary>
        /// Writes the autoscantime (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)s
        /// </summary>
        /// <param name="autoscantime">Scan time</param>
        void WriteAutoScanTime(int autoscantime);

        /// <summary>
        /// Reads if autosetup is active (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)s
        /// </summary>
        /// <returns>true if autosetup is active</returns>
        bool ReadIsAutoSetupActive();

        /// <summary>
        /// Writes if autosetup is active (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)s
        /// </summary>
        /// <param name="isactive">boolean autosetup</param>
        void WriteIsAutoSetupActive(bool isactive);

        /// <summary>
        /// Read the Default Transmit Power Parameter. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <returns>Default Transmit Power</returns>
        int Read_Default_TXPower();

        /// <summary>
        /// Write the Default Transmit Power Parameter.(only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <param name="param_Default_TXPower">TXPwr Value</param>
        void Write_Default_TXPower(int param_Default_TXPower);
        /// <summary>
        /// Read the Default Increase Transmit Power through IOL Communication.
        /// </summary>
        /// <returns>Increased Transmit Power</returns>
        int Read_Increase_TXPower();
        /// <summary>
        /// Write the Default Increase Transmit Power through IOL Communication.
        /// </summary>
        /// <param name="param_Increase_TXPower">Transmit Power Increase Value</param>
        void Write_Increase_TXPower(int param_Increase_TXPower);
        /// <summary>
        /// Read the current Transmit Power Parameter. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <returns>Current Transmit Power</returns>
        int Read_Current_TXPower();
        /// <summary>
        /// Write the Current Transmit Power Parameter. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <param name="param_Current_TXPower">Current Transmit Power Value</param>
        void Write_Current_TXPower(int param_Current_TXPower);
        /// <summary>
        /// Send Access Password to Reader for IOL Write User Address. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <param name="pw_ui">Password Write Value</param>
        void Write_AccessPassword(uint pw_ui);
        /// <summary>
        /// Activate Obsoleted Function "Autosetup". (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <param name="onoff">Autosetup active</param>
        void Write_AutoSetup(bool onoff);
        /// <summary>
        /// Read Obsoleted Function "Autosetup". (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <returns>Actual State of Autosetup</returns>
        byte Read_AutoSetup();

        /// <summary>
        /// Read the Parameter from Reader Maximum Transmit Power. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <returns>maximum Transmit Power</returns>
        int Read_Maximum_TXPower();

        /// <summary>
        /// Read the active antenna bitmask in the reader. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <returns>uint8, which bitmask of Antenna is active (power switched on)</returns>
        byte Read_ActiveAntenna();
        /// <summary>
        /// Write the active antenna bitmask in the reader. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <param name="bitmask_b">Bitmask of active Antennas</param>
        void Write_ActiveAntenna(byte bitmask_b);
        /// <summary>
        /// Reads the user data. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)    
        /// </summary>
        /// <param name="startaddress_ui">The start location to begin reading, in words</param>
        /// <param name="length_ui">The length of the user data to read, in bytes</param>
        /// <returns>The user data to read</returns>
        byte[] ReadUserData_IOL(uint startaddress_ui, uint length_ui);
        /// <summary>
        /// Reads the user data. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)    
        /// </summary>
        /// <param name="headnum">head number from 1 .. 8</param>
        /// <param name="uaddress">The start location to begin reading</param>
        /// <param name="ulength">The length of the user data to read</param>
        /// <param name="bankParam">User Parameter "U", for Password Select</param>        
        /// <returns>The user data to read</returns>
        byte[] ReadUserData_007(int headnum, uint uaddress, uint ulength, string bankParam = "U");
        /// <summary>
        /// Writes the user data. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <param name="headnum">head number from 1 .. 8</param>
        /// <param name="uaddress">The start location to begin to write, in words</param>
        /// <param name="ulength">The length of the user data to write, in words</param>
        /// <param name="udata">The user data</param>
        /// <param name="bankParam">User Parameter "U", for Password Select</param> 
        void WriteUserData_007(int headnum, uint uaddress, uint ulength, byte[] udata, string bankParam = "U");
        /// <summary>
        /// Write the userdata to given Start Address. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <param name="uaddress">Start Address of user data</param>
        /// <param name="udata">user data bytes</param>
        void WriteUserData_IOL(uint uaddress, byte[] udata);
        /// <summary>
        /// Perform a Selection procedure. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <param name="headnum">head number from 1 .. 8</param>
        /// <param name="idtype">tag data identifier type: EPC, TID or USER</param>
        /// <param name="idlength">number of bytes to use for the tag data</param>
        /// <param name="id_bytes">bytes specifying the transponders data to open the selection</param>
        /// <param name="uaddress">additional param if Select EPC is active to select by USER memory slice</param>
        /// <param name="ulength">additional param if Select EPC is active to select by USER memory slice</param>
        /// <param name="udata">additional param if Select EPC is active to select by USER memory slice</param>
        void Select_007(int headnum, TagDataTypeEnum idtype, int idlength, byte[] id_bytes, 
            uint uaddress, uint ulength, byte[] udata);
        /// <summary>
        /// Perform a Selection procedure. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <param name="isepch">data content EPC or TID</param>
        /// <param name="id_bytes">bytes specifying the transponders data to open the selection</param>
        void Select_IOL(bool isepch, byte[] id_bytes);
        /// <summary>
        /// unselect a selection. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <param name="headnum">head number from 1 .. 8</param>
        void Unselect_007(int headnum);
        /// <summary>
        /// unselect a selection. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        void Unselect_IOL();
        /// <summary>
        /// Read EPC from Transponder and return in ba. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <param name="headnum">head number from 1 .. 8</param>
        /// <returns>bytearray with epc as PC and chksum, as uint16 word array</returns>
        byte[] ReadEPC_007(int headnum);
        /// <summary>
        /// Read EPC from Transponder and return in ba. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <returns>bytearray with epc as PC and chksum, as uint16 word array</returns>
        byte[] ReadEPC_IOL();
        /// <summary>
        /// Write EPC to Transponder in ba. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <param name="headnum">head number from 1 .. 8</param>
        /// <param name="idbytes">bytearray with epc as PC and chksum, as uint16 word array</param>
        void WriteEPC_007(int headnum, byte[] idbytes);
        /// <summary>
        /// Write EPC to Transponder in ba. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <param name="epc_ba">bytearray with epc as PC and chksum, as uint16 word array</param>
        void WriteEPC_IOL(byte[] epc_ba);

        /// <summary>
        /// Read TID from Transponder and return in. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <returns>bytearray with tid, as uint16 word array</returns>
        /// <param name="headnum">head number from 1 .. 8</param>
        byte[] ReadTID_007(int headnum);
        /// <summary>
        /// Read TID from Transponder and return in. (only oo features supports this: BIS-V, UHF-IOL & UHF-BIS_M...)
        /// </summary>
        /// <returns>bytearray with tid, as uint16 word array</returns>
        byte[] ReadTID_IOL();

        #endregion
    }
}
