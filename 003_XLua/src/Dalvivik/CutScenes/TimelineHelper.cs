/*
 * Finds the object bound to a timeline output by its position among the outputs, counting only
 * outputs whose source is neither a ControlTrack nor a PlayableTrack.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Dalvivik.CutScenes
{
    public class TimelineHelper
    {
        /// <summary>
        /// 获取 Track上绑定对象 特别指定的对象类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pDirector"></param>
        /// <param name="binding_index">binding list序号 注意 需要过滤掉 controltrack playableTrack(新加的playable track会导致顺序错乱) </param>
        /// <returns></returns>
        public static T GetBindingObject<T>(PlayableDirector pDirector, int binding_index) where T : UnityEngine.Object
        {
            int index = 0;
            foreach (var bind in pDirector.playableAsset.outputs)
            {

                if (bind.sourceObject is ControlTrack || bind.sourceObject is PlayableTrack)
                {
                    continue;
                }
                // Skipped tracks do not advance the counter, so for outputs Animation, Control,
                // Activation, index 1 selects the Activation track. The method returns null if the
                // index is past the end or the binding is not of type T.
                if (index++ == binding_index)
                {
                    var component = pDirector.GetGenericBinding(bind.sourceObject) as T;
                    if (component != null)
                    {
                        return component;
                    }
                }
            }
            return null;
        }
    }

}
