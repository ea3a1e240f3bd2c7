/*
 * Declares a composite event type that carries a bool payload.
 */
using Elnovex.Uhf.UhfManager.Events;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    public class LoadDefaultSettingsEvent : CompositeEvent<bool>
    {
    }
}
