/*
 * Declares an event type whose payload is a bool, built on CompositeEvent; its constructor adds
 * nothing to the base.
 */
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Services;
using Microsoft.Practices.Unity;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    public class CheckComStandardEvent : CompositeEvent<bool>
    {
        public CheckComStandardEvent()
        {
            
        }
    }
}
