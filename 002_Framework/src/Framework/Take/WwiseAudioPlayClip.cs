/*
 * Clip that, on entering, posts its data's Wwise event on the actor's game object through the
 * global sound system; a null event name posts nothing.
 */
using JetBrains.Annotations;

namespace Framework.Take {
    public class WwiseAudioPlayClip : TakePlayClip {
        public WwiseAudioPlayClip(TakePlay take_play, TakePlayTrack track, PlayWwiseAudioData data) : base(take_play, track, data) { }

        [NotNull]
        private PlayWwiseAudioData data { get { return (PlayWwiseAudioData)ClipData; } }

        private string eventName { get { return data.EventName; } }

        public override void OnEnter() {
            base.OnEnter();

            if (eventName != null) {
                GlobalClient.SoundSystem.PostEvent(eventName, Actor.gameObject);
            }
        }
    }
}
