/*
 * Builds 32-bit configuration parameter identifiers by OR-ing fixed bit fields together. The
 * layout is a sign flag in bit 31, a data type in bits 28-30, a size in bytes in bits 22-27, a
 * unit code in bits 16-21, a group code in bits 12-15 and a per-group number in bits 0-11. The
 * shift and mask fields at the top define that layout, and the DATATYPEANDSIZE shorthands pair
 * each data type with its byte size. Every cfgid field combines one value from each field with its
 * number. All values are static fields computed once during type initialization in textual order,
 * and numbers restart in each group, so the group bits are what keep ids from different groups
 * apart.
 */
namespace Elnovex.Uhf.Driver.Parameters.Advanced {
    /// <summary>
    /// Holds only static uint fields and no methods, so encoding happens entirely in the field
    /// initializers. A field is read back with (id &amp; MASK) &gt;&gt; SHIFT. For example,
    /// (0x20851014 &amp; CFGID_TYPESIZE_MASK) &gt;&gt; 22 gives 2, and (0x20851014 &amp;
    /// CFGID_UNIT_MASK) &gt;&gt; 16 gives 5, which is the code of CFGID_UNIT_SECOND. Because these
    /// are static fields rather than const, C# code can compare ids against them at run time but
    /// cannot use them as switch case labels.
    /// </summary>
    internal class Advanced_CFG_Params {
        // First init this base value so the compiler can make something out of it.
        public static uint CFGID_NMBR_SHIFT = 0;

        // These let the compiler calculate that there is no overlap between different subvalues of a configparamid.
        // So we know not to mask things into place when the firmware performs a switch-case on the configparamid.
        public static uint CFGID_SIGN_SHIFT = 31;
        /// <summary>
        /// 1 &lt;&lt; 31 overflows int to int.MinValue, and the cast to uint in the default
        /// unchecked context turns that into 0x80000000, the single top bit. The sign field is
        /// therefore one bit wide and has only two possible values.
        /// </summary>
        public static uint CFGID_SIGN_MASK = (uint)(1 << (int)CFGID_SIGN_SHIFT);
        /// <summary>
        /// Evaluates to zero, so OR-ing it into an id changes nothing; it is written into each id
        /// only to state the sign explicitly. An unsigned id is recognised by (id &amp;
        /// CFGID_SIGN_MASK) == 0.
        /// </summary>
        public static uint CFGID_SIGN_UNSIGNED = (uint)(0 << (int)CFGID_SIGN_SHIFT);
        /// <summary>
        /// Equal to CFGID_SIGN_MASK itself, 0x80000000. Among the ids below, only the eight
        /// AntennaGain entries set it, so every other id keeps bit 31 clear.
        /// </summary>
        public static uint CFGID_SIGN_SIGNED = (uint)(1 << (int)CFGID_SIGN_SHIFT);

        /// <summary>
        /// The data type occupies the three bits 28, 29 and 30, directly below the sign bit. It can
        /// therefore hold codes 0 to 7 without touching the sign.
        /// </summary>
        public static uint CFGID_DATATYPE_SHIFT = 28;
        /// <summary>
        /// 7 &lt;&lt; 28 is 0x70000000, which still fits in a positive int before the cast, so no
        /// overflow occurs here. Masking an id with it and shifting right by 28 gives the type code
        /// 0 to 7.
        /// </summary>
        public static uint CFGID_DATATYPE_MASK = (uint)(7 << (int)CFGID_DATATYPE_SHIFT);
        /// <summary>
        /// Code 0, so a boolean id carries no data type bits at all. It is told apart from a byte
        /// id only because CFGID_DATATYPE_BYTE sets bit 28.
        /// </summary>
        public static uint CFGID_DATATYPE_BOOL = (uint)(0 << (int)CFGID_DATATYPE_SHIFT);
        /// <summary>
        /// Codes 1, 2 and 3 give 0x10000000, 0x20000000 and 0x30000000. Each code has a matching
        /// CFGID_TYPESIZE value further down, and the two are combined in the DATATYPEANDSIZE
        /// shorthands.
        /// </summary>
        public static uint CFGID_DATATYPE_BYTE = (uint)(1 << (int)CFGID_DATATYPE_SHIFT);
        public static uint CFGID_DATATYPE_WORD = (uint)(2 << (int)CFGID_DATATYPE_SHIFT);
        public static uint CFGID_DATATYPE_DWORD = (uint)(3 << (int)CFGID_DATATYPE_SHIFT);
        /// <summary>
        /// Uses code 7, the value with all three type bits set, which leaves codes 4 to 6
        /// unassigned in this layout. No TYPESIZE value or DATATYPEANDSIZE shorthand is defined for
        /// it, and no cfgid below uses it.
        /// </summary>
        public static uint CFGID_DATATYPE_VARIANT = (uint)(7 << (int)CFGID_DATATYPE_SHIFT);

