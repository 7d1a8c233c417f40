/*
 * Asset holding display settings for each terrain type, such as color, name and an optional
 * resource path, plus a grid spacing value.
 */
using UnityEngine;

namespace Dalvivik.DungeonTerrain
{
    /// <summary>
    /// 地形类型数据   这边只存放记录项 可以随着Excel修改改动  保证运行时Setting的存储是稳定的(对应Excel 及 Enum)
    /// </summary>
    public class TerrainRecordSetting : ScriptableObject
    {
        public float Interval = 1f;//格子间隔

        public TerrainTypeData[] TerrainTypeData = new TerrainTypeData[0];
        public TerrainTypeData GetSettingByType(TerrainType type)
        {

            // Returns the first entry with a matching type; with no match it logs an error and
            // returns null, so callers must handle null.
            foreach (var data in TerrainTypeData)
            {
                if (data.terrain_type == type)
                {
                    return data;
                }
            }
            Debug.LogError("使用未知地形，请先配置:  " +type.ToString());
        
            return null;
        }
    }
    [System.Serializable]
    public class TerrainTypeData
    {
        public TerrainType terrain_type;
        public Color color = Color.white;
        public string name = "地形";
        public string EffectPath = string.Empty;//外部模型资源 可以是空
    }
}
