/*
 * Reads and writes a UHF controller's per-antenna port settings, its antenna and cable type
 * identifiers, the allowed ETSI channel set, and a tag's EPC, TID and user data. Port and
 * antenna-type methods branch on IsBIS_U_61xx_Connected. On 61xx devices each setting is a
 * separate binary parameter addressed by antenna index. Other devices keep one ASCII parameter per
 * antenna, whose number is a base plus the index, and the parameter classes parse and format it.
 * The channel methods branch on Curr_ProtocolType instead, and the tag methods build ReadTag or
 * WriteTag requests from the shared Is007_Protocol, Current_UHF_Head and Current_EPC_type state
 * and send them through SendAndUnwrapResponse.
 */
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Classless.Hasher;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Elnovex.Uhf.Driver
{
    public partial class Controller
        : IAdvancedParameters,
        INormalParameters,
        IDisposable,
        ISystemSetupParameters
    {
        /// <summary>
        /// Returns the settings of one antenna port (1 to 4). On 61xx controllers it builds a
        /// PortParameters from seven separate binary parameters read for that antenna. Otherwise it
        /// reads one ASCII parameter for the port and hands the text to PortParameters.Parse; the
        /// trace in that branch lists only five fields.
        /// </summary>
        public PortParameters ReadPortParameters(int antindex_i)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadPortParameters");
            Guard.ArgumentIsInRange(antindex_i, 1, 4, "ant. index");

            byte[] bytes = null;
            PortParameters param = null;
            // s only accumulates trace text, which is emitted once as a Verbose message near the
            // end; it has no effect on the returned object.
            string s = "Ant.: " + antindex_i.ToString("D", CultureInfo.InvariantCulture);

            if (IsBIS_U_61xx_Connected)
            {
                // Each of these initial values is overwritten by the matching parameter read below
                // before it is stored, so they only give the variables a starting value.
                double defPow = 19.25;
                double antennaGain = 8.5;
                double cableLoss = 0.36;
                double beamwidth = 90;
                double addPower = 2;
                double curPow = 19.25;
                PolarizationEnum polarisation = PolarizationEnum.Circular;
                Int16 tmp_Int16 = 0;

                // Definierte Leistungsaddition in dBm.
                bytes = ReadParameter(8, antindex_i);
                // Parameter 8 is one raw byte scaled by ANTPOW_FACTOR and rounded to two decimals;
                // the raw byte range 0..255 also bounds what WritePortParameters can store back.
                defPow = bytes[0] * Constants.ANTPOW_FACTOR; // dBm
                defPow = Math.Round(defPow, 2);

                // Two-byte replies are little-endian, with bytes[0] as the low byte, and the Int16
                // cast makes the pair signed: 0x64,0x00 gives 100 and 0xFF,0xFF gives -1. A
                // one-byte reply is taken as unsigned 0..255.
                bytes = ReadParameter(19, antindex_i);
                if (bytes.Length > 1)
                {
                    tmp_Int16 = (Int16)((int)bytes[0] + ((int)bytes[1] << 8));
                }
                else
                {
                    tmp_Int16 = (Int16)bytes[0];
                }
                // Gain is stored in 0.05 steps above an offset of 2.15. For example, raw 100 gives
                // 100*0.05+2.15 = 7.15 dBi, raw 0 gives 2.15 and raw -1 gives 2.10;
                // WritePortParameters applies the inverse.
                antennaGain = tmp_Int16 * 0.05 + 2.15; // dBi
                antennaGain = Math.Round(antennaGain, 2);

                bytes = ReadParameter(20, antindex_i);
                if (bytes.Length > 1)
                {
                    tmp_Int16 = (Int16)((int)bytes[0] + ((int)bytes[1] << 8));
                }
                else
                {
                    tmp_Int16 = (Int16)bytes[0];
                }
                // Cable loss uses 0.05 dB steps with no offset, so raw 7 gives 0.35 dB.
                cableLoss = tmp_Int16 * 0.05; // dB
                cableLoss = Math.Round(cableLoss, 2);

                bytes = ReadParameter(21, antindex_i);
                if (bytes.Length > 1)
                {
                    tmp_Int16 = (Int16)((int)bytes[0] + ((int)bytes[1] << 8));
                }
                else
                {
                    tmp_Int16 = (Int16)bytes[0];
                }
                // Only a raw value of exactly 0 maps to Linear; any other value, including a
                // negative one, maps to Circular.
                if (tmp_Int16 == 0)
                {
                    polarisation = PolarizationEnum.Linear;
                }
                else
                {
                    polarisation = PolarizationEnum.Circular;
                }

                bytes = ReadParameter(22, antindex_i);
                if (bytes.Length > 1)
                {
                    // Beamwidth has no Int16 cast, so it is read unsigned, in quarter steps: bytes
                    // 0x68,0x01 (raw 360) give 90.0, and the two-byte maximum 65535 gives
                    // 16383.75.
                    beamwidth = ((int)bytes[0] + ((int)bytes[1] << 8)) * 0.25;
                }
                else
                {
                    beamwidth = bytes[0] * 0.25;
                }
                beamwidth = Math.Round(beamwidth, 2);


                // Parameters 9 and 4097 use the same single-byte ANTPOW_FACTOR scaling as
                // parameter 8.
                bytes = ReadParameter(9, antindex_i);
                addPower = bytes[0] * Constants.ANTPOW_FACTOR;
                addPower = Math.Round(addPower, 2);

                bytes = ReadParameter(4097, antindex_i);
                curPow = bytes[0] * Constants.ANTPOW_FACTOR;
                curPow = Math.Round(curPow, 2);


                // Only this branch fills AntPow_WriteAddOn and Curr_AntPower; in the other branch
                // the object comes entirely from PortParameters.Parse.
                param = new PortParameters();

                param.Def_AntPow = defPow;
                param.AntennaGain = antennaGain;
                param.CableLoss = cableLoss;
                param.Polarization = polarisation;
                param.Beamwidth = beamwidth;
                param.AntPow_WriteAddOn = addPower;
                param.Curr_AntPower = curPow;

                s = s + ", def AntPower: " + param.Def_AntPow.ToString("F2");
                s = s + ", antennaGain: " + param.AntennaGain.ToString("F2");
                s = s + ", cableLoss: " + param.CableLoss.ToString("F2");
                s = s + ", polarization: " + param.Polarization.ToString();
                s = s + ", beamwidth: " + param.Beamwidth.ToString("F2");
                s = s + ", write addon pow: " + param.AntPow_WriteAddOn.ToString("F2");
                s = s + ", read curr. pow: " + param.Curr_AntPower.ToString("F2");
            }
            else
            {
                int paramNum = 0;
                // Legacy controllers hold the port parameters at 0x12c plus the index, which is
                // 301 to 304 for antennas 1 to 4. The index argument is -1 because the parameter
                // number already selects the port.
                paramNum = checked(0x12c + antindex_i);
                bytes = ReadParameter(paramNum, -1);

                // The reply is decoded as ASCII, so any byte above 0x7F becomes '?' before
                // parsing.
                param = PortParameters.Parse(Encoding.ASCII.GetString(bytes));

                s = s + "parameterNumber: " + paramNum.ToString("D", CultureInfo.InvariantCulture);
                s = s + ", portPower: " + param.Def_AntPow.ToString("F2");
                s = s + ", antennaGain: " + param.AntennaGain.ToString("F2");
                s = s + ", cableLoss: " + param.CableLoss.ToString("F2");
                s = s + ", polarization: " + param.Polarization.ToString();
                s = s + ", beamwidth: " + param.Beamwidth.ToString("F2");
            }

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "ReadPortParameters", s);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadPortParameters");

            return param;
        }

        /// <summary>
        /// Writes one antenna's settings, and every range check runs before any parameter is sent.
        /// On 61xx controllers the values are converted back to raw device units and written as
        /// separate parameters, gated by login level. Otherwise five fields are formatted into one
        /// ASCII parameter.
        /// </summary>
        public void WritePortParameters(int antindex_i, PortParameters port_params)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "WritePortParameters");
            Guard.ArgumentIsInRange(antindex_i, 1, 4, "Ant. index");
            // These bounds are wide; the byte and Int16 conversions in the 61xx branch impose
            // their own narrower limits on the scaled values.
            Guard.ArgumentIsInRange(port_params.Def_AntPow, -999.99, 999.99, "AntPow");
            Guard.ArgumentIsInRange(port_params.AntennaGain, -999.99, 999.99, "AntennaGain");
            Guard.ArgumentIsInRange(port_params.CableLoss, -999.99, 999.99, "CableLoss");
            Guard.EnumArgumentIsDefined(port_params.Polarization, "Polarization");
            // Limiting beamwidth to 0..360 keeps its quarter-step raw value within 0..1440, which
            // fits in an Int16.
            Guard.ArgumentIsInRange(port_params.Beamwidth, 0, 360, "Beam width");

            string s = "Ant.: " + antindex_i.ToString("D", CultureInfo.InvariantCulture);

            if (IsBIS_U_61xx_Connected)
            {
                s = s + ", def AntPower: " + port_params.Def_AntPow.ToString("F2");
                s = s + ", antennaGain: " + port_params.AntennaGain.ToString("F2");
                s = s + ", cableLoss: " + port_params.CableLoss.ToString("F2");
                s = s + ", polarization: " + port_params.Polarization.ToString();
                s = s + ", beam width: " + port_params.Beamwidth.ToString("F2");
                s = s + ", write add-on pow: " + port_params.AntPow_WriteAddOn.ToString("F2");
                s = s + ", read curr. pow: " + port_params.Curr_AntPower.ToString("F2");

                // Each value is turned back into raw units by inverting the read scaling and
                // rounding to the nearest integer, with ties to even, which also absorbs floating
                // error. Gain 7.15 gives (7.15-2.15)/0.05, about 100, so 100; beamwidth 90 gives
                // 360; cable loss 0.35 gives 7.
                double defPow = Math.Round(port_params.Def_AntPow / Constants.ANTPOW_FACTOR);
                double antennaGain = Math.Round((port_params.AntennaGain - 2.15) / 0.05);
                double cableLoss = Math.Round(port_params.CableLoss / 0.05);
                double beamwidth = Math.Round(port_params.Beamwidth / 0.25);
                double antPow_WriteAddOn = Math.Round(port_params.AntPow_WriteAddOn / Constants.ANTPOW_FACTOR);
                double curAntPower = Math.Round(port_params.Curr_AntPower / Constants.ANTPOW_FACTOR);

                Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "WritePortParameters", s);                
                
                PolarizationEnum pol = port_params.Polarization;

                // Admin and expert logins write parameters 8 and 9, and only admin writes 19 to
                // 22. Any other login level writes none of these, but parameter 4097 is written at
                // the end for every level.
                Int16 tmp_Int16 = 0;
                byte[] tmp_bytes = new byte[1];

                // Definierte Leistungsaddition in dBm.
                if (CurrLoginLevel_en == LoginLevelEnum.admin || CurrLoginLevel_en == LoginLevelEnum.expert)
                {
                    tmp_bytes = new byte[1];
                    // Convert.ToByte rounds and throws OverflowException outside 0..255, so a
                    // power whose raw value does not fit one byte ends the method there.
                    // Parameters already sent before that point keep their new values.
                    tmp_bytes[0] = Convert.ToByte(defPow);
                    WriteParameter(8, tmp_bytes, antindex_i);
                }
                if (CurrLoginLevel_en == LoginLevelEnum.admin)
                {
                    tmp_bytes = new byte[2];
                    tmp_Int16 = Convert.ToInt16(antennaGain);
                    // The low byte goes first, matching the read side, and the arithmetic shift
                    // keeps the sign, so -1 is sent as 0xFF,0xFF and read back as -1.
                    tmp_bytes[0] = (byte)(tmp_Int16 & 0xFF);
                    tmp_bytes[1] = (byte)(tmp_Int16 >> 8);
                    WriteParameter(19, tmp_bytes, antindex_i);
                }
                if (CurrLoginLevel_en == LoginLevelEnum.admin)
                {
                    tmp_bytes = new byte[2];
                    tmp_Int16 = Convert.ToInt16(cableLoss);
                    tmp_bytes[0] = (byte)(tmp_Int16 & 0xFF);
                    tmp_bytes[1] = (byte)(tmp_Int16 >> 8);
                    WriteParameter(20, tmp_bytes, antindex_i);
                }
                if (CurrLoginLevel_en == LoginLevelEnum.admin)
                {
                    tmp_bytes = new byte[2];
                    // Polarization is sent as the enum's underlying numeric value;
                    // ReadPortParameters maps a stored zero to Linear and anything else to
                    // Circular.
                    tmp_Int16 = (Int16)pol;
                    tmp_bytes[0] = (byte)(tmp_Int16 & 0xFF);
                    tmp_bytes[1] = (byte)(tmp_Int16 >> 8);
                    WriteParameter(21, tmp_bytes, antindex_i);
                }
                if (CurrLoginLevel_en == LoginLevelEnum.admin)
                {
                    tmp_bytes = new byte[2];
                    tmp_Int16 = Convert.ToInt16(beamwidth);
                    tmp_bytes[0] = (byte)(tmp_Int16 & 0xFF);
                    tmp_bytes[1] = (byte)(tmp_Int16 >> 8);
                    WriteParameter(22, tmp_bytes, antindex_i);
                }
                if (CurrLoginLevel_en == LoginLevelEnum.admin || CurrLoginLevel_en == LoginLevelEnum.expert)
                {
                    tmp_bytes = new byte[1];
                    tmp_bytes[0] = Convert.ToByte(antPow_WriteAddOn);
                    WriteParameter(9, tmp_bytes, antindex_i);
                }
                // The current-power parameter is written whatever the login level, with the same
                // byte scaling and overflow behaviour as parameter 8.
                tmp_bytes = new byte[1];
                tmp_bytes[0] = Convert.ToByte(curAntPower);
                WriteParameter(4097, tmp_bytes, antindex_i);
            }
            else
            {
                int paramNum = 0;
                // This uses the same numbering as ReadPortParameters, 301 to 304 for antennas 1 to
                // 4, so a write here is read back by the legacy branch there.
                paramNum = checked(0x12c + antindex_i);

                s = s + ", param.num: " + paramNum.ToString("D", CultureInfo.InvariantCulture);
                s = s + ", portPower: " + port_params.Def_AntPow.ToString("F2");
                s = s + ", antennaGain: " + port_params.AntennaGain.ToString("F2");
                s = s + ", cableLoss: " + port_params.CableLoss.ToString("F2");
                s = s + ", polarization: " + port_params.Polarization.ToString();
                s = s + ", beam width: " + port_params.Beamwidth.ToString("F2");

                Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "WritePortParameters", s);

                // PortParameters.Format receives cable loss before antenna gain, and
                // AntPow_WriteAddOn and Curr_AntPower are not sent in this branch.
                byte[] datagram = Encoding.ASCII.GetBytes(PortParameters.Format(
                    port_params.Def_AntPow,
                    port_params.CableLoss,
                    port_params.AntennaGain,
                    port_params.Polarization,
                    port_params.Beamwidth));

                WriteParameter(paramNum, datagram, -1);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "WritePortParameters");
        }

        /// <summary>
        /// UHF800 steuerungsabhängiger Parameter um Tag zu lesen/beschreiben. Für BIS-U-6xxx Steuerungen, z.B. BIS-U-6003-B102, wird dieser Parameter ignoriert ( hard codiert zu -1 )
        /// </summary>
        public AntennaTypeCableTypeAndRange ReadAntennaTypeCableTypeAndRange(int antindex_i)
        {
            // On 61xx controllers the antenna and cable type come back as strings from parameters
            // 23 and 24, with the numeric IDs fixed at -1 and range at 0. On other controllers one
            // ASCII parameter is parsed into the same type.
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadAntennaTypeCableTypeAndRange", "Ant: " + antindex_i.ToString());
            Guard.ArgumentIsInRange(antindex_i, 1, 4, "Ant. index");

            byte[] bytes = null;
            AntennaTypeCableTypeAndRange parsedResonse = null;

            if (IsBIS_U_61xx_Connected)
            {
                int antennaTypeId = -1;
                int cableTypeId = -1;
                int range = 0;
                string tmpAntennaTypeId = "";
                string tmpCableTypeId = "";

                bytes = ReadParameter(23, antindex_i);
                // Trailing NUL bytes are stripped because the string overload of
                // WriteAntennaTypeCableTypeAndRange pads each string to 16 bytes. Only trailing
                // ones are removed, so an embedded NUL stays in the text.
                tmpAntennaTypeId = Encoding.ASCII.GetString(bytes, 0, bytes.Length).TrimEnd('\0');
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "ReadAntennaTypeCableTypeAndRange", tmpAntennaTypeId, "cnfAntType");

                bytes = ReadParameter(24, antindex_i);
                tmpCableTypeId = Encoding.ASCII.GetString(bytes, 0, bytes.Length).TrimEnd('\0');
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "ReadAntennaTypeCableTypeAndRange", tmpCableTypeId, "cnfCableType");

                parsedResonse = new AntennaTypeCableTypeAndRange();
                parsedResonse.AntennaTypeId = antennaTypeId;
                parsedResonse.AntennaType_str = tmpAntennaTypeId;
                parsedResonse.CableTypeId = cableTypeId;
                parsedResonse.CableType_str = tmpCableTypeId;
                parsedResonse.Range = range;
            }
            else
            {
                int paramNum = 0;
                // Legacy antenna and cable settings sit at 0x130 plus the index, which is 305 to
                // 308, directly after the port parameter block at 301 to 304.
                paramNum = checked(0x130 + antindex_i);

                bytes = ReadParameter(paramNum, -1);
                parsedResonse = AntennaTypeCableTypeAndRange.Parse(Encoding.ASCII.GetString(bytes));
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadAntennaTypeCableTypeAndRange");
            return parsedResonse;
        }

        /// <summary>
        /// UHF800 steuerungsabhängiger Parameter um Tag zu lesen/beschreiben. Für BIS-U-6xxx Steuerungen, z.B. BIS-U-6003-B102, wird dieser Parameter ignoriert ( hard codiert zu -1 )
        /// </summary>
        public void WriteAntennaTypeCableTypeAndRange(int antindex_i, int antennaTypeId, int cableTypeId, int range)
        {
            // This numeric overload is for legacy controllers: IDs 0..255 and range 0..9999 are
            // formatted into one ASCII parameter. On 61xx controllers it only logs a warning and
            // writes nothing, and those devices are written through the string overload.
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "WriteAntennaTypeCableTypeAndRange");
            Guard.ArgumentIsInRange(antindex_i, 1, 4, "portNumber");
            Guard.ArgumentIsInRange(antennaTypeId, 0, 0xff, "antennaTypeId");
            Guard.ArgumentIsInRange(cableTypeId, 0, 0xff, "cableTypeId");
            Guard.ArgumentIsInRange(range, 0, 9999, "range");

            int paramNum = 0;
            paramNum = checked(0x130 + antindex_i);

            string s = "";
            s = s + "Ant: " + paramNum.ToString("D", CultureInfo.InvariantCulture);
            s = s + ", antennaTypeId: " + antennaTypeId.ToString("D", CultureInfo.InvariantCulture);
            s = s + ", cableTypeId: " + cableTypeId.ToString("D", CultureInfo.InvariantCulture);
            s = s + ", range: " + range.ToString("D", CultureInfo.InvariantCulture);

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "WriteAntennaTypeCableTypeAndRange", s);

            // The datagram is formatted before the controller check, so Format runs on both paths
            // even though only the legacy path sends the result.
            byte[] datagram = Encoding.ASCII.GetBytes(AntennaTypeCableTypeAndRange.Format(
                antennaTypeId, cableTypeId, range));

            if (IsBIS_U_61xx_Connected)
            {
                Tracer.TraceMessDateTime(TraceEventType.Warning, "Controller", "WriteAntennaTypeCableTypeAndRange", "Bad Arguments! Call with ID strings!");
            }
            else
            {
                WriteParameter(paramNum, datagram, -1);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "WriteAntennaTypeCableTypeAndRange");
        }

        public void WriteAntennaTypeCableTypeAndRange(int head_num_i, string antennaTypeId_str, string cableTypeId_str)
        {
            // This string overload is the 61xx counterpart; on other controllers it logs a warning
            // and writes nothing. The strings themselves are not range-checked.
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "WriteAntennaTypeCableTypeAndRange");
            Guard.ArgumentIsInRange(head_num_i, 1, 4, "HeadNumber");

            string s = "";
            s = s + "HeadNumber: " + head_num_i.ToString("D", CultureInfo.InvariantCulture);
            s = s + ", antennaTypeId: " + antennaTypeId_str;
            s = s + ", cableTypeId: " + cableTypeId_str;

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "WriteAntennaTypeCableTypeAndRange", s);

            byte[] datagram = new byte[1];

            if (IsBIS_U_61xx_Connected)
            {
                datagram = Encoding.ASCII.GetBytes(antennaTypeId_str);
                // Array.Resize pads a shorter encoding with zero bytes and truncates a longer one,
                // so exactly 16 bytes are sent. For example, "ANT1" goes out as four characters
                // followed by twelve NULs, and characters past the sixteenth are lost.
                Array.Resize(ref datagram, 16);  // im Command 'securStart' wird die max. Länge aus einem string mit Array.Resize übertragen.
                // The head number takes the place of the antenna index, which is the same slot
                // ReadAntennaTypeCableTypeAndRange reads for parameters 23 and 24.
                WriteParameter(23, datagram, head_num_i);

                datagram = Encoding.ASCII.GetBytes(cableTypeId_str);
                Array.Resize(ref datagram, 16);  // im Command 'securStart' wird die max. Länge aus einem string mit Array.Resize übertragen.
                WriteParameter(24, datagram, head_num_i);
            }
            else
            {
                Tracer.TraceMessDateTime(TraceEventType.Warning, "Controller", "WriteAntennaTypeCableTypeAndRange", "Bad Arguments! Call with ID integers!");
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "WriteAntennaTypeCableTypeAndRange");
        }

        public EtsiChannels ReadAvailableEtsiChannels()
        {
            // This branches on the protocol type, not on the 61xx flag. A protocol not listed
            // returns the freshly constructed EtsiChannels unchanged.
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadAvailableEtsiChannels");

            byte[] bytes = null;
            EtsiChannels parsedResponse = new EtsiChannels();

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                // The legacy protocol keeps the channel set as ASCII text in parameter 0xcd (205).
                bytes = ReadParameter(0xcd, -1);
                parsedResponse = EtsiChannels.Parse(Encoding.ASCII.GetString(bytes));
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                bytes = ReadParameter(11, -1);
                // Both 007 protocols read parameter 11 and use only its first byte as the channel
                // mask.
                parsedResponse = EtsiChannels.Parse(bytes[0]);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                bytes = ReadParameter(11, -1);
                parsedResponse = EtsiChannels.Parse(bytes[0]);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                bytes = ReadParameter_IOL(132, 11, -1);
                // The IO-Link value arrives most significant byte first, and reversing it lets
                // BitConverter.ToInt32 read it correctly on a little-endian host, so 00 00 00 0F
                // becomes 15. ToInt32 needs at least four bytes.
                Array.Reverse(bytes);
                parsedResponse = EtsiChannels.Parse(BitConverter.ToInt32(bytes, 0));
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadAvailableEtsiChannels");
            return parsedResponse;
        }
        
        /// <summary>
        /// Achtung! BIS-V-007: wenn Ch 4 deaktiviert wird, muss selbiges für Ch 3 gelten, d.h. es dürfen per BIS-V nicht beliebige Kanäle gesperrt sein (BUG UHFs-22)
        /// </summary>
        public void WriteAvailableEtsiChannels(EtsiChannels channels)
        {
            // Uses the same parameter per protocol as ReadAvailableEtsiChannels, and for a
            // protocol not listed it writes nothing.
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "WriteAvailableEtsiChannels");
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                byte[] datagram = Encoding.ASCII.GetBytes(channels.Format());
                WriteParameter(0xcd, datagram, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                // The 007 protocols take a four-byte datagram with the mask in byte 0 and the rest
                // zero, matching the read side, which looks only at the first byte.
                byte[] datagram = new byte[4];
                datagram[0] = channels.FormatToByte();
                WriteParameter(11, datagram, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                byte[] datagram = new byte[4];
                datagram[0] = channels.FormatToByte();
                WriteParameter(11, datagram, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                byte[] data = new byte[4];                
                // For IO-Link the mask goes in the last byte because the value travels most
                // significant byte first, as the byte reversal in ReadAvailableEtsiChannels shows.
                data[3] = channels.FormatToByte();

                WriteParameter_IOL(132, 11, data, -1);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "WriteAvailableEtsiChannels");
        }

        /// <summary>
        /// Funktioniert auch bei der 007-Variante
        /// </summary>
        public TagData ReadTagConformantEpc(TagId tagId)
        {
            // Tag ID validation is skipped on 007 protocols. A null response yields a null result
            // rather than an exception.
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadTagConformantEpc");

            TagData tagData = null;
            if (!Is007_Protocol)
            {
                ValidateTagId(tagId);
            }

            // The ID length doubles as the read length from address 0, so a 12-byte ID requests 12
            // bytes of EPC.
            int tagSize = tagId.IdData.Length;
            ReadTag readTagRequest = new ReadTag()
            {
                IsBIS_V = Is007_Protocol,
                BIS_V_HeadIndex = Current_UHF_Head,
                Id = tagId,
                UserDataStartAddress = 0,
                UserDataLength = tagSize,
                EpcType = Current_EPC_type,
                ShouldReadConformantEpc = true
            };

            ReadTagResponse readTagResponse = null;

            // A null response casts to null, but a response of another type would make this cast
            // throw InvalidCastException.
            readTagResponse = (ReadTagResponse)SendAndUnwrapResponse(readTagRequest);

            if (readTagResponse != null)
            {
                tagData = readTagResponse.TagData;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadTagConformantEpc");
            return tagData;
        }

        /// <summary>
        /// Funktioniert auch bei der 007-Variante
        /// </summary>
        public TagData ReadTagNonConformantEpc(TagId tagId)
        {
            // Works the same way as ReadTagConformantEpc, except that the request sets
            // ShouldReadNonConformantEpc.
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadTagNonConformantEpc");

            TagData tagData = null;
            if (!Is007_Protocol)
            {
                ValidateTagId(tagId);
            }

            int tagSize = tagId.IdData.Length;
            ReadTag readTagRequest = new ReadTag()
            {
                IsBIS_V = Is007_Protocol,
                BIS_V_HeadIndex = Current_UHF_Head,
                Id = tagId,
                UserDataStartAddress = 0,
                UserDataLength = tagSize,
                EpcType = Current_EPC_type,
                ShouldReadNonConformantEpc = true
            };

            ReadTagResponse readTagResponse = null;

            readTagResponse = (ReadTagResponse)SendAndUnwrapResponse(readTagRequest);

            if (readTagResponse != null)
            {
                tagData = readTagResponse.TagData;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadTagNonConformantEpc");
            return tagData;
        }

        /// <summary>
        /// Funktioniert auch bei der 007-Variante
        /// </summary>
        public TagData ReadTagTid(TagId tagId)
        {
            // Unlike the EPC reads, this request sets no UserDataStartAddress or UserDataLength,
            // so it carries whatever ReadTag leaves in them.
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadTagTid");

            TagData tagData = null;
            if (!Is007_Protocol)
            {
                ValidateTagId(tagId);
            }

            ReadTag readTagRequest = new ReadTag()
            {
                IsBIS_V = Is007_Protocol,
                BIS_V_HeadIndex = Current_UHF_Head,
                Id = tagId,
                EpcType = Current_EPC_type,
                ShouldReadTid = true
            };

            ReadTagResponse readTagResponse = null;

            readTagResponse = (ReadTagResponse)SendAndUnwrapResponse(readTagRequest);

            if (readTagResponse != null)
            {
                tagData = readTagResponse.TagData;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadTagTid");
            return tagData;
        }

        /// <summary>
        /// Im Demo-Modus, d.h. ohne angeschlossene Steuerung, wird eine Exception geworfen. Realer Wert: startAddress=3
        /// 
        /// Funktioniert auch bei der 007-Variante
        /// </summary>
        public TagData ReadTagUserData(TagId tagId, int startAddress, int length)
        {
            // The range guards apply only outside 007 protocols: the start address must be
            // 0..999998 and the length 1..999999.
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadTagUserData");
            TagData tagData = null;

            if (!Is007_Protocol)
            {
                ValidateTagId(tagId);
                Guard.ArgumentIsInRange(startAddress, 0, 999998, "startAddress");
                Guard.ArgumentIsInRange(length, 0x0001, 999999, "length");
            }

            ReadTag readTagRequest = new ReadTag()
            {
                IsBIS_V = Is007_Protocol,
                BIS_V_HeadIndex = Current_UHF_Head,
                Id = tagId,
                EpcType = Current_EPC_type,
                ShouldReadUserData = true,
                UserDataStartAddress = startAddress,
                UserDataLength = length
            };

            ReadTagResponse readTagResponse = null;

            // The shared CommandTimeout is temporarily replaced by a protocol constant plus an
            // allowance that grows with the length. The finally block restores it whether the
            // request succeeds or throws.
            int origTimeout = CommandTimeout;
            int addFactor = 1000;
            if (Is007_Protocol)
            {
                addFactor = 30000;
            }

            if (Is007_Protocol)
            {
                CommandTimeout = Constants.Command_Timeout_Proto_007;
            }
            else
            {
                CommandTimeout = Constants.Command_Timeout_Proto_Legacy_UHF;
            }

            try
            {
                // Integer division adds one step per full 500 bytes: a length of 1200 adds 2*1000
                // on legacy or 2*30000 on 007, and lengths under 500 add nothing. The base
                // constant replaces, rather than extends, the caller's previous timeout.
                int userDataAdder = length / 500 * addFactor;
                CommandTimeout += userDataAdder;

                readTagResponse = (ReadTagResponse)SendAndUnwrapResponse(readTagRequest);

                if (readTagResponse != null)
                {
                    tagData = readTagResponse.TagData;
                }
            }
            catch (Exception)
            {
                // Rethrowing with a bare throw keeps the original exception and its stack trace,
                // so only the finally block changes behaviour.
                throw ;
            }
            finally
            {
                CommandTimeout = origTimeout;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadTagUserData");
            return tagData;
        }

        /// <summary>
        /// Funktioniert auch bei der 007-Variante
        /// </summary>
        public void WriteTagConformantEpc(TagId tagId, byte[] epc)
        {
            // Unlike the reads, this validates the tag ID on every protocol. Both listed EPC types
            // allow 1..62 bytes, and any other current EPC type throws InvalidOperationException
            // without a message.
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "WriteTagConformantEpc");

            string mess = "";
            Guard.ArgumentNotNull(epc, "epc");

            ValidateTagId(tagId);

            EpcTypeEnum epcType = Current_EPC_type;

            switch (epcType)
            {
                case EpcTypeEnum.Epc96:
                    Guard.ArrayArgumentLengthIsInRange(epc, 1, 62, "tagId.IdData");
                    break;
                case EpcTypeEnum.Epc496:
                    Guard.ArrayArgumentLengthIsInRange(epc, 1, 62, "tagId.IdData");
                    break;
                default:
                    mess = "throw InvalidOperationException() - EPC: ";
                    mess += epcType.ToString("D", CultureInfo.InvariantCulture);
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "Controller", "WriteTagConformantEpc", mess);

                    throw new InvalidOperationException();
            }

            int epcLength = epc.Length;
            int mod = epcLength % 2;
            // On 007 protocols the EPC length must be even, so 12 bytes pass and 13 throw; other
            // protocols accept odd lengths.
            if (Is007_Protocol && (mod > 0))
            {
                mess = "EPC length must be an even number! EPC length: ";
                mess += epcLength.ToString("D", CultureInfo.InvariantCulture);
                Tracer.TraceMessDateTime(TraceEventType.Warning, "Controller", "WriteTagNonConformantEpc", mess);
                throw new InvalidOperationException(mess);
            }

            mess = "epc: ";
            // Each byte is shown as two upper-case hex digits, so 10 becomes "0x0A, "; the string
            // is used only for the Verbose trace.
            foreach (byte b in epc)
            {
                mess += "0x";
                mess += b.ToString("X", CultureInfo.InvariantCulture).PadLeft(2, '0');
                mess += ", ";
            }

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "WriteTagConformantEpc", mess);

            // The EPC is written from address 0 with its own length as the data length.
            // TagDataType is the only request field that differs from WriteTagNonConformantEpc.
            WriteTag writeTagRequest = new WriteTag()
            {
                IsBIS_V = Is007_Protocol,
                BIS_V_HeadIndex = Current_UHF_Head,
                Id = tagId,
                UserDataStartAddress = 0,
                UserDataLength = epcLength,
                EpcType = epcType,
                TagData = epc,
                TagDataType = TagDataTypeEnum.ConformantEpc
            };

            // The returned response is not inspected; only exceptions from SendAndUnwrapResponse
            // stop the method.
            SendAndUnwrapResponse(writeTagRequest);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "WriteTagConformantEpc");
        }

        /// <summary>
        /// Funktioniert auch bei der 007-Variante
        /// </summary>
        public void WriteTagNonConformantEpc(TagId tagId, byte[] epc)
        {
            // Runs the same checks and builds the same request as WriteTagConformantEpc, except
            // that TagDataType is NonConformantEpc.
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "WriteTagNonConformantEpc");

            string mess = "";
            Guard.ArgumentNotNull(epc, "epc");

            ValidateTagId(tagId);

            EpcTypeEnum epcType = Current_EPC_type;

            switch (epcType)
            {
                case EpcTypeEnum.Epc96:
                    Guard.ArrayArgumentLengthIsInRange(epc, 1, 62, "tagId.IdData");
                    break;
                case EpcTypeEnum.Epc496:
                    Guard.ArrayArgumentLengthIsInRange(epc, 1, 62, "tagId.IdData");
                    break;
                default:
                    mess = "throw InvalidOperationException() - EPC: ";
                    mess += epcType.ToString("D", CultureInfo.InvariantCulture);
                    Tracer.TraceMessDateTime(TraceEventType.Warning, "Controller", "WriteTagNonConformantEpc", mess);

                    throw new InvalidOperationException();
            }

            int epcLength = epc.Length;
            int mod = epcLength % 2;
            if (Is007_Protocol && (mod > 0))
            {
                mess = "EPC length must be an even number! EPC length: ";
                mess += epcLength.ToString("D", CultureInfo.InvariantCulture);
                Tracer.TraceMessDateTime(TraceEventType.Warning, "Controller", "WriteTagNonConformantEpc", mess);
                throw new InvalidOperationException(mess);
            }

            mess = "epc: ";
            foreach (byte b in epc)
            {
                mess += "0x";
                mess += b.ToString("X", CultureInfo.InvariantCulture).PadLeft(2, '0');
                mess += ", ";
            }

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "WriteTagNonConformantEpc", mess);

            WriteTag writeTagRequest = new WriteTag()
            {
                IsBIS_V = Is007_Protocol,
                BIS_V_HeadIndex = Current_UHF_Head,
                Id = tagId,
                UserDataStartAddress = 0,
                UserDataLength = epcLength,
                EpcType = epcType,
                TagData = epc,
                TagDataType = TagDataTypeEnum.NonConformantEpc
            };

            SendAndUnwrapResponse(writeTagRequest);

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "WriteTagNonConformantEpc");
        }
    }
}
