using System;

namespace Elnovex.BISCockpit.ViewModel.DataManipulation
{
    /// <summary>
    /// The bits of one byte. The three-argument constructor sets or clears one bit of it.
    /// </summary>
    public class BitInfo
    {
        public byte Value { get; private set; }
        public bool Bit0 { get { return (Value & 0x01) != 0; } }
        public bool Bit1 { get { return (Value & 0x02) != 0; } }

        public BitInfo(byte value)
        {
            Value = value;
        }

        /// <summary>The byte at a position of the data (the position is only shown by the caller).</summary>
        public BitInfo(byte value, long position) : this(value)
        {
        }

        public BitInfo(byte value, bool set, int bit)
        {
            Value = set ? (byte)(value | (1 << bit)) : (byte)(value & ~(1 << bit));
        }

        /// <summary>The bits, most significant first, e.g. "00000101".</summary>
        public override string ToString()
        {
            return Convert.ToString(Value, 2).PadLeft(8, '0');
        }
    }
}
