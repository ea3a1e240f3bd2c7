/*
 * Aggregator event that carries LedChangeEventArgs payloads to the LED presentation models
 * subscribed to it.
 */
namespace Elnovex.Uhf.UhfManager.Forms.LedRow
{
    using Elnovex.Uhf.UhfManager.Events;

    public class LedChangeEvent : CompositeEvent<LedChangeEventArgs>
    {
    }
}
