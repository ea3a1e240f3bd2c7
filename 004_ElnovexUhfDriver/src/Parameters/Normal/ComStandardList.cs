/*
 * Radio standards a reader may be set to; zero means none chosen.
 */
namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    public enum ComStandardList
    {
       UNDEFINED = 0,
       ETSI      = 1,
       FCC       = 2,
       CHINA     = 3
    }
}
