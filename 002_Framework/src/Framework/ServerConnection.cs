/*
 * Runs one connection attempt as a Unity coroutine. ConnectToServer resets its state, asks the
 * subclass for a pre-status and opens the socket through GlobalClient.NetworkClient. It then polls
 * until the socket connects, fails or times out, and calls the subclass's SendMsg on success. The
 * game-server variant takes its address from LoginMgr or ServerListData and reports the connection
 * to ScriptSystem. The gate-server variant uses an address stored in static fields and starts the
 * enter-game request. Status holds the result for callers once the coroutine has finished.
 */
using UnityEngine;
using System.Collections;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;

namespace Framework
{
    public abstract class BaseServerConnection
    {
        public const float TIMOUT_TIME = 15f;
        public const float INTERVAL = 0.2f;
        /// <summary>
        /// 75 polls of 0.2 s add up to the 15 s of TIMOUT_TIME.
        /// </summary>
        public const float INTERVAL_COUNT = 75f;
        /// <summary>
        /// One shared static wait object, reused by every poll.
        /// </summary>
        public static WaitForSeconds S_Wait = new WaitForSeconds(INTERVAL);

        protected CenterMsgStaus m_msg_status;
        protected ConnectServerStatus m_status = ConnectServerStatus.Success;

        public ConnectServerStatus Status { get { return m_status; } }

        public virtual void OnGetCenterMsg(uint id, bool isOk)
        {
            // Only records whether the message succeeded. Init sets it back to NotGet at the start
            // of each attempt.
            m_msg_status = isOk ? CenterMsgStaus.Ok : CenterMsgStaus.Fail;
        }

        public IEnumerator ConnectToServer(bool is_show_loading = false)
        {
            Init();

            // Any pre-status other than Onprocess stops here before a socket is opened, and Status
            // keeps that value.
            m_status = GetPreStatus();
            if (m_status != ConnectServerStatus.Onprocess)
                yield break;

            // A false result means the socket could not be started; otherwise the connection is
            // confirmed by the polling below.
            var is_ok = GlobalClient.NetworkClient.Connect(GetIp(), GetPort());
            if (!is_ok)
            {
                m_status = ConnectServerStatus.Socket_Error;
                yield break;
            }

            // Runs the polling as a nested coroutine, then uses its Current as the status when
            // that is not null.
            var co_con = GetConStatus();
            yield return co_con;
            if (co_con.Current != null)
                m_status = (ConnectServerStatus)co_con.Current;

            if (m_status == ConnectServerStatus.Success)
                SendMsg();
        }

        private IEnumerator GetConStatus()
        {
            ConnectServerStatus status = ConnectServerStatus.Timeout;
            // Checks every 0.2 s for up to 75 rounds. An error wins over a connected flag seen in
            // the same round, and if every round passes without either, the status stays Timeout.
            for (int i = 0; i < INTERVAL_COUNT; i++)
            {
                yield return S_Wait;
                if (GlobalClient.NetworkClient.IsError)
                {
                    status = ConnectServerStatus.Socket_Error;
                    break;
                }
                if (GlobalClient.NetworkClient.IsConnected())
                {
                    status = ConnectServerStatus.Success;
                    break;
                }
            }
            yield return status;
        }

        protected virtual void Init()
        {
            m_msg_status = CenterMsgStaus.NotGet;
            m_status = ConnectServerStatus.Onprocess;
        }

        protected abstract ConnectServerStatus GetPreStatus();
        protected abstract void SendMsg();
        protected abstract bool HasMsg();
        protected abstract string GetIp();
        protected abstract int GetPort();
    }

    public class GameServerConnection : BaseServerConnection
    {
        protected override void Init()
        {
            base.Init();
        }

        protected override ConnectServerStatus GetPreStatus()
        {
            return ConnectServerStatus.Onprocess;
        }

        protected override void SendMsg()
        {
            ScriptSystem.LoginServerConnected();
        }

        protected override bool HasMsg()
        {
            return true;
        }

        protected override string GetIp()
        {
            // With develop mode off, the fixed LoginMgr domain and port are used. Otherwise
            // ServerListData gives its override address or the selected server's address.
            if (!LoginMgr.ConnectLoginServerDevelopMode) {
                return LoginMgr.LoginDomain;
            }
            return ServerListData.Instance.GetDomain();
        }

        protected override int GetPort()
        {
            if (!LoginMgr.ConnectLoginServerDevelopMode) {
                return LoginMgr.LoginDomainPort;
            }
            return ServerListData.Instance.GetPort();
        }
    }

    public class GateServerConnection : BaseServerConnection
    {
        /// <summary>
        /// The fields are static, so every instance connects to the last address set here, and it
        /// must be called before ConnectToServer.
        /// </summary>
        public static void SetServerInfo(string ip_addr, int port_no) {
            _ip_addr = ip_addr;
            PortNo = port_no;
        }

        protected override void Init()
        {
            base.Init();
        }

        protected override ConnectServerStatus GetPreStatus()
        {
            return ConnectServerStatus.Onprocess;
        }

        protected override void SendMsg()
        {
            // Calls the optional gate-success callback before asking to enter the game.
            if (NetworkClientProcess.Instance.OnConnectGateSuccess != null)
            {
                NetworkClientProcess.Instance.OnConnectGateSuccess();
            }
            ScriptSystem.RequestEnterGame();
        }

        protected override bool HasMsg()
        {
            return true;
        }

        protected override string GetIp()
        {
            return _ip_addr;
        }

        protected override int GetPort()
        {
            return PortNo;
        }

        static string _ip_addr;
        static int PortNo;
    }
}
