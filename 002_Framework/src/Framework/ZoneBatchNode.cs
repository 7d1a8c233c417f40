/*
 * Marks a node in the 3D scene with an integer index.
 */
using UnityEngine;

namespace Framework
{
    // 3D场景里面特殊节点
    public class ZoneBatchNode : MonoBehaviour
    {
        public int index = 0;
    }
}
