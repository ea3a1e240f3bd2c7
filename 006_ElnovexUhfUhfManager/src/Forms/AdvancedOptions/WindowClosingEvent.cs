/*
 * An event with an object payload, told apart from other aggregator events only by its type.
 */
using Elnovex.Uhf.UhfManager.Events;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions {
    internal class WindowClosingEvent : CompositeEvent<object>
    {
    }
}
