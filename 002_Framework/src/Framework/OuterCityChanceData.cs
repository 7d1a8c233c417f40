/*
 * One row of table configuration for an outer-city unit: display name and colour, level, model,
 * icon, rotation, click type and the sizes that the event-point colliders read. Clear resets every
 * field to zero or empty.
 */
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 数据表数据
    /// </summary>
    public class OuterCityChanceData
    {
        /// <summary>
        /// <see cref="OuterCityDefine.UnitType"/>
        /// </summary>
        public int ID;      
        public string Name; //名称
        public int NameColor; //颜色
        public int Level; //等级
        public string Model; //模型
        public int HexRadius; //触发半径
        public Vector3 Rotation; //模型旋转角度
        public string Icon; //模型对应的图标 放在Atlas/Abs文件名里面，根据这个名称去查询到图集
        /// <summary>
        /// The collider code reads this as ten-thousandths, so 10000 means 1.0, and 0 is treated as
        /// 1.
        /// </summary>
        public int Scale; //模型缩放比例
        public int eventtype; //点击事件类型
        public int Distance; //单位触发点距离

        public OuterCityChanceData()
        {
            
        }

        public void Clear()
        {
            ID = 0;
            Name = string.Empty;
            NameColor = 0;
            Level = 0;
            Model = string.Empty;
            HexRadius = 0;
            Rotation = Vector3.zero;
            Icon = string.Empty;
            Scale = 0;
            eventtype = 0;
            Distance = 0;
        }
    }
}
