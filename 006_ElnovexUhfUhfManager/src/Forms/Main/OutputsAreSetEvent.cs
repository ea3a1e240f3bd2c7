using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Events;

namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    /// <summary>
    /// Contains the Output states the the user wants to set.
    /// </summary>
    public class OutputsAreSetEvent : CompositeEvent<OutputStates> { }
}
