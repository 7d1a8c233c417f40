/*
 * Serialized asset describing a world split into a grid of blocks: its origin, size, column count
 * and cell step, plus per-block terrain and placed units. WorldManager.Init reads these values and
 * enumerates GenerateBlock to wrap each BlockData in a SceneBlock.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Dalvivik.BigWorld
{
    public class WorldData : ScriptableObject
    {
        public Vector2 Origin = Vector2.zero;                       // 世界大世界起点
        public Vector2 Size = Vector2.zero;                         // 世界大世界尺寸
        public int ColumnNumber = 10;                               // 列数，由一个基础分块决定
        public int SplitStep = 100;                                 // 步长，由一个基分块决定
        public int InstanceCount;                                   // 资源数量
        public Vector2 TerrainPivot = new Vector2(0.0f, 0.0f);      // 地形点中点
        public BlockData[] Blocks = new BlockData[0];               // 块数据
        public CameraInfo[] CameraInfos = new CameraInfo[0];        // 摄像机信息

        /// <summary>
        /// Replaces any existing blocks with number fresh ones whose Index equals their array
        /// position, so indices run from 0 to number - 1.
        /// </summary>
        public void CreateBlocks(int number)
        {
            Blocks = new BlockData[number];
            for (int i = 0; i < Blocks.Length; i++)
            {
                Blocks[i] = new BlockData();
                Blocks[i].Index = i;
            }
        }

        /// <summary>
        /// Lazy: each enumeration builds new SceneBlock objects, one per entry, in the order of
        /// Blocks.
        /// </summary>
        public IEnumerable<SceneBlock> GenerateBlock()
        {
            foreach (BlockData data in Blocks)
            {
                yield return new SceneBlock(this, data);
            }
        }
    }

    [System.Serializable]
    public class BlockData
    {
        /// <summary>
        /// Stays -1 until CreateBlocks assigns the array position.
        /// </summary>
        public int Index = -1;
        public Vector3 LocalPosition = Vector3.zero;
        public GameObject TerrainAsset;
        public int Face;
        public SceneUnitData[] SceneUnits = new SceneUnitData[0];
    }

    [System.Serializable]
    public class SceneUnitData
    {
        public GameObject UnitAsset;
        public Vector3 LocalPosition = Vector3.zero;
        public Vector3 LocalEuler = Vector3.zero;
        public Vector3 LocalScale = Vector3.one;
    }
}