        /// <summary>
        /// The size field sits in bits 22 to 27, directly below the data type. Unlike the type
        /// code, it holds a plain byte count: 1, 2 or 4 in the values defined here.
        /// </summary>
        public static uint CFGID_TYPESIZE_SHIFT = 22;
        /// <summary>
        /// 63 &lt;&lt; 22 is 0x0FC00000, six bits wide. A size can therefore reach 63 bytes before
        /// it would spill into the data type bits at 28.
        /// </summary>
        public static uint CFGID_TYPESIZE_MASK = (uint)(63 << (int)CFGID_TYPESIZE_SHIFT);
        /// <summary>
        /// A boolean has a size of 1, the same as a byte, so CFGID_TYPESIZE_BOOL and
        /// CFGID_TYPESIZE_BYTE are both 0x00400000. Only the data type bits separate the two kinds
        /// of id.
        /// </summary>
        public static uint CFGID_TYPESIZE_BOOL = (uint)(1 << (int)CFGID_TYPESIZE_SHIFT);
        public static uint CFGID_TYPESIZE_BYTE = (uint)(1 << (int)CFGID_TYPESIZE_SHIFT);
        /// <summary>
        /// 2 &lt;&lt; 22 is 0x00800000. Masking with CFGID_TYPESIZE_MASK and shifting right by 22
        /// gives back 2, the number of bytes of a word value.
        /// </summary>
        public static uint CFGID_TYPESIZE_WORD = (uint)(2 << (int)CFGID_TYPESIZE_SHIFT);
        /// <summary>
        /// 4 &lt;&lt; 22 is 0x01000000, so a dword id decodes to a size of 4 bytes. In this class
        /// it is used only for cfgidCommStandardCenterFreqCH0.
        /// </summary>
        public static uint CFGID_TYPESIZE_DWORD = (uint)(4 << (int)CFGID_TYPESIZE_SHIFT);

        /// <summary>
        /// The unit field sits in bits 16 to 21, between the size field above and the group field
        /// below, and is six bits wide.
        /// </summary>
        public static uint CFGID_UNIT_SHIFT = 16;
        /// <summary>
        /// 63 &lt;&lt; 16 is 0x003F0000. Only codes 0 to 7 are assigned below, so 8 to 63 remain
        /// free within the field.
        /// </summary>
        public static uint CFGID_UNIT_MASK = (uint)(63 << (int)CFGID_UNIT_SHIFT);
        /// <summary>
        /// Code 0, so ids with no unit have all six unit bits clear. Counters, flags, thresholds,
        /// channel list entries and the TagComm settings mostly use it.
        /// </summary>
        public static uint CFGID_UNIT_NONE = (uint)(0 << (int)CFGID_UNIT_SHIFT);
        /// <summary>
        /// The unit codes run in sequence from 1 to 7, each shifted left by 16. Code 1 becomes
        /// 0x00010000, code 4 becomes 0x00040000 and code 7 becomes 0x00070000. They are applied by
        /// name in the cfgid fields below and decoded the same way with the mask.
        /// </summary>
        public static uint CFGID_UNIT_025DBM = (uint)(1 << (int)CFGID_UNIT_SHIFT);
        public static uint CFGID_UNIT_025DB = (uint)(2 << (int)CFGID_UNIT_SHIFT);
        public static uint CFGID_UNIT_025DBIC = (uint)(3 << (int)CFGID_UNIT_SHIFT);
        public static uint CFGID_UNIT_MSECOND = (uint)(4 << (int)CFGID_UNIT_SHIFT);
        public static uint CFGID_UNIT_SECOND = (uint)(5 << (int)CFGID_UNIT_SHIFT);
        public static uint CFGID_UNIT_025DBMERP = (uint)(6 << (int)CFGID_UNIT_SHIFT);
        public static uint CFGID_UNIT_KHZ = (uint)(7 << (int)CFGID_UNIT_SHIFT);

        /// <summary>
        /// The group field sits in bits 12 to 15, directly above the 12-bit number. It holds the
        /// group code that keeps equal numbers in different groups apart.
        /// </summary>
        public static uint CFGID_GROUP_SHIFT = 12;
        /// <summary>
        /// 15 &lt;&lt; 12 is 0xF000, which allows group codes 0 to 15. Codes 7 to 14 are not
        /// assigned here.
        /// </summary>
        public static uint CFGID_GROUP_MASK = (uint)(15 << (int)CFGID_GROUP_SHIFT);
        /// <summary>
        /// Group 0 adds no bits. cfgidGlobalDefaultParamset is the only id in this group, and its
        /// value is 0x10400000: just the byte type and size bits.
        /// </summary>
        public static uint CFGID_GROUP_GLOBAL = (uint)(0 << (int)CFGID_GROUP_SHIFT);
        /// <summary>
        /// The groups take codes 1 to 6 in sequence: RFInterface 0x1000, TagComm 0x2000,
        /// ObservedList 0x3000, HostComm 0x4000, ETSI 0x5000 and CommStandard 0x6000.
        /// </summary>
        public static uint CFGID_GROUP_RFINTERFACE = (uint)(1 << (int)CFGID_GROUP_SHIFT);
        public static uint CFGID_GROUP_TAGCOMM = (uint)(2 << (int)CFGID_GROUP_SHIFT);
        public static uint CFGID_GROUP_OBSERVEDLIST = (uint)(3 << (int)CFGID_GROUP_SHIFT);
        public static uint CFGID_GROUP_HOSTCOMM = (uint)(4 << (int)CFGID_GROUP_SHIFT);
        public static uint CFGID_GROUP_ETSI = (uint)(5 << (int)CFGID_GROUP_SHIFT);
        public static uint CFGID_GROUP_COMMSTANDARD = (uint)(6 << (int)CFGID_GROUP_SHIFT);
        /// <summary>
        /// Code 15 sets all four group bits (0xF000), and no cfgid below uses it.
        /// </summary>
        public static uint CFGID_GROUP_RESERVED = (uint)(15 << (int)CFGID_GROUP_SHIFT);

