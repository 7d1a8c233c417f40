/*
 * Tracks outstanding request commands and the gate heartbeat, and decides when the client enters
 * reconnection. Registration maps each reply command to its request. AddCMD queues a request with
 * a deadline, and RemoveCMD drops it when a reply arrives and also resets the unanswered-heartbeat
 * count. Each Update sends a heartbeat every 5 s while connected and, unless a reconnect is
 * already in progress, checks for overdue requests or too many unanswered heartbeats.
 * StartReconnect sets the static in-progress flag and hands control to ReconnectCheckAction;
 * ClearData or OnReset clears the state and re-enables heartbeats.
 */
using System;
using System.Collections.Generic;
using Google.FlatBuffers;
using Framework;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;

namespace Framework
{
    public class NetworkClientProcess
    {
        private static NetworkClientProcess _instance;

        // <summary>
        /// 是否正在处理网络命令
        /// </summary>
        static bool IsProcessNet = false;

        /// <summary>
        /// Seconds a tracked request may wait after AddCMD before it counts as overdue. It is
        /// static, so SetHoldTime affects every instance.
        /// </summary>
        static int _process_cmd_hold_time = 5;//5s
        /// <summary>
        /// Number of heartbeats sent with no RemoveCMD call in between before _CheckPackage forces
        /// a reconnect.
        /// </summary>
        static int _heart_cmd_hold_count = 2; //心跳重置限制
        static readonly List<CmdProcessItem> _endCmdList = new List<CmdProcessItem>();

        /// <summary>
        /// Built once in the constructor as an empty FlatBuffers table; the same bytes are resent
        /// for every heartbeat.
        /// </summary>
        private FlatBufferBuilder _heartbeat_builder;

        public const float HEART_BEAT_TIME_INTERVAL = 5f;
        private float _last_time_send_heart_beat = 0f;
        
        public Action OnReconnectSuccess;
        public Action OnConnectGateSuccess;
        public Action OnReconnectLoginSuccess;
        public Action OnSendMsgError;

        private int _current_heart_count = 0;//当前心跳的次数
        
        public Action ReconnectCheckAction;
        public Action<bool> ProcessingAction;//更新处理中状态
        public Action DelayProcessingAction;
        public Action SetProcessingAction;
        public Action NetReconnectAction;
        public Action ConnectCallBackAction;
        public Action<byte[], ulong> SaveOnePakage;
        public Action<Queue<SendData>> SaveQueuePakage;
        public Action SendOutMsg;
        public Action ReturnToLoginViewAction;
        public Action<bool> DeviceHomeAction;

        public bool IsBeginHeartBeat { get; set; }
        public bool HadEverconnected{ get; set; }

        #region 成员变量

        /// <summary>
        /// cmd命令执行队列
        /// </summary>
        private LinkedList<CmdProcessItem> _cmd_process_list = new LinkedList<CmdProcessItem>();
        
        private LinkedList<ulong> _cmd_process_time_out_list = new LinkedList<ulong>();

        /// <summary>
        /// Maps a reply command to its request command; RemoveCMD uses it to find which pending
        /// request a reply settles.
        /// </summary>
        private readonly Dictionary<ulong, ulong> _cmd_down_2_up = new Dictionary<ulong, ulong>();
        /// <summary>
        /// Set of registered request commands, each mapped to itself. AddCMD tracks only these, and
        /// IsBlockCmd treats them as blocking.
        /// </summary>
        private readonly Dictionary<ulong, ulong> _cmd_up_2_up = new Dictionary<ulong, ulong>();

        #endregion

        /// <summary>
        /// Deadline of the most recent tracked AddCMD; float.MinValue when cleared.
        /// </summary>
        private float EndTime = float.MinValue;

        #region SetterAndGetter

        public static NetworkClientProcess Instance
        {
            get
            {
                if (_instance != null)
                    return _instance;
                _instance = new NetworkClientProcess();
                return _instance;
            }
        }

        #endregion
        public NetworkClientProcess()
        {
            _last_time_send_heart_beat = 0f;
            IsBeginHeartBeat = false;

            // An empty table with no fields is finished once here, so heartbeats need no building
            // per send.
            _heartbeat_builder = new FlatBufferBuilder(1);
            _heartbeat_builder.Clear();
            _heartbeat_builder.StartTable(0);
            int offset = _heartbeat_builder.EndTable();
            _heartbeat_builder.Finish(offset);
        }
        
        public void SetHoldTime( int time )
        {
            _process_cmd_hold_time = time;
        }
        
