/*
 * Clip asset for LifetimeTrack. Its template starts non-null and is cloned into each clip's
 * playable, which carries the prefab and transform settings to the mixer.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;

namespace Dalvivik.CutScenes
{
    [Serializable]
    public class LifetimePlayableAsset : PlayableAsset
    {
        [Header("创建指定的物件,并设置到同Group中的所有track binding")]
        public LifetimePlayableBehaviour template = new LifetimePlayableBehaviour();

        public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
        {
            var playable = ScriptPlayable<LifetimePlayableBehaviour>.Create(graph, template);
            return playable;
        }
    }
}
