/*
 * Declares an assembly-internal composite event type that carries a bool payload.
 */
using Elnovex.Uhf.UhfManager.Events;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    internal class ResetEvent : CompositeEvent<bool>
    {
    }
}
