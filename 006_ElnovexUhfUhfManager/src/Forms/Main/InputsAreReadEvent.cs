using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.Driver.Parameters.Normal;

namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    /// <summary>
    /// Event raised when main panel loads.
    /// </summary>
    public class InputsAreReadEvent : CompositeEvent<InputStates>
    {

    }
}
