using System.Collections.Generic;
using System.IO;

namespace Elnovex.Uhf.Driver.Serialization
{
    /// <summary>
    ///  Serialize and Deserialize .NET objects to/from a byte array.
    /// </summary>
    /// <remarks>
    ///     Serialization is customisable via attributes found in the serialization package.
    /// </remarks>
    internal sealed class ByteArraySerializer
    {
        /// <summary>
        /// Head of the chain, which is the ListSerializer, not the ClassSerializer held in 'first'.
        /// </summary>
        private IByteArraySerializer firstSerializer;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ByteArraySerializer" /> class.
        /// </summary>
        public ByteArraySerializer()
        {
            // serializers are chained.
            // each serializer must have a 'serialization' attribute otherwise its ignored
            ClassSerializer first = new ClassSerializer();
            ListSerializer list = new ListSerializer();
            EnumSerializer e = new EnumSerializer();
            IntSerializer i = new IntSerializer();
            StringSerializer s = new StringSerializer();
            // Ends the chain so the last real link always has a NextSerializer to pass to.
            SerializerChainTerminator terminator = new SerializerChainTerminator();

            // Links are tried in the order list, class, enum, int, string, terminator. The first
            // one whose attribute is present handles the value, so reordering changes which one
            // wins.
            firstSerializer = list;
            list.NextSerializer = first;
            first.NextSerializer = e;
            e.NextSerializer = i;
            i.NextSerializer = s;
            s.NextSerializer = terminator;
        }

        /// <summary>
        /// Serializes the specified object to the stream.
        /// </summary>
        /// <typeparam name="T">the type of the object</typeparam>
        /// <param name="stream">The stream.</param>
        /// <param name="value">The value.</param>
        public void Serialize<T>(Stream stream, T value) where T : class
        {
            // The root object carries no property attribute, so a ClassSerializationAttribute is
            // supplied to make ClassSerializer take it.
            Serialize(stream, value, new ByteArraySerializationAttribute[] { new ClassSerializationAttribute() });
        }

        /// <summary>
        /// Serializes the specified object to the stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="value">The value.</param>
        /// <param name="serializationData">The serialization data.</param>
        public void Serialize(Stream stream, object value, IEnumerable<ByteArraySerializationAttribute> serializationData)
        {
            firstSerializer.Serialize(stream, value, serializationData);
        }

        /// <summary>
        /// Deserializes the specified object from the stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <returns>The deserialized object.</returns>
        public object Deserialize(Stream stream, System.Type targetType)
        {
            // As in Serialize, the root is treated as a class, and the caller must cast the
            // result.
            return Deserialize(stream, targetType, new ByteArraySerializationAttribute[] { new ClassSerializationAttribute() });
        }

        /// <summary>
        /// Deserializes the specified object from the stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="serializationData">The serialization data.</param>
        /// <returns>The deserialized object.</returns>
        public object Deserialize(Stream stream, System.Type targetType, IEnumerable<ByteArraySerializationAttribute> serializationData)
        {
            return firstSerializer.Deserialize(stream, targetType, serializationData);
        }
    }

}
