/*
 * Declares the command set of a connected UHF reader. It covers version and error reads,
 * synchronous and asynchronous scans, and paired Read/Write and Get/Set calls for device, port and
 * antenna parameters. It also covers EPC, TID and user-data tag access, firmware update,
 * system-level SYS_ settings, head-indexed _007 and headless _IOL variants, and device name,
 * time-zone and filter parameters. Connection loss is visible through Disconnected and
 * IsConnectionAlive. TimeoutBoosterBehavior intercepts calls on this interface and temporarily
 * raises Timeout while standby mode is on. For that boost to take effect, an implementation has to
 * use the current Timeout value on each request.
 */
using System;
using System.Collections.ObjectModel;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Domain;
using System.IO.Ports;
using System.ComponentModel;
using System.Collections.Generic;

namespace Elnovex.Uhf.UhfManager.Services
{
    /// <summary>
    /// Contains service calls for the Communication service which honors the service contract for the UhfManager.
    /// </summary>
    public interface IController : IDisposable
    {
        /// <summary>
        /// Gets the tid length.
        /// </summary>
        /// <value>The tid length.</value>
        int Current_TID_Length { get; }


        /// <summary>
        /// Reads the version.
        /// </summary>
        /// <returns>the out data contains version</returns>
        UhfVersionInfo ReadVersion();


        /// <summary>
        /// Reads the error history.
        /// </summary>
        /// <returns>The error history that occured within the UHF device.</returns>
        ErrorInfo ReadErrorHistory();


        /// <summary>
        /// Resets this instance.
        /// </summary>
        void Reset();


        /// <summary>
        /// Scans this instance.
        /// </summary>
        /// <returns></returns>
        Collection<TagData> Scan(bool scanConformantEpc, bool scanNonConformantEpc, bool scanTid, bool scanUser);


        /// <summary>
        /// Asynchronous counterpart of Scan in the event-based asynchronous pattern. It takes the
        /// same four flags but returns void, so results arrive through ScanCompleted instead of a
        /// return value.
        /// </summary>
        void ScanAsync(bool scanConformantEpc, bool scanNonConformantEpc, bool scanTid, bool scanUser);


        /// <summary>
        /// Takes no token or id, so it cannot choose between several pending asynchronous scans.
        /// </summary>
        void ScanAsyncCancel();


        /// <summary>
        /// One of three follow-up time accessors, alongside Get/SetCarrierFollowUpTime (int) and
        /// SYS_Read/Write_FollowUpTime (short); only SetCarrierFollowUpTime names its unit,
        /// seconds.
        /// </summary>
        int ReadCarrierFollowUpTime();


        void WriteCarrierFollowUpTime(int followUpTime);


        int ReadBaudRate();


        void WriteBaudRate(int baudRate);


        /// <summary>
        /// Parity and StopBits are the System.IO.Ports types, the same ones that
        /// IControllerFactory.Connect takes for a serial connection.
        /// </summary>
        Parity ReadParity();


        void WriteParity(Parity parity);


        StopBits ReadStopBits();


        void WriteStopBits(StopBits stopBits);


        MessageTerminatorTypeEnum ReadMessageTerminatorType();


        void WriteMessageTerminatorType(MessageTerminatorTypeEnum type);


        /// <summary>
        /// The user-data start address and length are stored as separate int settings, while
        /// ReadTagUserData and WriteTagUserData take their own address and length on every call.
        /// </summary>
        int ReadUserDataStartAddress();


        void WriteUserDataStartAddress(int address);


        int ReadUserDataLength();


        void WriteUserDataLength(int length);


        EpcTypeEnum ReadEpcFormat();


        void WriteEpcFormat(EpcTypeEnum epcType);


        int ReadExpectedTagCount();


        void WriteExpectedTagCount(int count);


        int ReadEnvironmentalCondition();


        void WriteEnvironmentalCondition(int level);


        AdvancedParameterSetTypeEnum ReadAdvancedParameterSetType();


