/*
 * Closes CompositeEvent over Parameters as a distinct type, adding no members.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    using Elnovex.Uhf.UhfManager.Configuration;
    using Elnovex.Uhf.UhfManager.Events;

    public class SaveSettingsEvent : CompositeEvent<Parameters>
    {
    }
}
