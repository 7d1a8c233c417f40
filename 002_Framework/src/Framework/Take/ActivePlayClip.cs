/*
 * Switches the take actor between visible, invisible and inactive when the clip is entered. On
 * interruption it reapplies the state the actor reported before entry and writes that state back
 * to the actor's ActiveType.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 激活切换剪辑
    /// </summary> 
    public class ActivePlayClip : TakePlayClip
    {
        public enum EType
        {
            Visible,
            Invisible,
            Inactive,
            Null
        }

        /// <summary>
        /// Holds the actor's ActiveType as captured in OnEnter, so that OnInterrupt can restore it.
        /// </summary>
        private EType _last_type;

        public ActivePlayClip(TakePlay take_play, TakePlayTrack track, ActiveClipData data)
            : base(take_play, track, data) { }

        [NotNull]
        private ActiveClipData _data { get { return (ActiveClipData)ClipData; } }
        public override float StartTime { get { return _data.StartTime; } }
        private EType _type { get { return _data.Type; } }

        public override void OnEnter()
        {
            _last_type = take_play.Actor.ActiveType;
            _SetActorState(_type);
        }

        public override void OnInterrupt()
        {
            base.OnInterrupt();
            _SetActorState(_last_type);
            take_play.Actor.ActiveType = _last_type;
        }

        private void _SetActorState(EType type)
        {
            // Null has no case here, so a clip of that type leaves the actor untouched. Inactive
            // only calls SetActive(false) and does not change visibility.
            switch (type)
            {
                case EType.Visible:
                    take_play.Actor.SetVisible(true);
                    break;
                case EType.Invisible:
                    take_play.Actor.SetVisible(false);
                    break;
                case EType.Inactive:
                    take_play.Actor.SetActive(false);
                    break;
            }
        }
    }
}
