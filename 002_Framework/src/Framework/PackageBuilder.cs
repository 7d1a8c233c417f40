/*
 * Assembles outgoing packets as a fixed 39-byte header followed by a body, and extracts the
 * command and body from received packets. Callers set the header fields and a body, directly or
 * via EnCodePackage from FlatBuffers output, and then BuildPackage prepends the header through a
 * reused NetWriter. DecompressionPackage reads the length and command from a received packet and
 * copies its body into one reused 128 KiB buffer, clamping a declared length that does not fit.
 * Instances keep state between calls, so one instance must not serve two packets at once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Google.FlatBuffers;
using Framework;
using UnityEngine;

/// <summary>
///	包格式=======================
/// 包长度         2（不加自已）
/// pkt_flag       1
/// msg_cmd        4
/// pkt_seq_id     4     “RPC每个请求都有一个seqid，回来的时候要带上”的用处，方便请求回来匹配时使用，而不用依赖于c++的string了；
/// session_id     4     改成了 session_id，为了后续使用随机数的session了
/// uid            8
/// reserve1       4 
/// reserve2       4 
/// transaction_id 4     新加了第一个成员transction_id，也是请求回包匹配使用
/// is_ack         4     设定每个协议请求回包的时候，能带X% 的概率返回空包， 
///
/// 不变：pkt_msg_body			变长部分，由protobuf协议决定其格式及打包解包
/// CRC32校验[4]  ”包头后的所有包体部分进行crc“
/// ==============================
/// </summary>
namespace Framework
{
    internal class PackageBuilder
    {
        /// <summary>
        /// Sum of the header field widths: 2+1+4+4+4+8+4+4+4+4 = 39.
        /// </summary>
        public const int PACKAGEHEAD_LEN = 39;

		private uint _msg_cmd = 0;
		private byte _pkt_flag = 0;
		private uint _pkt_seq_id = 0;
		private uint _session_id = 0;
		private ulong _uid = 0;
		private uint _reserve1 = 0;
		private uint _reserve2 = 0;
		private uint _transaction_id = 0;
		private uint _is_ack = 0;
		
        /// <summary>
        /// Must be set before BuildPackage, which reads its length for the header.
        /// </summary>
        private byte[] _package_body;

		//注意第一个长度，不用每次动态申请
		private byte[] _by_dec_len_data;

		/// <summary>
		/// Created on first use and reused, refilled for each received packet.
		/// </summary>
		private NetReader net_reader;
		/// <summary>
		/// Created on first use and reused, cleared before each built packet.
		/// </summary>
		private NetWriter net_write;

        /// <summary>
        /// Size of the reused receive body buffer, 131072 bytes.
        /// </summary>
        private const int _C_MAX_PACKET_SIZE = 128 * 1024;

        public PackageBuilder()
        {

        }
        
        /// <summary>
        /// 消息标记
        /// </summary>
        /// <param name="flag"></param>
        public void SetFlag(byte flag)
        {
            _pkt_flag = flag;
        }

        /// <summary>
        /// 消息序列号
        /// </summary>
        /// <param name="seq"></param>
        public void SetSeq(uint seq)
        {
            _pkt_seq_id = seq;
        }

        public void SetSession(uint session)
        {
            _session_id = session;
        }

        public void SetUid(ulong uid)
        {
            _uid = uid;
        }

        public void SetReserve1(uint reserve)
        {
            _reserve1 = reserve;
        }

        public void SetReserve2(uint reserve)
        {
            _reserve2 = reserve;
        }

        //新加了transction_id 这个是req & recv 匹配用的
        public void SetTransactionId(uint id)
        {
            _transaction_id = id;
        }

        //这个是服务端用的，客户端设置无作用,0 是request，1应答包
        public void SetisAck(uint is_ack)
        {
            _is_ack = is_ack;
        }

        /// <summary>
        /// 设置FlatBuffers Builder时MessageBuilder里的成员变量需要赋
        /// </summary>
        /// <param name="cmd"></param>
        public void SetCmd(ulong cmd)
        {
            // The command travels as 4 bytes, so only the low 32 bits of cmd are kept.
            _msg_cmd = (uint)cmd;
        }

        public uint GetCmd()
        {
            return _msg_cmd;
        }
        
        public void SetPackageBody(byte[] data_bytes)
        {
            _package_body = data_bytes;
        }

        /// <summary>
        /// Returns a new array holding the header followed by the body; only the writer itself is
        /// reused.
        /// </summary>
        public byte[] BuildPackage()
        {
            byte[] message_data_bytes = _package_body;

            byte[] head_bytes = _BuildDataPackageHead();
            if (net_write == null)
            {
                net_write = new NetWriter();
            }
            else
            {
                net_write.ClearArry();
            }

            net_write.WriteArray(head_bytes);
            net_write.WriteArray(message_data_bytes);
            // add_length is not passed, so the header keeps the length written by
            // _BuildDataPackageHead.
            return net_write.ToByte();
        }

        /// <summary>
        /// 包长度         2（不加自已）
        /// pkt_flag       1    0（后期可扩展）
        /// msg_cmd        4  
        /// pkt_seq_id     4    “RPC每个请求都有一个seqid，回来的时候要带上”的用处，方便请求回来匹配时使用，而不用依赖于c++的string了；
        /// session_id     4    改成了 session_id，为了后续使用随机数的session了
        /// uid            8
        /// reserve1       4 
        /// reserve2       4 
        /// transaction_id 4    新加了第一个成员transction_id，也是请求回包匹配使用
        /// is_ack         4    设定每个协议请求回包的时候，能带X% 的概率返回空包， 
        /// </summary>
        private byte[] _BuildDataPackageHead()
        {
            // The value is header plus body, e.g. a 100-byte body gives 139; only its low two
            // bytes survive in the header.
            byte[] package_len = BitConverter.GetBytes(PACKAGEHEAD_LEN + _package_body.Length);
            // BitConverter follows the platform byte order given by BitConverter.IsLittleEndian.
            byte[] pkt_flag = BitConverter.GetBytes((short)_pkt_flag);
            byte[] msg_cmd = BitConverter.GetBytes(_msg_cmd);
            byte[] pkt_seq_id = BitConverter.GetBytes(_pkt_seq_id);
            byte[] session_id = BitConverter.GetBytes(_session_id);

            byte[] uid = BitConverter.GetBytes(_uid);
            byte[] reserve1 = BitConverter.GetBytes(_reserve1);
            byte[] reserve2 = BitConverter.GetBytes(_reserve2);
            byte[] transaction_id = BitConverter.GetBytes(_transaction_id);
            byte[] is_ack = BitConverter.GetBytes(_is_ack);

            byte[] head_data = new byte[PACKAGEHEAD_LEN];

            int count = 0;
            // Some GetBytes arrays are wider than their slot (4 bytes for the length, 2 for the
            // flag). The next field's copy overwrites the extra bytes, so on a little-endian
            // machine only the low bytes of the length and flag remain. This only works because
            // the copies run in this order.
            package_len.CopyTo(head_data, count);
            //消息的部分长度 2
            count += 2;
            pkt_flag.CopyTo(head_data, count);
            //消息的标识 1
            count += 1;
            msg_cmd.CopyTo(head_data, count);
            //消息命令号 4
            count += 4;
            pkt_seq_id.CopyTo(head_data, count);
            //标识序列号 4
            count += 4;
            session_id.CopyTo(head_data, count);
            //session_id 4
            count += 4;
            uid.CopyTo(head_data, count);
            //uid 8
            count += 8;
            reserve1.CopyTo(head_data, count);
            //reserve1 4
            count += 4;
            reserve2.CopyTo(head_data, count);
            //reserve2 4
            count += 4;
            transaction_id.CopyTo(head_data, count);
            //transaction_id 4
            count += 4;
            // is_ack fills offsets 35 to 38, exactly the end of the 39-byte header.
            is_ack.CopyTo(head_data, count);

            return head_data;
        }

        /// <summary>
        ///  编码消息体
        /// </summary>
        /// <param name="byte_buffer"></param>
        public void EnCodePackage(ByteBuffer byte_buffer)
        {
            // FlatBuffers fills its buffer from the end backwards, so the message is the bytes
            // from Position to the end; e.g. a 64-byte array with Position 40 gives a 24-byte
            // body.
            var buf = byte_buffer.ToFullArray();
            // An empty buffer leaves the previous body in place.
            if (buf == null || buf.Length == 0)
            {
                return;
            }

            var length = buf.Length;
            var position = byte_buffer.Position;
            byte[] pack_buf = new byte[length - position];
            Array.Copy(buf, position, pack_buf, 0, length - position);
            SetPackageBody(pack_buf);
        }

        /// <summary>
        /// 编码消息体
        /// </summary>
        /// <param name="build_bytes"></param>
        /// <param name="position"></param>
        public void EnCodePackage(byte[] build_bytes, int position)
        {
            // Same copy as the ByteBuffer overload, but for a raw array; position must lie within
            // the array.
            if (build_bytes == null || build_bytes.Length == 0)
            {
                return;
            }

            byte[] pack_buf = new byte[build_bytes.Length - position];
            Array.Copy(build_bytes, position, pack_buf, 0, build_bytes.Length - position);
            SetPackageBody(pack_buf);
        }


        /// <summary>
        /// 解压数据
        /// </summary>
        /// <param name="data_bytes"></param>
        /// <param name="n_len"></param>
        /// <returns></returns>
        public byte[] DecompressionPackage(byte[] data_bytes, out ushort n_len)
        {
            if (net_reader == null)
                net_reader = new NetReader(_C_MAX_PACKET_SIZE, data_bytes);
            else
            {
                net_reader.ClearArry();
                net_reader.AddData(data_bytes);
            }
            
            // The declared total length comes from the first two header bytes.
            n_len = net_reader.ReadUshort(); //包长度2

            net_reader.Reset();
            // Skips the 2-byte length and the 1-byte flag to reach the 4-byte command at offset 3.
            net_reader.Skip(3); //头3
            _msg_cmd = (uint)net_reader.ReadInt();

            if (_by_dec_len_data == null)
            {
                _by_dec_len_data = new byte[_C_MAX_PACKET_SIZE];
            }

            // The declared body size is clamped to what both the received array and the 128 KiB
            // buffer can hold, and n_len is rewritten to match. E.g. a declared 200 with 150 bytes
            // received gives body 111 and n_len 150; a declared length under 39 gives body 0 and
            // n_len 39.
            int body_len = n_len - PACKAGEHEAD_LEN;
            int available = Math.Min(data_bytes.Length - PACKAGEHEAD_LEN, _by_dec_len_data.Length);
            if (body_len < 0 || body_len > available)
            {
                body_len = Math.Max(0, Math.Min(body_len, available));
                n_len = (ushort)(PACKAGEHEAD_LEN + body_len);
            }

            if (body_len > 0)
            {
                Array.Copy(data_bytes, PACKAGEHEAD_LEN, _by_dec_len_data, 0, body_len);
            }

            // The returned buffer is shared and overwritten by the next call; only its first n_len
            // - 39 bytes belong to this packet.
            return _by_dec_len_data;
        }
    }
}
