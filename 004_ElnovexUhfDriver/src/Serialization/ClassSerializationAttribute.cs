/*
 * Marker that sends the root object, or a property, to ClassSerializer's reflection path.
 */
using System;

namespace Elnovex.Uhf.Driver.Serialization
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    internal sealed class ClassSerializationAttribute : ByteArraySerializationAttribute
    {
    }
}
