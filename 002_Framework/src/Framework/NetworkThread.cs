/*
 * Handles socket traffic on background threads. BasicThread wraps a Thread that runs the
 * subclass's Main until End sets a stop flag, and NetThread adds the NetworkStream that the
 * subclasses use. ReceiverThread reads stream bytes into a fixed buffer, cuts them into
 * length-prefixed packets and queues each packet under a lock for another thread to take.
 * SenderThread empties a locked queue of outgoing data and writes each item to the stream. Both
 * loops wake every 15 ms and do nothing while IsError is set.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net.Sockets;

namespace Framework
{
    /// <description>
    /// Thread super class.
    /// </description>
    public abstract class BasicThread
    {
        /// <summary>
        /// Subclasses set this on stream or packet errors. The Main loops skip their work while it
        /// is true, and it can be read from other threads.
        /// </summary>
        public bool IsError;
        Thread _m_thread;
        bool _m_terminate_flag;
        protected BasicThread(string name)
        {
            // ThreadProc is static and gets the instance through the argument that Run passes to
            // Start.
            _m_thread = new Thread(ThreadProc);
            _m_terminate_flag = false;
            IsError = false;

            _m_thread.Name = name;
            // Marked as a background thread, so a loop that is still running does not keep the
            // process alive at exit.
            _m_thread.IsBackground = true;
        }
        public void Run()
        {
            _m_thread.Start(this);
        }
        // Request end thread
        public void End()
        {
            // Only sets the flag; the loop sees it at its next check. Call WaitTermination to
            // block until Main has returned.
            _m_terminate_flag = true;
        }
        protected static void ThreadProc(Object obj)
        {
            BasicThread self = (BasicThread)obj;

            try{
                // Exceptions that escape Main are caught and logged here, which ends the thread.
                self.Main();
            }
            catch (Exception e)
            {
                Develop.LogError(e);
            }
        }
        // To wait until thread terminated
        public void WaitTermination()
        {
            // Join blocks the caller until Main returns. After ReleaseThread the field is null and
            // this returns at once.
            if (_m_thread != null)
                _m_thread.Join();
        }

        protected abstract void Main();

        protected bool IsTerminateFlagSet()
        {
            return _m_terminate_flag;
        }

        //To release thread
        public void ReleaseThread()
        {
            if (_m_thread == null)
                return;

            // Aborts the thread only if it is still alive, then drops the reference, after which
            // Run can no longer be used on this instance.
            if (_m_thread.IsAlive)
                _m_thread.Abort();
            _m_thread = null;
        }

        public int GetThreadHashCode()
        {
            // -1 means there is no thread, as after ReleaseThread.
            return _m_thread == null ? -1 : _m_thread.GetHashCode();
        }
    }

    /// <description>
    /// Thread for send and receive data.
    /// </description>
    abstract class NetThread : BasicThread
    {
        NetworkStream _m_net_stream;
        protected abstract void Init();
        protected NetThread(NetworkStream stream, String name)
            : base(name)
        {
            _m_net_stream = stream;

        }

        protected NetworkStream NetStream
        {
            get { return _m_net_stream; }
        }

        /// <summary>
        /// Lets the same thread object move to a new stream. The loops read NetStream on every
        /// pass, so the change takes effect on the next one.
        /// </summary>
        public void SetStream(NetworkStream stream)
        {
            _m_net_stream = stream;
        }
    }

    /// <description>
    /// Thread for recieving data from server.
    /// </description>

    class ReceiverThread : NetThread
    {
        const uint _C_MAX_PACKET_SIZE = 1024 * 128;
        /// <summary>
        /// Seven bytes must be buffered before a header is looked at: two for the size, and bytes 3
        /// to 6 for the command read on the error path.
        /// </summary>
        const uint _C_MIN_PACKET_SIZE = 7;
        private readonly byte[] _m_rec_buf;
        private int _m_rec_buf_offset;
        public Queue<Byte[]> MPacketQueue;
        public bool IsDisconnect;

        public ReceiverThread(NetworkStream stream)
            : base(stream, "ReceiverThread")
        {

            _m_rec_buf = new byte[_C_MAX_PACKET_SIZE];
            MPacketQueue = new Queue<byte[]>();
            Init();
        }
        protected sealed override void Init()
        {
            _m_rec_buf_offset = 0;
            MPacketQueue.Clear();
            IsDisconnect = false;
        }
        protected override void Main()
        {
            while (!IsTerminateFlagSet())
            {
                // The pause keeps the loop from spinning. Once IsError is set, the thread only
                // sleeps until End is called.
                Thread.Sleep(15);

                if (IsError)
                    continue;

                ReadFromStream();

                if (IsError)
                    continue;

                ScanPackets();
            }
        }

        protected void ReadFromStream()
        {
            try
            {
                if (NetStream != null && NetStream.CanRead)
                {
                    // With the buffer full, this waits 500 ms instead of calling Read with a count
                    // of zero, whose 0 result would be taken below as a disconnect.
                    if (_m_rec_buf.Length == _m_rec_buf_offset)
                    {
                        Thread.Sleep(500);
                        return;
                    }
                    // Read blocks until data arrives, so the stop flag is checked only after some
                    // bytes or an error come in.
                    int read = NetStream.Read(_m_rec_buf, _m_rec_buf_offset,
                        _m_rec_buf.Length - _m_rec_buf_offset);

                    // The remote side closing the connection shows up as a zero-byte read.
                    if (read == 0)
                    {
                        IsDisconnect = true;
                        IsError = true;
                        return;
                    }

                    _m_rec_buf_offset += read;
                }
            }
            catch (Exception)
            {
                IsError = true;
            }
        }
        protected void ScanPackets()
        {
            if (_m_rec_buf_offset < _C_MIN_PACKET_SIZE)
                return;

            bool is_complete;
            do
            {
                is_complete = false;

                if (_m_rec_buf_offset < _C_MIN_PACKET_SIZE)
                    break;

                // The first two bytes hold the full packet length, header included, little-endian:
                // 0x20, 0x00 means a 32-byte packet.
                UInt16 t_pkt_size = (UInt16)(_m_rec_buf[0] | (_m_rec_buf[1] << 8));

                // If fewer bytes are buffered than the stated size, the loop ends and waits for
                // more data.
                if (_m_rec_buf_offset >= t_pkt_size)
                {
                    // A size below the header length cannot be parsed. The thread flags an error,
                    // asks to stop, and logs the size together with the command bytes.
                    if (t_pkt_size < PackageBuilder.PACKAGEHEAD_LEN)
                    {
                        IsError = true;
                        End();
                        int cmd = (_m_rec_buf[3]
                            | (_m_rec_buf[4] << 8)
                            | (_m_rec_buf[5] << 16)
                            | (_m_rec_buf[6] << 24));
                        Develop.LogErrorF("Package length < PACKAGEHEAD_LEN"
                            + "  read_offset:{0}  size:{1}  cmd:{2}", _m_rec_buf_offset,
                            t_pkt_size, cmd);
                        break;
                    }

                    is_complete = true;
                    byte[] temp = new byte[t_pkt_size];
                    Array.Copy(_m_rec_buf, 0, temp, 0, t_pkt_size);
                    // Locked because another thread takes packets from MPacketQueue.
                    lock (MPacketQueue)
                    {
                        MPacketQueue.Enqueue(temp);
                    }

                    if (_m_rec_buf_offset > t_pkt_size)
                    {
                        // Example: with 50 bytes buffered and a 32-byte packet, the last 18 bytes
                        // move to the front, the offset becomes 18, and the loop tries the next
                        // packet.
                        Array.Copy(_m_rec_buf, t_pkt_size, _m_rec_buf, 0,
                            _m_rec_buf_offset - t_pkt_size);
                        _m_rec_buf_offset -= t_pkt_size;
                    }
                    else
                    {
                        _m_rec_buf_offset = 0;
                    }
                }
                else
                {
                    if (_m_rec_buf_offset >= _C_MAX_PACKET_SIZE)
                        Develop.LogErrorF("echo----------------actual packet size:{0}",
                            t_pkt_size);

                }
            } while (is_complete);
        }
    }

    /// <description>
    /// Thread for sending data to server
    /// </description>
    class SenderThread : NetThread
    {
        private readonly Queue<SendData> _m_packet_queue;

        public SenderThread(NetworkStream stream)
            : base(stream, "SenderThread")
        {
            _m_packet_queue = new Queue<SendData>();
        }

        protected override void Init()
        {
            _m_packet_queue.Clear();
        }

        /// <summary>
        /// Can be called from any thread; the data is written on the sender thread's next pass, in
        /// queue order.
        /// </summary>
        public void Send(byte[] data, ulong u_msg_id)
        {
            lock (_m_packet_queue)
            {
                _m_packet_queue.Enqueue(new SendData
                {
                    Data = data,
                    UMsgId = u_msg_id
                });
            }
        }

        protected override void Main()
        {
            while (!IsTerminateFlagSet())
            {
                Thread.Sleep(15);

                if (IsError)
                    continue;

                // Writes every queued item before sleeping again, as long as the stream accepts
                // writes.
                while ((_m_packet_queue.Count > 0) && NetStream.CanWrite)
                {
                    SendData data;
                    // Only the dequeue is locked, so the write happens outside the lock and
                    // callers of Send are not held up during socket I/O.
                    lock (_m_packet_queue)
                    {
                        data = _m_packet_queue.Dequeue();
                    }
                    try
                    {
                        NetStream.Write(data.Data, 0, data.Data.Length);
                    }
                    catch (Exception)
                    {
                        Develop.LogError("send error");
                        // On failure the rest of the queue is thrown away, which ends the inner
                        // loop, and IsError then keeps the outer loop idle.
                        IsError = true;
                        _m_packet_queue.Clear();
                    }
                }
            }
        }
    }   
}