        /// <summary>
        /// Declared after the other masks but reads CFGID_NMBR_SHIFT, which is initialized first in
        /// the class. Static initializers run in textual order, so moving the shift below this line
        /// would leave it at zero when read. That would happen to give the same result here, but it
        /// would not for a nonzero shift. 4095 is 0xFFF, the low 12 bits, so the six masks together
        /// cover all 32 bits exactly once.
        /// </summary>
        public static uint CFGID_NMBR_MASK = (uint)(4095 << (int)CFGID_NMBR_SHIFT);

        // These are shorthands in addition to the things generated by the T4T
        public static uint CFGID_DATATYPEANDSIZE_BOOL = CFGID_DATATYPE_BOOL | CFGID_TYPESIZE_BOOL;
        /// <summary>
        /// Each shorthand ORs a data type with its size so the ids below need one term instead of
        /// two. The values are 0x00400000 for bool, 0x10400000 for byte, 0x20800000 for word and
        /// 0x31000000 for dword. Because these read the DATATYPE and TYPESIZE fields, they must
        /// stay below those declarations in the file.
        /// </summary>
        public static uint CFGID_DATATYPEANDSIZE_BYTE = CFGID_DATATYPE_BYTE | CFGID_TYPESIZE_BYTE;
        /// <summary>
        /// A word pairs type code 2 with size 2: 0x20000000 | 0x00800000 = 0x20800000.
        /// </summary>
        public static uint CFGID_DATATYPEANDSIZE_WORD = CFGID_DATATYPE_WORD | CFGID_TYPESIZE_WORD;
        /// <summary>
        /// A dword pairs type code 3 with size 4: 0x30000000 | 0x01000000 = 0x31000000.
        /// </summary>
        public static uint CFGID_DATATYPEANDSIZE_DWORD = CFGID_DATATYPE_DWORD | CFGID_TYPESIZE_DWORD;

        // Global
        public static uint cfgidGlobalDefaultParamset =
            CFGID_GROUP_GLOBAL | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 0;

