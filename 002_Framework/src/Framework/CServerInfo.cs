/*
 * Holds the process-wide list of game servers and the index of the selected one.
 * ReadServerListFromXml fills the list from TestServerInfo. GetServerInfo() returns the entry at
 * CurrentServerIndex, or logs an error and returns null when the list is empty or the index is out
 * of range. The constants are configuration key names.
 */
using System.Collections.Generic;

namespace Framework
{
    public static class ServerConfig
    {
        #region  Server Config Key

        /// <summary>
        /// 登录服务器列表地址是不是来自本地数据库
        /// </summary>
        public const string SERVER_FILE_READ_FROM_SQLITE = "SERVER_FILE_READ_FROM_SQLITE";

        /// <summary>
        /// serverIds seperated by ';' we use it to identify the test servers
        /// </summary>
        public const string TEST_SERVER_ID = "test_serverId";

        /// <summary>
        /// ignore the login from webdb
        /// </summary>
        public const string IS_IGNORE_LOGIN = "IS_IGNORE_LOGIN";

        /// <summary>
        /// webdb login name, disable webdb check
        /// </summary>
        public const string DEFAULT_LOGIN_NAME = "DEFAULT_LOGIN_NAME";

        /// <summary>
        /// webdb login secret, disable webdb check
        /// </summary>
        public const string DEFAULT_LOGIN_SECRET = "DEFAULT_LOGIN_SECRET";

        #endregion

        /// <summary>
        /// 所有服务器信息列表
        /// </summary>
        private static readonly List<GameServerInfo> _server_infos = new List<GameServerInfo>();

        /// <summary>
        /// 当前选择的服务器
        /// </summary>
        public static int CurrentServerIndex = 0;


        /// <summary>
        /// Exposes the live list, so it reflects later reloads.
        /// </summary>
        public static IEnumerable<GameServerInfo> ServerInfos
        {
            get { return _server_infos; }
        }

        /// <summary>
        /// Indexes the list directly with no range check, so an invalid index throws
        /// ArgumentOutOfRangeException, unlike the parameterless overload, which returns null.
        /// </summary>
        public static GameServerInfo GetServerInfo(int index)
        {
            return _server_infos[index];
        }

        //是否加载资源
        static bool _is_initialized = false;

        /// <summary>
        /// 加载服务器配置文件
        /// </summary>
        public static void Initialize()
        {
            // Only sets the flag; repeated calls do nothing further.
            if (_is_initialized)
            {
                return;
            }
            _is_initialized = true;
        }

        /// <summary>
        /// 读取 ServerList.xml
        /// </summary>
        public static bool ReadServerListFromXml()
        {
            ServersInfo[] ret = TestServerInfo.ReadServerListFromXml();
            // A null result from the reader means failure and leaves the list unchanged.
            if (ret == null)
            {
                return false;
            }

            // The list is cleared only when the new result has entries, so an empty array keeps
            // the previous servers and still returns true.
            if (ret.Length > 0)
            {
                _server_infos.Clear();
            }


            foreach (ServersInfo svr in ret)
            {
                _server_infos.Add(new GameServerInfo(svr.IP, svr.Port, svr.Name));
            }

            return true;
        }


        public static void OnReset()
        {
        }


        /// <summary>
        ///获取当前索引指定的服务器信息
        /// </summary>
        public static GameServerInfo GetServerInfo()
        {
            // CurrentServerIndex is a public field that any code can set, so its value is
            // validated on each read.
            int current_index = CurrentServerIndex;
            if (_server_infos.Count <= 0)
            {
                Develop.LogError("no ServerInfo");
                return null;
            }
            if (current_index < 0 || current_index >= _server_infos.Count)
            {
                Develop.LogError(string.Format("ServerInfo index overflow." + current_index));
                return null;
            }
            return _server_infos[current_index];
        }
    }

    /// <summary>
    /// 服务器信息
    /// </summary>
    public class GameServerInfo
    {
        /// <summary>
        /// Immutable once built; each entry copies the IP, port and name from one ServersInfo.
        /// </summary>
        public readonly string IP_Addr;
        public readonly int PortNo;
        public readonly string Name;

        public GameServerInfo(string ip_addr, int port_no, string name)
        {
            IP_Addr = ip_addr;
            PortNo = port_no;
            Name = name;
        }
    }
}
