/*
 * Names head families; BIS_V_Head sets one from its product text, or none if nothing matches.
 */
namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    public enum BISSystem
    {
        none     = 0x00000000,
        BIS_C    = 0x00000001,
        BIS_M    = 0x00000002,
        BIS_L    = 0x00000004,
        BIS_U    = 0x0000000A,

    }   // public enum BISSystem
}
