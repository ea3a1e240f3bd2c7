/*
 * Reads and writes the device's normal parameters through ReadParameter/WriteParameter, or
 * ReadParameter_IOL/WriteParameter_IOL when Curr_ProtocolType is UHF_IOL. Values use two
 * encodings. The UHF_Legacy branches, and the methods with no protocol switch, send zero-padded
 * ASCII decimal strings. The BIS_V_007, BIS_U_61xx_007 and UHF_IOL branches send one raw byte.
 * Several methods also keep results in shared state (Current_EPC_type, Current_TID_Length,
 * LastEPC_Format, Configuration.Instance), and WriteEpcFormat on UHF_IOL compares against
 * LastEPC_Format, so an earlier InnerReadEpcFormat decides whether the port is reset.
 * InnerReadMessageTerminatorType finds the framing by trying candidate terminators in turn under a
 * longer command timeout, and invalid arguments or unrecognised replies end in exceptions.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.Driver.Properties;

using Elnovex.IOL_Driver;

namespace Elnovex.Uhf.Driver
{
    public partial class Controller : IAdvancedParameters, INormalParameters, IDisposable, ISystemSetupParameters
    {
        /// <summary>
        /// Makes a single read of parameter 4 with no probing. The ASCII decimal text maps 1 to
        /// Crc16 and 2 to LFCR. Any other number is logged as a warning and raises
        /// InvalidOperationException, and non-numeric text makes int.Parse throw FormatException.
        /// </summary>
        public MessageTerminatorTypeEnum ReadMessageTerminatorType()
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "ReadMessageTerminatorType", "" });

            var value = ReadParameter(4);

            // For example, reply bytes "02" decode to the text "02", parse to 2 and return LFCR.
            int tmpInt = int.Parse(Encoding.ASCII.GetString(value), CultureInfo.InvariantCulture);
            switch (tmpInt)
            {
                case 1:
                    return MessageTerminatorTypeEnum.Crc16;
                case 2:
                    return MessageTerminatorTypeEnum.LFCR;
                default:
                    string txt = "throw InvalidOperationException() - MessageTerminatorType: ";
                    txt += tmpInt.ToString("D", CultureInfo.InvariantCulture);
                    Tracer.TraceMessDateTime.Invoke(TraceEventType.Warning, new string[] { "Controller", "ReadMessageTerminatorType", "", txt });
                    throw new InvalidOperationException(); 
            }
        }

        /// <summary>
        /// Detects the message terminator by trial. It stores each candidate in
        /// Configuration.Instance.MessageTerminatorType (Crc16, then LFCR, then BCC) and reads
        /// parameter 4. Probing stops at the first reply whose first byte is the ASCII character
        /// '0'. If all three fail, None is stored and returned; a failed probe never throws out of
        /// this method.
        /// </summary>
        MessageTerminatorTypeEnum InnerReadMessageTerminatorType()
        {
            // The timeout is raised to 23000 only for the probes. Every ReadParameter call sits
            // inside a try block, so the restore at the end is reached whether or not a candidate
            // is accepted.
            int SaveCommandTimeout = this.CommandTimeout;
            this.CommandTimeout = 23000;
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "InnerReadMessageTerminatorType", "" });
            bool flg_read = false;
            byte[] tmpValue = null;
            Configuration.Instance.MessageTerminatorType = MessageTerminatorTypeEnum.None;
            try
            {
                // The candidate is stored before the read so the attempt runs with it set. It
                // stays in place if accepted, and the following branches overwrite it if not.
                Configuration.Instance.MessageTerminatorType = MessageTerminatorTypeEnum.Crc16;
                Tracer.TraceMessDateTime.Invoke(TraceEventType.Verbose, new string[] { "Controller", "InnerReadMessageTerminatorType", "", "try, Crc16" });
                tmpValue = ReadParameter(4);
                if(tmpValue != null)
                {
                    // Only the first byte is checked. A null reply, or one starting with any other
                    // byte, falls through to the next candidate. An empty array throws
                    // IndexOutOfRangeException, which the catch below turns into a logged failure.
                    if(tmpValue[0] == (byte)('0'))
                    {
                        flg_read = true;
                    }
                }
                Tracer.TraceMessDateTime.Invoke(TraceEventType.Verbose, new string[] { "Controller", "InnerReadMessageTerminatorType", "", "Message Terminator Type -> Crc16" });
            }
            catch(Exception e)
            {
                // Any exception from this attempt is logged and swallowed so that probing
                // continues with the next candidate.
                string txt2 = "catch exception: " + e.Message;
                Tracer.TraceMessDateTime.Invoke(TraceEventType.Warning, new string[] { "Controller", "InnerReadMessageTerminatorType", "", txt2 });
            }
            // Runs only when the Crc16 attempt was not accepted. The candidates are therefore
            // tried in the order Crc16, LFCR, BCC, and the first accepted one wins.
            if(flg_read == false)
            {
                try
                {
                    Configuration.Instance.MessageTerminatorType = MessageTerminatorTypeEnum.LFCR;
                    Tracer.TraceMessDateTime.Invoke(TraceEventType.Verbose, new string[] { "Controller", "InnerReadMessageTerminatorType", "", "try, LFCR" });
                    tmpValue = ReadParameter(4);
                    if (tmpValue != null)
                    {
                        if (tmpValue[0] == (byte)('0'))
                        {
                            flg_read = true;
                        }
                    }
                    Tracer.TraceMessDateTime.Invoke(TraceEventType.Verbose, new string[] { "Controller", "InnerReadMessageTerminatorType", "", "Message Terminator Type -> LFCR" });
                }
                catch (Exception e)
                {
                    string txt2 = "catch exception: " + e.Message;
                    Tracer.TraceMessDateTime.Invoke(TraceEventType.Warning, new string[] { "Controller", "InnerReadMessageTerminatorType", "", txt2 });
                }
            }
            if (flg_read == false)
            {
                try
                {
                    Configuration.Instance.MessageTerminatorType = MessageTerminatorTypeEnum.BCC;
                    Tracer.TraceMessDateTime.Invoke(TraceEventType.Verbose, new string[] { "Controller", "InnerReadMessageTerminatorType", "", "try, BCC" });
                    tmpValue = ReadParameter(4);
                    if (tmpValue != null)
                    {
                        if (tmpValue[0] == (byte)('0'))
                        {
                            flg_read = true;
                        }
                    }
                    Tracer.TraceMessDateTime.Invoke(TraceEventType.Verbose, new string[] { "Controller", "InnerReadMessageTerminatorType", "", "Message Terminator Type -> BCC" });
                }
                catch (Exception e)
                {
                    string txt2 = "catch exception: " + e.Message;
                    Tracer.TraceMessDateTime.Invoke(TraceEventType.Warning, new string[] { "Controller", "InnerReadMessageTerminatorType", "", txt2 });
                }
            }
            // No candidate was accepted, so the configuration is set back to None rather than
            // keeping the last tried value, BCC.
            if (flg_read == false)
            {
                Configuration.Instance.MessageTerminatorType = MessageTerminatorTypeEnum.None;
                Tracer.TraceMessDateTime.Invoke(TraceEventType.Warning, new string[] { "Controller", "InnerReadMessageTerminatorType", "", "Unknown termination!" });
            }
            // Puts back the timeout saved on entry, so the long probe timeout does not affect
            // later commands.
            this.CommandTimeout = SaveCommandTimeout;
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Information, new string[] { "Controller", "InnerReadUserDataLength", "", "Inner Read Message Terminator Type: " + Configuration.Instance.MessageTerminatorType.ToString() });
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "InnerReadMessageTerminatorType", "" });
            // Returns the stored configuration value, so the result and Configuration.Instance
            // agree after this call.
            return Configuration.Instance.MessageTerminatorType;
        }

        /// <summary>
        /// Sends the enum member's underlying integer as two ASCII digits to parameter 4; for
        /// example, a member with value 2 is sent as "02". Guard.EnumArgumentIsDefined runs before
        /// anything is written.
        /// </summary>
        public void WriteMessageTerminatorType(MessageTerminatorTypeEnum type)
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "WriteMessageTerminatorType", "" });
            Guard.EnumArgumentIsDefined(type, "type");
            int intValue = (int)type;

            byte[] typeBytes = Encoding.ASCII.GetBytes(
                intValue.ToString("d2", CultureInfo.InvariantCulture));
            WriteParameter(4, typeBytes);

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "WriteMessageTerminatorType", "" });
        }

        /// <summary>
        /// Parses parameter 101 as ASCII decimal text with no fallback value. A null reply makes
        /// GetString throw ArgumentNullException, and empty or non-numeric text makes int.Parse
        /// throw FormatException.
        /// </summary>
        public int ReadUserDataStartAddress()
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "ReadUserDataStartAddress", "" });

            int address = 0;
            byte[] addressBytes = ReadParameter(101);
            address = int.Parse(Encoding.ASCII.GetString(addressBytes), CultureInfo.InvariantCulture);

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "ReadUserDataStartAddress", "" });
            return address;
        }

        public void WriteUserDataStartAddress(int address)
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "WriteUserDataStartAddress", "" });

            // The 0 to 999999 range fits the six zero-padded digits written below; for example, 42
            // becomes "000042".
            Guard.ArgumentIsInRange(address, 0, 999999, "address");

            byte[] addressBytes = Encoding.ASCII.GetBytes(
                address.ToString("d6", CultureInfo.InvariantCulture));
            WriteParameter(101, addressBytes);

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "WriteUserDataStartAddress", "" });
        }

        public int ReadUserDataLength()
        {
            return InnerReadUserDataLength();
        }

        /// <summary>
        /// Returns 12 when parameter 102 comes back null or empty. Otherwise it returns the parsed
        /// ASCII decimal value, so "000005" gives 5.
        /// </summary>
        int InnerReadUserDataLength()
        {   
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "InnerReadUserDataLength", "" });

            int length = 12;
            byte[] userValue = ReadParameter(102);
            if (userValue != null && userValue.Length != 0)
            {
                length = int.Parse(Encoding.ASCII.GetString(userValue), CultureInfo.InvariantCulture);
            }

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Information, new string[] { "Controller", "InnerReadUserDataLength", "", "Inner Read User Data Length: " + length.ToString() });
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "InnerReadUserDataLength", "" });

            return length;
        }

        public void WriteUserDataLength(int length)
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "WriteUserDataLength", "" });

            // The length is limited to 1..16 and sent as six zero-padded digits; for example, 5
            // becomes "000005".
            Guard.ArgumentIsInRange(length, 1, 16, "length");

            byte[] lengthBytes = Encoding.ASCII.GetBytes(
                length.ToString("d6", CultureInfo.InvariantCulture));
            WriteParameter(102, lengthBytes);

            // The cached Configuration.Instance.UserDataLength is updated only after
            // WriteParameter returns, so a write that throws leaves the old cached value in place.
            Configuration.Instance.UserDataLength = length;

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "WriteUserDataLength", "" });
        }

        /// <summary>
        /// Stores the format it reads in Current_EPC_type. WriteEpcFormat updates the same field.
        /// </summary>
        public EpcTypeEnum ReadEpcFormat()
        {
            Current_EPC_type = InnerReadEpcFormat();
            return Current_EPC_type;
        }

        /// <summary>
        /// Converts the raw binary first byte used by the 007 and UHF_IOL paths (not ASCII text)
        /// into EpcTypeEnum: 1 gives Epc96 and 2 gives Epc496. Any other byte, or a null array, is
        /// logged and raises InvalidOperationException. An empty array throws
        /// IndexOutOfRangeException at value[0].
        /// </summary>
        EpcTypeEnum Byte2EPC(byte[] value)
        {
            EpcTypeEnum tmp_en = EpcTypeEnum.undefined;
            if (value == null)
            {
                string txt = "null parameter value!";
                Tracer.TraceMessDateTime.Invoke(TraceEventType.Warning, new string[] { "Controller", "InnerReadEpcFormat", "", txt });
                throw new InvalidOperationException();
            }
            int epcFormatCode = (int)value[0];
            if (epcFormatCode == 1)
            {
                tmp_en = EpcTypeEnum.Epc96;
            }
            else if (epcFormatCode == 2)
            {
                tmp_en = EpcTypeEnum.Epc496;
            }
            else
            {
                string txt = "throw InvalidOperationException() - epcFormatCode: ";
                txt += epcFormatCode.ToString();
                Tracer.TraceMessDateTime.Invoke(TraceEventType.Warning, new string[] { "Controller", "InnerReadEpcFormat", "", txt });
                throw new InvalidOperationException();
            }
            return tmp_en;
        }

        /// <summary>
        /// Reverse of Byte2EPC. Epc96 becomes byte 1, and every other value becomes byte 2.
        /// </summary>
        byte[] EPC2Byte(EpcTypeEnum tmp_en)
        {
            byte[] epcFormatBytes = new byte[1];
            if (tmp_en == EpcTypeEnum.Epc96)
            {
                epcFormatBytes[0] = (int)1;
            }
            else
            {
                epcFormatBytes[0] = (int)2;
            }
            return epcFormatBytes;
        }

        /// <summary>
        /// Chooses the parameter and encoding by Curr_ProtocolType. Epc96 is returned whenever no
        /// branch replaces it, which covers protocols not listed here and a UHF_IOL call with no
        /// current head.
        /// </summary>
        EpcTypeEnum InnerReadEpcFormat()
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "InnerReadEpcFormat", "" });
            EpcTypeEnum tmp_en = EpcTypeEnum.Epc96;
            if(Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                byte[] value = ReadParameter(103);
                // UHF_Legacy keeps the format as two ASCII characters in parameter 103. A null or
                // empty reply counts as "01" (Epc96), while any other text, such as "03", throws
                // InvalidOperationException.
                string tmp_str = "01";
                if (value != null && value.Length != 0)
                {
                    tmp_str = Encoding.ASCII.GetString(value);
                }
                if (tmp_str == "01")
                {
                    tmp_en = EpcTypeEnum.Epc96;
                }
                else if (tmp_str == "02")
                {
                    tmp_en = EpcTypeEnum.Epc496;
                }
                else
                {
                    string txt = "throw InvalidOperationException() - epcFormatCode: ";
                    txt += tmp_str;
                    Tracer.TraceMessDateTime.Invoke(TraceEventType.Warning, new string[] { "Controller", "InnerReadEpcFormat", "", txt });
                    throw new InvalidOperationException();
                }
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                byte[] epcFormatBytes = ReadParameter(3);
                tmp_en = Byte2EPC(epcFormatBytes);
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                byte[] epcFormatBytes = ReadParameter(3);
                tmp_en = Byte2EPC(epcFormatBytes);
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                int CurrentUHFHead = Current_UHF_Head;
                // With Current_UHF_Head at -1 or below, no read is made and the default Epc96 is
                // kept.
                if (CurrentUHFHead > -1)
                {
                    byte[] epcFormatBytes = ReadParameter_IOL(132, 3, CurrentUHFHead);
                    tmp_en = Byte2EPC(epcFormatBytes);
                }
                // Records the UHF_IOL value, including the default when no read happened.
                // WriteEpcFormat compares against it to decide whether to reset the port.
                LastEPC_Format = (int)tmp_en;
            }

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Information, new string[] { "Controller", "InnerReadEpcFormat", "", "Inner Epc Format: " + tmp_en.ToString() });
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "InnerReadEpcFormat", "" });
            return tmp_en;
        }

        /// <summary>
        /// Writes the format in the current protocol's encoding, then stores it in
        /// Current_EPC_type. That field is updated even when Curr_ProtocolType matches no branch
        /// and nothing is sent.
        /// </summary>
        public void WriteEpcFormat(EpcTypeEnum epc_en)
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "WriteEpcFormat", "" });
            Guard.EnumArgumentIsDefined(epc_en, "epcType");
            if(Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                // Any defined value other than Epc96 is written as "02".
                string epcFormat = epc_en == EpcTypeEnum.Epc96 ? "01" : "02";
                byte[] epcFormatBytes = Encoding.ASCII.GetBytes(epcFormat);
                WriteParameter(103, epcFormatBytes);
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                byte[] epcFormatBytes = EPC2Byte(epc_en);
                WriteParameter(3, epcFormatBytes);
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                byte[] epcFormatBytes = EPC2Byte(epc_en);
                WriteParameter(3, epcFormatBytes);
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                byte[] epcFormatBytes = EPC2Byte(epc_en);
                WriteParameter_IOL(132, 3, epcFormatBytes);
                // The port is reset only when the new format differs from LastEPC_Format, the
                // value last recorded by InnerReadEpcFormat. For example, after a read returned
                // Epc96, writing Epc496 calls ResetPort and writing Epc96 does not. LastEPC_Format
                // is not changed here, so later writes still compare against the last read value.
                if((int)epc_en != LastEPC_Format)
                {
                    CommController_IOL_obj.ResetPort();
                }
            }

            Current_EPC_type = epc_en;
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "WriteEpcFormat", "" });
        }

        DeviceConfigEnum ReadDeviceConfig()
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "ReadDeviceConfig", "" });

            DeviceConfigEnum deviceConfig = DeviceConfigEnum.NotSet;
            byte[] deviceConfigByte = ReadParameter(201);
            // Enum.Parse accepts either a member name or a numeric string such as "01". A numeric
            // string yields that value even if it is not a declared member, and text matching
            // neither throws ArgumentException.
            deviceConfig = (DeviceConfigEnum)Enum.Parse(typeof(DeviceConfigEnum), Encoding.ASCII.GetString(deviceConfigByte));

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "ReadDeviceConfig", "" });
            return deviceConfig;
        }

        void WriteDeviceConfig(DeviceConfigEnum deviceConfig)
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "WriteDeviceConfig", "" });

            // Only these three members can be written. NotSet and any other value are logged and
            // rejected with ArgumentOutOfRangeException before anything is sent.
            if (deviceConfig != DeviceConfigEnum.OneElnovexDevice
                && deviceConfig != DeviceConfigEnum.MoreElnovexDevices
                && deviceConfig != DeviceConfigEnum.ElnovexAndOthers)
            {
                string txt = "throw ArgumentOutOfRangeException(deviceConfig: ";
                txt += deviceConfig.ToString();
                txt += ")";
                Tracer.TraceMessDateTime.Invoke(TraceEventType.Warning, new string[] { "Controller", "WriteDeviceConfig", "", txt });
                throw new ArgumentOutOfRangeException(
                    "deviceConfig",
                    deviceConfig,
                    "The device configuration must be OneElnovexDevice, MoreElnovexDevices or ElnovexAndOthers.");
            }

            int deviceConfigValue = (int)deviceConfig;

            // The member's integer is sent as two ASCII digits; for example, a value of 1 becomes
            // "01".
            byte[] deviceConfigBytes = Encoding.ASCII.GetBytes(
                deviceConfigValue.ToString("d2", CultureInfo.InvariantCulture));
            WriteParameter(201, deviceConfigBytes);

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "WriteDeviceConfig", "" });
        }

        /// <summary>
        /// Turns an exponent into a tag count of 2 to the power (exponent − 1), after clamping the
        /// input to 1..15. For example, 4 gives 8, 15 gives 16384, and 0 or any negative value is
        /// treated as 1 and gives 1. This reverses the exponent that WriteExpectedTagCount
        /// computes.
        /// </summary>
        int CalcExpTagCount(int initq_i)
        {
            int result_i = 1;
            if(initq_i > 15)
            {
                initq_i = 15;
            }
            if(initq_i < 1)
            {
                initq_i = 1;
            }
            // Each pass doubles the result, so the loop runs exponent − 1 times.
            while (initq_i > 1)
            {
                initq_i--; 
                result_i = result_i << 1;
            }
            return result_i;
        }

        public int ReadExpectedTagCount()
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "ReadExpectedTagCount", "" });
            byte[] userValue = null;
            int count = 0;
            // UHF_Legacy reads parameter 202 as ASCII decimal. The 007 protocols and UHF_IOL read
            // a raw exponent byte and expand it through CalcExpTagCount. Any other protocol
            // returns 0 without a read.
            if(Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                userValue = ReadParameter(202);
                count = int.Parse(Encoding.ASCII.GetString(userValue), CultureInfo.InvariantCulture);
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                userValue = ReadParameter(2);
                // For example, a byte of 5 gives 16 expected tags.
                count = CalcExpTagCount((int)userValue[0]);
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                userValue = ReadParameter(2);
                count = CalcExpTagCount((int)userValue[0]);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // Unlike the EPC format and TID length reads, this UHF_IOL read passes no head
                // index.
                userValue = ReadParameter_IOL(132, 2);
                count = CalcExpTagCount((int)userValue[0]);
            }

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "ReadExpectedTagCount", "" });
            return count;
        }

        public void WriteExpectedTagCount(int count)
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "WriteExpectedTagCount", "" });

            if (Is007_Protocol == false)
            {
                // When Is007_Protocol is false, the count goes to parameter 202 as four
                // zero-padded ASCII digits (25 becomes "0025"), which sets the 1..9999 range.
                Guard.ArgumentIsInRange(count, 1, 9999, "count");

                byte[] countBytes = Encoding.ASCII.GetBytes(
                    count.ToString("d4", CultureInfo.InvariantCulture));
                WriteParameter(202, countBytes);
            }
            else
            {
                Guard.ArgumentIsInRange(count, 0, 65536, "count");
                // Encodes the count as an exponent that starts at 2 and gains one per halving
                // while the count exceeds 2. For example, 8 → 4 → 2 gives exponent 4, which
                // CalcExpTagCount reads back as 8. 100 → 50 → 25 → 12 → 6 → 3 → 1 gives 8, read
                // back as 128. Counts 0, 1 and 2 all give exponent 2, read back as 2.
                int exponent = 2;
                while(count > 2)
                {
                    exponent++;
                    count = count >> 1;
                }
                // The exponent is capped at 15, the same ceiling CalcExpTagCount applies. For
                // 65536 the loop reaches 17, which after capping reads back as 16384.
                if(exponent > 15)
                {
                    exponent = 15;
                }
                byte[] countBytes = new byte[1];
                countBytes[0] = (byte)exponent;
                if(IsBIS_U_61xx_Connected == true)
                {
                    WriteParameter(2, countBytes);
                }
                else
                {
                    WriteParameter(2, countBytes);
                }
            }
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "WriteExpectedTagCount", "" });
        }

        public int ReadEnvironmentalCondition()
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "ReadEnvironmentalCondition", "" });
            byte[] userValue = null;
            int level = 0;
            // UHF_Legacy reads parameter 203 as ASCII decimal. The 007 protocols and UHF_IOL use
            // the raw first byte, giving 0..255. Protocols with no branch return 0.
            if(Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                userValue = ReadParameter(203);
                level = int.Parse(Encoding.ASCII.GetString(userValue), CultureInfo.InvariantCulture);
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                userValue = ReadParameter(10);
                level = (int)userValue[0];
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                userValue = ReadParameter(10);
                level = (int)userValue[0];
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                userValue = ReadParameter_IOL(132, 10);
                level = (int)userValue[0];
            }

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "ReadEnvironmentalCondition", "" });
            return level;
        }

        public void WriteEnvironmentalCondition(int level)
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "WriteEnvironmentalCondition", "" });

            // The allowed range depends on the encoding. UHF_Legacy accepts 0..10 as two ASCII
            // digits (7 becomes "07"), while the single-byte paths accept 0..255. Nothing is
            // written for a protocol with no branch.
            if(Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                Guard.ArgumentIsInRange(level, 0, 10, "level");

                byte[] levelBytes = Encoding.ASCII.GetBytes(
                    level.ToString("d2", CultureInfo.InvariantCulture));
                WriteParameter(203, levelBytes);
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                Guard.ArgumentIsInRange(level, 0, 255, "level");

                byte[] levelBytes = new byte[1];
                levelBytes[0] = (byte)level;
                WriteParameter(10, levelBytes);
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                Guard.ArgumentIsInRange(level, 0, 255, "level");

                byte[] levelBytes = new byte[1];
                levelBytes[0] = (byte)level;
                WriteParameter(10, levelBytes);
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                Guard.ArgumentIsInRange(level, 0, 255, "level");

                byte[] levelBytes = new byte[1];
                levelBytes[0] = (byte)level;
                WriteParameter_IOL(132, 10, levelBytes);
            }

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "WriteEnvironmentalCondition", "" });
        }

        public AdvancedParameterSetTypeEnum ReadAdvancedParameterSetType()
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "ReadAdvancedParameterSetType", "" });
            AdvancedParameterSetTypeEnum type = AdvancedParameterSetTypeEnum.None;
            byte[] typeBytes = ReadParameter(104);
            string typeString = Encoding.ASCII.GetString(typeBytes);
            // Enum.Parse accepts a member name or a numeric string such as "02", and text matching
            // neither throws ArgumentException.
            type = (AdvancedParameterSetTypeEnum)Enum.Parse(typeof(AdvancedParameterSetTypeEnum), typeString);

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "ReadAdvancedParameterSetType", "" });
            return type;
        }

        public void WriteAdvancedParameterSetType(AdvancedParameterSetTypeEnum type)
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "WriteAdvancedParameterSetType", "" });

            Guard.EnumArgumentIsDefined(type, "type");
            // Convert.ToInt32 gives the member's underlying integer, which is sent as two ASCII
            // digits.
            byte[] typeBytes = Encoding.ASCII.GetBytes(
                Convert.ToInt32(type, CultureInfo.InvariantCulture).ToString("d2", CultureInfo.InvariantCulture));
            WriteParameter(104, typeBytes);

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "WriteAdvancedParameterSetType", "" });
        }

        public bool ReadFiltering()
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "ReadFiltering", "" });

            byte[] value = ReadParameter(105);
            string tmp = Encoding.ASCII.GetString(value);

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "ReadFiltering", "" });

            // Only the exact reply "02" means filtering is on. "01" and any other text, including
            // an empty reply, give false.
            return tmp == "02";
        }

        public void WriteFiltering(bool isFilteringOn)
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "WriteFiltering", "" });

            // Uses the same codes as ReadFiltering: "02" for on and "01" for off.
            string filteringStatus = isFilteringOn == true ? "02" : "01";
            byte[] filteringValue = Encoding.ASCII.GetBytes(filteringStatus);
            WriteParameter(105, filteringValue);

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "WriteFiltering", "" });
        }

        public int ReadTidLength()
        {
            return InnerReadTidLength();
        }
        /// <summary>
        /// Each protocol has its own source and unit. UHF_Legacy reads ASCII decimal from parameter
        /// 106 and defaults to 8 for a null or empty reply. The 007 protocols and UHF_IOL read a
        /// raw byte from parameter 4 and double it, so a byte of 3 gives 6.
        /// </summary>
        int InnerReadTidLength()
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "InnerReadTidLength", "" });
            byte[] value = null;
            int tid_length = 0;
            if(Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                value = ReadParameter(106);
                tid_length = 8;

                if (value != null && value.Length != 0)
                {
                    tid_length = int.Parse(Encoding.ASCII.GetString(value), CultureInfo.InvariantCulture);
                }
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                value = ReadParameter(4);
                tid_length = (int)value[0] * 2;
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                value = ReadParameter(4);
                tid_length = (int)value[0] * 2;
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                int CurrentUHFHead = Current_UHF_Head;
                if (CurrentUHFHead > -1)
                {
                    value = ReadParameter_IOL(132, 4, CurrentUHFHead);
                    tid_length = (int)value[0] * 2;
                }
            }
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Information, new string[] { "Controller", "InnerReadTidLength", "", "Inner TID Length: " + tid_length.ToString() });
            // The result is stored in Current_TID_Length. It is 0 for a protocol with no branch
            // and for a UHF_IOL call with no current head.
            Current_TID_Length = tid_length;
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "InnerReadTidLength", "" });
            return tid_length;
        }

        public void WriteTidLength(int length_i)
        {
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Controller", "WriteTidLength", "" });

            Tracer.TraceMessDateTime.Invoke(TraceEventType.Information, new string[] { "Controller", "WriteTidLength", "", "Inner TID Length: " + length_i.ToString() });

            // UHF_Legacy accepts only even lengths 2..12, sent as six zero-padded ASCII digits (8
            // becomes "000008"). The other protocols send half the length as one byte, which
            // InnerReadTidLength doubles again.
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                if (!new int[] { 2, 4, 6, 8, 10, 12 }.Contains(length_i))
                {
                    string txt = "throw ArgumentOutOfRangeException(length: ";
                    txt += length_i.ToString("D", CultureInfo.InvariantCulture);
                    txt += ")";
                    Tracer.TraceMessDateTime.Invoke(TraceEventType.Warning, new string[] { "Controller", "WriteTidLength", "", txt });
                    throw new ArgumentOutOfRangeException(
                    "length",
                    length_i,
                    Resources.InvalidTidLength);
                } 
 
                byte[] valueBytes = Encoding.ASCII.GetBytes(
                    length_i.ToString("d6", CultureInfo.InvariantCulture));
                WriteParameter(106, valueBytes);
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                    // Integer division drops an odd remainder, so 7 is sent as 3 and reads back as
                    // 6.
                    int tid_len_words = length_i / 2;
                    byte[] valueBytes = new byte[1];
                    valueBytes[0] = (byte)tid_len_words;
                    WriteParameter(4, valueBytes);
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                    int tid_len_words = length_i / 2;
                    byte[] valueBytes = new byte[1];
                    valueBytes[0] = (byte)tid_len_words;
                    WriteParameter(4, valueBytes);
            }
            else if(Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                    int tid_len_words = length_i / 2;
                    byte[] valueBytes = new byte[1];
                    valueBytes[0] = (byte)tid_len_words;
                    WriteParameter_IOL(132, 4, valueBytes);
            }
            // Current_TID_Length keeps the requested length, not the halved byte, and is set even
            // when no branch matched.
            Current_TID_Length = length_i;
            Tracer.TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Controller", "WriteTidLength", "" });
        }
    }
}
