using System.Timers;

namespace Elnovex.IOL_Driver.Communication.EVNT
{
    /// <summary>
    /// These codes are produced locally and are not part of the device event code table.
    /// </summary>
    public enum ENum_EVNT_Local // LOCAL EVENT CODE:
    {                           // ...............................

        PD_STATUS_VALID = 0x00,
        PD_STATUS_INVALID = 0x40,
        /// <summary>
        /// 0xFF must stay out of the PLC report path; it only starts local diagnostics.
        /// </summary>
        Locally_Generated = 0xFF          // Do not report this event code to PLC. Start a DiagnosticRetriveter FSM.
    }

    /// <summary>
    /// Type occupies bits 4-5 of the event qualifier byte, e.g. error is 3 &lt;&lt; 4 = 0x30.
    /// </summary>
    public enum ENum_EVNT_Type
    {
        EVNT_TYPE_ERROR = 3 << 4,
        EVNT_TYPE_WARNING = 2 << 4,
        EVNT_TYPE_MESSAGE = 1 << 4
    }

    /// <summary>
    /// Mode occupies bits 6-7 of the qualifier byte, e.g. coming is 3 &lt;&lt; 6 = 0xC0; combined
    /// with an error type it gives 0xF0.
    /// </summary>
    public enum ENum_EVNT_Mode
    {
        EVNT_MODE_SINGLE = 1 << 6,
        EVNT_MODE_COMING = 3 << 6,
        EVNT_MODE_GOING = 2 << 6
    }

    /// <summary>
    /// Instance occupies the low bits of the qualifier byte and can be or-ed with type and mode,
    /// e.g. 0xC0 | 0x30 | 3 = 0xF3.
    /// </summary>
    public enum ENum_EVNT_Instance
    {
        EVNT_INST_UNKNOWN = 0,
        EVNT_INST_PHL = 1,
        EVNT_INST_DL = 2,
        EVNT_INST_AL = 3,
        EVNT_INST_APPL = 4
    }


    /// <summary>
    /// Values are 16-bit event codes as received from the device; the section headings above each
    /// group do not always match the numeric ranges below them.
    /// </summary>
    public enum ENum_EVNT_Code /* http://www.io-link.com/share/Downloads/TM_Test/V1.1.3/IOL-Spec_V1.1.3.zip - Table 47 */
    {
        //	--- PHYSICAL LAYER (ERROR 0x1xxx) ---
        No_malfunction = 0x0000,
        Unknown_error = 0x1000,

        // --- PHYSICAL LAYER (WARNING 0x41xx) ---
        Temperature_fault__Overload = 0x4000,
        // --- PHYSICAL LAYER (MESSAGE 0x42xx) ---
        Device_temperature_overrun__Clear_source_of_heat = 0x4210,
        Device_temperature_underrun__Insulate_Device = 0x4220,

        // --- PHYSICAL LAYER ERROR 0x1xxx ---
        // --- DATA LINK ERROR 0x3xxx ---
        Device_hardware_fault__Device_exchange = 0x5000,
        // --- DATA LINK WARNING 0x51xx ---
        Component_malfunction__Repair_or_exchange = 0x5010,
        // --- DATA LINK MESSAGE 0x52xx ---
        Non_volatile_memory_loss__Check_batteries = 0x5011,
        Batteries_low__Exchange_batteries = 0x5012,

        // --- PHYSICAL LAYER ERROR 0x1xxx ---
        // --- PHYSICAL LAYER WARNING 0x41xx ---
        // -- PHYSICAL LAYER  MESSAGE 0x42xx ---
        // -- DATA LINK ERROR 0x3xxx ---
        General_power_supply_fault__Check_availability = 0x5100,
        // --- DATA LINK WARNING 0x51xx ---
        Fuse_blown_open__Exchange_fuse = 0x5101,
        // -- DATA LINK MESSAGE 0x52xx ---
        Primary_supply_voltage_overrun__Check_tolerance = 0x5110,
        Primary_supply_voltage_underrun__Check_tolerance = 0x5111,
        Secondary_supply_voltage_fault__Check_tolerance = 0x5112,

        // --- PHYSICAL LAYER ERROR 0x1xxx ---
        // --- PHYSICAL LAYER WARNING 0x41xx ---
        // --- PHYSICAL LAYER MESSAGE 0x42xx ---
        // --- DATA LINK ERROR 0x3xxx ---
        Device_software_fault__Check_firmware_revision = 0x6000,
        // --- DATA LINK WARNING 0x61xx ---
        Parameter_error__Check_data_sheet_and_values = 0x6320,
        // --- DATA LINK MESSAGE 0x62xx ---
        Parameter_missing__Check_data_sheet = 0x6321,
        Parameter_changed__Check_configuration = 0x6350,

        // --- PHYSICAL LAYER ERROR 0x1xxx ---
        // --- PHYSICAL LAYER WARNING 0x41xx ---
        // --- PHYSICAL LAYER MESSAGE 0x42xx ---
        // --- DATA LINK ERROR 0x3xxx ---
        // --- DATA LINK WARNING 0x61xx ---
        // --- DATA LINK MESSAGE 0x62xx ---
        // --- APPLICATION LAYER ERROR 0x7xxx ---
        Wire_break_of_a_subordinate_device__Check_installation = 0x7700,
        /// <summary>
        /// Subordinate device numbers 1 to 15 map to the low nibble of 0x770x.
        /// </summary>
        Wire_break_of_subordinate_device_01__Check_installation = 0x7701,
        Wire_break_of_subordinate_device_02__Check_installation = 0x7702,
        Wire_break_of_subordinate_device_03__Check_installation = 0x7703,
        Wire_break_of_subordinate_device_04__Check_installation = 0x7704,
        Wire_break_of_subordinate_device_05__Check_installation = 0x7705,
        Wire_break_of_subordinate_device_06__Check_installation = 0x7706,
        Wire_break_of_subordinate_device_07__Check_installation = 0x7707,
        Wire_break_of_subordinate_device_08__Check_installation = 0x7708,
        Wire_break_of_subordinate_device_09__Check_installation = 0x7709,
        Wire_break_of_subordinate_device_10__Check_installation = 0x770A,
        Wire_break_of_subordinate_device_11__Check_installation = 0x770B,
        Wire_break_of_subordinate_device_12__Check_installation = 0x770C,
        Wire_break_of_subordinate_device_13__Check_installation = 0x770D,
        Wire_break_of_subordinate_device_14__Check_installation = 0x770E,
        Wire_break_of_subordinate_device_15__Check_installation = 0x770F,
        Short_circuit__Check_installation = 0x7710,
        Ground_fault__Check_installation = 0x7711,
        // --- APPLICATION LAYER WARNING 0x81xx ---
        Technology_specific_application_fault__Reset_Device = 0x8C00,
        // --- APPLICATION  LAYER MESSAGE 0x82xx ---
        Simulation_active__Check_operational_mode = 0x8C01,
        Process_variable_range_overrun__Process_Data_uncertain = 0x8C10,
        Measurement_range_overrun__Check_application = 0x8C20,
        Process_variable_range_underrun__Process_Data_uncertain = 0x8C30,
        Maintenance_required__Cleaning = 0x8C40,
        Maintenance_required__Refill = 0x8C41,
        Maintenance_required__Exchange_wear_and_tear_parts = 0x8C42

    };
}
