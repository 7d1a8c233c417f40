/*
 * Holds a server ID, a long time value and a level.
 */
using UnityEngine;

namespace Framework
{
    public struct MyServerData
    {
        public int ID;
        public long time;
        public int level;
    }
}
