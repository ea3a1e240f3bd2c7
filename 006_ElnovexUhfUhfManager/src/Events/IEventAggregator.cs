/*
 * Hands out event objects by type; each requested type must derive from EventBase.
 */
namespace Elnovex.Uhf.UhfManager.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>()
            where TEventType : EventBase;
    }
}