        void WriteAdvancedParameterSetType(AdvancedParameterSetTypeEnum type);


        bool ReadFiltering();


        void WriteFiltering(bool isFilteringOn);


        int ReadTidLength();


        void WriteTidLength(int length);


        EtsiChannels ReadAvailableEtsiChannels();


        void WriteAvailableEtsiChannels(EtsiChannels channels);


        bool ReadIsAutoSetupActive();


        void WriteIsAutoSetupActive(bool isactive);


        /// <summary>
        /// Takes the same int portNumber as the other per-port calls (antenna type, power, cable
        /// loss and gain); WritePortParameters writes back a PortParameters value.
        /// </summary>
        PortParameters ReadPortParameters(int portNumber);


        void WritePortParameters(int portNumber, PortParameters port_params);


        /// <summary>
        /// Reads the antenna type, cable type and range.
        /// </summary>
        /// <param name="portNumber">The port number.</param>
        /// <returns></returns>
        AntennaTypeCableTypeAndRange ReadAntennaTypeCableTypeAndRange(int portNumber);


        /// <summary>
        /// Sets antenna type, cable type and range together from numeric ids.
        /// </summary>
        void WriteAntennaTypeCableTypeAndRange(int portNumber, int antennaTypeId, int cableTypeId, int range);


        /// <summary>
        /// Passes the antenna and cable type ids as strings and has no range argument, unlike the
        /// numeric overload.
        /// </summary>
        void WriteAntennaTypeCableTypeAndRange(int portNumber, string antennaTypeId_str, string cableTypeId_str);


        /// <summary>
        /// Conformant and non-conformant EPC reads and writes are separate calls; ReadEpcFormat and
        /// Current_EPC_type expose the EPC format the caller chooses by.
        /// </summary>
        TagData ReadTagConformantEpc(TagId tagId);


        TagData ReadTagNonConformantEpc(TagId tagId);


        TagData ReadTagTid(TagId tagId);


        TagData ReadTagUserData(TagId tagId, int startAddress, int length);


        void WriteTagConformantEpc(TagId tagId, byte[] epc);


        void WriteTagNonConformantEpc(TagId tagId, byte[] epc);


        /// <summary>
        /// Carries startAddress and length alongside the data bytes, mirroring the arguments of
        /// ReadTagUserData.
        /// </summary>
        void WriteTagUserData(TagId tagId, int startAddress, int length, byte[] userData);


        InputStates ReadInputStates();


        /// <summary>
        /// Sets all four outputs in one call, taking one IOStateChangeEnum per output, and returns
        /// an OutputStates value.
        /// </summary>
        OutputStates SetOutputStates(
                IOStateChangeEnum output1State,
                IOStateChangeEnum output2State,
                IOStateChangeEnum output3State,
                IOStateChangeEnum output4State);


        /// <summary>
        ///	Puts the device to standby mode
        /// </summary>
        /// <param name="mode">StandBy mode</param>
        /// <returns>The mode of standby after the command</returns>
        StandByModeEnum StandBy(StandByModeEnum mode);


        FunctionModeEnum GetMode();


        void SetMode(FunctionModeEnum mode);


        CommunicationsStandardEnum GetCommStandard();


        void SetCommStandard(CommunicationsStandardEnum standard);


        /// <summary>
        /// Constants.MinPortPower and MaxPortPower give a port power range of 0 to 30; the double
        /// parameter itself carries no bound.
        /// </summary>
        double GetPortPower(int portNumber);


        void SetPortPower(int portNumber, double portPower);


        int GetCarrierFollowUpTime();


        void SetCarrierFollowUpTime(int timeInSec);


        AntennaMode GetAntennaMode();


        /// <summary>
        /// Sync and async antenna modes are set in one call, while GetAntennaMode returns them as a
        /// single AntennaMode object.
        /// </summary>
        void SetAntennaMode(AntennaModeEnum syncMode, AntennaModeEnum asyncMode);


