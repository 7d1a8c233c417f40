/*
 * Stores one scene's terrain grid as an asset: size and origin settings, a default terrain type,
 * and cells grouped into blocks. A cell is found by turning its index into a block key, scanning
 * LstBlock for that key, and then scanning that block's cells for an exactly equal index. The
 * static overloads take the block list as an argument so they work on any list, and the instance
 * overloads pass LstBlock.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Dalvivik.DungeonTerrain
{
    /// <summary>
    /// 每个地图打开生成对于每个地图的配置
    /// </summary>
    public class TerrainRecordData : ScriptableObject
    {
        public string scene_path;
        public TerrainType DefaultType;
        public float GridSize = 1f;//格子大小
        public int RowNum = 10;
        public int ColumnNum = 10;
        public Vector2 StartPos = Vector2.zero;
        public GridData GetGridByIndex(Vector2 index_vector)
        {

            return GetGridByIndex(LstBlock, index_vector);
        }
        public GridBlock GetBlockByIndex(Vector2 index_vector)
        {
            return GetBlockByIndex(LstBlock, index_vector);
        }
        public GridBlock GetBlockByKey(string key)
        {
            return GetBlockByKey(LstBlock, key);
        }
        public static GridData GetGridByIndex(List<GridBlock> LstBlock, Vector2 index_vector)
        {
            var block = GetBlockByIndex(LstBlock, index_vector);

            if (block != null)
            {
                // Returns null when the block exists but holds no cell with that exact index.
                var grid = block.LstGrid.Find(m => m.IndexVector == index_vector);
                return grid;
            }

            return null;
        }
        public static GridBlock GetBlockByIndex(List<GridBlock> LstBlock, Vector2 index_vector)
        {
            var block_key = GridData.GetKey(index_vector);
            return GetBlockByKey(LstBlock, block_key);
        }
        public static GridBlock GetBlockByKey(List<GridBlock> LstBlock, string key)
        {
            // This is a linear search, and when keys repeat the first block wins.
            int iFind = LstBlock.FindIndex(m => m.Key == key);
            if (iFind >= 0)
            {
                return LstBlock[iFind];
            }
            return null;
        }
        public List<GridBlock> LstBlock = new List<GridBlock>();
    }
    [System.Serializable]
    public class GridBlock
    {
        public GridBlock(string key)
        {
            Key = key;
        }
        public string Key;
        public List<GridData> LstGrid = new List<GridData>();
    }
    /// <summary>
    /// 一个grid单位的信息
    /// </summary>
    [System.Serializable]
    public class GridData
    {
        public Vector2 IndexVector = Vector2.one;
        public TerrainType TerrainType = TerrainType.TerrainType1;
        public GridData(Vector2 Pos, TerrainType TerrainType)
        {
            this.IndexVector = Pos;
            this.TerrainType = TerrainType;
        }
        public GridData() { }
        public string GetKey()
        {
            // Each axis is divided by 100 and rounded up: index (150, 20) gives "2_1", (100, 100)
            // gives "1_1" and (0, 0) gives "0_0", so indices 1 through 100 share one block per
            // axis.
            return string.Format("{0}_{1}",
                Mathf.CeilToInt(IndexVector.x / 100f),
                Mathf.CeilToInt(IndexVector.y / 100f));
        }
        public static string GetKey(Vector2 IndexVector)
        {
            return string.Format("{0}_{1}",
                Mathf.CeilToInt(IndexVector.x / 100f),
                Mathf.CeilToInt(IndexVector.y / 100f));
        }
    }
}
