/*
 * Marks a property to be serialized as a sequence of items, each item handled by the rest of the
 * chain.
 */
using System;


namespace Elnovex.Uhf.Driver.Serialization
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    internal sealed class ListSerializationAttribute : ByteArraySerializationAttribute
    {
        #region Constructors

        public ListSerializationAttribute() {}

        #endregion
    }
}
