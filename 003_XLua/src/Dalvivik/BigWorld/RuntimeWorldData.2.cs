using ProtoBuf;
using UnityEngine;
using Dalvivik.BigWorld;

namespace Dalvivik.BigWorld
{
    /// <summary>
    /// World grid layout. Lua can read every field, but the wrapper registers no setter for
    /// BlockCount, so only C# code assigns it.
    /// </summary>
    public class RuntimeWorldData
    {
        /// <summary>
        /// Block数量
        /// </summary>
        public int BlockCount;


        /// <summary>
        /// 世界范围
        /// </summary>
        public Vector4 WorldRange;

        
        /// <summary>
        /// 世界行数
        /// </summary>
        public int Row;

        /// <summary>
        /// 世界列数
        /// </summary>
        public int Column;

        
        /// <summary>
        /// 每一块大地形的长度
        /// </summary>
        public int SplitStep;

        /// <summary>
        /// 每一块对应的实例ID
        /// </summary>
        public int InstanceCount;
    }
}
