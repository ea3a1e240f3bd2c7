/*
 * Handles the class stage of the serializer chain, and passes calls on to NextSerializer unless
 * the attribute set includes a ClassSerializationAttribute. A claimed object is written or read
 * through its own IByteArraySerializable methods when it implements them. Otherwise each
 * attributed property is handled, sorted by Order, through a fresh ByteArraySerializer. Writing
 * and reading sort the properties the same way, so both visit them in one order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Elnovex.Uhf.Driver.Serialization
{
    /// <summary>
    /// Represents the ByteArraySerializer for the ClassAttribute
    /// </summary>
    internal class ClassSerializer : IByteArraySerializer
    {
        #region IByteArraySerializer Members

        /// <summary>
        /// Gets or sets the next serializer.
        /// </summary>
        /// <value>
        /// The next serializer.
        /// </value>
        public IByteArraySerializer NextSerializer { get; set; }

        public void Serialize(Stream stream, object value, IEnumerable<ByteArraySerializationAttribute> serializationData)
        {
            // Only a ClassSerializationAttribute claims the value here; any other attribute set is
            // forwarded unchanged down the chain.
            if (serializationData.FirstOrDefault(attr => attr is ClassSerializationAttribute) == null)
            {
                NextSerializer.Serialize(stream, value, serializationData);
                return;
            }

            var byteArraySerializable = value as IByteArraySerializable;

            // A type implementing IByteArraySerializable controls its own bytes, and its
            // attributed properties are then ignored.
            if (byteArraySerializable != null)
            {
                byteArraySerializable.WriteBytes(stream);
            }
            else
            {
                var serializer = new ByteArraySerializer();
                // Each property goes with its own attribute array, so a property marked with
                // ClassSerializationAttribute recurses into this class again.
                foreach (var serializationDataItem in GetOrderedSerializationData(value.GetType()))
                {
                    object parameter = serializationDataItem.PropertyInfo.GetValue(value, null);
                    serializer.Serialize(stream, parameter, serializationDataItem.SerializationAttributes);
                }
            }
        }

        public object Deserialize(Stream stream, Type targetType, IEnumerable<ByteArraySerializationAttribute> serializationData)
        {
            if (serializationData.FirstOrDefault(attr => attr is ClassSerializationAttribute) == null)
            {
                return NextSerializer.Deserialize(stream, targetType, serializationData);
            }

            // Activator.CreateInstance needs a public parameterless constructor; the instance must
            // exist first so ReadBytes can fill it in place.
            var result = Activator.CreateInstance(targetType);

            var byteArraySerializable = result as IByteArraySerializable;

            if (byteArraySerializable != null)
            {
                byteArraySerializable.ReadBytes(stream);
            }
            else
            {
                var serializer = new ByteArraySerializer();
                foreach (var serializationDataItem in GetOrderedSerializationData(targetType))
                {
                    // Optional items are skipped only once Position equals Length, so the stream
                    // must support both; a stream ending after the Order 1 property leaves later
                    // optional properties at their default values.
                    if (serializationDataItem.IsOptional && stream.Position == stream.Length)
                    {
                        continue;
                    }

                    object parameter = serializer.Deserialize(
                        stream,
                        serializationDataItem.PropertyInfo.PropertyType,
                        serializationDataItem.SerializationAttributes);

                    // GetSetMethod(false) returns only a public setter; without one the value is
                    // still read, keeping the stream in step, then dropped.
                    MethodInfo setter = serializationDataItem.PropertyInfo.GetSetMethod(false);
                    if (setter != null)
                    {
                        setter.Invoke(result, new[] { parameter });
                    }
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Gets the ordered serialization data.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>A list of PropertySerializationData.</returns>
        public IEnumerable<PropertySerializationData> GetOrderedSerializationData(Type type)
        {
            var result = new List<PropertySerializationData>();

            foreach (var propertyInfo in type.GetProperties())
            {
                // The lookup also returns derived attributes such as ClassSerializationAttribute
                // or EnumSerializationAttribute, so any of them qualifies a property.
                var attributes = (ByteArraySerializationAttribute[])Attribute.GetCustomAttributes(
                    propertyInfo, typeof (ByteArraySerializationAttribute), true);

                if (attributes.Length > 0)
                {
                    result.Add(new PropertySerializationData { PropertyInfo = propertyInfo, SerializationAttributes = attributes });
                }
            }

            // Sorting uses the Order of the first attribute; ties, such as two properties left at
            // the default 1, keep the order GetProperties returned.
            return from item in result orderby item.SerializationAttributes.First().Order select item;
        }
    }
}