        // RFInterface
        public static uint cfgidRFInterfaceRFPowerPort1 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBM | 0;
        /// <summary>
        /// The port number is encoded as the last term minus one, so port 1 uses 0 and port 2 uses
        /// 1. Tracing Port2 gives 0x1000 | 0 | 0x10400000 | 0x00010000 | 1 = 0x10411001. Port1
        /// differs only in the low bit, at 0x10411000. The term is OR-ed in without masking, so it
        /// must stay below 4096 or it would alter the group bits.
        /// </summary>
        public static uint cfgidRFInterfaceRFPowerPort2 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBM | 1;
        public static uint cfgidRFInterfaceRFPowerPort3 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBM | 2;
        public static uint cfgidRFInterfaceRFPowerPort4 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBM | 3;
        public static uint cfgidRFInterfaceRFPowerPort5 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBM | 4;
        public static uint cfgidRFInterfaceRFPowerPort6 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBM | 5;
        public static uint cfgidRFInterfaceRFPowerPort7 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBM | 6;
        /// <summary>
        /// Port8 ends the first block at number 7. Numbers 8 to 19 are left unused before the next
        /// entry.
        /// </summary>
        public static uint cfgidRFInterfaceRFPowerPort8 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBM | 7;
        /// <summary>
        /// A word-sized value with unit code 5. Tracing it gives 0x1000 | 0x20800000 | 0x00050000 |
        /// 20 (0x14) = 0x20851014. Decoding returns group 1, type 2, size 2, unit 5 and number 20.
        /// </summary>
        public static uint cfgidRFInterfaceTimeToPowerOff =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_SECOND | 20;
        /// <summary>
        /// Number 21 follows directly after 20. It is a byte with no unit, so its id is 0x10401015.
        /// </summary>
        public static uint cfgidRFInterfaceModulationType =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 21;
        /// <summary>
        /// From here the per-antenna settings come in blocks of eight, one per port. Port n of the
        /// block uses the block start plus n - 1, so Antennaport1 is 30 and Antennaport8 is 37.
        /// </summary>
        public static uint cfgidRFInterfaceMultiplexingAntennaport1 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 30;
        public static uint cfgidRFInterfaceMultiplexingAntennaport2 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 31;
        public static uint cfgidRFInterfaceMultiplexingAntennaport3 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 32;
        public static uint cfgidRFInterfaceMultiplexingAntennaport4 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 33;
        public static uint cfgidRFInterfaceMultiplexingAntennaport5 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 34;
        public static uint cfgidRFInterfaceMultiplexingAntennaport6 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 35;
        public static uint cfgidRFInterfaceMultiplexingAntennaport7 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 36;
        public static uint cfgidRFInterfaceMultiplexingAntennaport8 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 37;
        /// <summary>
        /// Exposure times use numbers 50 to 57 with word size and unit code 4. The raw value
        /// therefore spans 0 to 65535 in two bytes. Exposure time 1 encodes as 0x20841032.
        /// </summary>
        public static uint cfgidRFInterfaceMultiplexingExposureTime1 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_MSECOND | 50;
        public static uint cfgidRFInterfaceMultiplexingExposureTime2 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_MSECOND | 51;
        public static uint cfgidRFInterfaceMultiplexingExposureTime3 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_MSECOND | 52;
        public static uint cfgidRFInterfaceMultiplexingExposureTime4 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_MSECOND | 53;
        public static uint cfgidRFInterfaceMultiplexingExposureTime5 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_MSECOND | 54;
        public static uint cfgidRFInterfaceMultiplexingExposureTime6 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_MSECOND | 55;
        public static uint cfgidRFInterfaceMultiplexingExposureTime7 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_MSECOND | 56;
        public static uint cfgidRFInterfaceMultiplexingExposureTime8 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_MSECOND | 57;
        /// <summary>
        /// Cable loss per port uses numbers 70 to 77 as single bytes with unit code 2. Cable loss 1
        /// is 0x10421046.
        /// </summary>
        public static uint cfgidRFInterfaceCableLoss1 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 70;
        public static uint cfgidRFInterfaceCableLoss2 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 71;
        public static uint cfgidRFInterfaceCableLoss3 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 72;
        public static uint cfgidRFInterfaceCableLoss4 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 73;
        public static uint cfgidRFInterfaceCableLoss5 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 74;
        public static uint cfgidRFInterfaceCableLoss6 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 75;
        public static uint cfgidRFInterfaceCableLoss7 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 76;
        public static uint cfgidRFInterfaceCableLoss8 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 77;
        /// <summary>
        /// The only signed ids in the class. Bit 31 is set, so AntennaGain1 is 0x80000000 |
        /// 0x10400000 | 0x00030000 | 0x1000 | 90 (0x5A) = 0x9043105A. The byte holds a signed
        /// value, and a reader tells this by testing CFGID_SIGN_MASK rather than the data type,
        /// which is the same as for the unsigned bytes.
        /// </summary>
        public static uint cfgidRFInterfaceAntennaGain1 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_SIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBIC | 90;
        public static uint cfgidRFInterfaceAntennaGain2 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_SIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBIC | 91;
        public static uint cfgidRFInterfaceAntennaGain3 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_SIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBIC | 92;
        public static uint cfgidRFInterfaceAntennaGain4 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_SIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBIC | 93;
        public static uint cfgidRFInterfaceAntennaGain5 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_SIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBIC | 94;
        public static uint cfgidRFInterfaceAntennaGain6 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_SIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBIC | 95;
        public static uint cfgidRFInterfaceAntennaGain7 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_SIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBIC | 96;
        public static uint cfgidRFInterfaceAntennaGain8 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_SIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBIC | 97;
        /// <summary>
        /// RSSI thresholds use numbers 110 to 117, each a byte with no unit. RSSIThreshold1 encodes
        /// as 0x1040106E.
        /// </summary>
        public static uint cfgidRFInterfaceRSSIThreshold1 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 110;
        public static uint cfgidRFInterfaceRSSIThreshold2 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 111;
        public static uint cfgidRFInterfaceRSSIThreshold3 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 112;
        public static uint cfgidRFInterfaceRSSIThreshold4 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 113;
        public static uint cfgidRFInterfaceRSSIThreshold5 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 114;
        public static uint cfgidRFInterfaceRSSIThreshold6 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 115;
        public static uint cfgidRFInterfaceRSSIThreshold7 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 116;
        public static uint cfgidRFInterfaceRSSIThreshold8 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 117;
        /// <summary>
        /// Booleans carry no type bits, only size 1. MultiPowerTagAccess1 is therefore 0x00400000 |
        /// 0x1000 | 130 (0x82) = 0x00401082, and the eight ports run to 137.
        /// </summary>
        public static uint cfgidRFInterfaceMultiPowerTagAccess1 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 130;
        public static uint cfgidRFInterfaceMultiPowerTagAccess2 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 131;
        public static uint cfgidRFInterfaceMultiPowerTagAccess3 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 132;
        public static uint cfgidRFInterfaceMultiPowerTagAccess4 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 133;
        public static uint cfgidRFInterfaceMultiPowerTagAccess5 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 134;
        public static uint cfgidRFInterfaceMultiPowerTagAccess6 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 135;
        public static uint cfgidRFInterfaceMultiPowerTagAccess7 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 136;
        public static uint cfgidRFInterfaceMultiPowerTagAccess8 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 137;
        /// <summary>
        /// Numbers 150 to 157 are bytes with unit code 6, which is used by no other entries in the
        /// class. Port 1 is 0x10461096.
        /// </summary>
        public static uint cfgidRFInterfaceMaxAllowedAntennaOutputPower1 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBMERP | 150;
        public static uint cfgidRFInterfaceMaxAllowedAntennaOutputPower2 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBMERP | 151;
        public static uint cfgidRFInterfaceMaxAllowedAntennaOutputPower3 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBMERP | 152;
        public static uint cfgidRFInterfaceMaxAllowedAntennaOutputPower4 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBMERP | 153;
        public static uint cfgidRFInterfaceMaxAllowedAntennaOutputPower5 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBMERP | 154;
        public static uint cfgidRFInterfaceMaxAllowedAntennaOutputPower6 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBMERP | 155;
        public static uint cfgidRFInterfaceMaxAllowedAntennaOutputPower7 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBMERP | 156;
        public static uint cfgidRFInterfaceMaxAllowedAntennaOutputPower8 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DBMERP | 157;
        /// <summary>
        /// A single boolean setting at 170, not one per port, so the block pattern of eight pauses
        /// here until 190.
        /// </summary>
        public static uint cfgidRFInterfaceEnableRSSIThresholdAtSpecificCmds =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 170;
        /// <summary>
        /// Two byte settings with unit code 2 take numbers 171 and 172, directly after 170.
        /// </summary>
        public static uint cfgidRFInterfaceFlashWriteAdditionalPower =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 171;
        public static uint cfgidRFInterfaceFlashReadAdditionalPower =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 172;
        /// <summary>
        /// A single boolean at 189, placed directly before the step size block that starts at 190.
        /// </summary>
        public static uint cfgidRFInterfaceASyncPwrRampUseRampedPwrAtSyncCmds =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 189;
        /// <summary>
        /// Step sizes per port use numbers 190 to 197 with unit code 2.
        /// </summary>
        public static uint cfgidRFInterfaceASyncPwrRampPwrStepSize1 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 190;
        public static uint cfgidRFInterfaceASyncPwrRampPwrStepSize2 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 191;
        public static uint cfgidRFInterfaceASyncPwrRampPwrStepSize3 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 192;
        public static uint cfgidRFInterfaceASyncPwrRampPwrStepSize4 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 193;
        public static uint cfgidRFInterfaceASyncPwrRampPwrStepSize5 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 194;
        public static uint cfgidRFInterfaceASyncPwrRampPwrStepSize6 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 195;
        public static uint cfgidRFInterfaceASyncPwrRampPwrStepSize7 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 196;
        public static uint cfgidRFInterfaceASyncPwrRampPwrStepSize8 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 197;
        /// <summary>
        /// Maximum increases per port use numbers 210 to 217, again bytes with unit code 2.
        /// </summary>
        public static uint cfgidRFInterfaceASyncPwrRampMaxPwrIncrease1 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 210;
        public static uint cfgidRFInterfaceASyncPwrRampMaxPwrIncrease2 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 211;
        public static uint cfgidRFInterfaceASyncPwrRampMaxPwrIncrease3 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 212;
        public static uint cfgidRFInterfaceASyncPwrRampMaxPwrIncrease4 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 213;
        public static uint cfgidRFInterfaceASyncPwrRampMaxPwrIncrease5 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 214;
        public static uint cfgidRFInterfaceASyncPwrRampMaxPwrIncrease6 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 215;
        public static uint cfgidRFInterfaceASyncPwrRampMaxPwrIncrease7 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 216;
        public static uint cfgidRFInterfaceASyncPwrRampMaxPwrIncrease8 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_025DB | 217;
        /// <summary>
        /// Word-sized counts with no unit, numbers 230 to 237. Step1 encodes as 0x208010E6.
        /// </summary>
        public static uint cfgidRFInterfaceASyncPwrRampEmptyInvBeforeStep1 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_NONE | 230;
        public static uint cfgidRFInterfaceASyncPwrRampEmptyInvBeforeStep2 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_NONE | 231;
        public static uint cfgidRFInterfaceASyncPwrRampEmptyInvBeforeStep3 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_NONE | 232;
        public static uint cfgidRFInterfaceASyncPwrRampEmptyInvBeforeStep4 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_NONE | 233;
        public static uint cfgidRFInterfaceASyncPwrRampEmptyInvBeforeStep5 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_NONE | 234;
        public static uint cfgidRFInterfaceASyncPwrRampEmptyInvBeforeStep6 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_NONE | 235;
        public static uint cfgidRFInterfaceASyncPwrRampEmptyInvBeforeStep7 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_NONE | 236;
        /// <summary>
        /// The highest number in the RFInterface group is 237. All numbers in the group are
        /// distinct and well below the 12-bit limit of 4095, so ids within the group stay unique.
        /// </summary>
        public static uint cfgidRFInterfaceASyncPwrRampEmptyInvBeforeStep8 =
            CFGID_GROUP_RFINTERFACE | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_NONE | 237;

