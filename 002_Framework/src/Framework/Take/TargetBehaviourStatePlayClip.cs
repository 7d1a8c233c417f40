/*
 * Enables or disables one chosen Behaviour on each target actor for the clip's span, and restores
 * each one's previous state on exit or interrupt. OnEnter gathers the targets from the take, picks
 * the behaviour by component type and index, records its state, then applies the clip's setting.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Framework.Take
{
    public class TargetBehaviourStatePlayClip : TakePlayClip
    {
        protected GameObject[] actors;
        protected List<Behaviour> behaviours = new List<Behaviour>();
        /// <summary>
        /// Kept parallel to behaviours: entry i is the enabled state that behaviours[i] had before
        /// the clip changed it.
        /// </summary>
        protected List<bool> original_state = new List<bool>();

        public TargetBehaviourStatePlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data) : base(take_play, track, data)
        {
        }

        protected TargetBehaviourStateClipData _data => (TargetBehaviourStateClipData)ClipData;

        public override float Length
        {
            get
            {
                return _data.Length;
            }
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // Cleared on every entry, so a later exit restores only the states recorded by this
            // entry.
            behaviours.Clear();
            original_state.Clear();

            List<Actor> target_actors = take_play.GetActorList(_data.TargetSide, _data.TargetOnlySelf);
            actors = new GameObject[target_actors.Count];
            for (int i = 0; i < actors.Length; i++)
            {
                actors[i] = target_actors[i].gameObject;

                var behaviour = actors[i].GetComponents<Behaviour>();
                var _behaviour = BehaviourData.GetBehaviour(behaviour, _data.BehaviourData.ComponentType, _data.BehaviourData.ComponentIndex);
                // Actors without a matching behaviour are skipped, and both lists grow together,
                // so their indices stay paired.
                if (_behaviour != null)
                {
                    behaviours.Add(_behaviour);
                    original_state.Add(_behaviour.enabled);
                }
            }

            foreach (var behaviour in behaviours)
            {
                behaviour.enabled = _data.BehaviourData.Enabled;
            }
        }

        public override void OnExit()
        {
            base.OnExit();

            for (int i = 0; i < behaviours.Count; i++)
            {
                behaviours[i].enabled = original_state[i];
            }
        }

        public override void OnInterrupt()
        {
            base.OnInterrupt();

            for (int i = 0; i < behaviours.Count; i++)
            {
                behaviours[i].enabled = original_state[i];
            }
        }
    }
}
