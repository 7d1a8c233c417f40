// Stand-in helper (no Unity counterpart): advances playing graphs, directors and video players once per frame of the stand-in frame loop.
using System;
using UnityEngine.Playables;
using UnityEngine.Video;

namespace UnityEngine
{
    internal static class AnimFrameHook
    {
        private static object s_Token;

        // Each call schedules a run for the start of the next frame; only the latest scheduled run acts.
        internal static void Ensure()
        {
            var token = new object();
            s_Token = token;
            EngineLoop.Defer(() => Run(token));
        }

        private static void Run(object token)
        {
            if (token != s_Token)
            {
                return;
            }
            s_Token = null;
            bool active = Step(PlayableGraphRunner.Tick);
            active |= Step(PlayableDirector.Tick);
            active |= Step(VideoPlayer.Tick);
            if (active && s_Token == null)
            {
                Ensure();
            }
        }

        private static bool Step(Func<bool> tick)
        {
            try
            {
                return tick();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return true;
            }
        }
    }
}