        // TagComm
        public static uint cfgidTagCommUsePilottone =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 0;
        /// <summary>
        /// TagComm numbers restart at 0 for UsePilottone and then run consecutively to 17. Only the
        /// group bits 0x2000 keep these ids apart from RFInterface entries with the same low
        /// numbers. InitialQ is 0x10402001.
        /// </summary>
        public static uint cfgidTagCommInitialQ =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 1;
        public static uint cfgidTagCommSession =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 2;
        public static uint cfgidTagCommMaxErrors =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 3;
        /// <summary>
        /// Numbers 4 and 5 are both unitless bytes, so their ids differ only in the last term:
        /// 0x10402004 and 0x10402005.
        /// </summary>
        public static uint cfgidTagCommCommunicationProfile =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 4;
        public static uint cfgidTagCommCommStandard =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 5;
        /// <summary>
        /// Two booleans, at numbers 6 and 7, which carry only the size bit and no type bits.
        /// </summary>
        public static uint cfgidTagCommIntelligentWrite =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 6;
        public static uint cfgidTagCommVerifyWrite =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 7;
        public static uint cfgidTagCommQueryTarget =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 8;
        public static uint cfgidTagCommQuerySel =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 9;
        /// <summary>
        /// The only TagComm entry with a unit: code 4, stored in a byte. Its raw value is therefore
        /// limited to 0 to 255. It encodes as 0x1044200A.
        /// </summary>
        public static uint cfgidTagCommForcePowerOffAfterEPCWrite =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_MSECOND | 10;
        public static uint cfgidTagCommTransmitGetEPCsPreSelect =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 11;
        public static uint cfgidTagCommTransmitSelectIfNoFilterIsOn =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 12;
        /// <summary>
        /// A unitless byte at number 13, between the boolean entries at 12 and 14.
        /// </summary>
        public static uint cfgidTagCommNumberOfEPCWords =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 13;
        public static uint cfgidTagCommUseBlockWrite =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 14;
        public static uint cfgidTagCommDisableReceivingNXPReadProtectedTags =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 15;
        public static uint cfgidTagCommASyncRandomTimeslices =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 16;
        /// <summary>
        /// The only word-sized TagComm entry and the last in the group, number 17. It encodes as
        /// 0x20802011.
        /// </summary>
        public static uint cfgidTagCommNumberOfBlacklistEntries =
            CFGID_GROUP_TAGCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_NONE | 17;

