/*
 * Parses binary network packets from a growable byte list with one read cursor: the constructors
 * and AddData append bytes, and each Read method takes values from Position forward, moving it
 * past the bytes used. Multi-byte integers are built little-endian, lowest byte first. The array
 * readers call CheckCount to make sure enough bytes remain, then loop over the single-value
 * readers. The scalar readers let the list indexer throw when the cursor runs past the end. Reset
 * rewinds the cursor so the data can be read again, and ClearArry also drops the bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 用于网络包的二进制数据读取
    /// </summary>
    public class NetReader
    {
        #region Properties
        /// <summary>
        /// Holds every byte appended so far; reading never removes bytes, so Length also counts
        /// bytes already read.
        /// </summary>
        private readonly  List<byte> _buffer;
        #endregion

        public NetReader(byte[] datas)
        {
            // The capacity is only a size hint; the list still grows when AddData appends more
            // later.
            _buffer = new List<byte>(datas.Length);
            AddData(datas);
        }
        /// <summary>
        /// len sets only the starting capacity; all of datas is appended whatever len is.
        /// </summary>
        public NetReader(int len,byte[] datas)
        {
            _buffer = new List<byte>(len);
            AddData(datas);
        }
        /// <summary>
        /// Index of the next unread byte; only the Read methods, Skip and Reset change it.
        /// </summary>
        public int Position
        {
            get; private set;
        }
        #region Public Methods
        /// <summary>
        /// Appends at the end and leaves Position alone, so more bytes can be added while earlier
        /// ones are still being read.
        /// </summary>
        public void AddData(byte[] datas)
        {
            _buffer.AddRange(datas);
        }
        /// <summary>
        /// 返回数据表有效长度
        /// </summary>
        public int Length
        {
            // Total bytes held, including those already read; the bytes left to read are Length
            // minus Position.
            get { return _buffer.Count; }
        }
        /// <summary>
        /// 读取一个 8 位无符号的整数
        /// </summary>
        /// <returns>读出的整数</returns>
        public Byte ReadByte()
        {
            // Position++ takes effect before the indexer runs, so a read past the end throws with
            // Position already moved on by one.
            return _buffer[Position++];
        }
        /// <summary>
        /// 读取一个 16 位无符号的整数
        /// </summary>
        /// <returns>读出的整数</returns>
        public UInt16 ReadUshort()
        {
            var b1 = _buffer[Position++];
            var b2 = _buffer[Position++];

            // Little-endian: the bytes 0x34 then 0x12 give 0x1234.
            return (UInt16)(b2 << 8 | b1);
        }
        /// <summary>
        /// 读取字节数组
        /// </summary>

        /// <returns>读出的字节数组</returns>
        public Byte[] ReadArray(int len)
        {
            // Clamps the length to what is left: with 10 bytes held, Position 6 and len 8,
            // read_len is 4. Position does not move, so the next read starts at the same bytes.
            int read_len = Position + len >= _buffer.Count ? _buffer.Count - Position : len;
            byte[] arry = new byte[read_len];
            // ToArray copies the whole list on every call before the slice is taken.
            Array.Copy(_buffer.ToArray(), Position, arry, 0, read_len);
            return arry;
        }
        /// <summary>
        /// 读取一个 32 位整数
        /// </summary>
        /// <returns>读出的整数</returns>
        public Int32 ReadInt()
        {
            var  b1 = _buffer[Position++];
            var b2 = _buffer[Position++];
            var b3 = _buffer[Position++];
            var b4 = _buffer[Position++];
            // The first byte is least significant, and b4 << 24 lands on the sign bit, so the
            // bytes FF FF FF FF give -1.
            return (b4 << 24 | b3 << 16 | b2 << 8 | b1);
        }
        /// <summary>
        /// 读取一个int数组 
        /// </summary>
        /// <param name="n_count">int数组长度</param>
        /// <returns>读出的</returns>
        public Int32[] ReadIntArray( Int32 n_count )
        {
            // Throws before allocating if fewer than n_count * 4 bytes remain, so an oversized
            // count does not allocate a large array.
            CheckCount(n_count, 4);
            var intArray = new Int32[n_count];
            for (var idx = 0; idx < n_count; idx++)
            {
                intArray[idx] = this.ReadInt();
            }
            return intArray;
        }

        /// <summary>
        /// 读取一个Byte数组 
        /// </summary>
        /// <param name="n_count">Byte数组长度</param>
        /// <returns>读出的</returns>
        public Byte[] ReadByteArray(Int32 n_count)
        {
            CheckCount(n_count, 1);
            var byteArray = new Byte[n_count];
            for (var idx = 0; idx < n_count; idx++)
            {
                byteArray[idx] = this.ReadByte();
            }
            return byteArray;
        }
        /// <summary>
        /// 读取一个 64 位的 IEEE 浮点数
        /// </summary>
        /// <returns>读出的浮点数</returns>
        public Double ReadDouble()
        {
            var bytes = new Byte[8];

            for (var index = 0; index < bytes.Length; index++)
            {
                bytes[index] = _buffer[Position++];
            }
            // BitConverter reads in the machine's byte order, so the eight bytes are used as they
            // lie in the buffer, with no swapping.
            var result=BitConverter.ToDouble(bytes, 0);
            return result;
        }
        /// <summary>
        /// 读取一个 Double 数组 
        /// </summary>
        /// <param name="n_count">Double数组长度</param>
        /// <returns>读出的</returns>
        public Double[] ReadDoubleArray(Int32 n_count)
        {
            CheckCount(n_count, 8);
            var doubleArray = new Double[n_count];
            for (var idx = 0; idx < n_count; idx++)
            {
                doubleArray[idx] = ReadDouble();
            }
            return doubleArray;
        }

        /// <summary>
        /// 读取一个 64 位整数
        /// </summary>
        /// <returns>读出的整数</returns>
        public Int64 ReadLong()
        {
            // Each byte is widened to long before shifting, because on int the shift counts 32 to
            // 56 would wrap around.
            var low1 = (long)_buffer[Position++];
            var low2 = (long)_buffer[Position++];
            var low3 = (long)_buffer[Position++];
            var low4 = (long)_buffer[Position++];
            var hight1 = (long)_buffer[Position++];
            var hight2 = (long)_buffer[Position++];
            var hight3 = (long)_buffer[Position++];
            var hight4 = (long)_buffer[Position++];

            return (hight4 << 56 | hight3 << 48 | hight2 << 40 | hight1 << 32 |
                  low4 << 24 | low3 << 16 | low2 << 8 | low1);
        }
        /// <summary>
        /// 读取一个 64 位无符号整数
        /// </summary>
        /// <returns>读出的整数</returns>
        public UInt64 ReadUnLong()
        {
           
            // Same layout as ReadLong but unsigned, so a top byte of 0xFF gives a large positive
            // value rather than a negative one.
            var low1 = (ulong)_buffer[Position++];
            var low2 = (ulong)_buffer[Position++];
            var low3 = (ulong)_buffer[Position++];
            var low4 = (ulong)_buffer[Position++];
            var hight1 = (ulong)_buffer[Position++];
            var hight2 = (ulong)_buffer[Position++];
            var hight3 = (ulong)_buffer[Position++];
            var hight4 = (ulong)_buffer[Position++];

            return (hight4 << 56 | hight3 << 48 | hight2 << 40 | hight1 << 32 |
                  low4 << 24 | low3 << 16 | low2 << 8 | low1);
        }

        /// <summary>
        /// 读取一个 UInt64 数组 
        /// </summary>
        /// <param name="n_count">UInt64数组长度</param>
        /// <returns>读出的</returns>
        public UInt64[] ReadUnLongArray(Int32 n_count)
        {
            CheckCount(n_count, 8);
            var unLongArray = new UInt64[n_count];
            for (var idx = 0; idx < n_count; idx++)
            {
                unLongArray[idx] = ReadUnLong();
            }
            return unLongArray;
        }

        /// <summary>
        /// 读取一个指定长度字符串
        /// </summary>
        /// <param name="len">指定长度</param>
        /// <returns>读出的字符串</returns>
        public string ReadString(int len)
        {
            // A zero or negative length returns an empty string and leaves Position where it is.
            if (len <= 0)
                return string.Empty;
            var bytes = new Byte[len];

            // List.CopyTo throws if fewer than len bytes remain; in that case Position has not yet
            // moved.
            _buffer.CopyTo( Position, bytes, 0, len );
            Position += len;
            return System.Text.Encoding.UTF8.GetString(bytes);
        }

        public string ReadString()
        {
            // Length-prefixed form: a two-byte little-endian byte count followed by that many
            // UTF-8 bytes. A prefix of 0 uses up only the prefix and returns an empty string.
            var len =(int)ReadUshort();
            return ReadString(len);
        }

        /// <summary>
        /// 跳过指定字节数
        /// </summary>
        /// <param name="count">要跳过的字节数</param>
        public void Skip(int count) {
            // No bounds check; skipping past the end makes the next read throw.
            Position +=count;
        }
        /// <summary>
        /// 重置读写流位置
        /// </summary>
        public void Reset()
        {
            Position = 0;
        }
        #endregion

        #region Override Function
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("List");
            foreach (var b in _buffer)
            {
                // Prints every byte in decimal, including bytes already read: the bytes 1 and 255
                // give List:1:255.
                sb.Append(":").Append(b);
            }
            return sb.ToString();
        }
        #endregion

        private void CheckCount(int n_count, int elem_size)
        {
            // Compares against the number of whole elements left: with 10 bytes left and elem_size
            // 4, at most 2 pass. Math.Max keeps the remainder at 0 when Position is past the end.
            if (n_count > Math.Max(0, _buffer.Count - Position) / elem_size)
                throw new ArgumentOutOfRangeException("n_count");
        }

        public void ClearArry() {
            if (_buffer != null)
            {
                _buffer.Clear();
            }
            // Reset follows so that Position does not point into the now empty list.
            Reset();
        }
    }
}
