namespace Framework
{
    /// <summary>
    /// 周边远征怪物单位
    /// </summary>
    public class OuterCityEventItem : OuterCityBaseItem
    {
        /// <summary>
        /// 玩家状态
        /// <see cref="OuterCityDefine.PlayerState"/>
        /// </summary>
        public uint State;
        /// <summary>
        /// 名字
        /// </summary>
        public string Name;
        /// <summary>
        /// 等级
        /// </summary>
        public uint Level;
        /// <summary>
        /// VIP等级
        /// </summary>
        public uint Vip;

        /// <summary>
        /// 公会ID
        /// </summary>
        public ulong Guild;

        /// <summary>
        /// 公会名
        /// </summary>
        public string GuildName;

        /// <summary>
        /// 保护罩开始时间
        /// </summary>
        public ulong ProtectBeginTime;
        
        public uint Portrait;
        public uint FightCapacity;
        public ulong Hp;
        public ulong MaxHp;
        /// <summary>
        /// Declared new here, hiding the uint Stock of the base class.
        /// </summary>
        public long Stock;
        public bool IsNovice;

        public OuterCityEventItem()
        {
            
        }

        /// <summary>
        /// Only base fields and the fields up to ProtectBeginTime are reset; Portrait, Hp, the new
        /// Stock and the rest keep their values.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            State = 0;
            Name = string.Empty;
            Level = 0;
            Vip = 0;
            Guild = 0;
            GuildName = string.Empty;
            ProtectBeginTime = 0;
        }
    }
}
