using System;
using System.Collections.ObjectModel;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Parameters.Normal;

namespace Elnovex.Uhf.Driver
{   
    /// <summary>    
    /// The protocol type of the driver and reader, it can be set with controller type    
    /// </summary>    
    public enum ENum_ProtocolType
    {
        /// <summary>    
        /// Access or Transaction Error   
        /// </summary>    
        undefined = 0,
        /// <summary>    
        /// UHF reader BIS_M_01xx-05x-00x_0xx    
        /// </summary>    
        UHF_Legacy,
        /// <summary>    
        /// UHF reader BIS_M_61xx-00x (same like BIS_M_60xx-00x-006)    
        /// </summary>    
        BIS_U_61xx_007,
        /// <summary>    
        /// RFID reader BIS_V_007 (same like BIS_M_60xx-00x-007)    
        /// </summary>    
        BIS_V_007,
        /// <summary>    
        /// RFID reader BIS_M_2200_002_IOL
        /// </summary>    
        UHF_IOL
    }

    /// <summary>    
    /// Advanced Parameters    
    /// normal parameters can be accessed with other interface    
    /// including limits, runs the command serial communication    
    /// Note: only after the right controller type is set, they will be implemented    
    /// </summary>    
    public interface IAdvancedParameters
    {
        /// <summary>    
        /// Get the function mode    
        /// </summary>    
        /// <returns>The function mode</returns>    
        FunctionModeEnum GetMode();
        /// <summary>    
        /// Set the function mode    
        /// </summary>    
        /// <param name="mode">The function mode</param>    
        void SetMode(FunctionModeEnum mode);
        /// <summary>    
        /// Gets the communications standard    
        /// </summary>    
        /// <returns>The communications standard</returns>    
        CommunicationsStandardEnum GetCommStandard();
        /// <summary>    
        /// Sets the communications standard    
        /// </summary>    
        /// <param name="standard">The communications standard</param>    
        void SetCommStandard(CommunicationsStandardEnum standard);
        /// <summary>    
        /// Get the port power        
        /// </summary>    
        /// <param name="portNumber">port number (1 ~ 4)</param>    
        /// <returns>The port power</returns>    
        double GetPortPower(int portNumber);
        /// <summary>    
        /// Set the port power    
        /// </summary>    
        /// <param name="portNumber">port number (1 ~ 4)</param>    
        /// <param name="portPower">The port power</param>    
        void SetPortPower(int portNumber, double portPower);
        /// <summary>    
        /// Gets the carrier follow up time    
        /// </summary>    
        /// <returns>The carrier follow up time</returns>    
        int GetCarrierFollowUpTime();
        /// <summary>    
        /// Sets the carrier follow up time    
        /// </summary>    
        /// <param name="timeInSec">The carrier follow up time</param>    
        void SetCarrierFollowUpTime(int timeInSec);
        /// <summary>    
        /// Gets the mode of a port (Sync = Exposure time, Async = Sequence step)    
        /// </summary>    
        /// <returns>Sync and Async mode of a port</returns>
        AntennaMode GetAntennaMode();
        /// <summary>    
        /// Sets the mode of a port (Sync = Exposure time, Async = Sequence step)    
        /// </summary>    
        /// <param name="syncMode">Sync mode: N... off, A...on</param>    
        /// <param name="asyncMode">Async mode: N... off, A...on</param>
        void SetAntennaMode(AntennaModeEnum syncMode, AntennaModeEnum asyncMode);
        /// <summary>    
        /// Get cable parameters    
        /// </summary> 
        /// <param name="portNumber">port number (1 ~ 4)</param>    
        /// <returns>The cable loss and antenna gain information</returns>    
        CableLossAndAntennaGain GetCableLossAndAntennaGain(int portNumber);
        /// <summary>    
        /// Set cable parameters    
        /// </summary>    
        /// <param name="portNumber">port number (1 ~ 4)</param>    
        /// <param name="cableLoss">cable Loss</param>    
        /// <param name="antennaGain">antenna Gain</param>    
        void SetCableLossAndAntennaGain(int portNumber, double cableLoss, double antennaGain);
        /// <summary>    
        /// Gets the parameter    
        /// </summary>    
        /// <param name="parameterId">Parameter ID</param>    
        /// <returns>The parameter</returns>    
        long GetParameterById(long parameterId);
        /// <summary>    
        /// Sets the parameter    
        /// </summary>    
        /// <param name="parameterId">Parameter ID</param>    
        /// <param name="parameterValue">The parameter</param>    
        void SetParameterById(long parameterId, long parameterValue);
        /// <summary>    
        /// Gets the license key    
        /// </summary>    
        /// <returns>The license key</returns>    
        string GetLicenseKey();
        /// <summary>    
        /// Gets the time    
        /// </summary>    
        /// <returns>The time</returns>    
        DateTime GetTime();
        /// <summary>    
        /// Sets the time    
        /// </summary>    
        /// <param name="time">The time</param>    
        void SetTime(DateTime time);
        /// <summary>    
        /// Get the up time in seconds since last power up    
        /// </summary>    
        /// <returns>The up time</returns>    
        uint GetUpTime();
        /// <summary>    
        /// Get the temperature of the reader    
        /// </summary>    
        /// <returns>The temp</returns>    
        double GetTemp();
        /// <summary>    
        /// Get the software version of the reader    
        /// </summary>    
        /// <returns>The software version</returns>    
        SoftwareVersionInfo GetSWVersion();
        /// <summary>    
        /// Get the hardware version of the reader    
        /// </summary>    
        /// <returns>The hardware version</returns>    
        HardwareVersionInfo GetHWVersion();

