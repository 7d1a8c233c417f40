using UnityEngine;

namespace Framework.Outland
{
    /// <summary>
    /// 光圈 或者是NPC模型上
    /// </summary>
    public class ZoneBlockNode : TriggerEventPoint
    {
    }
}
