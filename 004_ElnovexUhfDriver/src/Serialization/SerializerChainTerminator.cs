/*
 * Last link of the serializer chain: it handles nothing, so any value or type that reaches it
 * unhandled ends in an InvalidOperationException after a warning trace. Its NextSerializer
 * satisfies the interface but is never read here.
 */
using System;
using System.Diagnostics;
using System.Reflection;


namespace Elnovex.Uhf.Driver.Serialization
{
    /// <summary>
    /// Place this after every real serializer; no link after it can be reached.
    /// </summary>
    internal sealed class SerializerChainTerminator : IByteArraySerializer
    {
        #region IByteArraySerializer implementation

        public IByteArraySerializer NextSerializer { get; set; }

        public void Serialize(System.IO.Stream stream, object value, System.Collections.Generic.IEnumerable<ByteArraySerializationAttribute> serializationData)
        {
            //Trace
            String textTrace = "throw InvalidOperationException(No serializer can serialize value.)";
            Tracer.TraceMessDateTime(TraceEventType.Warning, new String[]
	        	{
	        		"SerializerChainTerminator",
	        		"Serialize",
                    MethodBase.GetCurrentMethod().ToString(),
	        		textTrace
	        	});

            // Nothing is written to the stream before the throw.
            throw new InvalidOperationException("No serializer can serialize value.");
        }

        public object Deserialize(System.IO.Stream stream, Type targetType, System.Collections.Generic.IEnumerable<ByteArraySerializationAttribute> serializationData)
        {
            //Trace
            String textTrace = "throw InvalidOperationException(No serializer can deserialize stream.)";
            Tracer.TraceMessDateTime(TraceEventType.Warning, new String[]
	        	{
	        		"SerializerChainTerminator",
	        		"Deserialize",
                    MethodBase.GetCurrentMethod().ToString(),
	        		textTrace
	        	});

            throw new InvalidOperationException("No serializer can deserialize stream.");
        }

        #endregion
    }
}