        /// <summary>
        /// Is UHF automatic tag selection on or off
        /// </summary>
        /// <returns>The automatic selection state</returns>
        bool GetAutoSelect();

        /// <summary>
        /// Gets the last PC.
        /// </summary>
        /// <returns>last PC of an EPC Gen2 tag</returns>
        ushort[] GetLastPC();

        /// <summary>    
        /// Load the power up settings to be the factory default        
        /// </summary>    
        void LoadFactoryDefaults();
        /// <summary>    
        /// Prepare firmware update    
        /// </summary>    
        void FwUpdPrepare();
        /// <summary>    
        /// Transfer firmware data    
        /// </summary>    
        /// <param name="firmwareData">The firmware data</param>    
        void FwUpdPutData(byte[] firmwareData);
        /// <summary>    
        /// Store firmware data    
        /// </summary>    
        void FwUpdFlash();
        /// <summary>    
        /// Reset the reader and get it back into the firmware    
        /// </summary>
        void ResetSystem();
        /// <summary>    
        /// Get the selection, session, and target parameters    
        /// </summary>    
        /// <returns>The selection, session, and target parameters</returns>    
        SelSessionAndTargetInfo GetSelSessionAndTarget();
        /// <summary>    
        /// Set the selection, session, and target parameters    
        /// </summary>    
        /// <param name="querySel">The Query Sel Param</param>    
        /// <param name="querySession">The Query Session Param</param>    
        /// <param name="queryTarget">The Query Target Param</param>    
        void SetSelSessionAndTarget(int querySel, int querySession, TargetEnum queryTarget);
        /// <summary>    
        /// Get the upper limit to allow for the air protocol to convert comm errors    
        /// </summary>    
        /// <returns>The maximum number of air communication errors to allow</returns>
        int GetMaxAirCommErrors();
        /// <summary>    
        /// Set the upper limit to allow for the air protocol to convert comm errors    
        /// </summary>    
        /// <param name="maxAirCommErrors">The maximum number of air communication errors to allow</param>    
        void SetMaxAirCommErrors(int maxAirCommErrors);
        /// <summary>    
        /// Set the active antenna to turn on for following commands    
        /// </summary>
        /// <param name="antennaPortNumber">Number of the Antenna Port</param>
        void SetAntenna(int antennaPortNumber);
        /// <summary>    
        /// Set the operating frequency    
        /// </summary>
        /// <param name="frequency">Frequency to Set</param>
        void SetFrequency(int frequency);
        /// <summary>
        /// Reads the noise value.    
        /// </summary>
        /// <returns>noise value</returns>
        int GetNoiseValue();
        /// <summary>
        /// Gets the etsi LBT reference noise value.
        /// </summary>
        /// <returns>etsi LBT reference noise value</returns>
        int GetEtsiLbtReferenceNoiseValue();

        /// <summary>    
        /// Turn the carrier on or off    
        /// </summary>    
        /// <param name="switchOn">true to switch Carrier On, false to switch off</param>
        void CarrierOnOff(bool switchOn);
        /// <summary>    
        /// Turn the random modulation on or off    
        /// </summary>
        /// <param name="switchOn">true to switch modulation On, false to switch off</param>
        void RandomModulationOnOff(bool switchOn);
        /// <summary>    
        /// Measure the transmitter power    
        /// </summary>    
        /// <returns>The transmitter power</returns>    
        float MeasureTxPwr();
        /// <summary>    
        /// Measure the power of the last received message    
        /// </summary>    
        /// <returns>The received power</returns>
        float MeasureRxPwr();
        /// <summary>    
        /// Measure the VSWR    
        /// </summary>    
        /// <returns>The VSWR</returns>    
        float MeasureVswr();

