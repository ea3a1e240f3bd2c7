/*
 * Declares a chainable serializer that writes or reads a value on a stream, guided by
 * serialization attributes, with a NextSerializer link.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Elnovex.Uhf.Driver.Serialization
{
    internal interface IByteArraySerializer
    {
        IByteArraySerializer NextSerializer { get; set; }

        void Serialize(Stream stream, object value, IEnumerable<ByteArraySerializationAttribute> serializationData);

        object Deserialize(Stream stream, Type targetType, IEnumerable<ByteArraySerializationAttribute> serializationData);
    }
}
