/*
 * A growable byte buffer with one shared read/write cursor (`position`) and selectable byte order,
 * in the style of an ActionScript ByteArray. `mData` is capacity and `mLength` the logical size.
 * Writes go at `position` and extend the length when they pass it, while reads past the length
 * throw. Integers are split into or rebuilt from bytes by shifting, in the order `endian` selects;
 * strings bypass `endian` and use the named encoding.
 */
using System;
using System.Text;

namespace InterMsg
{
    //ActionScript风格的字节缓冲
    public class ByteArray
    {
        private byte[] mData = new byte[0];
        private int mLength = 0;

        /// <summary>
        /// Only `ReadNumber` and `WriteNumber` consult this. It can be switched between calls, so
        /// each value uses the order in force when it is read or written.
        /// </summary>
        public Endian endian = Endian.LITTLE_ENDIAN;
        public int position = 0;

        public int length
        {
            get { return mLength; }
            // Shrinking zeroes the cut bytes so a later grow exposes zeros, not stale data. For
            // example, length 10 with `position` 8 set to 4 clears bytes 4..9 and moves `position`
            // to 4.
            set
            {
                Reserve(value);
                if (value < mLength)
                {
                    Array.Clear(mData, value, mLength - value);
                }
                mLength = value;
                if (position > mLength)
                {
                    position = mLength;
                }
            }
        }

        public byte[] bytes
        {
            // Returns a fresh array of exactly `mLength` bytes, not the larger backing store.
            get
            {
                byte[] result = new byte[mLength];
                Array.Copy(mData, result, mLength);
                return result;
            }
        }

        public static implicit operator ByteArray(byte[] data)
        {
            // The input is copied and then rewound so the result is ready to read from the start.
            // Passing null throws at `data.Length`.
            ByteArray byteArray = new ByteArray();
            byteArray.WriteBytes(data, data.Length);
            byteArray.position = 0;
            return byteArray;
        }

        public int readByte()
        {
            // The `sbyte` cast makes the result signed: 0xFF reads as -1.
            return (sbyte)ReadBytes(1)[0];
        }

        public short readShort()
        {
            // The truncating cast yields signed values: bytes giving 0xFFFE read as -2.
            return (short)ReadNumber(2);
        }

        public int readInt()
        {
            return (int)ReadNumber(4);
        }

        public uint readUnsignedInt()
        {
            return (uint)ReadNumber(4);
        }

        public string readMultiByte(int count, string charset)
        {
            return Encoding.GetEncoding(charset).GetString(ReadBytes(count));
        }

        public void writeByte(int value)
        {
            // Only the low `size` bytes survive, so -1 writes 0xFF and 300 writes 0x2C.
            WriteNumber((uint)value, 1);
        }

        public void writeShort(int value)
        {
            WriteNumber((uint)value, 2);
        }

        public void writeInt(int value)
        {
            WriteNumber((uint)value, 4);
        }

        public void writeUnsignedInt(uint value)
        {
            WriteNumber(value, 4);
        }

        public void writeMultiByte(string value, string charset)
        {
            byte[] data = Encoding.GetEncoding(charset).GetBytes(value);
            WriteBytes(data, data.Length);
        }

        private byte[] ReadBytes(int count)
        {
            if (count < 0 || position + count > mLength)
            {
                throw new IndexOutOfRangeException("End of ByteArray");
            }
            byte[] result = new byte[count];
            Array.Copy(mData, position, result, 0, count);
            position += count;
            return result;
        }

        private uint ReadNumber(int size)
        {
            byte[] data = ReadBytes(size);
            uint value = 0;
            for (int i = 0; i < size; i++)
            {
                // For bytes 01 02, little endian gives 0x0201 and big endian gives 0x0102.
                int shift = endian == Endian.LITTLE_ENDIAN ? i * 8 : (size - 1 - i) * 8;
                value |= (uint)data[i] << shift;
            }
            return value;
        }

        private void WriteNumber(uint value, int size)
        {
            byte[] data = new byte[size];
            for (int i = 0; i < size; i++)
            {
                int shift = endian == Endian.LITTLE_ENDIAN ? i * 8 : (size - 1 - i) * 8;
                data[i] = (byte)(value >> shift);
            }
            WriteBytes(data, size);
        }

        private void WriteBytes(byte[] data, int count)
        {
            // Bytes before the current length are overwritten in place; the length grows only when
            // the cursor passes it.
            Reserve(position + count);
            Array.Copy(data, 0, mData, position, count);
            position += count;
            if (position > mLength)
            {
                mLength = position;
            }
        }

        private void Reserve(int size)
        {
            if (size > mData.Length)
            {
                // Capacity at least doubles: an empty buffer given 4 bytes grows to 4, and one
                // more byte grows it to 8.
                Array.Resize(ref mData, Math.Max(size, mData.Length * 2));
            }
        }
    }
}