        // ObservedList
        public static uint cfgidObservedListGlimpsedTimeoutCnt =
            CFGID_GROUP_OBSERVEDLIST | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 0;
        /// <summary>
        /// ObservedList ids use group 3 (0x3000) with numbers 0 to 3. ObservedThresholdCnt is
        /// 0x10403001.
        /// </summary>
        public static uint cfgidObservedListObservedThresholdCnt =
            CFGID_GROUP_OBSERVEDLIST | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 1;
        public static uint cfgidObservedListObservedTimeoutCnt =
            CFGID_GROUP_OBSERVEDLIST | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 2;
        /// <summary>
        /// A word at number 3, with no unit, which gives 0x20803003.
        /// </summary>
        public static uint cfgidObservedListRSSILowPassTau =
            CFGID_GROUP_OBSERVEDLIST | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_NONE | 3;

        // HostComm
        public static uint cfgidHostCommExtendedResultFlag =
            CFGID_GROUP_HOSTCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 0;
        /// <summary>
        /// HostComm uses group 4 (0x4000) with numbers 0 to 3. AntennaIndependentOperation is a
        /// boolean: 0x00404001.
        /// </summary>
        public static uint cfgidHostCommAntennaIndependentOperation =
            CFGID_GROUP_HOSTCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 1;
        public static uint cfgidHostCommASyncAdditionalRSSIDataDeliveryDelta =
            CFGID_GROUP_HOSTCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 2;
        /// <summary>
        /// The last HostComm entry, a boolean at number 3: 0x00404003.
        /// </summary>
        public static uint cfgidHostCommUseMillisecondsAsTimestamp =
            CFGID_GROUP_HOSTCOMM | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 3;

