using Elnovex.Uhf.UhfManager.Events;

namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    /// <summary>
    /// Event raised when main screen needs to update result screen to start scanning.
    /// </summary>
    class ScanStartingEvent : CompositeEvent<object>
    {

    }
}