        public void SetHeartHoldCount( int time )
        {
            _heart_cmd_hold_count = time;
        }
        
        // <summary>
        /// 定时检查网络状态
        /// </summary>
        public void Update()
        {
            // While a reconnect is in progress the timeout checks are skipped. Heartbeats are
            // still attempted, but StartReconnect has turned IsBeginHeartBeat off.
            if (IsProcessNet == false)
            {
                _CheckCmdEndTime();
            }

            _SendHeartBeat();
        }

        public void SetConnectStatue( bool flag )
        {
            IsBeginHeartBeat = flag;
            HadEverconnected = flag;
        }

        private void _SendHeartBeat()
        {
            // Sends at most once per HEART_BEAT_TIME_INTERVAL of real time, measured from the last
            // send or FreshSendHeartBeat call. The timer starts at 0, so the first heartbeat can
            // go out as soon as heartbeats are enabled.
            if (ConnectCtrl.Instance.Is_Connect_Game() == true && IsBeginHeartBeat == true 
                                                               && (Time.realtimeSinceStartup - _last_time_send_heart_beat >= HEART_BEAT_TIME_INTERVAL))
            {
                // Counted before sending, and only RemoveCMD or ClearData resets it. With the
                // default limit of 2, two heartbeats with no reply in between trigger a reconnect
                // at the next check.
                _current_heart_count++;
                GlobalClient.NetworkClient.SendFlatBuf_old(_heartbeat_builder.DataBuffer, C_GATE_HEARTBEAT_REQ, null);
                FreshSendHeartBeat();
                
                ServerTime.InitRequestLoginTime();
            }
        }

        public void FreshSendHeartBeat()
        {
            _last_time_send_heart_beat = Time.realtimeSinceStartup;
        }
        
        // <summary>
        /// 注册cmd
        /// </summary>
        /// <param name="cmd_up"></param>
        /// <param name="cmd_down"></param>
        public void SetCmd(ulong cmd_up, ulong cmd_down)
        {
            RegisterSingleCmd(cmd_up, cmd_down);
        }

        // <summary>
        /// 注册一个返回包的cmd
        /// 自动处理网络挂起
        /// </summary>
        /// <param name="cmd_up"></param>
        /// <param name="cmd_down"></param>
        public void RegisterSingleCmd(ulong cmd_up, ulong cmd_down)
        {
            // Re-registering a reply command replaces the request it maps to.
            if (!_cmd_down_2_up.ContainsKey(cmd_down))
            {
                _cmd_down_2_up.Add(cmd_down, cmd_up);
            }
            else
            {
                _cmd_down_2_up[cmd_down] = cmd_up;
            }

            if (!_cmd_up_2_up.ContainsKey(cmd_up))
            {
                _cmd_up_2_up.Add(cmd_up, cmd_up);
            }
            else
            {
                _cmd_up_2_up[cmd_up] = cmd_up;
            }
        }

        /// <summary>
        /// 这里超时直接进入重连阶段
        /// </summary>
        private void _CheckCmdEndTime()
        {
            // Outside the game, all tracked requests are dropped and the reconnect flag is
            // cleared.
            if (ConnectCtrl.Instance.IsInGame == false)
            {
                _cmd_process_list.Clear();
                IsProcessNet = false;
                EndTime = float.MinValue;
                return;
            }

            // false means nothing is overdue, so the processing indicator is turned off.
            if (_CheckPackage() == false)
            {
                ProcessingAction?.Invoke(false);
            }
        }

        private bool _CheckNetStatue()
        {
            return ConnectCtrl.Instance.IsConnected();
        }

        private bool _CheckPackage()
        {
            // Checked before request deadlines, so unanswered heartbeats take priority over
            // request timeouts.
            if (_current_heart_count >= _heart_cmd_hold_count)
            {
                StartReconnect();
                return true;
            }
            
            if ( _cmd_process_list.Count <= 0 )
                return false;
            
            CmdProcessItem item = null;

            // Walks from newest to oldest and keeps overwriting item, so it ends on the oldest
            // overdue request.
            foreach (var single_item in _cmd_process_list.Reverse())
            {
                if (single_item == null)
                    continue;
                if (single_item.EndTime < Time.realtimeSinceStartup)
                {
                    item = single_item;
                }
            }

            if (item != null)
            {
                // More than 15 s past its deadline forces a reconnect. E.g. with a 5 s hold time,
                // a request sent at t=100 shows the processing indicator from t=105 and reconnects
                // after t=120.
                if (Time.realtimeSinceStartup - item.EndTime > 15 )
                {
                    StartReconnect();
                }
                else
                {
                    ProcessingAction?.Invoke(true);    
                }
                return true;
            }

            return false;
        }

