using Elnovex.Uhf.UhfManager.Events;

namespace Elnovex.Uhf.UhfManager.Services
{
    /// <summary>
    /// A composite event that gets published when a controller operation is initiated.
    /// </summary>
    internal class ControllerOperationCalledEvent : CompositeEvent<string>
    {
    }
}
