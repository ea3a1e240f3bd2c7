namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    /// <summary>
    /// Command ids of the reader module messages whose classes name their id through this enum.
    /// A response id is its request id + 0x8000. The ids fill gaps of the ids the other message
    /// classes write as numbers (a Get is its Set - 1), so every id in the assembly stays distinct
    /// (ReaderModule builds its lookup table from them).
    /// </summary>
    internal enum ReaderModuleMessage
    {
        GetAntennaList = 1,
        GetCommStandard = 3,
        GetPortPower = 5,
        GetMode = 7,
        SetMode = 8,
        GetPortMultiplexSequenceAndExposureTime = 11,
        GetETSIPortChannelSwitchingMode = 17,
        SetETSIPortChannelSwitchingMode = 18,
        GetETSILBTReferenceNoiseValue = 24,
        GetCarrierFollowUpTime = 25,
        SetCarrierFollowUpTime = 26,
        SetExtResultFlag = 34,
        GetSWVersion = 41,
        GetHWVersion = 42,
        GetLicenseKey = 43,
        FwUpdPrepare = 65,
        FwUpdPutData = 66,
        FwUpdFlash = 67,
        GetSelSessionAndTarget = 128,
        GetMaxAirCommErrors = 132,
        SyncGetEPCs = 256,
        CarrierOnOff = 516,
        GetNoiseValue = 523,
        GPIOGetIOData = 768,

        GetAntennaListResponse = GetAntennaList + 0x8000,
        GetCommStandardResponse = GetCommStandard + 0x8000,
        GetPortPowerResponse = GetPortPower + 0x8000,
        GetModeResponse = GetMode + 0x8000,
        SetModeResponse = SetMode + 0x8000,
        GetPortMultiplexSequenceAndExposureTimeResponse = GetPortMultiplexSequenceAndExposureTime + 0x8000,
        GetETSIPortChannelSwitchingModeResponse = GetETSIPortChannelSwitchingMode + 0x8000,
        SetETSIPortChannelSwitchingModeResponse = SetETSIPortChannelSwitchingMode + 0x8000,
        GetETSILBTReferenceNoiseValueResponse = GetETSILBTReferenceNoiseValue + 0x8000,
        GetCarrierFollowUpTimeResponse = GetCarrierFollowUpTime + 0x8000,
        SetCarrierFollowUpTimeResponse = SetCarrierFollowUpTime + 0x8000,
        SetExtResultFlagResponse = SetExtResultFlag + 0x8000,
        GetHWVersionResponse = GetHWVersion + 0x8000,
        GetLicenseKeyResponse = GetLicenseKey + 0x8000,
        FwUpdPrepareResponse = FwUpdPrepare + 0x8000,
        FwUpdPutDataResponse = FwUpdPutData + 0x8000,
        FwUpdFlashResponse = FwUpdFlash + 0x8000,
        GetSelSessionAndTargetResponse = GetSelSessionAndTarget + 0x8000,
        GetMaxAirCommErrorsResponse = GetMaxAirCommErrors + 0x8000,
        SyncGetEPCsResponse = SyncGetEPCs + 0x8000,
        CarrierOnOffResponse = CarrierOnOff + 0x8000,
        GetNoiseValueResponse = GetNoiseValue + 0x8000,
        GPIOGetIODataResponse = GPIOGetIOData + 0x8000
    }
}
