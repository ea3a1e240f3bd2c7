/*
 * Extends the standard async completion arguments with the list of devices found. Reading Devices
 * first calls RaiseExceptionIfNecessary, so it throws when Error is set or the operation was
 * cancelled, rather than returning the list.
 */
namespace Elnovex.Uhf.UhfManager.Services
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ElnovexDomain = Elnovex.Uhf.UhfManager.Domain;

    /// <summary>
    /// Provides data for the Completed event when querying XPortDevices completes.
    /// </summary>
    public class QueryXPortDevicesCompletedEventArgs : AsyncCompletedEventArgs
    {
        private List<ElnovexDomain.XPortDevice> devices;

        public QueryXPortDevicesCompletedEventArgs(Exception error, bool cancelled, object userState, List<ElnovexDomain.XPortDevice> devices)
            : base(error, cancelled, userState)
        {
            // Assigns the field directly, so the private setter is not used.
            this.devices = devices;
        }

        public List<ElnovexDomain.XPortDevice> Devices
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return this.devices;
            }

            private set
            {
                this.devices = value;
            }
        }
    }
}