        public void StartReconnect()
        {
            // This guard keeps repeated timeouts from invoking ReconnectCheckAction again until
            // ClearData resets the flag.
            if (IsProcessNet == true)
                return;

            IsBeginHeartBeat = false;
            IsProcessNet = true;
            ReconnectCheckAction?.Invoke();
            _cmd_process_list.Clear();
        }

        /// <summary>
        /// 命令ID, 开始网络命令
        /// </summary>
        /// <param name="cmd_id"></param>
        public bool AddCMD(ulong cmd_id)
        {
            // Unregistered commands and the heartbeat are not tracked and count as accepted.
            if (!_cmd_up_2_up.ContainsKey(cmd_id))
                return true;

            if (cmd_id == C_GATE_HEARTBEAT_REQ)
                return true;

            // The deadline field is refreshed even when the command is then rejected as a
            // duplicate.
            EndTime = Time.realtimeSinceStartup + _process_cmd_hold_time;

            foreach (CmdProcessItem item in _cmd_process_list)
            {
                if (item != null && item.ID == cmd_id)
                {
                    // Returns false when the same request is already pending, so no second entry
                    // is added.
                    return false;
                }
            }

            CmdProcessItem command = new CmdProcessItem(cmd_id, EndTime);
            _cmd_process_list.AddLast(command);
            return true;
        }

        /// <summary>
        /// Static out-target for the lookup in RemoveCMD; it keeps the last looked-up request id.
        /// </summary>
        private static ulong up_cmd_id = 0;

        // <summary>
        /// 移除cmd
        /// </summary>
        /// <param name="down_cmd_id"></param>
        public void RemoveCMD(ulong down_cmd_id)
        {
            CmdProcessItem item = null;
            // Any incoming reply, registered or not, clears the unanswered-heartbeat count.
            _current_heart_count = 0;

            if (!_cmd_down_2_up.TryGetValue(down_cmd_id, out up_cmd_id))
                return;

            // Removes only the first entry matching either the mapped request or the reply id
            // itself, so one reply settles one pending request.
            foreach (CmdProcessItem i in _cmd_process_list)
            {
                if (i != null && i.ID == up_cmd_id)
                {
                    item = i;
                    break;
                }

                if (i != null && i.ID == down_cmd_id)
                {
                    item = i;
                    break;
                }
            }

            if (item == null)
                return;

            _cmd_process_list?.Remove(item);
        }
        
        public void OnReset()
        {
            // The callback runs before the state is cleared, so it sees the pending list as it
            // was.
            ConnectCallBackAction?.Invoke();
            ClearData();
        }

        public void ClearData()
        {
            _current_heart_count = 0;
            _cmd_process_list.Clear();
            IsProcessNet = false;
            // Heartbeats are always re-enabled here, while SetConnectStatue can turn them on or
            // off.
            IsBeginHeartBeat = true;
            EndTime = float.MinValue;
        }
        
        public bool IsBlockCmd(ulong cmd_id)
        {
            // While in game every command counts as blocking; outside it only registered requests
            // do.
            if ( _cmd_up_2_up.ContainsKey( cmd_id ) )
            {
                return true;
            }

            if ( ConnectCtrl.Instance.IsInGame == true )
                return true;
            return false;
        }

        public void OptPackage(SendData send_data, Queue<SendData> packet_queue = null)
        {
            // Only the packet's data and id are used; packet_queue is ignored.
            OptSinglePackage(send_data.Data, send_data.UMsgId);
        }
        
        public void OptSinglePackage(byte[] pkg, ulong command_id)
        {
            // Blocking packets other than the heartbeat go to SaveOnePakage; nothing is done with
            // the rest.
            if (IsBlockCmd(command_id) && command_id != C_GATE_HEARTBEAT_REQ)
                SaveOnePakage?.Invoke(pkg, command_id);
        }
        
        public float GetLastSendHeartTime()
        {
            return _last_time_send_heart_beat;
        }
        
        private static uint C_GATE_HEARTBEAT_REQ = 20020001;
    }

    /// <summary>
    /// A pending request: its command id and the realtimeSinceStartup deadline after which it
    /// counts as overdue.
    /// </summary>
    public class CmdProcessItem
    {
        public ulong ID;

        public float EndTime;

        public CmdProcessItem(ulong id, float time)
        {
            ID = id;
            EndTime = time;
        }
    }
}