        CableLossAndAntennaGain GetCableLossAndAntennaGain(int portNumber);


        /// <summary>
        /// Cable loss and antenna gain are set together per port as doubles and read back together
        /// through GetCableLossAndAntennaGain.
        /// </summary>
        void SetCableLossAndAntennaGain(int portNumber, double cableLoss, double antennaGain);


        /// <summary>
        /// Gets the parameter by id.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <returns></returns>
        Int64 GetParameterById(Int64 parameterId);


        /// <summary>
        /// Sets the parameter by id.
        /// </summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <param name="parameterValue">The parameter value.</param>
        void SetParameterById(Int64 parameterId, Int64 parameterValue);


        string GetLicenseKey();


        DateTime GetTime();


        void SetTime(DateTime time);


        uint GetUpTime();


        double GetTemp();


        SoftwareVersionInfo GetSWVersion();


        HardwareVersionInfo GetHWVersion();


        bool GetAutoSelect();


        ushort[] GetLastPC();


        void LoadFactoryDefaults();


        /// <summary>
        /// First of three firmware calls: FwUpdPutData takes the image bytes and FwUpdFlash follows
        /// it, but this interface does not enforce that order.
        /// </summary>
        void FwUpdPrepare();


        void FwUpdPutData(byte[] firmwareData);


        void FwUpdFlash();


        void ResetSystem();


        SelSessionAndTargetInfo GetSelSessionAndTarget();


        /// <summary>
        /// Selection, session and target are written together as two ints and a TargetEnum, and
        /// GetSelSessionAndTarget returns them as one SelSessionAndTargetInfo.
        /// </summary>
        void SetSelSessionAndTarget(int querySel, int querySession, TargetEnum queryTarget);


        int GetMaxAirCommErrors();


        void SetMaxAirCommErrors(int maxAirCommErrors);


        void SetAntenna(int antennaPortNumber);


        void SetFrequency(int frequency);


        int GetNoiseValue();


        int GetEtsiLbtReferenceNoiseValue();


        /// <summary>
        /// Takes a bool where true switches on; RandomModulationOnOff follows the same convention.
        /// </summary>
        void CarrierOnOff(bool switchOn);


        void RandomModulationOnOff(bool switchOn);


        /// <summary>
        /// Measurements return float, unlike the double power values used by the port calls.
        /// </summary>
        float MeasureTxPwr();


        float MeasureRxPwr();


        float MeasureVswr();


        EtsiPortChannelSwitchingModeEnum GetEtsiPortChannelSwitchingMode();


        void SetEtsiPortChannelSwitchingMode(EtsiPortChannelSwitchingModeEnum mode);


        Collection<PortData> GetPortMultiplexSequenceAndExposureTime();


        void SetPortMultiplexSequenceAndExposureTime(Collection<PortData> ports);


        Collection<int> GetETSIPortChannelList(int antennaPort);


        void SetETSIPortChannelList(int antennaPort, IEnumerable<int> channels);


        Collection<ProfileData> GetProfileList();


        int GetProfile();


        void SetProfile(int profileNumber);


        ModulationTypeEnum GetModulationType();


        void SetModulationType(ModulationTypeEnum modulationType);


        int GetDefaultParamset();


        void SetDefaultParamset(int index);


        int GetActiveParamset();


        void SetActiveParamset(int index);


        void SaveActiveParamset();


        void SetExtendedResultFlag(DetailedResultFlagEnum resultFlag);


        int GetInitialQValue();


        void SetInitialQValue(int qValue);


        ASyncObservedListParameters GetASyncObservedListParameters();


        void SetASyncObservedListParameters(ASyncObservedListParameters parameters);


        /// <summary>
        /// The current head is an int set and read through this pair, whereas the _007 calls take a
        /// head number as an argument on each call.
        /// </summary>
        void Set_Current_UHF_Head(int current_BIS_V_Head);


        int Get_Current_UHF_Head();


        int ReadAutoScanTime();