        // ETSI
        public static uint cfgidETSIPortChannelListGlobalValue1 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 0;
        /// <summary>
        /// ETSI channel list entries are all unitless bytes in group 5 (0x5000). The global list
        /// takes numbers 0 to 15, so GlobalValue2 is 0x10405001.
        /// </summary>
        public static uint cfgidETSIPortChannelListGlobalValue2 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 1;
        public static uint cfgidETSIPortChannelListGlobalValue3 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 2;
        public static uint cfgidETSIPortChannelListGlobalValue4 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 3;
        public static uint cfgidETSIPortChannelListGlobalValue5 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 4;
        public static uint cfgidETSIPortChannelListGlobalValue6 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 5;
        public static uint cfgidETSIPortChannelListGlobalValue7 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 6;
        public static uint cfgidETSIPortChannelListGlobalValue8 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 7;
        public static uint cfgidETSIPortChannelListGlobalValue9 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 8;
        public static uint cfgidETSIPortChannelListGlobalValue10 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 9;
        public static uint cfgidETSIPortChannelListGlobalValue11 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 10;
        public static uint cfgidETSIPortChannelListGlobalValue12 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 11;
        public static uint cfgidETSIPortChannelListGlobalValue13 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 12;
        public static uint cfgidETSIPortChannelListGlobalValue14 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 13;
        public static uint cfgidETSIPortChannelListGlobalValue15 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 14;
        public static uint cfgidETSIPortChannelListGlobalValue16 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 15;
        /// <summary>
        /// Port lists follow the global list in blocks of 16. The number is 16 * port + value - 1,
        /// so Port1Value1 is 16 and Port3Value5 is 48 + 4 = 52. Changing the block size would shift
        /// every later number.
        /// </summary>
        public static uint cfgidETSIPortChannelListPort1Value1 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 16;
        public static uint cfgidETSIPortChannelListPort1Value2 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 17;
        public static uint cfgidETSIPortChannelListPort1Value3 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 18;
        public static uint cfgidETSIPortChannelListPort1Value4 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 19;
        public static uint cfgidETSIPortChannelListPort1Value5 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 20;
        public static uint cfgidETSIPortChannelListPort1Value6 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 21;
        public static uint cfgidETSIPortChannelListPort1Value7 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 22;
        public static uint cfgidETSIPortChannelListPort1Value8 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 23;
        public static uint cfgidETSIPortChannelListPort1Value9 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 24;
        public static uint cfgidETSIPortChannelListPort1Value10 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 25;
        public static uint cfgidETSIPortChannelListPort1Value11 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 26;
        public static uint cfgidETSIPortChannelListPort1Value12 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 27;
        public static uint cfgidETSIPortChannelListPort1Value13 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 28;
        public static uint cfgidETSIPortChannelListPort1Value14 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 29;
        public static uint cfgidETSIPortChannelListPort1Value15 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 30;
        public static uint cfgidETSIPortChannelListPort1Value16 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 31;
        /// <summary>
        /// Port 2 starts at 16 * 2 = 32. It encodes as 0x10405020.
        /// </summary>
        public static uint cfgidETSIPortChannelListPort2Value1 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 32;
        public static uint cfgidETSIPortChannelListPort2Value2 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 33;
        public static uint cfgidETSIPortChannelListPort2Value3 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 34;
        public static uint cfgidETSIPortChannelListPort2Value4 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 35;
        public static uint cfgidETSIPortChannelListPort2Value5 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 36;
        public static uint cfgidETSIPortChannelListPort2Value6 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 37;
        public static uint cfgidETSIPortChannelListPort2Value7 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 38;
        public static uint cfgidETSIPortChannelListPort2Value8 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 39;
        public static uint cfgidETSIPortChannelListPort2Value9 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 40;
        public static uint cfgidETSIPortChannelListPort2Value10 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 41;
        public static uint cfgidETSIPortChannelListPort2Value11 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 42;
        public static uint cfgidETSIPortChannelListPort2Value12 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 43;
        public static uint cfgidETSIPortChannelListPort2Value13 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 44;
        public static uint cfgidETSIPortChannelListPort2Value14 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 45;
        public static uint cfgidETSIPortChannelListPort2Value15 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 46;
        public static uint cfgidETSIPortChannelListPort2Value16 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 47;
        /// <summary>
        /// Port 3 starts at 48, since each port block takes exactly 16 numbers.
        /// </summary>
        public static uint cfgidETSIPortChannelListPort3Value1 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 48;
        public static uint cfgidETSIPortChannelListPort3Value2 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 49;
        public static uint cfgidETSIPortChannelListPort3Value3 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 50;
        public static uint cfgidETSIPortChannelListPort3Value4 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 51;
        public static uint cfgidETSIPortChannelListPort3Value5 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 52;
        public static uint cfgidETSIPortChannelListPort3Value6 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 53;
        public static uint cfgidETSIPortChannelListPort3Value7 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 54;
        public static uint cfgidETSIPortChannelListPort3Value8 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 55;
        public static uint cfgidETSIPortChannelListPort3Value9 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 56;
        public static uint cfgidETSIPortChannelListPort3Value10 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 57;
        public static uint cfgidETSIPortChannelListPort3Value11 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 58;
        public static uint cfgidETSIPortChannelListPort3Value12 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 59;
        public static uint cfgidETSIPortChannelListPort3Value13 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 60;
        public static uint cfgidETSIPortChannelListPort3Value14 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 61;
        public static uint cfgidETSIPortChannelListPort3Value15 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 62;
        public static uint cfgidETSIPortChannelListPort3Value16 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 63;
        /// <summary>
        /// Port 4 starts at 64 (0x40), giving 0x10405040.
        /// </summary>
        public static uint cfgidETSIPortChannelListPort4Value1 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 64;
        public static uint cfgidETSIPortChannelListPort4Value2 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 65;
        public static uint cfgidETSIPortChannelListPort4Value3 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 66;
        public static uint cfgidETSIPortChannelListPort4Value4 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 67;
        public static uint cfgidETSIPortChannelListPort4Value5 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 68;
        public static uint cfgidETSIPortChannelListPort4Value6 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 69;
        public static uint cfgidETSIPortChannelListPort4Value7 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 70;
        public static uint cfgidETSIPortChannelListPort4Value8 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 71;
        public static uint cfgidETSIPortChannelListPort4Value9 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 72;
        public static uint cfgidETSIPortChannelListPort4Value10 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 73;
        public static uint cfgidETSIPortChannelListPort4Value11 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 74;
        public static uint cfgidETSIPortChannelListPort4Value12 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 75;
        public static uint cfgidETSIPortChannelListPort4Value13 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 76;
        public static uint cfgidETSIPortChannelListPort4Value14 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 77;
        public static uint cfgidETSIPortChannelListPort4Value15 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 78;
        public static uint cfgidETSIPortChannelListPort4Value16 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 79;
        /// <summary>
        /// Port 5 starts at 80, continuing the 16-per-port spacing.
        /// </summary>
        public static uint cfgidETSIPortChannelListPort5Value1 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 80;
        public static uint cfgidETSIPortChannelListPort5Value2 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 81;
        public static uint cfgidETSIPortChannelListPort5Value3 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 82;
        public static uint cfgidETSIPortChannelListPort5Value4 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 83;
        public static uint cfgidETSIPortChannelListPort5Value5 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 84;
        public static uint cfgidETSIPortChannelListPort5Value6 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 85;
        public static uint cfgidETSIPortChannelListPort5Value7 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 86;
        public static uint cfgidETSIPortChannelListPort5Value8 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 87;
        public static uint cfgidETSIPortChannelListPort5Value9 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 88;
        public static uint cfgidETSIPortChannelListPort5Value10 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 89;
        public static uint cfgidETSIPortChannelListPort5Value11 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 90;
        public static uint cfgidETSIPortChannelListPort5Value12 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 91;
        public static uint cfgidETSIPortChannelListPort5Value13 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 92;
        public static uint cfgidETSIPortChannelListPort5Value14 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 93;
        public static uint cfgidETSIPortChannelListPort5Value15 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 94;
        public static uint cfgidETSIPortChannelListPort5Value16 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 95;
        /// <summary>
        /// Port 6 starts at 96 (0x60).
        /// </summary>
        public static uint cfgidETSIPortChannelListPort6Value1 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 96;
        public static uint cfgidETSIPortChannelListPort6Value2 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 97;
        public static uint cfgidETSIPortChannelListPort6Value3 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 98;
        public static uint cfgidETSIPortChannelListPort6Value4 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 99;
        public static uint cfgidETSIPortChannelListPort6Value5 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 100;
        public static uint cfgidETSIPortChannelListPort6Value6 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 101;
        public static uint cfgidETSIPortChannelListPort6Value7 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 102;
        public static uint cfgidETSIPortChannelListPort6Value8 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 103;
        public static uint cfgidETSIPortChannelListPort6Value9 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 104;
        public static uint cfgidETSIPortChannelListPort6Value10 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 105;
        public static uint cfgidETSIPortChannelListPort6Value11 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 106;
        public static uint cfgidETSIPortChannelListPort6Value12 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 107;
        public static uint cfgidETSIPortChannelListPort6Value13 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 108;
        public static uint cfgidETSIPortChannelListPort6Value14 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 109;
        public static uint cfgidETSIPortChannelListPort6Value15 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 110;
        public static uint cfgidETSIPortChannelListPort6Value16 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 111;
        /// <summary>
        /// Port 7 starts at 112 (0x70).
        /// </summary>
        public static uint cfgidETSIPortChannelListPort7Value1 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 112;
        public static uint cfgidETSIPortChannelListPort7Value2 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 113;
        public static uint cfgidETSIPortChannelListPort7Value3 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 114;
        public static uint cfgidETSIPortChannelListPort7Value4 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 115;
        public static uint cfgidETSIPortChannelListPort7Value5 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 116;
        public static uint cfgidETSIPortChannelListPort7Value6 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 117;
        public static uint cfgidETSIPortChannelListPort7Value7 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 118;
        public static uint cfgidETSIPortChannelListPort7Value8 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 119;
        public static uint cfgidETSIPortChannelListPort7Value9 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 120;
        public static uint cfgidETSIPortChannelListPort7Value10 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 121;
        public static uint cfgidETSIPortChannelListPort7Value11 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 122;
        public static uint cfgidETSIPortChannelListPort7Value12 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 123;
        public static uint cfgidETSIPortChannelListPort7Value13 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 124;
        public static uint cfgidETSIPortChannelListPort7Value14 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 125;
        public static uint cfgidETSIPortChannelListPort7Value15 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 126;
        public static uint cfgidETSIPortChannelListPort7Value16 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 127;
        /// <summary>
        /// Port 8 starts at 128 (0x80), the last of the eight port blocks.
        /// </summary>
        public static uint cfgidETSIPortChannelListPort8Value1 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 128;
        public static uint cfgidETSIPortChannelListPort8Value2 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 129;
        public static uint cfgidETSIPortChannelListPort8Value3 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 130;
        public static uint cfgidETSIPortChannelListPort8Value4 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 131;
        public static uint cfgidETSIPortChannelListPort8Value5 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 132;
        public static uint cfgidETSIPortChannelListPort8Value6 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 133;
        public static uint cfgidETSIPortChannelListPort8Value7 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 134;
        public static uint cfgidETSIPortChannelListPort8Value8 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 135;
        public static uint cfgidETSIPortChannelListPort8Value9 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 136;
        public static uint cfgidETSIPortChannelListPort8Value10 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 137;
        public static uint cfgidETSIPortChannelListPort8Value11 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 138;
        public static uint cfgidETSIPortChannelListPort8Value12 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 139;
        public static uint cfgidETSIPortChannelListPort8Value13 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 140;
        public static uint cfgidETSIPortChannelListPort8Value14 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 141;
        public static uint cfgidETSIPortChannelListPort8Value15 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 142;
        /// <summary>
        /// The highest channel list number is 16 * 8 + 16 - 1 = 143. The full id is 0x10400000 |
        /// 0x5000 | 0x8F = 0x1040508F.
        /// </summary>
        public static uint cfgidETSIPortChannelListPort8Value16 =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 143;
        /// <summary>
        /// Placed at 150, above the channel list range that ends at 143, so the two settings do not
        /// collide with any list entry.
        /// </summary>
        public static uint cfgidETSIChannelSwitchingMode =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 150;
        /// <summary>
        /// A boolean at 151, which encodes as 0x00405097.
        /// </summary>
        public static uint cfgidETSIPowerCheckOverAllAllowedChannels =
            CFGID_GROUP_ETSI | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BOOL | CFGID_UNIT_NONE | 151;

