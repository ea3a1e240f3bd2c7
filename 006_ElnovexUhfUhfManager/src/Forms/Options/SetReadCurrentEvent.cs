/*
 * Declares a composite event type that carries an int payload.
 */
using Elnovex.Uhf.UhfManager.Events;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    public class SetReadCurrentEvent : CompositeEvent<int>
    {
    }
}
