namespace Framework
{
    /// <summary>
    /// 周边远征物体数据
    /// </summary>
    public class OuterCityBaseItem
    {
        /// <summary>
        /// 玩家唯一ID
        /// </summary>
        public ulong Uid;

        /// <summary>
        /// 配置ID
        /// </summary>
        public uint Tid;

        /// <summary>
        /// 库存
        /// </summary>
        public uint Stock;
        
        /// <summary>
        /// Map coordinates in hundredths of a scene unit, as SetPostion divides them by 100.
        /// </summary>
        public int X;
        public int Y;
        public uint EventId; //服务器事件ID
        
        public OuterCityBaseItem()
        {
            
        }

        /// <summary>
        /// X, Y and EventId are kept by Clear.
        /// </summary>
        public virtual void Clear()
        {
            Uid = 0;
            Tid = 0;
            Stock = 0;
        }
    }
}
