/*
 * Marker subclass of ByteArraySerializationAttribute, carrying the inherited Order and IsOptional
 * settings.
 */
using System;

namespace Elnovex.Uhf.Driver.Serialization
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    internal sealed class EnumSerializationAttribute : ByteArraySerializationAttribute
    {
    }
}
