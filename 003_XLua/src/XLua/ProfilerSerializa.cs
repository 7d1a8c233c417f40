/*
 * Sends profiler call-tree frames over a file or TCP stream as length-prefixed binary records and
 * parses them back on the other side. Serialization fills a shared buffer from offset 4, writes
 * the total frame length at offset 0, and sends a copy with an asynchronous write. Deserialization
 * reads the frame in stages: first the 4-byte length, then the rest of the frame into the same
 * buffer. It then rebuilds a list of TreeData and passes that list, with the frame's total time,
 * to the caller's callback. The first of these two calls fixes the instance to one direction.
 * Deserialization does nothing until an Initialization overload has attached a stream.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Net;
using System.Collections.Generic;
using System.Text;
using System.Threading;
namespace XLua
{

    public class ProfilerSerializa
    {
        Stream _io;

        //0:未开始 1:序列化数据 -1:反序列化
        int _state = 0;
        /// <summary>
        /// One buffer of SIZE bytes, allocated again on each stream Initialization. It holds the
        /// outgoing frame while serializing and the incoming frame while reading, with the length
        /// header at offsets 0 to 3.
        /// </summary>
        byte[] _buffer;
        const int _INT_SIZE = sizeof(int);
        const int _FLOAT_SIZE = sizeof(float);
        public const int SIZE = 4096000;
        /// <summary>
        /// Current offset into _buffer. Serialization starts it at 4, leaving room for the length
        /// header, and Deserialization starts it at 0.
        /// </summary>
        uint _pos = 0;
        /// <summary>
        /// Length of the frame being read, header included, as taken from its first 4 bytes. The
        /// string and item-count checks compare against it.
        /// </summary>
        uint _read_byte_len = 0;
        /// <summary>
        /// Lets only one read chain be pending. Initialization sets it, issuing a header read
        /// clears it, and it is set again once a frame is parsed, rejected or fails.
        /// </summary>
        bool _begin_read = false;
        /// <summary>
        /// Only the server overload of the TCP Initialization sets this. Close runs it once and
        /// then clears it.
        /// </summary>
        Action _close_back;
        public ProfilerSerializa()
        {

        }

        public void Initialization(Stream io)
        {
            _io = io;
            _buffer = new byte[SIZE];
            _pos = 0;
            // FileStream does not support timeouts and setting them would throw. Socket streams
            // give up on a read or write after 5000 milliseconds.
            if (!(_io is FileStream))
            {
                _io.ReadTimeout = 5000;
                _io.WriteTimeout = 5000;
            }
            _begin_read = true;
        }

        /// <summary>
        /// True while a stream is attached; Close clears it.
        /// </summary>
        public bool IsRuning()
        {
            return _io != null;
        }

        /// <summary>
        /// A second call does nothing more, since both the stream and the callback are cleared
        /// after use.
        /// </summary>
        public void Close()
        {
            if (_io != null)
            {
                _io.Close();
                _io = null;
            }
            if (_close_back != null)
            {
                _close_back();
                _close_back = null;
            }
        }

        bool _CheckBoundary(int value)
        {
            if (_pos + value >= SIZE)
            {
                Develop.LogErrorF("Out of Bounds pos:{0} value:{1}", _pos, value);
                _pos = 0;
            }
            return true;
        }

        bool _WriteInt(int value)
        {
            // BitConverter uses the host byte order, so the reading side must use the same order.
            var bytes = BitConverter.GetBytes(value);
            var len = bytes.Length;
            if (!_CheckBoundary(len)) return false;
            bytes.CopyTo(_buffer, _pos);
            _pos += (uint)len;
            return true;
        }

        bool _WriteLong(long value)
        {
            var bytes = BitConverter.GetBytes(value);
            var len = bytes.Length;
            if (!_CheckBoundary(len)) return false;
            bytes.CopyTo(_buffer, _pos);
            _pos += (uint)len;
            return true;
        }

        /// <summary>
        /// Writes a 4-byte UTF-8 byte count followed by the bytes, so a name "ab" takes 6 bytes.
        /// </summary>
        bool _WriteString(string value)
        {
            var bytes = Encoding.UTF8.GetBytes(value);
            var len = bytes.Length;
            if (!_WriteInt(len)) return false;
            if (!_CheckBoundary(len)) return false;
            bytes.CopyTo(_buffer, _pos);
            _pos += (uint)len;
            return true;
        }

        bool _WriteFloat(float value)
        {
            var bytes = BitConverter.GetBytes(value);
            var len = bytes.Length;
            if (!_CheckBoundary(len)) return false;
            bytes.CopyTo(_buffer, _pos);
            _pos += (uint)len;
            return true;
        }

        int _ReadInt()
        {
            if (!_CheckBoundary(_INT_SIZE)) return 0;
            var val = BitConverter.ToInt32(_buffer, (int)_pos);
            _pos += _INT_SIZE;
            return val;
        }

        long _ReadLong()
        {
            if (!_CheckBoundary(_INT_SIZE * 2)) return 0;
            var val = BitConverter.ToInt64(_buffer, (int)_pos);
            _pos += _INT_SIZE * 2;
            return val;
        }

        /// <summary>
        /// A zero count gives null, so an empty string reads back as null. A negative count, or one
        /// that runs past _read_byte_len, also gives null.
        /// </summary>
        string _ReadString()
        {
            int len = _ReadInt();
            if (len == 0) return null;
            if (len < 0 || _pos + (long)len > _read_byte_len) return null;
            var val = Encoding.UTF8.GetString(_buffer, (int)_pos, len);
            _pos += (uint)len;
            return val;
        }

        float _ReadFloat()
        {
            if (!_CheckBoundary(_FLOAT_SIZE)) return 0;
            var val = BitConverter.ToSingle(_buffer, (int)_pos);
            _pos += _FLOAT_SIZE;
            return val;
        }


        public void Serialization(List<TreeData> list, float total_time)
        {
            if (_state != 1 && _state != 0)
            {
                Develop.LogErrorF("Initialization and deserialization can only be called at the same time");
                return;
            }
            _state = 1;
            // Starts after the 4-byte header, which is filled in once the frame length is known.
            _pos = _INT_SIZE;
            try
            {

                _WriteInt(list.Count);

                _WriteFloat(total_time);

                foreach (var item in list)
                {
                    _WriteInt(item.ID);
                    _WriteInt(item.Pid);
                    _WriteString(item.Name);
                    _WriteString(item.Source);
                    _WriteFloat(item.TotalTime);
                    _WriteInt(item.CallNumber);
                }

                // The length includes the header. One item with Name "ab" and Source "c" gives
                // 4+4+4+4+4+6+5+4+4 = 39 bytes.
                uint frame_length = _pos;
                // Rewinding to 0 puts the length into the reserved header slot.
                _pos = 0;
                _WriteInt((int)frame_length);

                if (_io != null && _io.CanWrite)
                {
                    // The written length is copied out, so a second call before the write callback
                    // runs may reuse the buffer while this frame is still being sent.
                    byte[] frame = new byte[frame_length];
                    Array.Copy(_buffer, frame, (int)frame_length);
                    _io.BeginWrite(frame, 0, (int)frame_length,_EndWriteCallback, _io);
                }
            }
            catch (Exception e)
            {
                // Any failure while building or starting the write closes the stream.
                Develop.LogErrorF(e.Message + e.StackTrace);
                Close();
            }
        }

        public void Deserialization(Action<List<TreeData>, float> add_frame_data)
        {
            if (_state != -1 && _state != 0)
            {
                Develop.LogErrorF("Initialization and deserialization can only be called at the same time");
                return;
            }
            // Returns while an earlier read chain is still pending, so repeated calls do not stack
            // reads.
            if (!_begin_read) return;
            _read_byte_len = 0;
            _state = -1;
            _pos = 0;
            try
            {
                if (_io != null && _io.CanRead)
                {
                    _begin_read = false;
                    // Only the 4-byte header is requested here. The caller's callback travels as
                    // the async state through both read stages.
                    _io.BeginRead(_buffer, 0, _INT_SIZE, _EndReadCallback, add_frame_data);
                }
            }
            catch (Exception e)
            {
                Develop.LogErrorF(e.Message + e.StackTrace);
                Close();
            }
        }


        /// <summary>
        /// Completes the write started by Serialization and flushes. A failure closes the stream.
        /// </summary>
        void _EndWriteCallback(IAsyncResult asr)
        {
            try
            {
                if (_io!=null)
                {
                    _io.EndWrite(asr);
                    _io.Flush();
                }
            }
            catch (Exception e)
            {
                Develop.LogErrorF(e.Message + e.StackTrace);
                Close();
            }
        }

        /// <summary>
        /// Finishes a read whose asynchronous part already delivered got bytes. It reads
        /// synchronously at offset plus got until count bytes are in; a return of zero or less
        /// means the stream ended and gives false.
        /// </summary>
        bool _ReadFully(int offset, int got, int count)
        {
            while (got < count)
            {
                int n = _io.Read(_buffer, offset + got, count - got);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }

        /// <summary>
        /// Finishes the length header, checks it and requests the frame body.
        /// </summary>
        void _EndReadCallback(IAsyncResult asr)
        {
            try
            {
                if (_io != null)
                {
                    if (!_ReadFully(0, _io.EndRead(asr), _INT_SIZE))
                    {
                        Close();
                        return;
                    }
                    // _pos is 0 here, so this reads the length that Serialization wrote at offset
                    // 0.
                    var len = _ReadInt();
                    _read_byte_len = (uint)len;
                    // A length of 4 or less has no body, and one above SIZE would not fit. Both
                    // cases re-arm reading without requesting a body.
                    if (len <= _INT_SIZE || len > SIZE)
                    {
                        _begin_read = true;
                        return;
                    }
                    // The body lands right after the header, so buffer offsets match the ones
                    // Serialization used.
                    _io.BeginRead(_buffer, _INT_SIZE, len - _INT_SIZE, _EndReadDataCallback, asr.AsyncState);
                }
            }
            catch (Exception e)
            {
                _begin_read = true;
                Develop.LogErrorF(e.Message + e.StackTrace);
                Close();
            }
        }

        /// <summary>
        /// Completes the body, parses the items and hands them to the callback given to
        /// Deserialization, on the thread that runs this completion.
        /// </summary>
        void _EndReadDataCallback(IAsyncResult asr)
        {
            // Re-armed in the finally below, after parsing, so any early return still lets the
            // next Deserialization call issue a read.
            try
            {
                if (_io != null)
                {
                    if (!_ReadFully(_INT_SIZE, _io.EndRead(asr), (int)_read_byte_len - _INT_SIZE))
                    {
                        Close();
                        return;
                    }
                    var count = _ReadInt();
                    var total_time = _ReadFloat();
                    // Each item takes at least 24 bytes: five 4-byte ints, counting the two string
                    // prefixes, plus one float. With _pos at 12, a count of 2 needs a frame of at
                    // least 60 bytes; a count too large for the frame ends parsing without a
                    // callback.
                    if (count < 0 || _pos + (long)count * (_INT_SIZE * 5 + _FLOAT_SIZE) > _read_byte_len) return;

                    Action<List<TreeData>, float> back = asr.AsyncState as Action<List<TreeData>, float>;
                    List<TreeData> list = new List<TreeData>(count);
                    for (int i = 0; i < count; i++)
                    {
                        // Children starts empty; parent links arrive only as Pid values.
                        TreeData item = new TreeData()
                        {
                            ID = _ReadInt(),
                            Pid = _ReadInt(),
                            Name = _ReadString(),
                            Source = _ReadString(),
                            TotalTime = _ReadFloat(),
                            CallNumber = _ReadInt(),
                            Children = new List<TreeData>()
                        };
                        list.Add(item);
                    }
                    if (back != null) back(list, total_time);
                }
            }
            catch (Exception e)
            {
                Develop.LogErrorF(e.Message + e.StackTrace);
                Close();
            }
            finally
            {
                _begin_read = true;
            }
        }

        /// <summary>
        /// Opens the file for reading and writing, attaches it, and returns it to the caller.
        /// </summary>
        public FileStream Initialization(string path, FileMode mode)
        {
            FileStream fs = new FileStream(path, mode,FileAccess.ReadWrite);
            Initialization(fs);
            return fs;
        }

        /// <summary>
        /// Server mode listens on every local interface and returns the accepting thread. Client
        /// mode connects asynchronously and returns the TcpClient; host goes through
        /// IPAddress.Parse, so it must be an IP address literal.
        /// </summary>
        public System.Object Initialization(string host,int port,bool is_server, Action callback = null)
        {
            if (is_server)
            {
                TcpListener listen = new TcpListener(IPAddress.Any, port);
                listen.Start();
                Thread th = new Thread(_ListenClientConnect)
                { IsBackground = true };
                th.Start(listen);
                // Closing this side stops the listener, then runs the callback. The callback does
                // not run when a client connects.
                _close_back = () => { listen.Stop(); if (callback != null) callback(); };
                return th;
            }
            else
            {
                TcpClient client = new TcpClient();
                // The callback runs after the attempt whether or not it connected.
                client.BeginConnect(IPAddress.Parse(host), port, ar =>
                {
                    if (client.Connected)
                    {
                        Initialization(client.GetStream());
                    }
                    if (callback != null) callback();
                }, client);
                return client;
            }


        }

        /// <summary>
        /// Each accepted client becomes the attached stream with a fresh buffer, and
        /// LuaProfiler.AddFrameData is pointed at Serialization.
        /// </summary>
        void _ListenClientConnect(System.Object o)
        {
            TcpListener listen = o as TcpListener;
            if (listen != null)
            {
                while(true)
                {
                    TcpClient client;
                    try
                    {
                        client = listen.AcceptTcpClient();
                    }
                    catch (Exception)
                    {
                        // Close stopped the listener, while or before it waited.
                        break;
                    }
                    Initialization(client.GetStream());
                    LuaProfiler.AddFrameData = Serialization;
                }
            }
        }

    }

}
