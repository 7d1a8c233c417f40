using UnityEngine;

namespace Framework
{
    public struct MoveData
    {
        public Vector3 pos;//位置
        public ushort dir;//效果朝向顺时针从0s开始 ，请求移动->寻路用
        public uint mod;//移动模式强制走路、边跑边打、走位等,请求移动信号模式
        /// <summary>
        /// start_time is unsigned, so subtracting a later time wraps around.
        /// </summary>
        public ulong start_time;//开始移动时间
    }
}
