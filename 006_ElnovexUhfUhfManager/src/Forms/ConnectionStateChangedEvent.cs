/*
 * Composite event whose payload is a bool for connection state changes.
 */
using Elnovex.Uhf.UhfManager.Events;

namespace Elnovex.Uhf.UhfManager.Forms
{
    public class ConnectionStateChangedEvent : CompositeEvent<bool> { }
}
