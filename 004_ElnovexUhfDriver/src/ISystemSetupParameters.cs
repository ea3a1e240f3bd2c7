using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.Driver.Parameters.SytemSetup;

namespace Elnovex.Uhf.Driver
{
    /// <summary>
    /// Contract for reading and writing the head's system-setup values. The method comments give
    /// the ranges and units; this interface does not enforce them.
    /// </summary>
    public interface ISystemSetupParameters
    {
        /// <summary>
        /// Sets the system parameters to production mode
        /// </summary>
        void SYS_Set_ProductionMode();

        /// <summary>
        /// Changes the setup level for accessing system setup parameters
        /// </summary>
        /// <param name="password">string password</param>
        /// <returns>True if change succeeded</returns>
        bool SYS_Set_Writing_Enabled(string password);

        /// <summary>
        /// Gets the setup level for accessing the system setup parameters
        /// </summary>
        /// <returns>True if setup level is service level, otherwise setup level is user level</returns>
        bool SYS_Get_Writing_Mode();

        /// <summary>
        /// Reads the serial number of the read/write head
        /// </summary>
        /// <returns>Reads the serial number of the read/write head</returns>
        string SYS_Read_SerialNumber();

        /// <summary>
        /// Writes a serial number into the configuration memory
        /// </summary>
        /// <param name="sernum">Valid 16 byte serial number</param>
        void SYS_Write_SerialNumber(string sernum);

        /// <summary>
        /// Retrieves the actual set communication standard
        /// </summary>
        /// <returns>A communication standard supported by the UHF R/W head</returns>
        byte SYS_Read_RadioStandard();

        /// <summary>
        /// Sets the communication standard if multiple standards are supported
        /// </summary>
        /// <param name="value">A communication standard supported by the UHF R/W head</param>
        void SYS_Write_RadioStandard(byte value);

        /// <summary>
        /// Retrieves the actually set transmit power of the UHF R/W head in dBm
        /// </summary>
        /// <returns>Power in dBm</returns>
        int SYS_Read_MaxPower();

        /// <summary>
        /// Sets the actual transmit power of the UHF R/W head in dBm
        /// </summary>
        /// <param name="max_power_i">Power in dBm</param>
        void SYS_Write_MaxPower(int max_power_i);

        //------------------
        // Automatic Read-Range Setup
        // Setup vlaues
        /// <summary>
        /// The write conductivity adjustement of the UHF R/W head as calibrated by Elnovex
        /// </summary>
        /// <returns>Adjustment value</returns>
        short SYS_Read_TxAdjustment();

        /// <summary>
        /// Not possible to set, adjust "transmit power"
        /// </summary>
        /// <param name="value">Value between -6...+6</param>
        void SYS_Write_TxAdjustment(short value);


        /// <summary>
        /// Gain (gain) of the connected antenna
        /// (at center frequency)
        /// </summary>
        /// <returns>Gain</returns>
        short SYS_Read_AntGain();

        /// <summary>
        /// Gain (gain) of the connected antenna
        /// </summary>
        /// <param name="value">Gain value between -6..+6 (tenth dB)</param>
        void SYS_Write_AntGain(short value);


        /// <summary>
        /// Attenuation of the HF cable between R/W head and antenna
        /// (at center frequency)
        /// </summary>
        short SYS_Read_CableLoss();

        /// <summary>
        /// Attenuation of the HF cable between R/W head and antenna
        /// </summary>
        /// <param name="value">Loss value between 0...40 (tenth dB)</param>
        void SYS_Write_CableLoss(short value);


        /// <summary>
        /// Polarization of the used antenna
        /// </summary>
        /// <returns>Value between -1 and +1, 0 stands for right hand circular polarization</returns>
        short SYS_Read_AntPolarization();

        /// <summary>
        /// Polarization of the used antenna
        /// </summary>
        /// <param name="value">Value between -1 and +1, 0 stands for right hand circular polarization</param>
        void SYS_Write_AntPolarization(short value);


        /// <summary>
        /// Angle between R/W head and tag
        /// </summary>
        /// <returns>Angle in degrees between -60 and +60</returns>
        short SYS_Read_AntAngle();

        /// <summary>
        /// Angle between R/W head and tag
        /// </summary>
        /// <param name="value">Angle in degrees between -60 and +60</param>
        void SYS_Write_AntAngle(short value);

        /// <summary>
        /// Reserve during ranging
        /// </summary>
        /// <returns>Value in dB are between 0...+12)</returns>
        byte SYS_Read_AutoSetupMargin();

        /// <summary>
        /// Reserve during ranging
        /// </summary>
        /// <param name="value">Value in dB between 0...+12</param>
        void SYS_Write_AutoSetupMargin(byte value);


        /// <summary>
        /// Distance between between R/W head and object
        /// combined with object reflection damping
        /// </summary>
        /// <returns>In m, values between 05..19</returns>
        byte SYS_Read_AutoSetupDistance();

        /// <summary>
        /// Distance between between R/W head and object
        /// combined with object reflection damping
        /// </summary>
        /// <param name="value">In m, values between 05..19</param>
        void SYS_Write_AutoSetupDistance(byte value);

        /// <summary>
        /// Followup time for communication from the R/W head to the Object
        /// </summary>
        /// <returns>in ms between 0...300 (only full ms!)</returns>
        short SYS_Read_FollowUpTime();

        /// <summary>
        /// Followup time for communication from the R/W head to the Object
        /// </summary>
        /// <param name="value">in ms between 0...300 (only full ms!)</param>
        void SYS_Write_FollowUpTime(short value);

        /// <summary>
        /// Unlock key for R/W head, usually stored in System File
        /// !Attention when reading, for data security reasons the cyclic redundancy check (CRC) is used instead of the key itself
        /// </summary>
        /// <returns>16 byte array</returns>
        byte[] SYS_Read_Key();

        /// <summary>
        /// Unlock key for R/W head, usually stored in System File
        /// </summary>
        /// <param name="key">16 byte array</param>
        void SYS_Write_Key(byte[] key);

        /// <summary>
        /// Allowed communication standards
        /// </summary>
        /// <returns>array of 10 bytes</returns>
        byte[] SYS_Read_AllowedStandard();

        /// <summary>
        /// Allowed communication standards of the UHF R/W head that can be set at communication setup
        /// </summary>
        /// <param name="standard">10 byte array</param>
        void SYS_Write_AllowedStandard(byte[] standard);

        /// <summary>
        /// Threshold power value for the LBT RSSI measurement
        /// </summary>
        /// <returns>
        /// Threshold-power value in dBm (up to 36 dBm).
        /// Value corresponds to the actually set radio standard and is invariable for all other standards. 
        /// It is automatically set by the firmware.
        /// It is not possible to adjust this value, it is a fault-indicator by loss of the setup information at the radio-communication standard setting
        /// </returns>
        short SYS_Read_ListenBeforeTalk_Threshold();

        /// <summary>
        /// Threshold power value for the LBT RSSI measurement
        /// </summary>
        /// <param name="threshold_i">Threshold-power value in dBm (up to 36 dBm).</param>
        void SYS_Write_ListenBeforeTalk_Threshold(short threshold_i);
    }
}
