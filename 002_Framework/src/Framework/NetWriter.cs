/*
 * Appends values to a growable byte list, least significant byte first, and each write returns the
 * writer so calls can be chained. One constructor lays down a 4-byte prefix (2-byte length, then
 * 2-byte head) before the payload. ToByte can rewrite that length later, and ToByteWriteoutLength
 * returns everything after the prefix. PackageBuilder reuses one instance, clearing it between
 * packets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 网络数据包 输出
    /// </summary>
    public class NetWriter
    {
        private readonly List<byte> _buffer;

        public NetWriter()
        {
            _buffer = new List<byte>();
        }

        public NetWriter(int length)
        {
            _buffer = new List<byte>(length);
        }

        //包 头 + 实际数据包 
        public NetWriter(int head, byte[] data)
        {
            var length = data.Length;
            // Only the low 16 bits of the length and head are kept, e.g. a length of 300 is
            // written as bytes 44, 1.
            _buffer = new List<byte>(length + 4)
            {
                (byte) (length), (byte) (length >> 8), (byte) (head), (byte) (head >> 8)
            };
            _buffer.AddRange(data);
        }

        public NetWriter WriteUnLong(long data)
        {
            // Eight bytes, lowest first; the signed and unsigned overloads produce identical bytes
            // for the same bit pattern.
            _buffer.Add((byte) (data));
            _buffer.Add((byte) (data >> 8));
            _buffer.Add((byte) (data >> 16));
            _buffer.Add((byte) (data >> 24));
            _buffer.Add((byte) (data >> 32));
            _buffer.Add((byte) (data >> 40));
            _buffer.Add((byte) (data >> 48));
            _buffer.Add((byte) (data >> 56));
            return this;
        }

        public NetWriter WriteUnLong(ulong data)
        {
            _buffer.Add((byte) (data));
            _buffer.Add((byte) (data >> 8));
            _buffer.Add((byte) (data >> 16));
            _buffer.Add((byte) (data >> 24));
            _buffer.Add((byte) (data >> 32));
            _buffer.Add((byte) (data >> 40));
            _buffer.Add((byte) (data >> 48));
            _buffer.Add((byte) (data >> 56));
            return this;
        }

        //**** 数据 
        public NetWriter WriteInt(int data)
        {
            _buffer.Add((byte) (data));
            _buffer.Add((byte) (data >> 8));
            _buffer.Add((byte) (data >> 16));
            _buffer.Add((byte) (data >> 24));
            return this;
        }

        public NetWriter WriteInt(uint data)
        {
            _buffer.Add((byte) (data));
            _buffer.Add((byte) (data >> 8));
            _buffer.Add((byte) (data >> 16));
            _buffer.Add((byte) (data >> 24));
            return this;
        }


        public NetWriter WriteShort(short data)
        {
            _buffer.Add((byte) (data));
            _buffer.Add((byte) (data >> 8));
            return this;
        }

        public NetWriter WriteShort(ushort data)
        {
            _buffer.Add((byte) (data));
            _buffer.Add((byte) (data >> 8));
            return this;
        }

        public NetWriter WriteByte(byte data)
        {
            _buffer.Add(data);
            return this;
        }

        public NetWriter WriteArray(byte[] data)
        {
            _buffer.AddRange(data);
            return this;
        }

        public void ClearArry()
        {
            _buffer?.Clear();
        }

        public NetWriter WriteString(string data)
        {
            // Writes the UTF-8 bytes followed by a single 0 terminator with no length prefix, so a
            // reader must scan for the zero. A null string throws from the encoder.
            var mDataBuffer = Encoding.UTF8.GetBytes(data);
            WriteArray(mDataBuffer);
            _buffer.Add((byte) 0);
            return this;
        }

        public byte[] ToByte(bool add_length = false)
        {
            // With add_length, bytes 0 and 1 are overwritten with the count minus the 4-byte
            // prefix, matching the layout of the (head, data) constructor; e.g. 4 prefix plus 20
            // payload bytes gives 20. The buffer must already hold at least 2 bytes. The bytes are
            // also logged through FormatToString.
            if (add_length == true)
            {
                var len = (short) (_buffer.Count - 4);
                _buffer[0] = (byte) (len);
                _buffer[1] = (byte) (len >> 8);
                Debug.Log("Send length=" + len + ":" + FormatToString());
            }

            // Either way the result is a new array, so later writes do not change it.
            return _buffer.ToArray();
        }

        // <summary>
        /// 跟 Decompression 和 compression 一样的功能
        /// 不然插件会读取不了
        /// </summary>
        /// <returns>The byte write out length.</returns>
        public byte[] ToByteWriteoutLength()
        {
            List<byte> my = new List<byte>();
            // Starts at index 4 to skip the length and head prefix; a buffer of 4 bytes or fewer
            // gives an empty array.
            for (int i = 4; i < _buffer.Count; ++i)
            {
                my.Add(_buffer[i]);
            }

            return my.ToArray();
        }

        public string FormatToString()
        {
            // Produces value(index): pairs for every byte, used by the length log in ToByte.
            var sb = new StringBuilder(_buffer.Count);
            for (var i = 0; i < _buffer.Count; ++i)
            {
                sb.Append(_buffer[i]).Append("(").Append(i).Append("):");
            }

            return sb.ToString();
        }
    }
}
