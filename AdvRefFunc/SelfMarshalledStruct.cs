using System;

namespace AdvRefFunc
{
    /// <summary>
    /// A record kept as raw bytes, read and written field by field at fixed little-endian offsets,
    /// so that it goes to a binary file exactly as it lies in memory. A view made on another
    /// record's array shares that array: what is written through the view lands in the record.
    /// </summary>
    public class SelfMarshalledStruct
    {
        protected byte[] data;
        protected int baseOffset;

        /// <summary>
        /// A new zeroed record of size bytes.
        /// </summary>
        public SelfMarshalledStruct(int size)
        {
            data = new byte[size];
            baseOffset = 0;
        }

        /// <summary>
        /// A view on data that starts offset bytes into it; the array is shared, not copied.
        /// </summary>
        public SelfMarshalledStruct(byte[] data, int offset)
        {
            this.data = data;
            baseOffset = offset;
        }

        /// <summary>
        /// The whole live array, including the parts outside this view.
        /// </summary>
        public byte[] Data
        {
            get { return data; }
        }

        protected double GetDouble(int offset)
        {
            return BitConverter.Int64BitsToDouble((long)GetBytes(offset, 8));
        }

        protected void SetDouble(int offset, double value)
        {
            SetBytes(offset, 8, (ulong)BitConverter.DoubleToInt64Bits(value));
        }

        protected uint GetUInt32(int offset)
        {
            return (uint)GetBytes(offset, 4);
        }

        protected void SetUInt32(int offset, uint value)
        {
            SetBytes(offset, 4, value);
        }

        protected int GetInt32(int offset)
        {
            return (int)GetBytes(offset, 4);
        }

        protected void SetInt32(int offset, int value)
        {
            SetBytes(offset, 4, (uint)value);
        }

        protected short GetInt16(int offset)
        {
            return (short)GetBytes(offset, 2);
        }

        protected void SetInt16(int offset, short value)
        {
            SetBytes(offset, 2, (ushort)value);
        }

        // Little-endian whatever the host, byte by byte, so unaligned fields work too.
        private ulong GetBytes(int offset, int count)
        {
            ulong value = 0;
            for (int i = count - 1; i >= 0; i--)
                value = (value << 8) | data[baseOffset + offset + i];
            return value;
        }

        private void SetBytes(int offset, int count, ulong value)
        {
            for (int i = 0; i < count; i++)
            {
                data[baseOffset + offset + i] = (byte)value;
                value >>= 8;
            }
        }
    }
}
