/*
 * Handles collection properties in the serializer chain. With a ListSerializationAttribute,
 * Serialize writes each item in turn through a new ByteArraySerializer with the list attribute
 * removed. Deserialize creates the collection and keeps reading items until the stream is
 * exhausted. Without the attribute, both methods forward to NextSerializer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Reflection;


namespace Elnovex.Uhf.Driver.Serialization
{
    internal class ListSerializer : IByteArraySerializer
    {
        #region IByteArraySerializer implementation

        public IByteArraySerializer NextSerializer { get; set; }

        public void Serialize(System.IO.Stream stream, object value, System.Collections.Generic.IEnumerable<ByteArraySerializationAttribute> serializationData)
        {
            var listSerAttr = serializationData.FirstOrDefault(attr => attr is ListSerializationAttribute) as ListSerializationAttribute;
            if (listSerAttr == null)
            {
                NextSerializer.Serialize(stream, value, serializationData);
                return;
            }

            var collection = value as IEnumerable;
            if (collection == null)
            {
                String textTrace = "throw ArgumentException(value must implement IEnumerable.))";
	        	Tracer.TraceMessDateTime (TraceEventType.Warning, new String[]
	        		{
	        			"ListSerializer",
	        			"Serialize",
	        			MethodBase.GetCurrentMethod().ToString(),
	        			textTrace
	        		});
                throw new ArgumentException("value must implement IEnumerable.", "value");
            }

            // Removing the list attribute lets the remaining attributes, such as an
            // IntSerializationAttribute, describe each element. The Where query is deferred, so it
            // is filtered again for each item.
            var individualItemSerializationData =
                serializationData.Where(attr => (attr != listSerAttr));
            var byteArraySerializer = new ByteArraySerializer();
            foreach (var item in collection)
            {
                byteArraySerializer.Serialize(stream, item, individualItemSerializationData);
            }
        }

        public object Deserialize(System.IO.Stream stream, Type targetType, System.Collections.Generic.IEnumerable<ByteArraySerializationAttribute> serializationData)
        {
            var listSerAttr = serializationData.FirstOrDefault(attr => attr is ListSerializationAttribute) as ListSerializationAttribute;
            if (listSerAttr == null)
            {
                return NextSerializer.Deserialize(stream, targetType, serializationData);
            }

            if (!Utility.ImplementsGenericInterface(targetType, typeof(System.Collections.Generic.ICollection<>)))
            {
                String textTrace = "throw ArgumentException(targetType must implement ICollection<>.)";
	        	Tracer.TraceMessDateTime (TraceEventType.Warning, new String[]
	        		{
	        			"ListSerializer",
	        			"Deserialize",
	        			MethodBase.GetCurrentMethod().ToString(),
	        			textTrace
	        		});
                throw new ArgumentException("targetType must implement ICollection<>.", "targetType");
            }

            var listObject = Activator.CreateInstance(targetType);
            // Activator needs a public parameterless constructor. Add is taken from the
            // ICollection<T> interface, so it works for any implementing type.
            var collectionInterface = GetGenericCollectionInterface(targetType);
            var itemType = collectionInterface.GetGenericArguments().First();
            var addMethod = collectionInterface.GetMethod("Add");
            // No item count is stored, so the list consumes everything up to stream.Length and
            // must be the last field read; the stream must support Position and Length. An empty
            // remainder yields an empty collection.
            while (stream.Position < stream.Length)
            {
                // Items are read by NextSerializer with the list attribute still in the set,
                // unlike Serialize, which routes each item through a new ByteArraySerializer
                // without it.
                var item = NextSerializer.Deserialize(stream, itemType, serializationData);
                addMethod.Invoke(listObject, new[] { item });
            }
            return listObject;
        }

        private Type GetGenericCollectionInterface(Type t)
        {
            // Returns the first ICollection<T> among the type's interfaces, or null if there is
            // none.
            return t.GetInterfaces().FirstOrDefault(x => (x.IsGenericType) && (x.GetGenericTypeDefinition() == typeof(System.Collections.Generic.ICollection<>)));
        }

        #endregion
    }
}
