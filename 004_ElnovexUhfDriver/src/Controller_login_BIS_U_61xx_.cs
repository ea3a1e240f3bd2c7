/*
 * Handles user login and logout on parameter 4103, selects the active UHF head, and reads and
 * writes the system-setup values: serial number, key, allowed standards, radio standard, max
 * power, TX adjustment, antenna gain, cable loss, polarization and angle. Each accessor branches
 * on Curr_ProtocolType. The BIS types use ReadParameter/WriteParameter with a parameter number,
 * and UHF_IOL uses ReadParameter_IOL/WriteParameter_IOL with index 134 plus a subindex. Two-byte
 * numbers go through Get_Num_from_Array and Get_Array_from_Num: low byte first for BIS_V_007, high
 * byte first for IO-Link. Shared state includes CurrLoginLevel_en, Current_UHF_Head,
 * IsEnabledSystemSetupWriting and IsInt16_TXPower_IOL_Mode, and the last of these must be set by
 * SYS_Read_MaxPower before SYS_Write_MaxPower.
 */
namespace Elnovex.Uhf.Driver
{
    using Elnovex.Uhf.Driver.Communication;
    using Elnovex.Uhf.Driver.Parameters.Normal;
    using System;
    using System.Diagnostics;
    using System.Text;
    using System.Threading;

    public partial class Controller : IAdvancedParameters, INormalParameters, IDisposable, ISystemSetupParameters
    {
        /// <summary>
        /// Works out the level from the name alone, without any device call. A null or empty name
        /// gives unknown, either admin name gives admin, the expert name gives expert, and any
        /// other non-empty name gives user. The result is stored in CurrLoginLevel_en as well as
        /// returned.
        /// </summary>
        public LoginLevelEnum GetLoginLevel_BIS_U61xx(string tmp_user_str = "")
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetLoginLevel", "");
            LoginLevelEnum tmp_loglevel_en = LoginLevelEnum.unknown;
            this.CurrLoginLevel_en = tmp_loglevel_en;

