/*
 * Defines enums for the advanced parameter set type and the antenna polarization.
 */
namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    public enum AdvancedParameterSetTypeEnum
    {
        None = 0x00,
        Normal = 0x01,
        Advanced = 0x02
    }

    public enum PolarizationEnum
    {
        Linear = 0x00,
        Circular = 0x01
    }
}
