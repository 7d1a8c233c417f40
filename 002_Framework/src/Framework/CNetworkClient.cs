/*
 * Wraps one TCP connection object for the game client. Connect replaces any earlier connection and
 * starts an asynchronous connect. The send methods frame payloads into packets and either send
 * them or hand them to NetworkClientProcess for later. Update must be called regularly so received
 * messages are dispatched. Status queries treat a missing connection as not connected, and IsError
 * treats it as an error.
 */
using UnityEngine;

namespace Framework
{
    public class CNetworkClient
    {
        /// <summary>
        /// Null until Connect and again after EndConnect; every member except SetUpdateMax checks
        /// for null before using it.
        /// </summary>
        private CNetworkConnection _net_client_tcp;

        public CNetworkClient()
        {
        }

        /// <summary>
        /// 发起网络连接
        /// </summary>
        public bool Connect(string ip, int port)
        {
            try
            {
                // Any existing connection is ended before a new one is created, so each client
                // keeps at most one connection object.
                if (_net_client_tcp != null)
                {
                    _net_client_tcp.EndConnect();
                }

                _net_client_tcp = new CNetworkConnection();

                try
                {
                    _net_client_tcp.BeginConnect(ip, port);
                }
                catch (System.Exception)
                {
                    return false;
                }

                // True only means the connect was started: BeginConnect returns before the socket
                // is open, so callers poll IsConnectionOn or IsConnected for the outcome.
                return true;
            }
            catch (System.Exception e)
            {
                Develop.LogError(e);
            }

            return false;
        }

        /// <summary>
        /// send hand made flat buffer packet
        /// </summary>
        public void SendFlatBuf_old(Google.FlatBuffers.ByteBuffer byte_buffer, uint command_id, object package)
        {
            Framework.PackageBuilder builder = new Framework.PackageBuilder();
            builder.SetCmd(command_id);

            // The uid is 0 when no client-id provider is registered.
            builder.SetUid(ScriptSystem.GetClientID == null ? 0 : ScriptSystem.GetClientID());

            builder.EnCodePackage(byte_buffer);

            byte[] data = builder.BuildPackage();

            // The command is registered with NetworkClientProcess first; when AddCMD returns false
            // the packet is built but neither sent nor queued.
            bool ret = NetworkClientProcess.Instance.AddCMD(command_id);
            if (ret)
            {
                SendBuf(data, command_id);
            }
        }

        /// <summary>
        /// Same path as SendFlatBuf_old, but takes a raw array and the offset at which its payload
        /// starts.
        /// </summary>
        public void SendFlatBuf(byte[] byte_buffer, uint command_id, int offset)
        {
            Framework.PackageBuilder builder = new Framework.PackageBuilder();
            builder.SetCmd(command_id);

            builder.SetUid(ScriptSystem.GetClientID == null ? 0 : ScriptSystem.GetClientID());

            builder.EnCodePackage(byte_buffer, offset);

            byte[] data = builder.BuildPackage();

            bool ret = NetworkClientProcess.Instance.AddCMD(command_id);
            if (ret)
            {
                SendBuf(data, command_id);
            }

        }

        public void SendBuf(byte[] pkg, uint command_id)
        {
            if (pkg == null || pkg.Length == 0)
            {
                Debug.LogError("package is invalid command_id:" + command_id);
            }

            // While the connection is not fully up, the packet goes to NetworkClientProcess
            // instead of being dropped. The connection's SendPkg repeats this status check, so a
            // link that drops between the two checks still has the packet queued.
            if (IsConnectionOn())
            {
                _net_client_tcp.SendPkg(pkg, command_id);
                //send okay
            }
            else
            {
                //save needed to send package
                NetworkClientProcess.Instance.OptSinglePackage(pkg, command_id);
            }
        }

        /// <summary>
        /// Drive Netork Layer
        /// should be called by drive system
        /// </summary>
        public void Update()
        {
            // Dispatches received messages on the caller's thread; without these calls no received
            // message reaches EventServer.
            if (_net_client_tcp != null)
                _net_client_tcp.Update();
        }

        /// <summary>
        /// End current connection
        /// </summary>
        public void EndConnect()
        {
            if (_net_client_tcp != null)
            {
                _net_client_tcp.EndConnect();
                // Clearing the field makes later status queries report not connected and IsError
                // report true.
                _net_client_tcp = null;
            }
        }


        /// <summary>
        /// Check connection
        /// </summary>
        /// <returns>connection status</returns>
        public bool IsConnectionOn()
        {
            if (_net_client_tcp == null)
                return false;
            // Ok only when both worker threads exist without error and the socket reports
            // connected.
            return _net_client_tcp.CheckConnection() == DisconnectStatus.Ok;
        }

        /// <summary>
        /// NetWork Check Connection
        /// </summary>
        public DisconnectStatus GetConnectStatue()
        {
            // With no connection the socket counts as closed.
            if (_net_client_tcp == null)
                return DisconnectStatus.SocketClose;
            return _net_client_tcp.CheckConnection();
        }

        public bool IsConnected()
        {
            if (_net_client_tcp == null)
                return false;
            // Looks only at the client object and the closed and connecting flags, not at the
            // worker threads, so it can differ from IsConnectionOn.
            return _net_client_tcp.IsConnected;
        }

        public bool IsError
        {
            get
            {
                if (_net_client_tcp == null)
                    return true;
                return _net_client_tcp.IsError;
            }
        }

        public void SetUpdateMax(int max)
        {
            // Needs a live connection object, so it belongs after Connect; the connection ignores
            // values of zero or less.
            _net_client_tcp.SetUpdateMax(max);
        }
    }
}
