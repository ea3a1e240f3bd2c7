// Stand-in for the outside library Be.Windows.Forms.HexBox (byte providers), written from the
// project's callers.
using System;
using System.Collections.Generic;

namespace Be.Windows.Forms
{
    /// <summary>A growable list of bytes that a DynamicByteProvider edits in place.</summary>
    public class ByteCollection : List<byte>
    {
        public ByteCollection()
        {
        }

        public ByteCollection(byte[] bytes) : base(bytes)
        {
        }

        public byte[] GetBytes()
        {
            return ToArray();
        }
    }

    public interface IByteProvider
    {
        long Length { get; }
        byte ReadByte(long index);
        void WriteByte(long index, byte value);
        void InsertBytes(long index, byte[] bs);
        void DeleteBytes(long index, long length);
        /// <summary>Raised after any change of the bytes.</summary>
        event EventHandler Changed;
        /// <summary>Raised after bytes were inserted or deleted.</summary>
        event EventHandler LengthChanged;
    }

    /// <summary>Byte provider over a ByteCollection; every edit lands in that collection at once.</summary>
    public class DynamicByteProvider : IByteProvider
    {
        public DynamicByteProvider(byte[] data) : this(new ByteCollection(data))
        {
        }

        public DynamicByteProvider(ByteCollection bytes)
        {
            Bytes = bytes;
        }

        public event EventHandler Changed;
        public event EventHandler LengthChanged;

        public ByteCollection Bytes { get; }

        public long Length => Bytes.Count;

        public byte ReadByte(long index) => Bytes[(int)index];

        public void WriteByte(long index, byte value)
        {
            Bytes[(int)index] = value;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void InsertBytes(long index, byte[] bs)
        {
            Bytes.InsertRange((int)index, bs);
            Changed?.Invoke(this, EventArgs.Empty);
            LengthChanged?.Invoke(this, EventArgs.Empty);
        }

        public void DeleteBytes(long index, long length)
        {
            Bytes.RemoveRange((int)index, (int)length);
            Changed?.Invoke(this, EventArgs.Empty);
            LengthChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The edits are already in Bytes, so there is nothing left to write.</summary>
        public void ApplyChanges()
        {
        }
    }
}
