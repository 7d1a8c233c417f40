/*
 * Toggles one Behaviour on the actor for the clip's duration. OnEnter finds it by component type
 * and index, remembers its enabled flag and applies the clip's value. OnExit then puts the
 * remembered flag back.
 */
using Chronos;
using UnityEngine;

namespace Framework.Take
{
    public class BehaviourStatePlayClip :TakePlayClip
    {
        /// <summary>
        /// Found in OnEnter. It stays null when the lookup fails, which also makes OnExit skip the
        /// restore.
        /// </summary>
        private Behaviour _behaviour;
        private bool _pre_state;
        public BehaviourStatePlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data):base(take_play, track, data) {

        }
        protected BehaviourStateClipData _data { get { return (BehaviourStateClipData)ClipData; } }
        public override float Length { get { return _data.Length; } }
        public override void OnInitialize()
        {
            base.OnInitialize();
            if (this.Actor == null)
            {
                Develop.LogError("actor cannot be null!");
                return;
            }
        }

        public override void OnEnter()
        {
            base.OnEnter();

            var components = Actor.GetComponents<Behaviour>();
            // If no matching component exists, nothing is changed. An error is logged only when a
            // type was configured, so an empty type passes silently.
            _behaviour = BehaviourData.GetBehaviour(components, _data.BehaviourData.ComponentType, _data.BehaviourData.ComponentIndex);
            if (_behaviour != null)
            {
                _pre_state = _behaviour.enabled;
                _behaviour.enabled = _data.BehaviourData.Enabled;
            }
            else if (_data.BehaviourData.ComponentType != null)
                Develop.LogError("cannot find :" + _data.BehaviourData.ComponentType.Name + " at index:" + _data.BehaviourData.ComponentIndex);
        }

        public override void OnExit()
        {
            base.OnExit();
            if (_behaviour != null)
            {
                _behaviour.enabled = (_pre_state);
            }
        }
    }
}