        void WriteAutoScanTime(int autoscantime);


        /// <summary>
        /// Default, increase and current TX power are separate int values, each with its own read
        /// and write. Read_Maximum_TXPower has no writer here; SYS_Write_MaxPower sets a separate
        /// system maximum.
        /// </summary>
        int Read_Default_TXPower();


        void Write_Default_TXPower(int param_Default_TXPower);


        int Read_Increase_TXPower();


        void Write_Increase_TXPower(int param_Increase_TXPower);


        int Read_Current_TXPower();


        void Write_Current_TXPower(int param_Current_TXPower);


        void Write_AccessPassword(uint pw_ui);


        /// <summary>
        /// Defaults to MemBankTypeEnum.EPC when no bank is given.
        /// </summary>
        void Write_Membank(MemBankTypeEnum bankParam = MemBankTypeEnum.EPC);


        int GetPreambleType();


        void Set_PreambleType(int preamble_type);


        int GetUseBlockWrite();


        void SetUseBlockWrite(int pvalue);


        int GetMaxBlockWrite();


        void SetMaxBlockWrite(int pvalue);


        int GetMaxBlockRead();


        void SetMaxBlockRead(int pvalue);


        /// <summary>
        /// Write_AutoSetup takes a bool, but Read_AutoSetup returns a byte. ReadIsAutoSetupActive
        /// and WriteIsAutoSetupActive form a separate bool pair.
        /// </summary>
        void Write_AutoSetup(bool onoff);


        byte Read_AutoSetup();


        int Read_Maximum_TXPower();


        byte Read_ActiveAntenna();


        /// <summary>
        /// Active antennas are passed as a single bitmask byte and read back the same way by
        /// Read_ActiveAntenna.
        /// </summary>
        void Write_ActiveAntenna(byte bitmask_b);


        void SYS_Set_ProductionMode();


        /// <summary>
        /// Takes a password and returns a bool result; SYS_Get_Writing_Mode reads the state back.
        /// </summary>
        bool SYS_Set_Writing_Enabled(string password);


        bool SYS_Get_Writing_Mode();


        string SYS_Read_SerialNumber();


        void SYS_Write_SerialNumber(string sernum);


        byte SYS_Read_RadioStandard();


        void SYS_Write_RadioStandard(byte value);


        int SYS_Read_MaxPower();


        void SYS_Write_MaxPower(int max_power_i);


        short SYS_Read_TxAdjustment();


        void SYS_Write_TxAdjustment(short value);


        short SYS_Read_AntGain();


        void SYS_Write_AntGain(short value);


        short SYS_Read_CableLoss();


        void SYS_Write_CableLoss(short value);


        short SYS_Read_AntPolarization();


        void SYS_Write_AntPolarization(short value);


        short SYS_Read_AntAngle();


        void SYS_Write_AntAngle(short value);


        byte SYS_Read_AutoSetupMargin();


        void SYS_Write_AutoSetupMargin(byte value);


        byte SYS_Read_AutoSetupDistance();


        void SYS_Write_AutoSetupDistance(byte value);


        short SYS_Read_FollowUpTime();


        void SYS_Write_FollowUpTime(short value);


        byte[] SYS_Read_Key();


        void SYS_Write_Key(byte[] key);


        byte[] SYS_Read_AllowedStandard();


        void SYS_Write_AllowedStandard(byte[] standard);


        short SYS_Read_ListenBeforeTalk_Threshold();


        void SYS_Write_ListenBeforeTalk_Threshold(short threshold_i);


        /// <summary>
        /// When bankParam is omitted it defaults to "U". headnum picks the head for this call,
        /// unlike ReadUserData_IOL, which takes neither head nor bank.
        /// </summary>
        byte[] ReadUserData_007(int headnum, UInt32 uaddress, UInt32 ulength, string bankParam = "U");


        byte[] ReadUserData_IOL(UInt32 startaddress_ui, UInt32 length_ui);


