/*
 * Abstract track base that adds a single GameObject asset reference for its subclasses.
 */
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 水平移动
    /// </summary>
    [System.Serializable]
    public abstract class BaseConstantMoveTrackData : TakeTrackData
    {
        public GameObject Asset;
    }
}
