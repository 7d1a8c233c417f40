namespace Framework.Battle
{
    /// <summary>
    /// 目标类型
    /// </summary>
    public enum BattleTargetType
    {
        /// <summary>
        /// 战斗单位
        /// </summary>
        BattleActor,

        /// <summary>
        /// 战斗场景，目标不可为空
        /// </summary>
        BattleScene,

        /// <summary>
        /// 战斗单位的某个站位，作为目标将获取目标战斗单位所有分布位置
        /// </summary>
        ActorSpot,       

        /// <summary>
        /// 战场阵营站位中心，不受具体战斗单位变动影响，与战斗双方开局地点和人数有关
        /// </summary>
        CampSpotCenter,
    }
}
