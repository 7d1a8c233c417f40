using Norribex;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using System.Xml;
using UnityEngine;
namespace Framework
{
    public static class LoginMgr
    {
        public static bool HadLogin = false;
        public static uint ProtocolVersion;
        public const string LoginName = "LoginName";
        public const string LoginPassword = "LoginPassword";
        public static string Version;
        public static string token;
        public static uint timeStamp;


        /// <summary>
        /// When false, GameServerConnection uses LoginDomain and LoginDomainPort. When true, it
        /// uses the selected server from ServerListData.
        /// </summary>
        public static bool ConnectLoginServerDevelopMode = true;
        public static string LoginServerURl = string.Empty;
        public static string LoginDomain = string.Empty;
        public static int LoginDomainPort = 2001;

    }

    public class ServerListData
    {
        public static readonly ServerListData Instance = new ServerListData();

        static bool _read_server_done = false;

        /// <summary>
        /// {0} receives the account.
        /// </summary>
        public static string MyServerUrl = "http://203.0.113.10/server_record.php?account={0}";

        private int _current_select_id = 0;

        private readonly Dictionary<int, ServerData> _server_infos = new Dictionary<int, ServerData>();

        /// <summary>
        /// Recent servers, kept newest first by ReadMyServerXml.
        /// </summary>
        private readonly List<MyServerData> MyServerInfos = new List<MyServerData>();


        string _override_gate_domain;
        int _override_gate_port;
        ServerListData() { }

        public static string GetServerPath() {
            return LoginMgr.LoginServerURl;
           
        }


        public static bool IsVersionMaster()
        {
            return true;
        }

        public void SetOverrideDomainPort(string domain, int port) {
            _override_gate_domain = domain;
            _override_gate_port = port;        
        }

        /// <summary>
        /// 服务器IP_Domain
        /// </summary>
        /// <returns></returns>
        public string GetDomain()
        {
            // A non-empty override domain wins over the selected server's IP.
            if (!string.IsNullOrEmpty(_override_gate_domain)) {
                return _override_gate_domain;
            }
            return GetServerInfoByID(Current_Select_ID).IP;
        }

        /// <summary>
        /// 服务器端口
        /// </summary>
        /// <returns></returns>
        public int GetPort()
        {
            // A port of 0 means no override.
            if (_override_gate_port != 0) {
                return _override_gate_port;
            }

            return GetServerInfoByID(Current_Select_ID).Port;
        }

        /// <summary>
        /// 当前选择的服务器ID
        /// </summary>
        public int Current_Select_ID
        {
            get
            {
                // Zero means no explicit selection. The default is then recomputed on every read,
                // so it follows later list updates.
                if (_current_select_id == 0)
                {
                    return _GetCurrentServerID();
                }
                return _current_select_id;
            }
            set { _current_select_id = value; }
        }

        public string GetSelfServerName()
        {
            return GetServerInfoByID(Current_Select_ID).Name;
        }

        public void AddServerData(ServerData data)
        {
            // A duplicate ID replaces the earlier entry, so rereading the list overwrites stale
            // data.
            if (_server_infos.ContainsKey(data.ID))
            {
                _server_infos[data.ID] = data;
            }
            else
            {
                _server_infos.Add(data.ID, data);
            }
        }

        public Dictionary<int, ServerData> GetServerInfos()
        {
            return _server_infos;
        }

        public ServerData GetServerInfoByID(int id)
        {
            ServerData data;
            // Returns the type's default value when the ID is absent.
            _server_infos.TryGetValue(id, out data);
            return data;
        }

        /// <summary>
        /// Returns servers with Flag 2, IDs in descending order, so index 0 is the highest ID.
        /// </summary>
        public int[] GetRecommondServers()
        {
            List<int> number = new List<int>();
            foreach (var pair in _server_infos)
            {
                if (pair.Value.Flag == 2)
                {
                    number.Add(pair.Value.ID);
                }
            }
            number.Sort((int t1, int t2) =>
            {
                return t2.CompareTo(t1);
            });
            return number.ToArray();
        }

        public MyServerData[] GetMyServers()
        {
            return MyServerInfos.ToArray();
        }

