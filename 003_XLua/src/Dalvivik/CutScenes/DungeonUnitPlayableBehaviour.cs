/*
 * Per-clip settings that DungeonUnitMixerBehaviour reads to pick a unit from Lua and the part to
 * bind. It also holds a callback the mixer uses to undo an Animator it added.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;

namespace Dalvivik.CutScenes
{
        [Serializable]
        public class DungeonUnitPlayableBehaviour : PlayableBehaviour
        {
                public enum UnitType
                {
                        Mine,
                        TeamMember,
                        Unit
                }
                public enum UnitPartType
                {
                        Entity,
                        Prefab,
                        Head,
                        Chest,
                }
                [Header("物件类型")]
                public UnitType unitType = UnitType.Unit;
                [Header("物件的LabelId")]
                public int unitLabelId;
                [Header("设置到track binding中部位")]
                public UnitPartType unitPart;
                [Header("屏蔽坐骑")]
                public bool HideMount = true;
                /// <summary>
                /// Invokes the callback, then clears it, so each registered handler runs at most
                /// once. A later stop without a new registration does nothing.
                /// </summary>
                public override void OnGraphStop(Playable playable)
                {
                        if (null != OnBehaviourFinish)
                        {
                                OnBehaviourFinish();
                                OnBehaviourFinish = null;
                        }
                }
                /// <summary>
                /// Set by the mixer with +=, so each registration adds a handler that runs on the
                /// next graph stop.
                /// </summary>
                public Action OnBehaviourFinish;
        }
}
