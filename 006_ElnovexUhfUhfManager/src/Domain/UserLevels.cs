/*
 * Two user levels, Normal (0) and Maintenance (1); IConfigurationService.CurrentRole holds one.
 */
namespace Elnovex.Uhf.UhfManager.Domain
{
    public enum UserLevels
    {
        Normal = 0,
        Maintenance = 1
    }
}
