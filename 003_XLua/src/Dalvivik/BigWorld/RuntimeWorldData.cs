using UnityEngine;

namespace Dalvivik.BigWorld
{
    /// <summary>
    /// 世界数据
    /// </summary>
    public class RuntimeWorldData
    {
        /// <summary>
        /// 大地图范围
        /// </summary>
        public Vector4 WorldRange;

        /// <summary>
        /// 大地图行
        /// </summary>
        public int Row;

        /// <summary>
        /// 大地图列
        /// </summary>
        public int Column;

        /// <summary>
        /// 分块尺寸
        /// </summary>
        public int SplitStep;

        /// <summary>
        /// 实例个数
        /// </summary>
        public int InstanceCount;

        /// <summary>
        /// 切块数量
        /// </summary>
        public int BlockCount => Column * Row;
    }
}
