/*
 * Clip asset for DungeonUnitTrack. ScriptPlayable.Create clones the serialized template, so each
 * clip's playable carries its own copy of the unit type, label id, part and mount flag.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;

namespace Dalvivik.CutScenes
{
        [Serializable]
        public class DungeonUnitPlayableAsset : PlayableAsset
        {
                [Header("选中运行时副本创建的物件")]
                public DungeonUnitPlayableBehaviour template;

                public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
                {
                        return ScriptPlayable<DungeonUnitPlayableBehaviour>.Create(graph, template);
                }
        }
}
