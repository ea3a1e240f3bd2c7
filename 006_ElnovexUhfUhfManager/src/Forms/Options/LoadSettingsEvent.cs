/*
 * Event whose payload is a Parameters object.
 */
using Elnovex.Uhf.UhfManager.Configuration;
using Elnovex.Uhf.UhfManager.Events;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    public class LoadSettingsEvent : CompositeEvent<Parameters>
    {
    }
}
