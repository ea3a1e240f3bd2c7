/*
 * Turns a master configuration status value into six boolean flags and a readable Description
 * string. The constructor and Resolve both start by clearing every property, so each Resolve call
 * replaces the earlier state instead of merging into it. Each flag is set only when its enum bits
 * appear in the value. Because this is a struct, calling Resolve or Init on a copy, such as one
 * returned from a property, changes only that copy.
 */
using System.Linq;

namespace Elnovex.IOL_Driver.Communication
{
    public struct STRUCT_MasterConfig
    {
        /// <summary>内部状态.  表达不同的PLC之间连接状态和工装（上位机）之间的操作状态</summary>
        public bool IS_MCS_PLC_CONNECTED { get; private set; }

        /// <summary>内部状态. 表达IOL-master是否已经配置</summary>
        public bool IS_MCS_PLC_CONFIGURED { get; private set; }

        /// <summary>内部状态. 表达是否允许不同的PLC访问这个Driver</summary>
        public bool MCS_PLC_EXCLUSIVE { get; private set; }

        /// <summary>内部状态. 表达传感器工装（！上位机）是否允许操作Driver, in case of EXCLUSIVE_NOT_PLC, then also IS_MCS_PLC_CONNECTED nust be set</summary>
        public bool IS_MCS_TOOL_EXCLUSIVE { get; private set; }

        /// <summary>内部状态. 表达不同的PLC连接失败</summary>
        public bool IS_MCS_PLC_CONNECT_FAILED { get; private set; }

        /// <summary>内部状态. 表达传感器工装（！上位机）是否连接</summary>
        public bool IS_MCS_TOOL_CONNECTED { get; private set; }

        /// <summary>Content of ENum_MasterConfigStatus</summary>
        public string Description { get; private set; }

        /// <summary>progressively add by logical or from ENum_MasterConfigStatus</summary>
        public STRUCT_MasterConfig(CONF.ENum_MasterConfigStatus tmp_en)
            : this()
        {
            IS_MCS_PLC_CONNECTED        = false;
            IS_MCS_PLC_CONFIGURED       = false;
            MCS_PLC_EXCLUSIVE           = false;
            IS_MCS_TOOL_EXCLUSIVE       = false;
            IS_MCS_PLC_CONNECT_FAILED   = false;
            IS_MCS_TOOL_CONNECTED       = false;
            Description                 = "";

            Resolve(tmp_en);
        }

        /// <summary>
        /// Puts the struct back to its cleared state: every flag false and Description empty.
        /// Resolve calls this first.
        /// </summary>
        public void Init()
        {
            IS_MCS_PLC_CONNECTED        = false;
            IS_MCS_PLC_CONFIGURED       = false;
            MCS_PLC_EXCLUSIVE           = false;
            IS_MCS_TOOL_EXCLUSIVE       = false;
            IS_MCS_PLC_CONNECT_FAILED   = false;
            IS_MCS_TOOL_CONNECTED       = false;
            Description                 = "";
        }   //public void Init()

        public void Resolve(CONF.ENum_MasterConfigStatus tmp_en)
        {
            // Only the low 8 bits of the enum are used. The description starts with the raw value
            // in two hex digits, so a value of 5 gives "0x05 - { ".
            byte ubyte = (byte)tmp_en;
            string sDescription = "0x" + ubyte.ToString("X2") + " - { ";

            // Clearing here means a flag set by an earlier Resolve call goes back to false when
            // its bit is missing from the new value.
            Init();
            // A flag is set if any bit of the enum member overlaps the value, because the test is
            // a nonzero AND after masking.
            if ((((byte)tmp_en) & (byte)(CONF.ENum_MasterConfigStatus.MCS_PLC_CONNECTED)) > 0)
            {
                sDescription            += "MCS_PLC_CONNECTED, ";
                IS_MCS_PLC_CONNECTED    = true;
            }

            if ((((byte)tmp_en) & (byte)(CONF.ENum_MasterConfigStatus.MCS_PLC_CONFIGURED)) > 0)
            {
                sDescription            += "MCS_PLC_CONFIGURED, ";
                IS_MCS_PLC_CONFIGURED   = true;
            }

            if ((((byte)tmp_en) & (byte)(CONF.ENum_MasterConfigStatus.MCS_PLC_EXCLUSIVE)) > 0)
            {
                sDescription        += "MCS_PLC_EXCLUSIVE, ";
                MCS_PLC_EXCLUSIVE   = true;
            }

            if ((((byte)tmp_en) & (byte)(CONF.ENum_MasterConfigStatus.MCS_TOOL_EXCLUSIVE)) > 0)
            {
                sDescription            += "MCS_TOOL_EXCLUSIVE, ";
                IS_MCS_TOOL_EXCLUSIVE   = true;
            }

            if ((((byte)tmp_en) & (byte)(CONF.ENum_MasterConfigStatus.MCS_PLC_CONNECT_FAILED)) > 0)
            {
                sDescription                += "MCS_PLC_CONNECT_FAILED, ";
                IS_MCS_PLC_CONNECT_FAILED   = true;
            }

            if ((((byte)tmp_en) & (byte)(CONF.ENum_MasterConfigStatus.MCS_TOOL_CONNECTED)) > 0)
            {
                sDescription        += "MCS_TOOL_CONNECTED, ";
                IS_MCS_TOOL_CONNECTED = true;
            }

            // Each matched name keeps its trailing ", ", so the result looks like "0x01 - {
            // MCS_PLC_CONNECTED, }". A zero value gives "0x00 - { }".
            sDescription += "}";
            Description = sDescription;
        }   //public void Resolve(CONF.ENum_MasterConfigStatus tmp_en)
    }   //public struct STRUCT_MasterConfig
}   //namespace Elnovex.IOL_Driver.Communication
