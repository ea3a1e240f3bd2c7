/*
 * Carries the same contents as ScanCompletedEventArgs, a direction and a tag collection for
 * completion handlers. It is a separate class deriving directly from AsyncCompletedEventArgs, so
 * neither type converts to the other. Reading Direction or Tags throws through
 * RaiseExceptionIfNecessary if the operation failed or was cancelled, and the internal constructor
 * and private setters fix both values at creation.
 */
using System;
using System.ComponentModel;
using Elnovex.Uhf.Driver.Parameters.Normal;
using System.Collections.ObjectModel;
using Elnovex.Uhf.Driver.Parameters.Advanced;

namespace Elnovex.Uhf.Driver
{
    public class ScanCompletedEventArgs_BIS_U6127 : AsyncCompletedEventArgs
    {
        private Collection<TagData> tags;
        private DirectionEnum direction;

        internal ScanCompletedEventArgs_BIS_U6127(Exception error, bool cancelled, DirectionEnum direction, Collection<TagData> tags)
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
