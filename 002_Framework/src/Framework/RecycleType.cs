namespace Framework
{
    /// <summary>
    /// Values are explicit, so reordering members keeps their numbers.
    /// </summary>
    public enum RecycleType
    {
        /// <summary>
        /// 永不释放，始终在内存中常驻
        /// </summary>
        Type_Never = 0,

        /// <summary>
        /// 最近没被使用的情况下释放
        /// </summary>
        Type_Use = 1,

        /// <summary>
        /// 有没使用计数器来记录使用计数
        /// </summary>
        Type_Refrence = 2
    }
}
