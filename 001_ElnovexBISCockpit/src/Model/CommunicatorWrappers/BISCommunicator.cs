using Elnovex.BIS;
using Elnovex.BIS.Enumerations;
using Elnovex.BIS.Interfaces;

namespace Elnovex.BISCockpit.Model.CommunicatorWrappers
{
    /// <summary>
    /// The device connection behind App.CommunicatorObj: opens the reader through
    /// DriverFunctions.OpenDevice and runs each job on the IPort it returns. Every job returns true
    /// on success; otherwise IsStatusErr is set and ErrorString holds the driver's error text. Read
    /// jobs leave their data in DataString (one character per byte) or in their ref argument.
    /// </summary>
    public class BISCommunicator
    {
        IPort Port;

        public bool IsConnected { get { return Port != null && Port.isOpened; } }
        public bool IsStatusErr { get; private set; }
        public string ErrorString { get; private set; }
        public string StatusMess { get; private set; }
        /// <summary>When set, the workers report a failed job without setting the error flag; no job here sets it.</summary>
        public bool DismisErr { get; set; }
        public string DataString { get; private set; }
        public BISSystem CurrentBIS { get; private set; }
        public BISInterface CurrentBISInterface { get { return Port == null ? BISInterface.RS232 : Port.BISInterface; } }
        public uint MAX_IOBUFFER_SIZE { get { return Port == null ? 0 : Port.MAX_IOBUFFER_SIZE; } }
        public bool IsSystem_BIS_L_400_035 { get { return Port != null && Port.IsSystem_BIS_L_400_035; } }

        /// <summary>Head types, block sizes and names of the BIS V heads, read with the version.</summary>
        public BISSystem[] BISV_Headtypes = new BISSystem[4];
        public string[] BISV_HeadStrings = new string[4];
        public BlockSize[] BISV_Blocksizes = new BlockSize[4];

        bool Result(Error err)
        {
            IsStatusErr = err.ErrorNumber != 0;
            ErrorString = IsStatusErr ? err.ErrorString : "";
            return !IsStatusErr;
        }

        bool Result(bool ok)
        {
            return Result(new Error(ok ? 0 : ErrorList.ERR80_NOT_AVAIL));
        }

        public bool Connect(BISSystem system, PortType portType, Baudrates baudRate, Databits dataBits, Stopbit stopBit,
            ParitySet parity, string address, Termination termination)
        {
            if (IsConnected) Disconnect();
            CurrentBIS = system;
            Port = DriverFunctions.Instance.OpenDevice(system, portType, baudRate, dataBits, stopBit, parity, address, termination);
            Result(DriverFunctions.Instance.LastError);
            StatusMess = ErrorString;
            return Port != null;
        }

        public bool Disconnect()
        {
            bool closed = Port == null || DriverFunctions.Instance.CloseDevice(ref Port);
            Result(closed);
            StatusMess = ErrorString;
            return closed;
        }

        /// <summary>
        /// Reads the version into StatusMess; for BIS V also the head types, block sizes and names.
        /// </summary>
        public bool GetVersion()
        {
            string version;
            bool ok = Result(Port.GetVersion(out version));
            if (ok && CurrentBIS == BISSystem.BIS_V)
                ok = Result(Port.GetBIS_V_HeadTypes(out BISV_Headtypes) && Port.GetBIS_V_HeadBlockSizes(out BISV_Blocksizes)
                    && Port.GetBIS_V_HeadStrings(out BISV_HeadStrings));
            StatusMess = ok ? "\n    " + CurrentBIS + "\nFirmware: \n    " + version : ErrorString;
            return ok;
        }

        /// <summary>
        /// Hands the BIS V head data kept from an earlier version read back to the driver.
        /// </summary>
        public void Refresh_BISV_HeadInfo()
        {
            Result(Port.SetBIS_V_HeadTypes(BISV_Headtypes) && Port.SetBIS_V_HeadBlockSizes(BISV_Blocksizes)
                && Port.SetBIS_V_HeadStrings(BISV_HeadStrings));
        }

        public bool ReadTagID(ref TagUIDList uidList) { return Result(Port.ReadTagID(ref uidList)); }

        public bool ReadData(uint address, uint length, Heads head, BlockSize blockSize)
        {
            string data;
            bool ok = Result(Port.ReadData(address, length, head, blockSize, out data));
            DataString = data ?? "";
            return ok;
        }

        public bool ReadData_LConfig(Heads head)
        {
            string data;
            bool ok = Result(Port.ReadData_LConfig(head, out data));
            DataString = data ?? "";
            return ok;
        }

        public bool WriteData(uint address, uint length, Heads head, BlockSize blockSize, string data, bool isInit)
        {
            return Result(Port.WriteData(address, length, head, blockSize, data, isInit));
        }

        public bool WriteData_LConfig(Heads head, string data) { return Result(Port.WriteData_LConfig(head, data)); }
        public bool MakeReadonly_LConfig(Heads head) { return Result(Port.MakeReadonly_LConfig(head)); }
        public bool SetDeviceParam(DeviceSettings param) { return Result(Port.SetDeviceParam(param)); }
        public bool GetDeviceParam(ref DeviceSettings param) { return Result(Port.GetDeviceParam(out param)); }
        public bool SetNetworkParam(NetworkSettings param) { return Result(Port.SetNetworkParam(param)); }
        public bool GetNetworkParam(ref NetworkSettings param) { return Result(Port.GetNetworkParam(out param)); }
        public bool SetHeadParam(Heads head, HeadSettings param) { return Result(Port.SetHeadParam(head, param)); }
        public bool GetHeadParam(Heads head, ref HeadSettings param) { return Result(Port.GetHeadParam(head, out param)); }
        public bool SetIoLinkParam(IoLinkSettings param) { return Result(Port.SetIoLinkParam(param)); }
        public bool GetIoLinkParam(ref IoLinkSettings param) { return Result(Port.GetIoLinkParam(out param)); }

        public bool SetLock(Heads head, byte maskHigh, byte maskLow, byte actionHigh, byte actionLow)
        {
            return Result(Port.SetLock(head, maskHigh, maskLow, actionHigh, actionLow));
        }

        public bool Read_IOLink_IN_Buffer(int address, int length, ref byte[] buffer)
        {
            return Result(Port.Read_IOLink_SYNC((uint)address, (uint)length, out buffer));
        }

        public bool Write_IOLink_OUT_Buffer(int address, int length, byte[] buffer)
        {
            return Result(Port.Write_IOLink_SYNC((uint)address, (uint)length, buffer));
        }
    }
}
