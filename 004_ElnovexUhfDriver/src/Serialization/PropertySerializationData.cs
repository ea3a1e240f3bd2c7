/*
 * Pairs a reflected property with its serialization attributes. IsOptional and Order both come
 * from the first attribute in the array, so the array must be non-empty, since First() throws on
 * an empty one.
 */
using System;
using System.Linq;
using System.Reflection;


namespace Elnovex.Uhf.Driver.Serialization
{
    internal class PropertySerializationData
    {
        #region Constructors

        public PropertySerializationData() {}

        #endregion

        #region Properties

        public PropertyInfo PropertyInfo { get; set; }

        public ByteArraySerializationAttribute[] SerializationAttributes { get; set; }

        public Boolean IsOptional
        {
            get
            {
                return SerializationAttributes.First().IsOptional;
            }
        }

        public Int32 Order
        {
            get
            {
                return SerializationAttributes.First().Order;
            }
        }

        #endregion
    }
}