        /// <summary>
        /// Default when nothing is selected, in this order: the first recent server (newest first)
        /// that is still in the server list; then the highest-ID recommended server; then the last
        /// entry enumerated in the list; and finally 1 when the list is empty.
        /// </summary>
        int _GetCurrentServerID()
        {
            if (MyServerInfos.Count > 0)
            {
                for (var index = 0; index < MyServerInfos.Count; index++)
                {
                    if (_server_infos.ContainsKey(MyServerInfos[index].ID))
                    {
                        return MyServerInfos[index].ID;
                    }
                }
            }
            var rec_server_infos = GetRecommondServers();
            if (rec_server_infos.Length > 0)
            {
                return rec_server_infos[0];
            }
            if (_server_infos.Count > 0)
            {
                var last_id = 0;
                foreach (var pair in _server_infos)
                {
                    last_id = pair.Value.ID;
                }
                return last_id;
            }
            return 1;
        }
        /// <summary>
        /// An unknown state gives an empty name and green.
        /// </summary>
        public static string GetStateName(ServerState state, out Color color)
        {
            string state_name = string.Empty;

            switch (state)
            {
                case ServerState.Fluent:
                    state_name = ("Fluent");
                    color = Color.green;
                    break;

                case ServerState.Hot:
                    state_name = ("Hot");
                    color = Color.red;
                    break;

                case ServerState.Maintain:
                    state_name = ("Maintain");
                    color = Color.gray;
                    break;
                default:
                    color = Color.green;
                    break;
            }
            return state_name;
        }

        public static IEnumerator ReadServerInfos()
        {
            yield return ReadXml();
        }

        public static IEnumerator ReadXml()
        {
            string file_path = GetServerPath();
            var www = new WWW(file_path);
            while (www.error == null && !www.isDone)
            {
                yield return www;
            }
            if (www.error != null)
            {
                Develop.LogError("ReadXml www.error" + www.error);
                // Retries at once by starting a fresh read coroutine, with no delay or limit; this
                // one then ends.
                Norribex.Main.StartCoroutine(ReadServerInfos());
                www.Dispose();
                yield break;
            }
            string file_content = www.text;
            // Set before parsing. The parsing below has no yield, so it finishes in this same
            // frame before any WaitUntil on this flag resumes.
            _read_server_done = true;

            //release www
            www.Dispose();

            var server_list = new XmlDocument();
            // With no resolver, DTDs and external entities in the downloaded file are not fetched.
            server_list.XmlResolver = null;
            server_list.LoadXml(file_content);
            XmlNode server_list_node = server_list.DocumentElement;
            if (server_list_node != null)
            {
                XmlNode servers_node = server_list_node.SelectSingleNode("Servers");
                if (servers_node != null)
                {
                    foreach (XmlNode server_node in servers_node.ChildNodes)
                    {
                        if (server_node.Attributes != null)
                        {
                            // int.Parse throws on a missing or non-numeric attribute. That ends
                            // this coroutine and keeps only the servers added before it.
                            var server_info = new ServerData
                            {
                                ID = int.Parse(server_node.Attributes["ID"].Value),
                                Name = server_node.Attributes["Name"].Value,
                                IP = server_node.Attributes["IP"].Value,
                                Port = int.Parse(server_node.Attributes["Port"].Value),
                                State = int.Parse(server_node.Attributes["State"].Value),
                                Flag = int.Parse(server_node.Attributes["Flag"].Value),
                            };
                            Instance.AddServerData(server_info);
                        }
                    }
                }
                else
                {
                    Develop.LogError("can't find Servers XmlNode");
                }
            }
        
        }

