/*
 * Serializes enum values as integers within a chain of byte-array serializers. Without an
 * EnumSerializationAttribute, a call passes to NextSerializer unchanged. Otherwise the
 * IntSerializationAttribute in the same set fixes width and byte order, and a new
 * ByteArraySerializer given only that attribute does the work. Deserialize reads the enum's
 * underlying integer type and turns the number back into the enum with Enum.Parse.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;


namespace Elnovex.Uhf.Driver.Serialization
{
    /// <summary>
    /// NextSerializer must be set whenever the enum attribute may be absent, because the
    /// pass-through calls it directly.
    /// </summary>
    internal sealed class EnumSerializer : IByteArraySerializer
    {
        #region IByteArraySerializer implementation

        public IByteArraySerializer NextSerializer { get; set; }

        public void Serialize(System.IO.Stream stream, object value, System.Collections.Generic.IEnumerable<ByteArraySerializationAttribute> serializationData)
        {
            EnumSerializationAttribute enumSerAttr = serializationData.FirstOrDefault(attr => attr is EnumSerializationAttribute) as EnumSerializationAttribute;
            if (enumSerAttr == null)
            {
                NextSerializer.Serialize(stream, value, serializationData);
                return;
            }

            // A null value also fails this test, since null is not an Enum, so it throws here.
            if (!(value is Enum))
            {
                //Trace
                String textTrace = "throw ArgumentException(value must be an enum.)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new String[]
	        	{
	        		"EnumSerializer",
	        		"Serialize",
                    MethodBase.GetCurrentMethod().ToString(),
	        		textTrace
	        	});
                throw new ArgumentException("value must be an enum.", "value");
            }

            // The enum attribute alone gives no wire format; byte count and endianness come from
            // the int attribute, so its absence throws.
            IntSerializationAttribute intSerAttr = serializationData.FirstOrDefault(attr => attr is IntSerializationAttribute) as IntSerializationAttribute;
            if (intSerAttr == null)
            {//Trace
                String textTrace = "throw ArgumentException(Missing DecimalSerializationAttribute.)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new String[]
	        	{
	        		"EnumSerializer",
	        		"Serialize",
                    MethodBase.GetCurrentMethod().ToString(),
	        		textTrace
	        	});
                throw new ArgumentException("Missing DecimalSerializationAttribute.", "value");
            }

            var byteArraySerializer = new ByteArraySerializer();
            // The nested call gets only the int attribute, so the enum attribute is not present in
            // the set it sees.
            byteArraySerializer.Serialize(stream, value, new[] { intSerAttr });
        }

        public object Deserialize(System.IO.Stream stream, Type targetType, System.Collections.Generic.IEnumerable<ByteArraySerializationAttribute> serializationData)
        {
            EnumSerializationAttribute enumSerAttr = serializationData.FirstOrDefault(attr => attr is EnumSerializationAttribute) as EnumSerializationAttribute;
            if (enumSerAttr == null)
            {
                return NextSerializer.Deserialize(stream, targetType, serializationData);
            }

            // IsSubclassOf(typeof(Enum)) holds for every concrete enum type, so any other target,
            // including System.Enum itself, throws.
            if (!targetType.IsSubclassOf(typeof(Enum)))
            {
                //Trace
                String textTrace = "throw ArgumentException(The target type must be an enum.)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new String[]
	        	{
	        		"EnumSerializer",
	        		"Deserialize",
                    MethodBase.GetCurrentMethod().ToString(),
	        		textTrace
	        	});
                throw new ArgumentException("The target type must be an enum.", "targetType");
            }

            IntSerializationAttribute intSerAttr = serializationData.FirstOrDefault(attr => attr is IntSerializationAttribute) as IntSerializationAttribute;
            if (intSerAttr == null)
            {//Trace
                String textTrace = "throw ArgumentException(Missing DecimalSerializationAttribute.)";
                Tracer.TraceMessDateTime(TraceEventType.Warning, new String[]
	        	{
	        		"EnumSerializer",
	        		"Deserialize",
                    MethodBase.GetCurrentMethod().ToString(),
	        		textTrace
	        	});
                throw new ArgumentException("Missing DecimalSerializationAttribute.");
            }

            // The number is read as the enum's underlying type, for example int for a default
            // enum, and then parsed from its decimal text. Enum.Parse also accepts a number with
            // no named member, so 7 yields the enum value 7.
            var underlyingType = Enum.GetUnderlyingType(targetType);
            var byteArraySerializer = new ByteArraySerializer();
            var underlyingValue = byteArraySerializer.Deserialize(stream, underlyingType, new[] { intSerAttr });
            return Enum.Parse(targetType, underlyingValue.ToString());
        }

        #endregion
    }
}
