/*
 * Serializable record of a server id, a login time string and a role level.
 */
using UnityEngine;

namespace Framework
{
    [System.Serializable]
    public struct MyServerDataTemp
    {
        public int server_id;
        public string login_time;
        public int role_level;
    }
}
