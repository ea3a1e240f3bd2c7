/*
 * Carries the direction and tag collection of a finished scan to completion handlers, built on
 * AsyncCompletedEventArgs with no user state. Both getters call RaiseExceptionIfNecessary first,
 * which throws a TargetInvocationException wrapping Error when the scan failed, or an
 * InvalidOperationException when it was cancelled. Handlers should therefore check Error and
 * Cancelled before reading either value.
 */
using System;
using System.ComponentModel;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.Driver.Parameters.Normal;
using System.Collections.ObjectModel;

namespace Elnovex.Uhf.Driver
{
    /// <summary>
    /// <para>Class for scan complete event arg triggered by controller</para>
    /// </summary>
    public class ScanCompletedEventArgs : AsyncCompletedEventArgs
    {
        private Collection<TagData> tags;
        private DirectionEnum direction;

        /// <summary>
        /// Internal, so only this assembly creates these arguments; the private setters fix both
        /// values at construction.
        /// </summary>
        internal ScanCompletedEventArgs(Exception error, bool cancelled, DirectionEnum direction, Collection<TagData> tags)
            : base(error, cancelled, null)
        {
            this.Tags = tags;
            this.Direction = direction;
        }

        public DirectionEnum Direction
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return this.direction;
            }
            private set { this.direction = value; }
        }

        public Collection<TagData> Tags
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return this.tags;
            }
            private set { this.tags = value; }
        }
    }
}
