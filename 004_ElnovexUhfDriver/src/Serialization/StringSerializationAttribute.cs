/*
 * Marks a property as an ASCII string field that ends in a terminator, a single NUL character by
 * default; StringSerializer appends the terminator on write and strips it on read.
 */
using System;


namespace Elnovex.Uhf.Driver.Serialization
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    internal sealed class StringSerializationAttribute : ByteArraySerializationAttribute
    {
        #region Constructors

        public StringSerializationAttribute()
        {
            StringTermination = "\x00";
        }

        #endregion

        #region Properties

        public String StringTermination { get; set; }

        #endregion
    }
}
