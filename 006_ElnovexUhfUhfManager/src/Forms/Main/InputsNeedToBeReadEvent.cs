using Elnovex.Uhf.UhfManager.Events;

namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    /// <summary>
    /// Event raised when main panel loads.
    /// </summary>
    public class InputsNeedToBeReadEvent : CompositeEvent<object>
    {

    }
}
