namespace Framework.Battle
{
    /// <summary>
    /// 目标阵营
    /// </summary>
    public enum BattleTargetSide
    {
        /// <summary>
        /// 友方目标
        /// </summary>
        Friendly,

        /// <summary>
        /// 敌方目标
        /// </summary>
        Hostile,

        /// <summary>
        /// 全部
        /// </summary>
        All
    }
}
