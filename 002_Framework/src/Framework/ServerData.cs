/*
 * Describes a server entry: id, display name, IP address, port, state code and flag.
 */
using UnityEngine;

namespace Framework
{
    public struct ServerData
    {
        public int ID;
        public string Name;//显示的名字
        public string IP;
        public int Port;
        public int State;//服务器状态，0是维护，1是流畅，2是火爆
        public int Flag;
    }
}