        public static IEnumerator ReadMyServerXml(string url, Action callback)
        {
            // Waits for the server list because the default selection only accepts recent servers
            // whose ID appears in it.
            yield return new WaitUntil(() => { return _read_server_done; });
            var www = new WWW(url);
            while (www.error == null && !www.isDone)
            {
                yield return www;
            }
            if (www.error != null)
            {
                Develop.LogError("www.error != null" + www.error);
                // The callback runs on a download failure too, and the previous recent list is
                // kept.
                if (callback != null) {
                    callback();
                }
                yield break;
            }
            string file_content = www.text;
            //release www
            www.Dispose();
            try {
                var myservers = UnityEngine.JsonUtility.FromJson<MyServer>(file_content);
                if (myservers != null) {
                    Instance.MyServerInfos.Clear();
                    for (int i = 0; i < myservers.ServerRecords.Count; i++) {
                        MyServerData data = new MyServerData() {
                            ID = myservers.ServerRecords[i].server_id,
                            level = myservers.ServerRecords[i].role_level,
                            time = System.Convert.ToDateTime(myservers.ServerRecords[i].login_time).Ticks
                        };
                        Instance.MyServerInfos.Add(data);
                    }
                    // Newest login first, so _GetCurrentServerID prefers the most recently used
                    // server. Convert.ToDateTime parses using the current culture.
                    Instance.MyServerInfos.Sort((MyServerData t1, MyServerData t2) =>
                    {
                        return t2.time.CompareTo(t1.time);
                    });
                }
                else {
                    Instance.MyServerInfos.Clear();
                }
            } catch (Exception e) {
                Develop.LogError(e.Message);
            }
            if (callback != null) {
                callback();
            }
        }
        /// <summary>
        ///  Stores a string array, using a separator character
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="separator">Separator character</param>
        /// <param name="string_array">String array</param>
        /// <returns>Returns true if success</returns>
        public static bool SetStringArray(string key, char separator, params string[] string_array)
        {
            // An empty array writes nothing and returns false. Elements that contain the separator
            // come back as extra elements when read.
            if (string_array.Length == 0)
                return false;

            try
            {
                UnityEngine.PlayerPrefs.SetString(key, string.Join(separator.ToString(), string_array));
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores a string array, using new line as the default separator
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="string_array">String array</param>
        /// <returns>Returns true if success</returns>
        public static bool SetStringArray(string key, params string[] string_array)
        {
            if (!SetStringArray(key, '\n', string_array))
                return false;

            return true;
        }

        /// <summary>
        /// Adds a string to the top of the string array stored in key, where
        /// each element is separated by a new line.
        /// Other occurrences of the content are dropped and at most 5 elements are kept.
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="content">Content to append to the string array</param>
        /// <returns>Returns true if success</returns>
        public static bool AddStringArray(string key, string content)
        {
            // Get the content from which we are going to append to
            var in_values = GetStringArray(key);

            // Verify if there are No values, if so, use default method to store the string array
            if (StringUtil.IsNullOrEmpty(in_values[0]))
                return SetStringArray(key, new string[] { content });

            // Build the stored string with the content at the top
            int copy_amount = 0;
            // When the key is absent, GetStringArray(key) returns one null element, so the check
            // above stores content directly and this path is skipped.
            var temp_values = new StringBuilder();

            temp_values.Append(content);
            copy_amount++;

            // Copies of content are skipped, and copy_amount caps the total at 5 including
            // content. Example: stored "A\nB\nC" plus "B" becomes "B\nA\nC".
            for (int i = 0; i < in_values.Length; i++)
            {
                if (!content.Equals(in_values[i]) && copy_amount < 5)
                {
                    temp_values.Append('\n');
                    temp_values.Append(in_values[i]);
                    copy_amount++;
                }
            }

            // Store the result
            try
            {
                UnityEngine.PlayerPrefs.SetString(key, temp_values.ToString());
            }
            catch (Exception e)
            {
                Develop.LogError(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Retrieve a string array from the key using a separator character entered by parameter
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="separator">Separator character</param>
        /// <returns>string array</returns>
        public static string[] GetStringArray(string key, char separator)
        {
            if (UnityEngine.PlayerPrefs.HasKey(key))
                return UnityEngine.PlayerPrefs.GetString(key).Split(separator);

            return new string[0];
        }

        /// <summary>
        /// Retrieve a string array from the key using the predefined separator character
        /// </summary>
        /// <param name="key">Key</param>
        /// <returns>string array</returns>
        public static string[] GetStringArray(string key)
        {
            if (UnityEngine.PlayerPrefs.HasKey(key))
                return UnityEngine.PlayerPrefs.GetString(key).Split('\n');

            // Returns one null element rather than an empty array, so callers can read [0] without
            // a length check. The separator overloads return an empty array or defaults instead.
            return new string[1];
        }

        /// <summary>
        /// Retrieve a string array from the key using a separator character entered by parameter
        /// If the key is not found, then, create a string array with a length of default_size and
        /// fill it up with the default_value
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="separator">Separator charater</param>
        /// <param name="default_value">Value by default</param>
        /// <param name="default_size">Size of the array to return</param>
        /// <returns>string array</returns>
        public static string[] GetStringArray(string key, char separator, string default_value, int default_size)
        {
            if (UnityEngine.PlayerPrefs.HasKey(key))
                return UnityEngine.PlayerPrefs.GetString(key).Split(separator);

            var def_string_array = new string[default_size];
            for (int i = 0; i < default_size; i++)
            {
                def_string_array[i] = default_value;
            }

            return def_string_array;
        }

        /// <summary>
        /// Retrieve a string array from the key using the predefined separator character
        /// If the key is not found, then, create a string array with a length of default_size and
        /// fill it up with the default_value
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="default_value">Value by default</param>
        /// <param name="default_size">Size of the array to return</param>
        /// <returns>string array</returns>
        public static string[] GetStringArray(string key, string default_value, int default_size)
        {
            return GetStringArray(key, '\n', default_value, default_size);
        }
    }
    [Serializable]
    public class MyServer {
        [UnityEngine.SerializeField]
        public List<MyServerDataTemp> ServerRecords;
    }
}
