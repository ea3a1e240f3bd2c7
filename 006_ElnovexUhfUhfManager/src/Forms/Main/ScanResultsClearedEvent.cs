using Elnovex.Uhf.UhfManager.Events;

namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    /// <summary>
    /// Event raised when main screen need to clear results.
    /// </summary>
    class ScanResultsClearedEvent : CompositeEvent<object>
    {

    }
}
