/*
 * Owns one TCP socket and the two worker threads that send and receive over it. BeginConnect
 * resolves the host and opens the socket asynchronously. Once the connect succeeds,
 * ConnectCallBack starts the sender and receiver on the socket's stream. SendPkg passes messages
 * to the sender, or to NetworkClientProcess while the connection is down. Update pulls received
 * messages from the receiver's queue and passes them to EventServer. An EndConnect issued during a
 * pending connect is deferred through the _is_closed flag and completed by the callback.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Framework
{
    /// <summary>
    /// 发送数据结构体
    /// </summary>
    public class SendData
    {
        /// <summary>
        /// The encoded packet, kept so it can be sent after reconnecting.
        /// </summary>
        public byte[] Data;

        /// <summary>
        /// Command id of the packet; uint command ids from the client widen into this field.
        /// </summary>
        public ulong UMsgId;
    }

    public class CNetworkConnection
    {
        private TcpClient _tcp_client;

        private ReceiverThread _receiver;

        private SenderThread _sender;

        /// <summary>
        /// Set by EndConnect while a connect is pending; the connect callback then closes the
        /// socket instead of starting the threads.
        /// </summary>
        private bool _is_closed;

        /// <summary>
        /// True from BeginConnect until ConnectCallBack finishes; while it is set, EndConnect only
        /// marks the connection closed.
        /// </summary>
        private bool _is_connecting;

        private string server_ip;

        private int _port;

        /// <summary>
        /// Cap on messages dispatched per Update call; SetUpdateMax replaces it only with positive
        /// values.
        /// </summary>
        private int _update_max = int.MaxValue;

        //线程可以停止
        private Thread connectionThread;

        //异步操作
        private IAsyncResult asyncresult;

        private AutoResetEvent connectDone = new AutoResetEvent(false);

        public CNetworkConnection()
        {
            IsError = false;
            _tcp_client = null;
        }

        public bool IsConnected
        {
            get { return _tcp_client != null && !_is_closed && !_is_connecting; }
        }

        public bool IsError { get; private set; }

        /// <summary>
        /// Resolves serverIp through DNS and takes the first address and its family. When the
        /// lookup returns nothing or throws, the input string is passed back with IPv4 as the
        /// family. For example, the literal ::1 comes back unchanged with InterNetworkV6.
        /// </summary>
        public static void GetIpType(string serverIp, out string newServerIp, out AddressFamily newServerAddressFamily)
        {
            newServerAddressFamily = AddressFamily.InterNetwork;
            newServerIp = serverIp;
            try
            {
                IPAddress[] address = Dns.GetHostAddresses(serverIp);
                if (address.Length == 0)
                    return;

                newServerIp = address[0].ToString();
                newServerAddressFamily = address[0].AddressFamily;
            }
            catch (Exception e)
            {
                Develop.LogError(e.Message);
            }
        }

        /// <summary>
        /// 开始连接
        /// </summary>
        /// <param name="sz_domain"></param>
        /// <param name="port"></param>
        public void BeginConnect(string sz_domain, int port)
        {
            var addr_type = AddressFamily.InterNetwork;
            server_ip = sz_domain;
            GetIpType(sz_domain, out server_ip, out addr_type);
            _port = port;

            // The socket is created for the resolved address family so IPv6 addresses can be
            // reached; NoDelay sends small packets without waiting to batch them.
            _tcp_client = new TcpClient(addr_type);
            _tcp_client.NoDelay = true;
            _tcp_client.Client.Blocking = true;

            // Set before the connect starts so that an EndConnect arriving before the callback is
            // deferred rather than closing a socket mid-connect.
            _is_connecting = true;

            if (connectionThread != null)
            {
                connectionThread.Abort();
                connectionThread = null;
            }

            // 检查IP
            IPAddress ip;
            // At this point server_ip holds the resolved address text; if it is not an IP literal,
            // no connect is started and only an error is logged.
            if (IPAddress.TryParse(server_ip, out ip))
            {
                asyncresult = _tcp_client.BeginConnect(ip, _port, ConnectCallBack, _tcp_client);
            }
            else
            {
                Develop.LogErrorF("IPAddress TryParse fail : {0}", server_ip);
            }

            // Records the host name as passed in, not the resolved address.
            Develop.serverId = sz_domain;
            Develop.port = port;
        }

        /// <summary>
        /// 异步连接回调
        /// </summary>
        /// <param name="asyncresult"></param>
        public void ConnectCallBack(IAsyncResult asyncresult)
        {
            IsError = false;
            TcpClient client = asyncresult.AsyncState as TcpClient;
            // A callback from a client that a later BeginConnect has replaced is ignored, so it
            // cannot start threads or set flags for the new connection.
            if (_tcp_client != client)
            {
                //已经重置连接对象，不处理
                return;
            }

            try
            {
                if (null != client && client.Connected)
                {
                    //TCP链接状态正常
                    client.EndConnect(asyncresult);

                    // EndConnect was called during the connect, so the finished socket is closed
                    // here and the attempt counts as an error.
                    if (_is_closed)
                    {
                        _tcp_client.Close();
                        _tcp_client = null;
                        IsError = true;
                    }
                    else
                    {
                        // Both threads share the same NetworkStream.
                        _StartSendThread(client.GetStream());
                        _StartReceiverThread(client.GetStream());
                    }
                    //// TCP链接状态异常
                }
                else
                {
                    Develop.LogErrorF("TCP connect failed {0}", server_ip);
                    IsError = true;
                }
            }
            catch (Exception)
            {
                IsError = true;
            }
            // Cleared once the outcome is set, so IsConnected never reports a failed connect.
            _is_connecting = false;
        }

        /// <summary>
        /// 结束
        /// </summary>
        public void EndConnect()
        {
            if (_is_connecting)
            {
                _is_closed = true;
                return;
            }
            // The socket is closed before the threads are stopped. Then each thread is told to
            // end, waited on and released in turn, receiver before sender.
            _tcp_client.Close();
            _tcp_client = null;

            if (null != _receiver)
            {
                _receiver.End();
                _receiver.WaitTermination();
                _receiver.ReleaseThread();
                _receiver = null;
            }

            if (null != _sender)
            {
                _sender.End();
                _sender.WaitTermination();
                _sender.ReleaseThread();
                _sender = null;
            }
        }

        public void SendPkg(byte[] pkg, ulong u_msg_id)
        {
            // A disconnected state does not lose the packet: it is wrapped in SendData and queued
            // with NetworkClientProcess.
            var sts = CheckConnection();
            if (sts != DisconnectStatus.Ok)
            {

                //**2015/10/21 临时方案，断线时直接存储消息，重连之后再发送
                Develop.LogErrorF("断线了，无法发送消息：{0} reason:{1}", u_msg_id, sts);
                SendData data = new SendData();
                data.Data = pkg;
                data.UMsgId = u_msg_id;
                NetworkClientProcess.Instance.OptPackage(data);
                return;
            }
            _sender.Send(pkg, u_msg_id);
        }

        public DisconnectStatus CheckConnection()
        {
            // Later checks overwrite earlier ones, so a closed socket reports SocketClose even
            // when a thread also has an error. A failed receiver on a live socket gives Exception.
            DisconnectStatus flag = DisconnectStatus.Ok;
            if (_receiver == null || _receiver.IsError)
            {
                flag = DisconnectStatus.Exception;
            }
            if (_sender == null || _sender.IsError)
            {
                flag = DisconnectStatus.Exception;
            }
            if (_tcp_client == null || !_tcp_client.Connected)
            {
                flag = DisconnectStatus.SocketClose;
            }
            if (!_IsOnline())
            {
                flag = DisconnectStatus.SocketClose;
            }
            return flag;
        }

        public void SetUpdateMax(int max)
        {
            // Zero or negative values are ignored.
            if (max > 0)
                _update_max = max;
        }

        /// <summary>
        /// check whether target net is reachable
        /// check IP address
        /// </summary>
        private bool _IsOnline()
        {
            // Returns true, so the result of CheckConnection rests on the thread and socket checks
            // alone.
            return true;
        }

        /// <summary>
        /// 带反馈的数据接收回调
        /// </summary>
        public void Update()
        {
            // Dispatches queued messages until the queue is empty, _update_max messages have been
            // handled, or 30 ms have passed since the call began. count starts at 1 and is
            // compared before it increments, so with a max of 5 exactly five messages are handled.
            // The time check follows each message, so at least one queued message is always
            // dispatched.
            int count = 1;
            DateTime dt1 = System.DateTime.Now;
            do
            {
                if (_receiver == null)
                    break;
                byte[] data = null;

                // The lock covers only the emptiness check and the dequeue; the message is handled
                // after the lock is released.
                lock (_receiver.MPacketQueue)
                {
                    if (_receiver.MPacketQueue.Count == 0)
                        break;
                    data = _receiver.MPacketQueue.Dequeue();
                }
                if (data == null)
                {
                    break;
                }
                // An exception from a handler is logged and the loop carries on with the next
                // message.
                try
                {
                    EventServer.OnRecveNetMessage(data);
                }
                catch (Exception e)
                {
                    Develop.LogException(e);
                }

                if (count++ >= _update_max)
                {

                    break;
                }
                DateTime dt2 = System.DateTime.Now;
                var ms_caps = (dt2 - dt1).TotalMilliseconds;
                if (ms_caps > 30)
                {
                    break;
                }
            } while (true);
        }

        /// <summary>
        /// Replaces _sender with a new SenderThread bound to the connected stream.
        /// </summary>
        private void _StartSendThread(NetworkStream stream)
        {
            // 创建一个发送消息的线程
            _sender = new SenderThread(null);
            _sender.Run();
            _sender.SetStream(stream);

        }

        private void _StartReceiverThread(NetworkStream stream)
        {
            // 创建一个接受消息的线程
            _receiver = new ReceiverThread(null);
            _receiver.Run();
            _receiver.SetStream(stream);
        }

    }

}
