/*
 * Turns a version reply from a UHF reader into a snapshot of module type, interface and reader
 * software, hardware, country, communication standard, physical interface, protocol type and
 * connected heads. TryParse tries the single-line regex format first; if that fails, it picks the
 * BIS V, BIS U-61 or fallback parser by substring. Every parser builds the object with an
 * initializer, and assigning UhfModuleType runs Set_ComStandard_proper, which derives protocol,
 * interface, country and standard from the module text. Assigning InterfaceSW also derives
 * InterfaceSW_Vernum. TryParse_BISU_IOL fills an existing instance with one head per product-ID
 * entry instead of parsing one string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Elnovex.Uhf.Driver.Communication;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    /// <summary>
    /// Snapshot of the UHF reader version
    /// </summary>
    public class UhfVersionInfo : ICloneable 
    {
        /// <summary>
        /// The pattern expects "ELNOVEX BIS U..." followed by a version token, then reader
        /// software and hardware separated by semicolons. The interfaceSW group spans everything
        /// before the first semicolon.
        /// </summary>
        static readonly Regex REGEX_Format01 = new Regex(@"^(?'interfaceSW'ELNOVEX (?'module'BIS U[\d\-]+) V[\d.]*.*);(?'readerSW'[^;]*);(?'readerHW'[^;]*)$");
        /// <summary>
        /// The protocol type of the UHF module
        /// </summary>
        public ENum_ProtocolType Curr_ProtocolType { get; private set; }

        /// <summary>
        /// Cloning the object of the <see cref="UhfVersionInfo"/>
        /// </summary>
        public object Clone()
        {
             // The address arrays are copied; BIS_V_Head_List is shared with the original.
             var clone = (UhfVersionInfo)this.MemberwiseClone();
             clone._bIS_U_61xx_IPAddress = (byte[])this._bIS_U_61xx_IPAddress.Clone();
             clone._bIS_U_61xx_NetMask = (byte[])this._bIS_U_61xx_NetMask.Clone();
             clone._bIS_U_61xx_Gateway = (byte[])this._bIS_U_61xx_Gateway.Clone();
             return clone;
        }

        bool _isBIS_V;
        /// <summary>
        /// Indicates whether an tag BIS V is used or not
        /// </summary>
        public bool IsBIS_V
        {
            get
            {
                return _isBIS_V;
            }
            set
            {
                _isBIS_V = value;
            }
        }

        bool _isBIS_U_61xx;
        /// <summary>
        /// Indicates whether UHF module type is BIS_U 61xx or not
        /// </summary>
        public bool IsBIS_U_61xx
        {
            get
            {
                return _isBIS_U_61xx;
            }
            set
            {
                _isBIS_U_61xx = value;
            }
        }

        /// <summary>
        /// Starts as four zero bytes. The getter hands out this array itself, so a caller that
        /// writes into it changes this object.
        /// </summary>
        byte[] _bIS_U_61xx_IPAddress = new byte[4];
        /// <summary>
        /// The IP address of Ethernet version of the reader
        /// </summary>
        public byte[] BIS_U_61xx_IPAddress
        {
            get
            {
                return this._bIS_U_61xx_IPAddress;
            }
            set
            {
                // A valid value is copied into the existing array, so any reference taken earlier
                // from the getter sees the new bytes. Null or any length other than 4 replaces the
                // array with a fresh zeroed one, and earlier references keep the old bytes.
                if (value != null &&
                    value.Length == 4)
                {
                    Array.Copy(value, this._bIS_U_61xx_IPAddress, 4);
                }
                else
                {
                    this._bIS_U_61xx_IPAddress = new byte[4];
                }
            }
        }

        /// <summary>
        /// Handled like the IP address: a getter that shares the array, and a setter that copies
        /// exactly four bytes or otherwise resets to zeros.
        /// </summary>
        byte[] _bIS_U_61xx_NetMask = new byte[4];
        /// <summary>
        /// The NetMask of Ethernet version of the reader
        /// </summary>
        public byte[] BIS_U_61xx_NetMask
        {
            get
            {
                return this._bIS_U_61xx_NetMask;
            }
            set
            {
                if (value != null &&
                    value.Length == 4)
                {
                    Array.Copy(value, this._bIS_U_61xx_NetMask, 4);
                }
                else
                {
                    this._bIS_U_61xx_NetMask = new byte[4];
                }
            }
        }

        /// <summary>
        /// Handled like the IP address: a getter that shares the array, and a setter that copies
        /// exactly four bytes or otherwise resets to zeros.
        /// </summary>
        byte[] _bIS_U_61xx_Gateway = new byte[4];
        /// <summary>
        /// The Gateway of Ethernet version of the reader
        /// </summary>
        public byte[] BIS_U_61xx_Gateway
        {
            get
            {
                return this._bIS_U_61xx_Gateway;
            }
            set
            {
                if (value != null &&
                    value.Length == 4)
                {
                    Array.Copy(value, this._bIS_U_61xx_Gateway, 4);
                }
                else
                {
                    this._bIS_U_61xx_Gateway = new byte[4];
                }
            }
        }

        bool _isDHCP;
        /// <summary>
        /// Indicates the IP settings is DHCP or not
        /// </summary>
        public bool IsDHCP
        {
            get
            {
                return this._isDHCP;
            }
            set
            {
                _isDHCP = value;
            }
        }

        /// <summary>
        /// Offset of the two-character country field inside the text that follows the matched
        /// module prefix, not inside the whole module string.
        /// </summary>
        private const int country_string_pos = 7;
        /// <summary>
        /// Hard-coded slots in T_UHF_Country_List.CountryList. The explicit mappings below read
        /// country and keyword from these positions, so the list order must match them.
        /// </summary>
        private const int index_country_EUROPE = 0;
        private const int index_country_USA = 1;
        private const int index_country_CHINA = 2;
        private const int index_country_Brazil = 3;
        private const int index_country_Australia = 7;

        /// <summary>
        /// Indicates whether UHF module is supporting the new protocol
        /// </summary>
        public bool Is007_Protocol { get; private set; }

        /// <summary>
        /// "The Standard of communication of the UHF module
        /// </summary>
        public ENum_ComStandards ComStandard { get; set; }

        /// <summary>
        /// Holds the raw text last passed to UhfModuleType. It is stored whether or not a country
        /// could be derived from it.
        /// </summary>
        private string uhfModuleType;
        private string interfaceSW;
        /// <summary>
        /// Set only by the InterfaceSW setter. It stays null until a value containing " V" is
        /// assigned.
        /// </summary>
        private string interfaceSW_Vernum;

        /// <summary>
        /// Physical interface
        /// </summary>
        public InterfaceEnum CommInterface_IF { get; set; }

        /// <summary>
        /// List of the heads connected to the reader
        /// </summary>
        public List<T_BIS_V_Head> BIS_V_Head_List = new List<T_BIS_V_Head>();

        /// <summary>
        /// Creates a new object for UhfVersionInfo
        /// </summary>
        public UhfVersionInfo()
        {
            // Is007_Protocol stays false and ComStandard keeps its enum default until a module
            // type string is assigned. CountryIndex -1 marks "no country yet".
            IsBIS_V = false;
            this.Curr_ProtocolType = ENum_ProtocolType.undefined;
            CommInterface_IF = InterfaceEnum.UNDEFINED_IF;
            uhfModuleType = "";
            this.CountryIndex = -1;
            this.CountryKey = "";
            this.CountryID = "";
        }
        /// <summary>
        /// Creates a new object for UhfVersionInfo
        /// </summary>
        public UhfVersionInfo(ENum_ProtocolType curr_prot_en)
        {
            IsBIS_V = false;
            this.Curr_ProtocolType = curr_prot_en;
            // Only the IO-Link protocol type fixes the physical interface at construction. Every
            // other type waits for Set_ComStandard_proper to infer the interface from the module
            // string.
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                CommInterface_IF = InterfaceEnum.UDPIP_IOL;
            }
            else
            {
                CommInterface_IF = InterfaceEnum.UNDEFINED_IF;
            }
            uhfModuleType = "";
            this.CountryIndex = -1;
            this.CountryKey = "";
            this.CountryID = "";
        }

        /// <summary>
        /// The protected setter for the property ComStandard
        /// </summary>
        /// <param name="ComStandard_string">Standard communication of the UHF model</param>
        /// <returns></returns>
        private bool Set_ComStandard_proper(string ComStandard_string)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "UhfVersionInfo", "Set_ComStandard_proper", "");
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "UhfVersionInfo", "Set_ComStandard_proper", "", ComStandard_string);

            string LogStr = "";
            bool parse_ok = false;
            // Both flags are cleared on every call, so reassigning UhfModuleType drops an earlier
            // BIS V or 61xx result. Is007_Protocol and Curr_ProtocolType are not cleared here and
            // can carry over from a previous assignment.
            IsBIS_V = false;
            IsBIS_U_61xx = false;
            string option_BIS_V = "BIS V-"; // BIS V-02
            string option_BIS_U = "BIS U-60"; // BIS U-60-20
            string option_BIS_6127 = "BIS U-61"; // BIS U-61-27
            int index_in_string = -1;
            int index_bis_u_6127 = -1;
            int index_in_string_bis_v = -1;
            string str_next_part = "";

            // All three prefixes are searched case-insensitively, but the branches below test them
            // in a fixed order: BIS V first, then BIS U-60, then BIS U-61.
            index_in_string_bis_v = ComStandard_string.IndexOf(option_BIS_V, StringComparison.OrdinalIgnoreCase);
            index_in_string = ComStandard_string.IndexOf(option_BIS_U, StringComparison.OrdinalIgnoreCase);
            index_bis_u_6127 = ComStandard_string.IndexOf(option_BIS_6127, StringComparison.OrdinalIgnoreCase);

            if (index_in_string_bis_v > -1)
            {
                // The remainder is cut at the prefix length, not at the position where the prefix
                // was found. It is the text after the prefix only when the prefix begins the
                // string, for example "BIS V-02" gives "02".
                str_next_part = ComStandard_string.Substring(option_BIS_V.Length);
                IsBIS_V = true;
                Is007_Protocol = true;
                Curr_ProtocolType = ENum_ProtocolType.BIS_V_007;

                // For BIS V the interface, standard and protocol are fixed, whatever the remainder
                // says. No country fields are set, so they keep their earlier or constructor
                // values.
                uhfModuleType = ComStandard_string;
                CommInterface_IF = InterfaceEnum.RS232_6020;
                ComStandard = ENum_ComStandards.ETSI;


                LogStr += "uhfModuleType: " + uhfModuleType;
                LogStr += ",| CommInterface_IF: " + CommInterface_IF.ToString();
                LogStr += ",| ComStandard: " + ComStandard.ToString();
                LogStr += ",| IsBIS_V:  true";
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "UhfVersionInfo", "Set_ComStandard_proper", "", LogStr);
                Tracer.TraceMessDateTime(TraceEventType.Stop, "UhfVersionInfo", "Set_ComStandard_proper", "", "#1");
                // The early return skips the interface and country parsing below, and always
                // reports success for BIS V.
                return true;
            }
            else if (index_in_string > -1)
            {
                // A legacy BIS U-60 module keeps Is007_Protocol unchanged and does not set
                // IsBIS_U_61xx.
                str_next_part = ComStandard_string.Substring(option_BIS_U.Length);
                Curr_ProtocolType = ENum_ProtocolType.UHF_Legacy;
            }
            else if (index_bis_u_6127 > -1)
            {
                // The 61xx branch runs only when neither "BIS V-" nor "BIS U-60" occurs in the
                // string.
                str_next_part = ComStandard_string.Substring(option_BIS_6127.Length);
                IsBIS_U_61xx = true;
                Is007_Protocol = true;
                Curr_ProtocolType = ENum_ProtocolType.BIS_U_61xx_007;
                LogStr += "IsBIS_U_61xx: true,  ";
            }
            // An empty remainder means no known prefix matched, or the string ends right after the
            // prefix. The interface then keeps its previous value.
            if (str_next_part.Length > 0)
            {
                // Family codes are found anywhere in the remainder, and the first match in the
                // order 20, 26, 27, 28 wins. For example, "-27-053" contains "27-" and yields a
                // TCP/IP interface.
                if (str_next_part.IndexOf("20-", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    CommInterface_IF = InterfaceEnum.RS232_6020;
                }
                else if (str_next_part.IndexOf("26-", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    CommInterface_IF = InterfaceEnum.EIP_6026;
                }
                else if (str_next_part.IndexOf("27-", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    // The code "27-" maps to two interfaces, and the prefix matched earlier
                    // decides which one: BIS U-61 gives TCPIP_6127, anything else gives
                    // TCPIP_6027.
                    if (IsBIS_U_61xx)
                    {
                        CommInterface_IF = InterfaceEnum.TCPIP_6127; // We can't set "TCP/IP" string, because it's not unique.
                        this.IsBIS_U_61xx = true;
                        this.Is007_Protocol = true;
                    }
                    else { CommInterface_IF = InterfaceEnum.TCPIP_6027; }
                }
                else if (str_next_part.IndexOf("28-", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    CommInterface_IF = InterfaceEnum.PROFINET_6028;
                }
                LogStr += ",| CommInterface_IF: " + this.CommInterface_IF.ToString();
            }



            // Stored for all non-BIS V inputs, including strings with no known prefix, so
            // UhfModuleType echoes the input back even when parsing finds nothing.
            uhfModuleType = ComStandard_string;

            // The order codes -053/-054 select Europe and ETSI, and -059/-060 select USA and FCC.
            // Both checks run, so a remainder with both kinds of code ends as USA/FCC.
            if (str_next_part.Length > 0)
            {
                if (str_next_part.IndexOf("-053", StringComparison.OrdinalIgnoreCase) > -1 ||
                    str_next_part.IndexOf("-054", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    CountryID = T_UHF_Country_List.CountryList[index_country_EUROPE].country;
                    CountryKey = T_UHF_Country_List.CountryList[index_country_EUROPE].keyword;
                    CountryIndex = index_country_EUROPE;
                    this.ComStandard = ENum_ComStandards.ETSI;
                    parse_ok = true;
                }
                if (str_next_part.IndexOf("-059", StringComparison.OrdinalIgnoreCase) > -1 ||
                    str_next_part.IndexOf("-060", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    CountryID = T_UHF_Country_List.CountryList[index_country_USA].country;
                    CountryKey = T_UHF_Country_List.CountryList[index_country_USA].keyword;
                    CountryIndex = index_country_USA;
                    this.ComStandard = ENum_ComStandards.FCC;
                    parse_ok = true;
                }
            }

            // CN_index keeps the result of the last keyword tried. It ends at -1 when the loop
            // finishes without a match or the country list is empty.
            int CN_index = -1;
            int i = 0;
            string str_Hardware_and_country = "";
            // The text must hold the whole two-character field, so Substring(7, 2) needs at least 9
            // characters.
            if (str_next_part.Length >= country_string_pos + 2)
            {
                // Reads the characters at offsets 7 and 8 of the remainder. With "-20-054-1A" (10
                // characters), offsets 7 and 8 are "-1".
                str_Hardware_and_country = str_next_part.Substring(country_string_pos, 2); // we need take the FW-index
            }
            else
            {
                // Strings too short for the country field return here. Any country already set by
                // the -053/-060 checks is kept, and parse_ok reflects only those checks.
                LogStr += ",| version string doesn't contain country information";
                Tracer.TraceMessDateTime(TraceEventType.Information, "UhfVersionInfo", "Set_ComStandard_proper", "", LogStr);
                Tracer.TraceMessDateTime(TraceEventType.Stop, "UhfVersionInfo", "Set_ComStandard_proper", "", "#2");
                return parse_ok;
            }
            // Keywords are tried in list order, so i stays equal to the list index of the entry
            // being tested. The first keyword found inside the two-character field wins and
            // replaces any country set by the order-code checks.
            foreach (T_UHF_Country ss in T_UHF_Country_List.CountryList)
            {
                CN_index = str_Hardware_and_country.IndexOf(ss.keyword, StringComparison.OrdinalIgnoreCase);
                if (CN_index > -1)
                {
                    CountryID = ss.country;
                    CountryKey = ss.keyword;
                    CountryIndex = i;
                    // Only Europe maps to ETSI and only China to CHINA. Every other list entry,
                    // including the Brazil and Australia slots, is given FCC by this method.
                    if (CountryIndex == index_country_EUROPE)
                    {
                        this.ComStandard = ENum_ComStandards.ETSI;
                    }
                    else if (CountryIndex == index_country_CHINA)
                    {
                        this.ComStandard = ENum_ComStandards.CHINA;
                    }
                    else
                    {
                        this.ComStandard = ENum_ComStandards.FCC;
                    }
                    parse_ok = true;
                    break;
                }
                i++;
            }

            // When no keyword matches and the code checks above found no country, Europe/ETSI is
            // used, and parse_ok stays false.
            if (CN_index == -1 && !parse_ok)
            {
                CountryID = T_UHF_Country_List.CountryList[index_country_EUROPE].country;
                CountryKey = T_UHF_Country_List.CountryList[index_country_EUROPE].keyword;
                CountryIndex = index_country_EUROPE;
                this.ComStandard = ENum_ComStandards.ETSI;
            }

            // The log records the final country state, which may be the Europe default chosen just
            // above.
            LogStr += ",| CountryID: " + CountryID;
            LogStr += ",| CountryKey: " + CountryKey;
            LogStr += ",| CountryIndex: " + CountryIndex.ToString();
            LogStr += ",| ComStandard: " + ComStandard.ToString();

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "UhfVersionInfo", "Set_ComStandard_proper", "", LogStr);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "UhfVersionInfo", "Set_ComStandard_proper", "", "#3");
            return parse_ok;
        }

        /// <summary>
        /// Type of UHF module
        /// </summary>
        public string UhfModuleType
        {
            get
            {
                return this.uhfModuleType;
            }
            set
            {
                // The boolean result is discarded, so assigning UhfModuleType never reports a
                // failed country parse. The getter returns the raw string that was assigned.
                Set_ComStandard_proper(value);
            }
        }

        /// <summary>
        /// Country ID
        /// </summary>
        public string CountryID { get; set; }

        /// <summary>
        /// Country Key
        /// </summary>
        public string CountryKey { get; set; }

        /// <summary>
        /// Index of the country in the country list
        /// </summary>
        public int CountryIndex { get; set; }

        /// <summary>
        /// Version of the interface firmware of the reader
        /// </summary>
        public string InterfaceSW
        {
            get
            {
                return this.interfaceSW;
            }
            set
            {
                this.interfaceSW = value;
                // Takes the last " V" in the string and skips the space, so the version keeps its
                // leading V: "ELNOVEX BIS U-62 V1.10" gives "V1.10". A value without " V" leaves
                // the old InterfaceSW_Vernum in place. A null value throws at this call.
                int index = this.interfaceSW.LastIndexOf(" V", StringComparison.OrdinalIgnoreCase);
                if (index > -1)
                {
                    ++index;
                    this.interfaceSW_Vernum = this.interfaceSW.Substring(index, this.interfaceSW.Length - index);
                }

            }
        }
        /// <summary>
        /// Version of the interface firmware of the reader
        /// </summary>
        public string InterfaceSW_Vernum
        {
            get
            {
                return this.interfaceSW_Vernum;
            }
        }

        /// <summary>
        /// Version of the UHF module firmware of the reader
        /// </summary>
        public string ReaderSW { get; set; }

        /// <summary>
        /// Hardware version of the UHF module of the reader
        /// </summary>
        public string ReaderHW { get; set; }

        /// <summary>
        /// Valid user name of the 
        /// </summary>
        public string CurrentLoginUser { get; set; }

        /// <summary>
        /// Current login level
        /// </summary>
        public LoginLevelEnum CurrentLoginLevel { get; set; }

        /// <summary>
        /// Parses a string to create a new UHF module info instance.
        /// </summary>
        /// <param name="source">Response string from the reader</param>
        /// <param name="versionInfo">Created version info from the response string</param>
        /// <returns>true if the parse was successful.</returns>
        public static bool TryParse(string source, out UhfVersionInfo versionInfo)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "UhfVersionInfo", "TryParse", "");

            bool parse_ok = false;
            string Log2 = "";


            bool parse_attempt_F1 = false;
            // A null source throws ArgumentNullException from Regex.Match before any fallback is
            // tried.
            var match = REGEX_Format01.Match(source);
            if (!match.Success)
            {
                parse_attempt_F1 = true;
                versionInfo = null;
            }
            else
            {
                // Initializer assignments run in the order written, so InterfaceSW_Vernum and the
                // derived country/interface fields are set before ReaderSW and ReaderHW. For
                // "ELNOVEX BIS U-61-27-053 V1.0;A;B" the module group is "BIS U-61-27-053", which
                // yields TCPIP_6127, Europe and ETSI.
                versionInfo = new UhfVersionInfo
                {
                    InterfaceSW = match.Groups["interfaceSW"].Value,
                    UhfModuleType = match.Groups["module"].Value,
                    ReaderSW = match.Groups["readerSW"].Value,
                    ReaderHW = match.Groups["readerHW"].Value
                };
                // Success here means only that the regex matched. It does not depend on whether
                // Set_ComStandard_proper found a country.
                parse_ok = true;

                Log2 += "InterfaceSW: " + versionInfo.InterfaceSW;
                Log2 += ",| UhfModuleType: " + versionInfo.UhfModuleType;
                Log2 += ",| ReaderSW: " + versionInfo.ReaderSW;
                Log2 += ",| ReaderHW: " + versionInfo.ReaderHW;
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "UhfVersionInfo", "TryParse", "", Log2);
            }
            // The fallback checks use case-sensitive Contains, unlike the case-insensitive
            // matching in Set_ComStandard_proper. "BIS V-" is checked before "BIS U-61", and
            // everything else goes to the generic parser.
            if (parse_attempt_F1)
            {
                if (source.Contains("BIS V-"))
                {
                    parse_ok = TryParse_BISV(source, out versionInfo);
                }
                else if (source.Contains("BIS U-61"))
                {
                    parse_ok = TryParse_BISU_61xx(source, out versionInfo);
                }
                else
                {
                    parse_ok = TryParse_Others(source, out versionInfo);
                }
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "UhfVersionInfo", "TryParse", "");
            return parse_ok;
        }

        /// <summary>
        /// Parses a string to create a new UHF module info instance (BIS V).
        /// </summary>
        /// <param name="source">Response string from the reader</param>
        /// <param name="versionInfo">Created version info from the response string</param>
        /// <returns>true if the parse was successful.</returns>
        internal static bool TryParse_BISV(string source, out UhfVersionInfo versionInfo)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "UhfVersionInfo", "TryParse_BISV", "");

            string Log2 = "";
            bool parse_ok = false;
            versionInfo = null;
            // The source must be non-empty, because the last character is read by index without a
            // length check. Only one trailing semicolon is removed.
            int len = source.Length;
            if (source[len - 1] == ';')
            {
                source = source.Substring(0, len - 1);
            }

            string[] sep = { "\r\n" };
            // The reply is treated as CRLF-separated lines, and fewer than four segments (empty
            // ones included) yields null and false.
            string[] source_array_tmp = source.Split(sep, StringSplitOptions.None);

            if (source_array_tmp.Length >= 4)
            {
                foreach (var ss in source_array_tmp)
                {
                    // Blank lines, such as the one after a final CRLF, are skipped.
                    if (ss.Length == 0)
                    {
                        continue;
                    }
                    string pattern = "^([0-9]{2}) ";
                    // Head lines are recognised by two digits and a space at the start, for
                    // example "01 ...". Only the first three characters are tested.
                    string str_index = ss.Length >= 3 ? ss.Substring(0, 3) : ss;
                    // A head line is added only after the header line has created versionInfo.
                    // Digit lines that come before it are tried as header lines instead.
                    if (versionInfo != null && System.Text.RegularExpressions.Regex.IsMatch(str_index, pattern))
                    {
                        versionInfo.BIS_V_Head_List.Add(new T_BIS_V_Head(ss));
                        continue;
                    }
                    string[] source_array_tmp1 = ss.Split(',');
                    // The first non-head line with at least three comma-separated fields becomes
                    // the header: field 0 is the module type, field 1 the reader software, field 2
                    // the hardware. Later non-head lines are ignored once versionInfo exists.
                    if (versionInfo == null && source_array_tmp1.Length >= 3)
                    {
                        // Field 1 contains no commas after the split above, so this loop checks
                        // only that one field.
                        string[] str_header_array = source_array_tmp1[1].Split(',');
                        str_index = "";
                        int index = -1;
                        foreach (string str_header in str_header_array)
                        {
                            index = str_header.IndexOf("FW ", 0);
                            if (index > -1)
                            {
                                // Takes everything after "FW ", so "XYZ FW 1.20" gives "1.20".
                                // When "FW " is absent, str_index stays empty and InterfaceSW
                                // becomes " V".
                                str_index = str_header.Substring(index + 3, str_header.Length - index - 3);
                                break;
                            }
                        }

                        // The " V" prefix ensures the InterfaceSW setter finds its marker, so
                        // InterfaceSW_Vernum becomes "V" plus the firmware text.
                        versionInfo = new UhfVersionInfo
                        {
                            InterfaceSW = " V" + str_index,
                            UhfModuleType = source_array_tmp1[0],
                            ReaderSW = source_array_tmp1[1],
                            ReaderHW = source_array_tmp1[2]
                        };

                        Log2 = "InterfaceSW: " + versionInfo.InterfaceSW;
                        Log2 += ",| UhfModuleType: " + versionInfo.UhfModuleType;
                        Log2 += ",| ReaderSW: " + versionInfo.ReaderSW;
                        Log2 += ",| ReaderHW: " + versionInfo.ReaderHW;
                        Tracer.TraceMessDateTime(TraceEventType.Verbose, "UhfVersionInfo", "TryParse_BISV", "", Log2);

                        // Success needs a header line. Head lines alone never set parse_ok.
                        parse_ok = true;
                    }

                }

            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "UhfVersionInfo", "TryParse_BISV", "");
            return parse_ok;
        }

        /// <summary>
        /// Parses a string to create a new UHF module info instance (BIS U-61).
        /// </summary>
        /// <param name="source">Response string from the reader</param>
        /// <param name="versionInfo">Created version info from the response string</param>
        /// <returns>true if the parse was successful.</returns>
        internal static bool TryParse_BISU_61xx(string source, out UhfVersionInfo versionInfo)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "UhfVersionInfo", "TryParse_BISU_61xx", "");

            string Log2 = "";
            bool parse_ok = false;

            // The whole reply is used as the module type, so all detection comes from
            // Set_ComStandard_proper. InterfaceSW "-" has no " V", so InterfaceSW_Vernum stays
            // null.
            versionInfo = new UhfVersionInfo
            {
                InterfaceSW = "-",
                UhfModuleType = source,
                ReaderSW = "-",
                ReaderHW = "-"

            };

            Log2 = "InterfaceSW: " + versionInfo.InterfaceSW;
            Log2 += ",| UhfModuleType: " + versionInfo.UhfModuleType;
            Log2 += ",| ReaderSW: " + versionInfo.ReaderSW;
            Log2 += ",| ReaderHW: " + versionInfo.ReaderHW;
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "UhfVersionInfo", "TryParse_BISU_61xx", "", Log2);

            // The getter returns the stored source text, so this succeeds for any non-empty
            // source. A null source throws earlier inside Set_ComStandard_proper.
            if (!string.IsNullOrEmpty(versionInfo.UhfModuleType))
            {
                parse_ok = true;
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "UhfVersionInfo", "TryParse_BISU_61xx", "");
            return parse_ok;
        }

        internal bool TryParse_BISU_IOL(List<string> pid_str_list, List<string> fw_str_list, List<ENum_ComStandards> comst_en_list)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "UhfVersionInfo", "TryParse_BISU_IOL", "");

            string PID = "";
            int index = -1;
            bool parse_ok = false;

            // The PID list sets the number of heads. fw_str_list and comst_en_list are read at the
            // same index and must hold at least as many entries.
            int page_idx = pid_str_list.Count;
            // The instance standard is reset and not assigned again in this method. Each head
            // carries its own standard instead.
            this.ComStandard = ENum_ComStandards.UNDEFINED;
            T_BIS_V_Head head_tmp = null;
            for (int pg = 0; pg < page_idx; pg++)
            {
                head_tmp = new T_BIS_V_Head();
                head_tmp.HeadIndex = pg;
                head_tmp.ProductName = pid_str_list[pg];
                head_tmp.HeadFW = fw_str_list[pg];
                head_tmp.HeadHW = "-";

                PID = pid_str_list[pg];
                // The product-ID prefix before the first hyphen decides the head kind. An ID
                // without a hyphen is stored whole as the head type with no BIS system.
                index = PID.IndexOf("-");
                if (index > -1)
                {
                    PID = PID.Substring(0, index);
                    if (PID.IndexOf("BIS U") > -1)
                    {
                        // Keeps the first two hyphen-separated parts, so "BIS U-62-01" gives the
                        // head type "BIS U-62".
                        var str_value_temp = head_tmp.ProductName.Split('-');
                        if (str_value_temp != null && str_value_temp.Length > 1)
                        {
                            head_tmp.HeadType = str_value_temp[0] + "-" + str_value_temp[1] + "";
                        }
                        else
                        {
                            head_tmp.HeadType = "BIS U";
                        }
                        head_tmp.HeadType_e = ENum_BIS_System.BIS_U;
                        head_tmp.ComStandard_en = comst_en_list[pg];
                        // Sets the head country and, for each mapped standard, also this
                        // instance's CountryKey and CountryIndex. The last BIS U head with a
                        // mapped standard decides the instance values. CountryID on the instance
                        // is not set here.
                        if (head_tmp.ComStandard_en == ENum_ComStandards.ETSI)
                        {
                            head_tmp.HeadCountryID = T_UHF_Country_List.CountryList[index_country_EUROPE].country;
                            head_tmp.HeadCountryIndex = index_country_EUROPE;
                            this.CountryKey = T_UHF_Country_List.CountryList[index_country_EUROPE].keyword;
                            this.CountryIndex = index_country_EUROPE;
                        }
                        else if (head_tmp.ComStandard_en == ENum_ComStandards.FCC)
                        {
                            head_tmp.HeadCountryID = T_UHF_Country_List.CountryList[index_country_USA].country;
                            head_tmp.HeadCountryIndex = index_country_USA;
                            this.CountryKey = T_UHF_Country_List.CountryList[index_country_USA].keyword;
                            this.CountryIndex = index_country_USA;
                        }
                        else if (head_tmp.ComStandard_en == ENum_ComStandards.Brazil)
                        {
                            head_tmp.HeadCountryID = T_UHF_Country_List.CountryList[index_country_Brazil].country;
                            head_tmp.HeadCountryIndex = index_country_Brazil;
                            this.CountryKey = T_UHF_Country_List.CountryList[index_country_Brazil].keyword;
                            this.CountryIndex = index_country_Brazil;
                        }
                        else if (head_tmp.ComStandard_en == ENum_ComStandards.Australia)
                        {
                            head_tmp.HeadCountryID = T_UHF_Country_List.CountryList[index_country_Australia].country;
                            head_tmp.HeadCountryIndex = index_country_Australia;
                            this.CountryKey = T_UHF_Country_List.CountryList[index_country_Australia].keyword;
                            this.CountryIndex = index_country_Australia;
                        }
                        else if (head_tmp.ComStandard_en == ENum_ComStandards.CHINA)
                        {
                            head_tmp.HeadCountryID = T_UHF_Country_List.CountryList[index_country_CHINA].country;
                            head_tmp.HeadCountryIndex = index_country_CHINA;
                            this.CountryKey = T_UHF_Country_List.CountryList[index_country_CHINA].keyword;
                            this.CountryIndex = index_country_CHINA;
                        }
                        // Fills in defaults only where the new head still has a zero TID length or
                        // an undefined EPC type.
                        if (head_tmp.TID_Length == 0)
                        {
                            head_tmp.TID_Length = 8;
                        }
                        if (head_tmp.EPC_type == EpcTypeEnum.undefined)
                        {
                            head_tmp.EPC_type = EpcTypeEnum.Epc496;
                        }
                    }
                    else
                    {
                        // A product ID with a hyphen but without "BIS U" before it keeps only the
                        // prefix as its type.
                        head_tmp.HeadType = PID;
                        head_tmp.HeadType_e = ENum_BIS_System.none;
                    }
                }
                else
                {
                    head_tmp.HeadType = PID;
                    head_tmp.HeadType_e = ENum_BIS_System.none;
                }
                // Heads are appended without clearing the list, so calling this method again on
                // the same instance adds a second set of heads.
                this.BIS_V_Head_List.Add(head_tmp);
            }


            Tracer.TraceMessDateTime(TraceEventType.Stop, "UhfVersionInfo", "TryParse_BISU_IOL", "");
            return parse_ok;

        }

        /// <summary>
        /// Parses a string to create a new UHF module info instance (unknwon).
        /// This happens in EIP and ProfiNet firmware versions.
        /// </summary>
        /// <param name="source">Response string from the reader</param>
        /// <param name="versionInfo">Created version info from the response string</param>
        /// <returns>true if the parse was successful.</returns>
        internal static bool TryParse_Others(string source, out UhfVersionInfo versionInfo)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "UhfVersionInfo", "TryParse_Others", "");

            string Log2 = "";
            bool parse_ok = false;

            // Uses the same placeholder approach as the 61xx parser. The module string alone
            // decides protocol, interface and country through Set_ComStandard_proper.
            versionInfo = new UhfVersionInfo
            {
                InterfaceSW = "-",
                UhfModuleType = source,
                ReaderSW = "-",
                ReaderHW = "-"

            };

            Log2 = "InterfaceSW: " + versionInfo.InterfaceSW;
            Log2 += ",| UhfModuleType: " + versionInfo.UhfModuleType;
            Log2 += ",| ReaderSW: " + versionInfo.ReaderSW;
            Log2 += ",| ReaderHW: " + versionInfo.ReaderHW;
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "UhfVersionInfo", "TryParse_Others", "", Log2);

            // Succeeds for any non-empty source, even when no known prefix or country was
            // recognised.
            if (!string.IsNullOrEmpty(versionInfo.UhfModuleType))
            {
                parse_ok = true;
            }
            Tracer.TraceMessDateTime(TraceEventType.Stop, "UhfVersionInfo", "TryParse_Others", "");
            return parse_ok;
        }
    }
}
