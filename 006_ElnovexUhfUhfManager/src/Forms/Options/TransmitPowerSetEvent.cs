using Elnovex.Uhf.UhfManager.Events;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    /// <summary>
    /// Declares a composite event type that carries a byte payload.
    /// </summary>
    public class TransmitPowerSetEvent : CompositeEvent<byte>
    {
    }
}
