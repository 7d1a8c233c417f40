/*
 * Extension that starts a TakeData playing with the given actors and hands TakePlay.Play the event
 * receiver wrapped in a WeakReference.
 */
using JetBrains.Annotations;

namespace Framework.Take
{
    public static class TakePlayExtension
    {
        /// <summary>
        /// 播放Take.
        /// </summary>
        public static TakePlay Play([NotNull]this TakeData take_data, Actor actor, Actor[] friendly_actors, Actor[] hostile_actors, ITakeEventReceiver event_receiver)
        {
            TakePlay play = TakePlay.Play(take_data, actor, friendly_actors, hostile_actors, new System.WeakReference(event_receiver));
            return play;
        }
    }
}