            if (!string.IsNullOrEmpty(tmp_user_str))
            {
                if (tmp_user_str == DEFAULT_ADMIN_NAME_STR || tmp_user_str == DEFAULT_ADMIN_NAME2_STR)
                {
                    tmp_loglevel_en = LoginLevelEnum.admin;
                }
                else if (tmp_user_str == DEFAULT_EXPERT_NAME_STR)
                {
                    tmp_loglevel_en = LoginLevelEnum.expert;
                }
                else
                {
                    tmp_loglevel_en = LoginLevelEnum.user;
                }
            }
            this.CurrLoginLevel_en = tmp_loglevel_en;
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "GetLoginLevel", "", tmp_loglevel_en.ToString());
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetLoginLevel", "");
            return tmp_loglevel_en;
        }

        /// <summary>
        /// Reads parameter 4103 and decodes all returned bytes as ASCII. A null or zero-length
        /// reply yields "" and is traced as "EMPTY!". Login_BIS_U61xx compares this text against
        /// the name it just sent.
        /// </summary>
        public string Get_UserName_BIS_U61xx()
        {
            string tmp_ret_str = "";

            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Get_UserName_BIS_U61xx", "");
            byte[] tmp_name_ba = this.ReadParameter(4103, -1);

            if (tmp_name_ba != null)
            {
                if (tmp_name_ba.Length > 0)
                {
                    tmp_ret_str = System.Text.Encoding.ASCII.GetString(tmp_name_ba, 0, tmp_name_ba.Length);
                }
            }

            if (string.IsNullOrEmpty(tmp_ret_str))
            {
                Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "Get_UserName_BIS_U61xx", "", "EMPTY!");
            }
            else
            {
                Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "Get_UserName_BIS_U61xx", "", tmp_ret_str);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Get_UserName_BIS_U61xx", "");
            return tmp_ret_str;
        }

        /// <Summary>
        /// It creates an array like ba_combined_bary = NAME 0x01 PASSWORD, and writes to param 4103.
        /// </Summary>
        public bool Login_BIS_U61xx(string uname_str, string pw_str)
        {
            // Builds the payload as name bytes, a 0x01 separator, then password bytes, and writes
            // it to 4103. Success is judged only by reading the user name back, not by the result
            // of the write.
            bool tmp_ret_b = false;
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Login_BIS_U61xx", "");
            int tmp_uname_i = 0;
            int tmp_pw_i = 0;
            // Keeps the name as given, because uname_str gets an extra character below, and the
            // readback has to be compared with the unmodified name.
            string tmp_uname_cpy_str = uname_str;
            // When command cycles are skipped, this returns false before anything is written and
            // leaves CurrLoginLevel_en as it was.
            if (this.DoSkipCommandCycles)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(uname_str))
            {
                // The appended space only reserves one byte for the separator, which is
                // overwritten with 0x01 after the copy. For example, "admin" becomes 6 bytes
                // ending in 0x01. A null or empty name gets no separator at all.
                uname_str += " ";
            }
            if (!string.IsNullOrEmpty(uname_str))
            {
                tmp_uname_i = uname_str.Length;
            }
            if (!string.IsNullOrEmpty(pw_str))
            {
                tmp_pw_i = pw_str.Length;
            }

            int tmp_comb_len_i = tmp_uname_i + tmp_pw_i;
            // Caps the payload at 63 bytes, with the name taking precedence. For example, a
            // 40-char name gives 41 bytes and a 30-char password would bring the total to 71, so
            // the password is cut to 22. With a 70-char name, the name part is 71 bytes and is cut
            // to 63, the password is dropped, and the separator lands on the name's 63rd
            // character.
            if (tmp_comb_len_i > 63)
            {
                tmp_comb_len_i = 63;
                tmp_uname_i = Math.Min(tmp_uname_i, tmp_comb_len_i);
                tmp_pw_i = tmp_comb_len_i - tmp_uname_i;
            }
            // When both name and password are empty, this is a zero-length array and that is what
            // gets written.
            byte[] tmp_comb_ba = new byte[tmp_comb_len_i];

            if (tmp_uname_i > 0)
            {
                // Copies just tmp_uname_i bytes, so after the 63-byte cap only the leading part of
                // the name is sent.
                Buffer.BlockCopy(Encoding.ASCII.GetBytes(uname_str), 0, tmp_comb_ba, 0, tmp_uname_i);
                // The separator always occupies the last name slot, so it stays inside the array
                // even after truncation.
                tmp_comb_ba[tmp_uname_i - 1] = 1;
            }
            if (tmp_pw_i > 0)
            {
                // Password bytes start right after the separator, and at most as many are copied
                // as the cap left room for.
                Buffer.BlockCopy(Encoding.ASCII.GetBytes(pw_str), 0, tmp_comb_ba, tmp_uname_i, tmp_pw_i);
            }

            this.WriteParameter(4103, tmp_comb_ba, -1);

            string tmp_readback_str = this.Get_UserName_BIS_U61xx();

            // Ordinary string equality, where a null name never equals the readback, which is
            // never null, so it returns false. An empty name matches an empty readback and returns
            // true, with the level set to unknown. On a mismatch, CurrLoginLevel_en keeps its
            // previous value.
            if (tmp_uname_cpy_str == tmp_readback_str)
            {
                tmp_ret_b = true;
                // Updates CurrLoginLevel_en from the name the device echoed back. The return value
                // is not needed here.
                this.GetLoginLevel_BIS_U61xx(tmp_readback_str);
            }
            else
            {
                tmp_ret_b = false;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Login_BIS_U61xx", "");
            return tmp_ret_b;
        }

        /// <summary>
        /// Logging out means logging in as the default user with its default password, so the
        /// result follows the same readback check as Login_BIS_U61xx.
        /// </summary>
        public bool Logout_BIS_U61xx()
        {
            bool tmp_ret_b = false;
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Login_BIS_U61xx", "");

            tmp_ret_b = Login_BIS_U61xx(DEFAULT_USER_NAME_STR, DEFAULT_USER_PASSWORD_STR);

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Login_BIS_U61xx", "");
            return tmp_ret_b;
        }

        /// <summary>
        /// Negative indices return at once and change nothing. What happens otherwise depends on
        /// the protocol. For UHF_IOL, the IO-Link port is switched, and TID length and EPC format
        /// are refreshed. For BIS_V_007, 0 is rejected and the same refresh happens. For
        /// BIS_U_61xx_007, only the index is stored. For any other protocol, nothing changes.
        /// </summary>
        public void Set_Current_UHF_Head(int new_headindex_i)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Set_Current_UHF_Head", "");
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "Set_Current_UHF_Head", "", "Set head to: " + new_headindex_i.ToString());
            if (new_headindex_i < 0)
            {
                Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Set_Current_UHF_Head", "", "Head: " + new_headindex_i.ToString());
                return;
            }

            // Built in advance, but used only when BIS_V_007 receives index 0.
            string tmp_ret_str = "Invalid ant. index: " + new_headindex_i.ToString();
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                if (this.CommController_IOL_obj != null)
                {
                    // The index was checked as non-negative above, so the ushort cast keeps its
                    // value. The port is switched before the head is stored and before the TID
                    // length and EPC format are read again, so those reads run after the switch.
                    this.CommController_IOL_obj.SetPort((ushort)new_headindex_i);
                    Current_UHF_Head = new_headindex_i;
                    this.Current_TID_Length = this.InnerReadTidLength();
                    this.Current_EPC_type = this.InnerReadEpcFormat();
                }
                else
                {
                    // Without an IO-Link object, only a warning is traced, and Current_UHF_Head
                    // and the cached TID/EPC values stay as they were.
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "Controller", "Set_Current_UHF_Head", "", "IO-Link object is not instantiated!");
                }
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                // Under BIS_V_007, head 0 throws InvalidOperationException carrying the prepared
                // message, so valid heads here start at 1.
                if (new_headindex_i == 0)
                {
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "Controller", "Set_Current_UHF_Head_warn#1", "", tmp_ret_str);
                    throw new InvalidOperationException(tmp_ret_str);
                }
                Current_UHF_Head = new_headindex_i;
                this.Current_TID_Length = this.InnerReadTidLength();
                this.Current_EPC_type = this.InnerReadEpcFormat();

            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // For BIS_U_61xx_007, the TID length and EPC format are not re-read, and the
                // cached values from earlier stay in place.
                Current_UHF_Head = new_headindex_i;
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Set_Current_UHF_Head", "");
        }

        /// <summary>
        /// For UHF_IOL, the head is asked from the comm object on each call. If that object is
        /// null, the method returns 0 after a trace. For every other protocol, it returns the
        /// cached Current_UHF_Head.
        /// </summary>
        public int Get_Current_UHF_Head()
        {
            int tmp_ret_i = 0;
            int current_head_i;
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                if (this.CommController_IOL_obj != null)
                {
                    current_head_i = this.CommController_IOL_obj.GetPort();
                    tmp_ret_i = current_head_i;
                }
                else
                {
                    Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Get_Current_UHF_Head", "", "IO-Link object is not instantiated!");
                }
            }
            else
            {
                tmp_ret_i = Current_UHF_Head;
            }
            return tmp_ret_i;
        }

        /// <summary>
        /// Turns up to two bytes into a short. Null or empty input gives 0, and a single byte is
        /// taken as an unsigned 0 to 255. Otherwise only the first two bytes are used, low byte
        /// first when is_lsb is true. For example, [0x10, 0x27] gives 10000 as LSB and 4135 as MSB.
        /// </summary>
        private short Get_Num_from_Array(bool is_lsb, byte[] data_ba)
        {
            short tmp_ret_i = 0;
            if (data_ba == null || data_ba.Length == 0)
            {
                return tmp_ret_i;
            }
            if (data_ba.Length == 1)
            {
                tmp_ret_i = (short)data_ba[0];
                return tmp_ret_i;
            }
            if (is_lsb)
            {
                tmp_ret_i = (short)data_ba[0];
                // The high byte is cast to short before the add, so values at or above 0x80 go
                // negative. For example, LSB [0xB0, 0xFF] gives 176 + (-256) = -80, which lets
                // signed settings such as antenna gain round-trip.
                tmp_ret_i = (short)(tmp_ret_i + (short)(data_ba[1] << 8));
                return tmp_ret_i;
            }
            tmp_ret_i = (short)data_ba[1];
            tmp_ret_i = (short)(tmp_ret_i + (short)(data_ba[0] << 8));
            return tmp_ret_i;
        }

        /// <summary>
        /// Inverse of Get_Num_from_Array, and it always returns exactly two bytes. For example, 160
        /// becomes [0xA0, 0x00] as LSB and [0x00, 0xA0] as MSB. For -80, the arithmetic shift gives
        /// -1, so the high byte is 0xFF and LSB yields [0xB0, 0xFF].
        /// </summary>
        private byte[] Get_Array_from_Num(bool is_lsb, short num_i)
        {
            byte[] tmp_ret_ba = new byte[2];
            if (is_lsb)
            {
                tmp_ret_ba[0] = (byte)(num_i & 0xff);
                tmp_ret_ba[1] = (byte)(num_i >> 8);
                return tmp_ret_ba;
            }
            tmp_ret_ba[1] = (byte)(num_i & 0xff);
            tmp_ret_ba[0] = (byte)(num_i >> 8);
            return tmp_ret_ba;
        }

        /// <summary>
        /// Does nothing until SYS_Set_Writing_Enabled has accepted the password. Even then, only
        /// UHF_IOL sends anything: a fixed four-byte pattern to index 0x60, subindex 0. The other
        /// protocols get no device write.
        /// </summary>
        public void SYS_Set_ProductionMode()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Set_ProductionMode", "");

            if (!this.IsEnabledSystemSetupWriting)
            {
                return;
            }

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                byte[] magic_ba = new byte[] { 0xDE, 0xAD, 0xBE, 0xEF };
                this.WriteParameter_IOL(0x60, 0, magic_ba, -1);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Set_ProductionMode", "");
        }

        /// <summary>
        /// Compares the password with PSW_STR while holding PSW_STR_Lock. The return value is the
        /// flag, not the result of this comparison, so once a call has succeeded, a later wrong
        /// password still returns true. None of the methods here ever resets the flag.
        /// </summary>
        public bool SYS_Set_Writing_Enabled(string password)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Sys_EnableWriting", "");

            lock (this.PSW_STR_Lock)
            {
                if (password == Controller.PSW_STR)
                {
                    this.IsEnabledSystemSetupWriting = true;
                    Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "Sys_EnableWriting", "", "OK!");
                }
                else
                {
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "Controller", "Sys_EnableWriting", "", "Password failed!");
                    // The one-second sleep runs inside the lock, so concurrent attempts wait their
                    // turn and each failed one costs at least a second.
                    Thread.Sleep(1000);
                }
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Sys_EnableWriting", "");
            return this.IsEnabledSystemSetupWriting;
        }

        public bool SYS_Get_Writing_Mode()
        {
            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Get_Writing_Mode", "", this.IsEnabledSystemSetupWriting.ToString());
            return this.IsEnabledSystemSetupWriting;
        }

        /// <summary>
        /// Reads parameter 32769 as ASCII for both BIS protocol types. Under UHF_IOL or any other
        /// type, no read is made and "" is returned.
        /// </summary>
        public string SYS_Read_SerialNumber()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Read_SerialNumber", "");
            string tmp_ret_str = "";
            byte[] data_ba = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                data_ba = ReadParameter(32769, -1);

                tmp_ret_str = Encoding.ASCII.GetString(data_ba, 0, data_ba.Length);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                data_ba = ReadParameter(32769, -1);
                tmp_ret_str = Encoding.ASCII.GetString(data_ba, 0, data_ba.Length);

                if (data_ba != null && data_ba.Length > 0)
                {
                    tmp_ret_str = Encoding.ASCII.GetString(data_ba);
                }
            }

            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Read_SerialNumber", "", tmp_ret_str);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Read_SerialNumber", "");
            return tmp_ret_str;
        }

        /// <summary>
        /// The string is ASCII-encoded and written to parameter 32769 via WriteParameter in both
        /// branches, and Curr_ProtocolType is not consulted, unlike the other setters here.
        /// </summary>
        public void SYS_Write_SerialNumber(string sernum_str)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Write_SerialNumber", "");
            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Write_SerialNumber", "", sernum_str);

            if (Controller.IsBIS_U_61xx_Connected)
            {
                byte[] tmp_ba = System.Text.Encoding.ASCII.GetBytes(sernum_str);
                this.WriteParameter(32769, tmp_ba, -1);
            }
            else
            {
                byte[] data_ba = System.Text.Encoding.ASCII.GetBytes(sernum_str);
                this.WriteParameter(32769, data_ba, -1);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Write_SerialNumber", "");
        }

        /// <summary>
        /// BIS types read parameter 32780, and UHF_IOL reads index 134, subindex 11. Any other
        /// protocol returns null. The trace prints "(hidden)" in place of the key bytes.
        /// </summary>
        public byte[] SYS_Read_Key()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Read_Key", "");
            byte[] key_ba = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                key_ba = this.ReadParameter(32780, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                key_ba = this.ReadParameter(32780, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                key_ba = this.ReadParameter_IOL(134, 11, -1);
            }

            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Read_Key", "", "(hidden)");
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Read_Key", "");

            return key_ba;
        }

        public void SYS_Write_Key(byte[] key_ba)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Write_Key", "");
            // The length is checked before tracing and before any write, so an array of any length
            // other than 16 sends nothing.
            if (key_ba.Length != 16)
            {
                throw new Exception("The Key must be 16 character long!");
            }

            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Write_Key", "", "(hidden)");

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                this.WriteParameter(32780, key_ba, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                this.WriteParameter(32780, key_ba, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                this.WriteParameter_IOL(134, 11, key_ba, -1);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Write_Key", "");
        }

        /// <summary>
        /// BIS types read parameter 32781, and UHF_IOL reads index 134, subindex 12. The trace
        /// shows the bytes as space-separated hex pairs, so {0x01, 0xA0} is logged as "01 A0".
        /// </summary>
        public byte[] SYS_Read_AllowedStandard()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Read_AllowedStandard", "");
            byte[] standards_ba = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                standards_ba = ReadParameter(32781, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                standards_ba = ReadParameter(32781, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                standards_ba = this.ReadParameter_IOL(134, 12, -1);
            }

            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Read_AllowedStandard", "", BitConverter.ToString(standards_ba).Replace("-", " "));
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Read_AllowedStandard", "");

            return standards_ba;
        }

        public void SYS_Write_AllowedStandard(byte[] standard_ba)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Write_AllowedStandard", "");

            // Requires exactly 16 bytes before anything is traced or written.
            if (standard_ba.Length != 16)
            {
                throw new Exception("The Standard must be 16 character long!");
            }

            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Write_AllowedStandard", "", BitConverter.ToString(standard_ba).Replace("-", " "));

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                this.WriteParameter(32781, standard_ba, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                this.WriteParameter(32781, standard_ba, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                this.WriteParameter_IOL(134, 12, standard_ba, -1);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Write_AllowedStandard", "");
        }

        /// <summary>
        /// Only the first byte of parameter 32770, or of IO-Link subindex 1, is returned. A null
        /// reply gives 0.
        /// </summary>
        public byte SYS_Read_RadioStandard()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Read_RadioStandard", "");
            byte std_b = 0;
            byte[] std_ba = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                std_ba = this.ReadParameter(32770, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                std_ba = this.ReadParameter(32770, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                std_ba = this.ReadParameter_IOL(134, 1, -1);
            }
            if (std_ba != null)
            {
                std_b = std_ba[0];
            }

            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Read_RadioStandard", "", std_b.ToString());
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Read_RadioStandard", "");

            return std_b;
        }

        public void SYS_Write_RadioStandard(byte value_b)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Write_RadioStandard", "");

            // The device takes the radio standard as a one-byte array on every protocol.
            byte[] std_ba = new byte[1];
            std_ba[0] = value_b;

            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Write_RadioStandard", "", value_b.ToString());

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                this.WriteParameter(32770, std_ba, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                this.WriteParameter(32770, std_ba, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                this.WriteParameter_IOL(134, 1, std_ba, -1);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Write_RadioStandard", "");
        }

        /// <summary>
        /// BIS types take the first byte of 32771 as an unsigned value. For UHF_IOL, the reply
        /// length decides the width and is recorded in IsInt16_TXPower_IOL_Mode for the next write.
        /// Any other length leaves the result at 0 and the flag unchanged.
        /// </summary>
        public int SYS_Read_MaxPower()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Read_MaxPower", "");
            int max_power = 0;
            byte[] max_power_ba = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                max_power_ba = this.ReadParameter(32771, -1);
                max_power = max_power_ba[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                max_power_ba = this.ReadParameter(32771, -1);
                max_power = max_power_ba[0];
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                max_power_ba = this.ReadParameter_IOL(134, 2, -1);
                if (max_power_ba.Length == 1)
                {
                    this.IsInt16_TXPower_IOL_Mode = false;
                    max_power = max_power_ba[0];
                }
                else if (max_power_ba.Length == 2)
                {
                    this.IsInt16_TXPower_IOL_Mode = true;
                    // IO-Link sends the value high byte first. It is reversed for BitConverter,
                    // which reads in host order, normally little-endian. For example, [0x01, 0x2C]
                    // becomes [0x2C, 0x01] and gives 300.
                    Array.Reverse(max_power_ba);
                    max_power = BitConverter.ToInt16(max_power_ba, 0);
                }
            }

            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Read_MaxPower", "", max_power.ToString());
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Read_MaxPower", "");

            return max_power;
        }

        /// <summary>
        /// BIS types keep only the low byte, so 300 is written as 44. For UHF_IOL, the width comes
        /// from the last SYS_Read_MaxPower. In 16-bit mode, 300 is sent as [0x01, 0x2C], and
        /// otherwise as a single truncated byte.
        /// </summary>
        public void SYS_Write_MaxPower(int max_power_i)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Write_MaxPower", "");
            byte[] max_power_ba = null;
            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Write_MaxPower", "", max_power_i.ToString());

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                max_power_ba = new byte[1] { (byte)max_power_i };
                this.WriteParameter(32771, max_power_ba, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                max_power_ba = new byte[1] { (byte)max_power_i };
                this.WriteParameter(32771, max_power_ba, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // The flag reflects whatever the last SYS_Read_MaxPower found, so reading first
                // keeps the written width in line with what the device returned.
                if (IsInt16_TXPower_IOL_Mode)
                {
                    max_power_ba = new byte[2];
                    max_power_ba = BitConverter.GetBytes((short)max_power_i);
                    Array.Reverse(max_power_ba);
                }
                else
                {
                    max_power_ba = new byte[1] { (byte)max_power_i };
                }
                this.WriteParameter_IOL(134, 2, max_power_ba, -1);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Write_MaxPower", "");
        }

        /// <summary>
        /// Only BIS_V_007 (parameter 32772, low byte first) and UHF_IOL (high byte first) are
        /// handled, and other protocols return 0. On IO-Link, the subindex depends on the
        /// communication standard: 15 for FCC, otherwise 3.
        /// </summary>
        public short SYS_Read_TxAdjustment()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Read_TxAdjustment", "");
            short adj_i = 0;
            byte[] adj_ba = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                adj_ba = this.ReadParameter(32772, -1);
                adj_i = this.Get_Num_from_Array(true, adj_ba);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // Without Current_UHF_Info_obj no read happens, adj_ba stays null, and
                // Get_Num_from_Array turns that into 0.
                if (this.Current_UHF_Info_obj != null)
                {
                    if (this.Current_UHF_Info_obj.ComStandard == ENum_ComStandards.FCC)
                    {
                        adj_ba = this.ReadParameter_IOL(134, 15, -1);
                    }
                    else
                    {
                        adj_ba = this.ReadParameter_IOL(134, 3, -1);
                    }
                }
                adj_i = this.Get_Num_from_Array(false, adj_ba);
            }
            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Read_TxAdjustment", "", adj_i.ToString());
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Read_TxAdjustment", "");

            return adj_i;
        }

        public void SYS_Write_TxAdjustment(short value_i)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Write_TxAdjustment", "");
            // Checked against the bounds 0 and 160 before anything is traced or written.
            Guard.ArgumentIsInRange<int>(value_i, 0, 160, "TX adjustment");
            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Write_TxAdjustment", "", value_i.ToString());

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                byte[] adj_ba = this.Get_Array_from_Num(true, value_i);
                this.WriteParameter(32772, adj_ba, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                byte[] adj_ba = this.Get_Array_from_Num(false, value_i);
                // On IO-Link with no Current_UHF_Info_obj, nothing is written and no error is
                // raised. The subindex choice matches the one in SYS_Read_TxAdjustment.
                if (this.Current_UHF_Info_obj != null)
                {
                    if (this.Current_UHF_Info_obj.ComStandard == ENum_ComStandards.FCC)
                    {
                        this.WriteParameter_IOL(134, 15, adj_ba, -1);
                    }
                    else
                    {
                        this.WriteParameter_IOL(134, 3, adj_ba, -1);
                    }
                }
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Write_TxAdjustment", "");
        }

        /// <summary>
        /// Reads parameter 32773 low byte first on BIS_V_007, or IO-Link subindex 4 high byte
        /// first. Other protocols give 0. Negative gains come back signed, so [0xB0, 0xFF] gives
        /// -80.
        /// </summary>
        public short SYS_Read_AntGain()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Read_AntGain", "");
            short gain_i = 0;
            byte[] data_ba = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                data_ba = this.ReadParameter(32773, -1);
                gain_i = this.Get_Num_from_Array(true, data_ba);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                data_ba = this.ReadParameter_IOL(134, 4, -1);
                gain_i = this.Get_Num_from_Array(false, data_ba);
            }

            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Read_AntGain", "", gain_i.ToString());
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Read_AntGain", "");

            return gain_i;
        }

        public void SYS_Write_AntGain(short value_i)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Write_AntGain", "");
            // Checked against -80 and 80. The same two-byte encoding as the reader is used, so
            // negative values round-trip.
            Guard.ArgumentIsInRange<int>(value_i, -80, 80, "Antenna Gain ");

            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Write_AntGain", "", value_i.ToString());

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                byte[] gain_ba = this.Get_Array_from_Num(true, value_i);
                this.WriteParameter(32773, gain_ba, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                byte[] gain_ba = this.Get_Array_from_Num(false, value_i);
                this.WriteParameter_IOL(134, 4, gain_ba, -1);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Write_AntGain", "");
        }

        /// <summary>
        /// Parameter 32774 on BIS_V_007, or IO-Link subindex 5, decoded the same way as the antenna
        /// gain. Other protocols give 0.
        /// </summary>
        public short SYS_Read_CableLoss()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Read_CableLoss", "");
            short loss_i = 0;
            byte[] loss_ba = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                loss_ba = this.ReadParameter(32774, -1);
                loss_i = this.Get_Num_from_Array(true, loss_ba);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                loss_ba = this.ReadParameter_IOL(134, 5, -1);
                loss_i = this.Get_Num_from_Array(false, loss_ba);
            }
            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Read_CableLoss", "", loss_i.ToString());
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Read_CableLoss", "");

            return loss_i;
        }

        public void SYS_Write_CableLoss(short value_i)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Write_CableLoss", "");
            // Checked against the bounds 0 and 80 before any write. Protocols other than BIS_V_007
            // and UHF_IOL write nothing.
            Guard.ArgumentIsInRange<int>(value_i, 0, 80, "Cable Loss ");
            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Write_CableLoss", "", value_i.ToString());

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                byte[] gain_ba = this.Get_Array_from_Num(true, value_i);
                this.WriteParameter(32774, gain_ba, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                byte[] gain_ba = this.Get_Array_from_Num(false, value_i);
                this.WriteParameter_IOL(134, 5, gain_ba, -1);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Write_CableLoss", "");
        }

        /// <summary>
        /// Parameter 32775 on BIS_V_007, or IO-Link subindex 6. Other protocols give 0.
        /// </summary>
        public short SYS_Read_AntPolarization()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Read_AntPolarization", "");
            short pol_i = 0;
            byte[] pol_ba = null;


            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                pol_ba = this.ReadParameter(32775, -1);
                pol_i = this.Get_Num_from_Array(true, pol_ba);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                pol_ba = this.ReadParameter_IOL(134, 6, -1);
                pol_i = this.Get_Num_from_Array(false, pol_ba);
            }

            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Read_AntPolarization", "", pol_i.ToString());
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Read_AntPolarization", "");

            return pol_i;
        }

        public void SYS_Write_AntPolarization(short value_i)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Write_AntPolarization", "");

            // Only 0 and 0x0C (12) reach a write. Any other value falls through to the exception
            // after the Start trace. An accepted value under a protocol other than BIS_V_007 or
            // UHF_IOL returns without writing.
            switch (value_i)
            {
                case 0:
                case 0x0c:
                    {
                        Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Write_AntPolarization", "", value_i.ToString());

                        if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
                        {
                            byte[] pol_ba = this.Get_Array_from_Num(true, value_i);
                            this.WriteParameter(32775, pol_ba, -1);
                        }
                        else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
                        {
                            byte[] pol_ba = this.Get_Array_from_Num(false, value_i);
                            this.WriteParameter_IOL(134, 6, pol_ba, -1);
                        }

                        Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Write_AntPolarization", "");
                        return;
                    }
            }
            throw new Exception("Value must be 0 or 12!");
        }

        /// <summary>
        /// Parameter 32776 on BIS_V_007, low byte first, or IO-Link subindex 7, high byte first.
        /// Other protocols give 0.
        /// </summary>
        public short SYS_Read_AntAngle()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SYS_Read_AntAngle", "");
            short angle_i = 0;
            byte[] ang_ba = null;

            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                ang_ba = this.ReadParameter(32776, -1);
                angle_i = this.Get_Num_from_Array(true, ang_ba);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                ang_ba = this.ReadParameter_IOL(134, 7, -1);
                angle_i = this.Get_Num_from_Array(false, ang_ba);
            }

            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", "SYS_Read_AntAngle", "", angle_i.ToString());
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SYS_Read_AntAngle", "");
            return angle_i;
        }
    }
}
