using System.Linq;
using Elnovex.BIS;

namespace Elnovex.BIS.Interfaces
{
    /// <summary>
    /// Contract for a connection to one controller. Operations report their outcome through the
    /// returned Error value or a bool.
    /// </summary>
    public interface IPort
    {
        uint MAX_IOBUFFER_SIZE { get; }
        Enumerations.BISSystem BISSystem { get; }
        bool IsSystem_BIS_L_400_035 { get; }
        Enumerations.ErrorList LastError { get; }
        Enumerations.PortType Port { get; }
        string Address { get; }
        bool isOpened { get; }
        Enumerations.ElnovexProtocol Protocol { get; }
        Enumerations.Termination Termination { get; }
        Enumerations.BISInterface BISInterface { get; }

        /// <summary>
        /// The list is passed by ref, so an implementation may replace the caller's instance rather
        /// than only filling it.
        /// </summary>
        Enumerations.Error ReadTagID(ref Enumerations.TagUIDList _uIDList);

        /// <summary>
        /// Each tag access names a head and a block size along with the address range, so the same
        /// range is chosen per read head.
        /// </summary>
        Enumerations.Error ReadData(uint Address, uint Length, Enumerations.Heads Head, Enumerations.BlockSize BlockS, out string DataBuffer);

        /// <summary>
        /// The LConfig variants take no address or length, only the head.
        /// </summary>
        Enumerations.Error ReadData_LConfig(Enumerations.Heads Head, out string DataBuffer);

        /// <summary>
        /// This parameter is spelled Lenght, unlike the other methods. Callers using named
        /// arguments must use this spelling.
        /// </summary>
        Enumerations.Error WriteData(uint Address, uint Lenght, Enumerations.Heads Head, Enumerations.BlockSize BlockS, string DataBuffer, bool IsInit);

        Enumerations.Error WriteData_LConfig(Enumerations.Heads Head, string DataBuffer);

        Enumerations.Error WritePattern(uint Address, uint Length, Enumerations.Heads Head, Enumerations.BlockSize BlockS, char Pattern);

        Enumerations.Error InitDataCarrier(uint Length, Enumerations.Heads Head, Enumerations.BlockSize BlockS);

        Enumerations.Error ChangeKey(Enumerations.Heads Head, Enumerations.BISItem ItemType, string NewKey);

        Enumerations.Error ResetUnit();

        Enumerations.Error MakeReadonly_LConfig(Enumerations.Heads Head);

        Enumerations.Error CableBreakTest();

        /// <summary>
        /// The BIS_V head methods return bool instead of an Error value, so callers learn only
        /// success or failure from the result.
        /// </summary>
        bool GetBIS_V_HeadTypes(out Enumerations.BISSystem[] headtypes);

        bool SetBIS_V_HeadTypes(Enumerations.BISSystem[] headtypes);

        bool GetBIS_V_HeadBlockSizes(out Enumerations.BlockSize[] blocksizes);

        bool SetBIS_V_HeadBlockSizes(Enumerations.BlockSize[] blocksizes);

        bool GetBIS_V_HeadStrings(out string[] headstrings);

        bool SetBIS_V_HeadStrings(string[] headstrings);

        Enumerations.Error GetVersion(out string VersionBuffer);

        bool SetLanguage(string lang_str);

        /// <summary>
        /// Sets the device parameters
        /// </summary>
        /// <param name="dataParam"> DeviceSettings class</param>
        Enumerations.Error SetDeviceParam(Enumerations.DeviceSettings dataParam);

        /// <summary>
        /// Retrieves the device parameters
        /// </summary>
        /// <param name="dataParam">DeviceSettings structure</param>
        Enumerations.Error GetDeviceParam(out Enumerations.DeviceSettings dataParam);


        /// <summary>
        /// Sets the device networksettings
        /// </summary>
        /// <param name="dataParam">NetworkSettings structure</param>
        Enumerations.Error SetNetworkParam(Enumerations.NetworkSettings dataParam);

        /// <summary>
        /// Retrieves the device networksettings
        /// </summary>
        /// <param name="dataParam">NetworkSettings structure</param>
        Enumerations.Error GetNetworkParam(out Enumerations.NetworkSettings dataParam);

        /// <summary>
        /// Sets the parameters for a specific head.
        /// </summary>
        Enumerations.Error SetHeadParam(Enumerations.Heads Head, Enumerations.HeadSettings dataParam);

        /// <summary>
        /// Gets the settings for a specific head.
        /// </summary>
        /// <param name="Head">head to get setting from</param>
        /// <param name="dataParam">The head parameters which will be returned</param>
        Enumerations.Error GetHeadParam(Enumerations.Heads Head, out Enumerations.HeadSettings dataParam);

        /// <summary>
        /// Sets the parameters for the IOLink
        /// </summary>
        /// <param name="dataParam">The IOLink parameters for setting up</param>
        Enumerations.Error SetIoLinkParam(Enumerations.IoLinkSettings dataParam);

        /// <summary>
        /// IO-Link data travels as byte arrays, while tag data in ReadData and WriteData travels as
        /// strings.
        /// </summary>
        Enumerations.Error Read_IOLink_SYNC(uint uaddress, uint ulength, out byte[] in_buffer_ba);

        Enumerations.Error Write_IOLink_SYNC(uint uaddress, uint ulength, byte[] out_buffer_ba);

        /// <summary>
        /// Retrieves all IOLink parameters
        /// </summary>
        /// <param name="dataParam">IOLink parameters which will be returned</param>
        Enumerations.Error GetIoLinkParam(out Enumerations.IoLinkSettings dataParam);

        /// <summary>
        /// The mask and the action are each split into a high byte and a low byte.
        /// </summary>
        Enumerations.Error SetLock(Enumerations.Heads head_en, byte maskhigh, byte masklow, byte actionhigh, byte actionlow);

        bool Wait_ForCommand_Completed();

    }
}
