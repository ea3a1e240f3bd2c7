using System;

namespace Elnovex.Uhf.Driver.Serialization
{
    /// <summary>
    /// Marks a property for byte serialization; ClassSerializer ignores properties without one.
    /// Subclasses select a specific serializer in the chain.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    internal class ByteArraySerializationAttribute : Attribute
    {
        /// <summary>
        ///     Gets or sets the order.
        /// </summary>
        /// <remarks>
        ///     Default value is 1.
        /// </remarks>
        /// <value>
        ///     The order.
        /// </value>
        public int Order { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether this attribute is optional.
        /// </summary>
        /// <remarks>
        ///     If an attribute is optional and the stream position reached the end,
        ///     the deserialization of this attribute will be skipped.
        ///     Default value is false.
        /// </remarks>
        /// <value>
        ///     <c>true</c> if this instance is optional; otherwise, <c>false</c>.
        /// </value>
        public bool IsOptional { get; set; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ByteArraySerializationAttribute" /> class.
        /// </summary>
        public ByteArraySerializationAttribute()
        {
            // Equal Order values keep the order Type.GetProperties returns, which the framework
            // does not guarantee.
            Order = 1;
            IsOptional = false;
        }
    }

}
