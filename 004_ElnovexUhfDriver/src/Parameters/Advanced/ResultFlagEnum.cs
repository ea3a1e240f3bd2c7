/*
 * Lists byte result flags numbered 0 through 16 for reader outcomes, from success and missing data
 * to licence, antenna, tag and profile problems, plus NONSPECIFIED at 0x80, outside that sequence.
 */
namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    internal enum ResultFlagEnum : byte
    {
        RRUI4RESULTFLAG_NOERROR =0,
        RRUI4RESULTFLAG_NODATA= 1,
        RRUI4RESULTFLAG_CRCERROR =2,
        RRUI4RESULTFLAG_NOLICENSE =3,
        RRUI4RESULTFLAG_OUTOFRANGE=4,
        RRUI4RESULTFLAG_NOSTANDARD =5,
        RRUI4RESULTFLAG_NOANTENNA =6,
        RRUI4RESULTFLAG_NOFREQUENCY =7,
        RRUI4RESULTFLAG_NOCARRIER =8,
        RRUI4RESULTFLAG_ANTENNAERROR =9,
        RRUI4RESULTFLAG_NOTAG =10,
        RRUI4RESULTFLAG_MORETHANONETAGINFIELD =11,
        RRUI4RESULTFLAG_WRONGLICENSEKEY =12,
        RRUI4RESULTFLAG_FWREJECTED =13,
        RRUI4RESULTFLAG_WRONGCFM =14,
        RRUI4RESULTFLAG_NOHANDLE =15,
        RRUI4RESULTFLAG_NOPROFILE = 16,
        RRUI4RESULTFLAG_NONSPECIFIED = 0x80
    }

    
}