        /// <summary>
        /// Same defaults as ReadUserData_007: bankParam is "U" when omitted, and the head comes
        /// from headnum.
        /// </summary>
        void WriteUserData_007(int headnum, UInt32 uaddress, UInt32 ulength, byte[] udata, string bankParam = "U");


        void WriteUserData_IOL(UInt32 uaddress, byte[] udata);


        /// <summary>
        /// Takes a head, an id type, an id length and id bytes plus an address, length and data;
        /// Unselect_007 needs only the head number.
        /// </summary>
        void Select_007(int headnum, TagDataTypeEnum idtype, int idlength, byte[] id_bytes, UInt32 uaddress, UInt32 ulength, byte[] udata);


        /// <summary>
        /// Takes an isepch flag and the id bytes; the matching Unselect_IOL takes no arguments.
        /// </summary>
        void Select_IOL(bool isepch, byte[] id_bytes);


        void Unselect_007(int headnum);


        void Unselect_IOL();


        byte[] ReadEPC_007(int headnum);


        byte[] ReadEPC_IOL();


        void WriteEPC_007(int headnum, byte[] idbytes);


        void WriteEPC_IOL(byte[] epc_ba);


        byte[] ReadTID_007(int headnum);


        byte[] ReadTID_IOL();


        void SetNetParam_007(T_NetParams netparams);


        bool Login_BIS_U61xx(string uname_str, string pw_str);


        bool Logout_BIS_U61xx();


        string Get_UserName_BIS_U61xx();


        LoginLevelEnum GetLoginLevel_BIS_U61xx(string tmp_user_str = "");


        string GetParam_DeviceName_007();


        void SetParam_DeviceName_007(string devname_str);


        string GetParam_DeviceLocation_007();


        void SetParam_DeviceLocation_007(string devloc_str);


        DateTime GetParam_DateTime_007();


        void SetParam_DateTime_007(DateTime curr_dt);


        T_TimeZone GetParam_TimeZoneName();


        void SetParam_TimeZoneName(T_TimeZone timezone_obj);


        int GetParam_DefNumOfReads();


        void SetParam_DefNumOfReads(int tmp_i);


        int GetParam_DefNumOfNoReads();


        void SetParam_DefNumOfNoReads(int tmp_i);


        /// <summary>
        /// The wait time is an Int16, so only values from -32768 to 32767 can be passed.
        /// </summary>
        Int16 GetParam_DefWaitTime();


        void SetParam_DefWaitTime(Int16 tmp_i);


        int GetParam_AsyncScanLoopTime();


        void SetParam_AsyncScanLoopTime(int tmp_i);


        string GetParam_DefaultTagDataFormat();


        void SetParam_DefaultTagDataFormat(string tmp_str);


        string GetParam_DefaultPrefix();


        void SetParam_DefaultPrefix(string tmp_str);


        string GetParam_DefaultSuffix();


        void SetParam_DefaultSuffix(string tmp_str);


        void SetParam_UseLoopFilter(bool onoff);


        T_Filter GetParam_DefStaticFilter();


        void SetParam_DefStaticFilter(T_Filter filter_obj);
        /// <summary>
        /// Raised for scans started with ScanAsync, following the event-based asynchronous pattern.
        /// </summary>
        event EventHandler<ScanCompletedEventArgs> ScanCompleted;
        /// <summary>
        /// Uses AsyncCompletedEventArgs, which can carry an Error and a Cancelled flag.
        /// </summary>
        event EventHandler<AsyncCompletedEventArgs> Disconnected;

        bool IsConnectionAlive { get; }

        EpcTypeEnum Current_EPC_type { get; }
        /// <summary>
        /// TimeoutBoosterBehavior adds 6000 to this value for the duration of an intercepted call
        /// while standby mode is On, then restores it in a finally block. For example, 3000 becomes
        /// 9000 during the call and returns to 3000 even if the call throws.
        /// </summary>
        int Timeout { get; set; }
    }
}
