using System.Collections.Generic;
using Microsoft.Practices.Unity.InterceptionExtension;
using System;

using Elnovex.Uhf.UhfManager.Services;

namespace Elnovex.Uhf.UhfManager.Aspects
{
    /// <summary>
    /// Adds boostTime milliseconds to the controller timeout for each intercepted call while
    /// standby mode is on, and restores the previous value afterwards.
    /// </summary>
    class TimeoutBoosterBehavior : IInterceptionBehavior
    {
        /// <summary>
        /// Milliseconds added to the controller timeout; a 1000 ms timeout becomes 7000 ms for the
        /// call.
        /// </summary>
        private const int boostTime = 6000;

        private readonly IConfigurationService ConfigurationService_obj;

        public TimeoutBoosterBehavior(IConfigurationService configurationService)
        {
            ConfigurationService_obj = configurationService;
        }

        public bool WillExecute
        {
            get { return true; }
        }

        public IEnumerable<Type> GetRequiredInterfaces()
        {
            return new Type[] { typeof(IController) };
        }

        public IMethodReturn Invoke(IMethodInvocation input, GetNextInterceptionBehaviorDelegate getNext)
        {

            IMethodReturn rc = default(IMethodReturn);

            // The setting is read on every call, so changing standby mode takes effect without
            // rebuilding the proxy.
            if (ConfigurationService_obj.UhfManagerSettings.StandByMode == Driver.Parameters.Normal.StandByModeEnum.On)
            {

                // If standby mode is on, we must take into account that the first request
                // (Scan, for instance) will serve to turn on the reader, traduced in a longer
                // request response time.
                // If Uhf-Manager is using a timeout for communication purposes, the first request
                // can fail due to some request timeout.
                // Therefore this behavior increases the communication timeout for the first time.

                var controller = input.Target as IController;

                // Saved before boosting so the finally block restores the exact previous value,
                // even when the call throws.
                int currentTimeout = controller.Timeout;
                controller.Timeout = currentTimeout + boostTime;

                try
                {
                    rc = getNext()(input, getNext);
                }
                finally
                {
                    // Runs on success and on exception, so a failed request never leaves the
                    // timeout raised.
                    controller.Timeout = currentTimeout;
                }

            }
            else
            {

                rc = getNext()(input, getNext);

            }

            return rc;

        }

    }
}
