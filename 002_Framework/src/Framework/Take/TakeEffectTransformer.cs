/*
 * Fits an effect authored between two marker transforms to an actual start and end position. It
 * scales the children of one group by the ratio of real to authored distance, and moves the
 * children of another group to the real end.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Framework.Take
{
    public class TakeEffectTransformer : MonoBehaviour
    {
        [SerializeField]
        Transform _start_point;
        [SerializeField]
        Transform _end_point;
        [SerializeField]
        bool _only_scale_z;
        [SerializeField]
        Transform _scale_group;
        [SerializeField]
        Transform _relocate_group;

        public TakeEffectTransformer(Transform start_point)
        {
            _start_point = start_point;
        }

        /// <summary>
        /// 根据起点与终点重新缩放Effect
        /// </summary>
        /// <param name="real_start">角色真实位置</param>
        /// <param name="real_end">角色真实目标位置</param>
        public void RescaleAndRelocate(Vector3 real_start, Vector3 real_end)
        {
            // Without both markers there is no authored distance, so nothing is changed.
            if (_start_point == null || _end_point == null)
                return;
            //缩放比例
            float real_distance = (real_end - real_start).magnitude;
            float authored_distance = (_end_point.position - _start_point.position).magnitude;

            // Skips rescaling when either pair of points coincides.
            if (Mathf.Approximately(0, real_distance) || Mathf.Approximately(0, authored_distance))
            {
                return;
            }

            // Real distance over authored distance: real 4 and authored 2 give a ratio of 2.
            float ratio = real_distance / authored_distance;
            
            // Multiplies each direct child's current local scale instead of setting it from a
            // stored original, so repeated calls compound. Two calls with ratio 2 give four times
            // the scale. With _only_scale_z, only the z axis is stretched.
            if (_scale_group != null)
            {
                foreach (Transform child in _scale_group.transform)
                {
                    if (_only_scale_z)
                    {
                        child.localScale = new Vector3(child.localScale.x, child.localScale.y, child.localScale.z * ratio);
                    }
                    else
                    {
                        child.localScale = new Vector3(child.localScale.x * ratio, child.localScale.y * ratio, child.localScale.z * ratio);
                    }
                }
            }

            if (_relocate_group != null)
            {
                // Only direct children are moved, each to the same world position at the real end.
                foreach (Transform child in _relocate_group.transform)
                {
                    child.position = real_end;
                }
            }
        }
    }
}
