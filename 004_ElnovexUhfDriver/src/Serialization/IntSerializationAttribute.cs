/*
 * Marks a property as an integer field for the byte-array serializers and sets its layout: four
 * bytes, little-endian and unsigned by default.
 */
using System;


namespace Elnovex.Uhf.Driver.Serialization
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    internal sealed class IntSerializationAttribute : ByteArraySerializationAttribute
    {
        #region Constructors

        public IntSerializationAttribute()
        {
            SerializedBytesCount = 4;
            IsLittleEndian = true;
            IsSigned = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// IntSerializer accepts only 1 to 4.
        /// </summary>
        public int SerializedBytesCount { get; set; }
        public bool IsLittleEndian { get; set; }
        public bool IsSigned { get; set; }

        #endregion
    }
}
