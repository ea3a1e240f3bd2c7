/*
 * Pairs a display name with a PolarizationEnum value, for example as a list item.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    public class PolarizationPresentationModel
    {
        public string DisplayName { get; set; }
        public Elnovex.Uhf.Driver.Parameters.Normal.PolarizationEnum Value { get; set; }
    }
}
