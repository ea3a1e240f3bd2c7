/*
 * Pairs a TargetEnum value with the display text shown for it.
 */
using Elnovex.Uhf.Driver.Parameters.Advanced;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    public class TargetPresentationModel
    {
        public TargetEnum Value { get; set; }

        public string DisplayName { get; set; }
    }
}
