namespace Framework
{
    public enum Type_Scene
    {
        /// <summary>
        /// Type_None is zero, the value of an unset field.
        /// </summary>
        Type_None,
        Type_Normal,//普通场景
        Type_OutLand,//外州
        Type_SingleDungeon,//单人副本
        Type_MultiDungeon,//多人副本
        Type_PinnacleAreaDungeon,//多人巅峰副本
        Type_SingleArenaDungeon,//单人演武场副本
        Type_SkyWorld,//天空之上
        World_Boss,
    }
}
