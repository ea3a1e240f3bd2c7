/*
 * Unity interception behavior that publishes the name of each intercepted method as a
 * ControllerOperationCalledEvent through the event aggregator given to its constructor. It then
 * hands the call to the next behavior in the pipeline and returns that result.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity.InterceptionExtension;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.UhfManager.Events;

namespace Elnovex.Uhf.UhfManager.Aspects
{
    class NotifyControllerUsageBehavior : IInterceptionBehavior
    {
        private readonly IEventAggregator eventAggregator;

        public NotifyControllerUsageBehavior(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
        }

        public bool WillExecute
        {
            get
            {
                return true;
            }
        }

        public IEnumerable<Type> GetRequiredInterfaces()
        {
            return new Type[] { typeof(IController) };
        }

        public IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext)
        {
            this.eventAggregator.GetEvent<ControllerOperationCalledEvent>().Publish(input.MethodBase.Name);
            // Publishing comes before the call runs, so subscribers are notified even when the
            // intercepted method later throws.
            return getNext.Invoke()(input, getNext);
        }
    }
}
