/*
 * Treasure event on the outer-city map, adding a treasure item id and a map id, both reset by
 * Clear along with the base fields.
 */
namespace Framework
{
    /// <summary>
    /// 周边远征场景宝藏事件
    /// </summary>
    public class OuterCityTreasureEventItem : OuterCityBaseItem
    {
        public ulong TreasureItemID;
        public ulong OuterCityMapID;
        
        public OuterCityTreasureEventItem()
        {
            
        }
        
        public override void Clear()
        {
            base.Clear();
            TreasureItemID = 0;
            OuterCityMapID = 0;
        }
    }
}