        // CommStandard
        public static uint cfgidCommStandardCenterFreqCH0 =
            CFGID_GROUP_COMMSTANDARD | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_DWORD | CFGID_UNIT_KHZ | 0;
        /// <summary>
        /// CommStandard uses group 6 (0x6000). CenterFreqCH0 above it is the class's only dword id:
        /// 0x31000000 | 0x00070000 | 0x6000 = 0x31076000. ChannelWidth is a word with the same unit
        /// code 7, giving 0x20876001.
        /// </summary>
        public static uint cfgidCommStandardChannelWidth =
            CFGID_GROUP_COMMSTANDARD | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_KHZ | 1;
        /// <summary>
        /// Two word settings with unit code 4, at numbers 2 and 3. MaxChannelTime encodes as
        /// 0x20846002.
        /// </summary>
        public static uint cfgidCommStandardMaxChannelTime =
            CFGID_GROUP_COMMSTANDARD | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_MSECOND | 2;
        public static uint cfgidCommStandardMinChannelWaitTime =
            CFGID_GROUP_COMMSTANDARD | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_WORD | CFGID_UNIT_MSECOND | 3;
        /// <summary>
        /// Channel numbers are unitless bytes at numbers 4 and 5. FirstChannel is 0x10406004.
        /// </summary>
        public static uint cfgidCommStandardFirstChannel =
            CFGID_GROUP_COMMSTANDARD | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 4;
        /// <summary>
        /// LastChannel, at number 5, is the final id in the class and encodes as 0x10406005. Static
        /// initializers run in textual order, so any new id that reads a field declared here must
        /// be placed after it.
        /// </summary>
        public static uint cfgidCommStandardLastChannel =
            CFGID_GROUP_COMMSTANDARD | CFGID_SIGN_UNSIGNED | CFGID_DATATYPEANDSIZE_BYTE | CFGID_UNIT_NONE | 5;
     }
}