        /// <summary>    
        /// Gets the etsi port channel switching mode    
        /// </summary>    
        /// <returns>The etsi port channel switching mode</returns>    
        EtsiPortChannelSwitchingModeEnum GetEtsiPortChannelSwitchingMode();
        /// <summary>    
        /// Sets the etsi port channel switching mode    
        /// </summary>    
        /// <param name="mode">The etsi port channel switching mode</param>    
        void SetEtsiPortChannelSwitchingMode(EtsiPortChannelSwitchingModeEnum mode);
        /// <summary>    
        /// Get the port multiplex sequence    
        /// </summary>    
        /// <returns>The multiplex sequence</returns>    
        Collection<PortData> GetPortMultiplexSequenceAndExposureTime();
        /// <summary>    
        /// Set the port multiplex sequence    
        /// </summary>    
        /// <param name="ports">The port multiplex sequence</param>    
        void SetPortMultiplexSequenceAndExposureTime(Collection<PortData> ports);
        /// <summary>    
        /// Gets the etsi port channel list for each port    
        /// </summary>    
        /// <param name="antennaPort">The antenna port.</param>    
        /// <returns>Port channel lists</returns>    
        Collection<int> GetETSIPortChannelList(int antennaPort);
        /// <summary>    
        /// Sets the etsi port channel list for each port    
        /// </summary>    
        /// <param name="antennaPort">The antenna port.</param>    
        /// <param name="channels">Etsi port channel list</param>    
        void SetETSIPortChannelList(int antennaPort, System.Collections.Generic.IEnumerable<int> channels);
        /// <summary>    
        /// Gets the general profile list for each port    
        /// </summary>    
        /// <returns>General profile list</returns>    
        Collection<ProfileData> GetProfileList();
        /// <summary>    
        /// Gets the running profile    
        /// </summary>
        /// <returns>Profile number</returns>    
        int GetProfile();
        /// <summary>    
        /// Sets the running profile    
        /// </summary>    
        /// <param name="profileNumber">The profile number</param>
        void SetProfile(int profileNumber);
        /// <summary>    
        /// Gets the modulation type    
        /// </summary>    
        /// <returns>The modulation type</returns>    
        ModulationTypeEnum GetModulationType();
        /// <summary>    
        /// Sets the modulation type    
        /// </summary>    
        /// <param name="modulationType">The modulation type</param>
        void SetModulationType(ModulationTypeEnum modulationType);
        /// <summary>    
        /// Gets the default parameter set    
        /// </summary>    
        /// <returns>The default parameter set</returns>    
        int GetDefaultParamset();
        /// <summary>    
        /// Sets the default parameter set    
        /// </summary>    
        /// <param name="index">The default parameter set</param>    
        void SetDefaultParamset(int index);
        /// <summary>    
        /// Gets the active parameter set
        /// </summary>    
        /// <returns>The active parameter set</returns>
        int GetActiveParamset();
        /// <summary>    
        /// Sets the active parameter set    
        /// </summary> 
        /// <param name="index">The active parameter set</param>  
        void SetActiveParamset(int index);
        /// <summary>
        /// Save of active parameter set in flash memory to be the new default
        /// </summary>
        void SaveActiveParamset();

        /// <summary>    
        /// Sets the extended result flag    
        /// </summary>    
        /// <param name="resultFlag">The detailed result flag</param>
        void SetExtendedResultFlag(DetailedResultFlagEnum resultFlag);
        /// <summary>    
        /// Gets the initial Q value    
        /// </summary>    
        /// <returns>The initial Q value</returns>    
        int GetInitialQValue();
        /// <summary>    
        /// Sets the initial Q value    
        /// </summary>    
        /// <param name="qValue">Q Value</param>
        void SetInitialQValue(int qValue);

        /// <summary>
        /// Gets the Async observerd list
        /// </summary>
        /// <returns>List of Async Observed tags</returns>
        ASyncObservedListParameters GetASyncObservedListParameters();

        /// <summary>
        /// Sets the Async observerd list
        /// </summary>
        /// <param name="parameters">The Async observed list parameters</param>
        void SetASyncObservedListParameters(ASyncObservedListParameters parameters);

        /// <summary>Gets the preamble type.</summary>
        /// <returns>The preamble type to get.</returns>
        int GetPreambleType();

        /// <summary>Sets the preamble type.</summary>
        /// <param name="preamble_type">The preamble type to set.</param>
        void SetPreambleType(int preamble_type);
        
        /// <summary>Gets the use block write.</summary>
        /// <returns>The use block write to get.</returns>
        int GetUseBlockWrite();

        /// <summary>Sets the use block write.</summary>
        /// <param name="pvalue">The use block write to set.</param>
        void SetUseBlockWrite(int pvalue);

        /// <summary>Gets the maximum block write.</summary>
        /// <returns>The maximum block write to get.</returns>
        int GetMaxBlockWrite();

        /// <summary>Sets the maximum block write.</summary>
        /// <param name="pvalue">The maximum block write to set.</param>
        void SetMaxBlockWrite(int pvalue);

        /// <summary>Gets the maximum block read.</summary>
        /// <returns>The maximum block read to get.</returns>
        int GetMaxBlockRead();

        /// <summary>Sets the maximum block read.</summary>
        /// <param name="pvalue">The maximum block read to set.</param>
        void SetMaxBlockRead(int pvalue);
    }
}
