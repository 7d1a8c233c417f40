using UnityEngine;

namespace Dalvivik.BigWorld
{
    /// <summary>
    /// 每个block的标记（策略地图中使用）
    /// </summary>
    public enum StrategyBlockFlag
    {
        /// <summary>
        /// The values match the ints stored in flag arrays; GatBlockFlag casts them directly.
        /// </summary>
        Hide = 0, //隐藏
        Show = 1, //显示
        Loading = 2, //显示载入
        Center = 3, //中心
    }

    /// <summary>
    /// 策略地图「步进地图」！
    /// </summary>
    public class StrategyMap
    {
        /// <summary>
        /// 载入「策略地图」
        /// </summary>
        public static readonly int[] LoadingStrategyMap = {
            1, 1, 1,
            1, 3, 1,
            1, 1, 1
        };

        /// <summary>
        /// 地图标记
        /// </summary>
        private readonly int[] _strategy_map;

        /// <summary>
        /// 地图行数
        /// </summary>
        private readonly int _map_row = 3;

        /// <summary>
        /// 地图列数
        /// </summary>
        private readonly int _map_column = 3;

        /// <summary>
        /// 地图中间索引
        /// </summary>
        public int CenterIndex;

        /// <summary>
        /// 构造函数
        /// </summary>
        public StrategyMap(int[] flags, int row, int column)
        {
            _map_row = row;
            _map_column = column;
            // flags must hold exactly row*column entries. Otherwise the map stays null, every
            // query returns Hide, and CenterIndex becomes 0.
            if (flags.Length == _map_row * _map_column)
            {
                _strategy_map = flags;
            }
            else
            {
                Debug.LogError("wrong");
            }
        
            // The centre is the first Center cell in row-major order; with no Center cell,
            // CenterIndex stays 0.
            for (int i = 0; i < _map_row * _map_column; i++)
            {
                if (GatBlockFlag(i) == StrategyBlockFlag.Center)
                {
                    CenterIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// 行数
        /// </summary>
        public int MapRowCount => _map_row;

        /// <summary>
        /// 列数
        /// </summary>
        public int MapColumnCount => _map_column;

        /// <summary>
        /// 能装下的map 长度
        /// </summary>
        public int MapLength => _map_row * _map_column;

        /// <summary>
        /// 获得策略地图业中的某一个Box策略
        /// </summary>
        public StrategyBlockFlag GatBlockFlag(int target_index)
        {
            if (_strategy_map == null)
            {
                return StrategyBlockFlag.Hide;
            }

            // Out-of-range indices such as -1 read as Hide, so callers need not bounds-check.
            if (target_index < 0 || target_index >= MapLength)
            {
                return StrategyBlockFlag.Hide;
            }

            // Integers outside the enum are cast without a check.
            return (StrategyBlockFlag)_strategy_map[target_index];
        }
    }
}
