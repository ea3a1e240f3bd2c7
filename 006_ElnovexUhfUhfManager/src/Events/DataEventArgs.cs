/*
 * An EventArgs that carries one payload value of any type, set once in the constructor and read
 * through Value.
 */
using System;

namespace Elnovex.Uhf.UhfManager.Events
{
    public class DataEventArgs<TData> : EventArgs
    {
        private readonly TData _value;

        public DataEventArgs(TData value)
        {
            _value = value;
        }

        public TData Value
        {
            get { return _value; }
        }
    }
}
