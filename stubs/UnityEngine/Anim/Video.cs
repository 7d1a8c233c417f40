// Stand-in for UnityEngine.Video (Unity engine): the player keeps its settings and play state and raises its events from the frame loop; nothing is decoded, so a video ends on the frame after it starts.
using System.Collections.Generic;

namespace UnityEngine.Video
{
    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        private static readonly List<VideoPlayer> s_Active = new List<VideoPlayer>();

        private string m_Url;
        private bool m_Playing;
        private bool m_Prepared;
        private bool m_Preparing;
        private bool m_Started;
        private bool m_ReachedEnd;

        public bool isLooping;
        public float playbackSpeed = 1f;
        public double time;

        public event EventHandler prepareCompleted;
        public event EventHandler loopPointReached;

        internal override void ResetEngineState()
        {
            base.ResetEngineState();
            m_Playing = m_Prepared = m_Preparing = m_Started = m_ReachedEnd = false;
            prepareCompleted = null;
            loopPointReached = null;
        }

        public string url
        {
            get { return m_Url; }
            set
            {
                m_Url = value;
                m_Prepared = false;
            }
        }

        public bool isPlaying { get { return m_Playing; } }

        private void Register()
        {
            if (!s_Active.Contains(this))
            {
                s_Active.Add(this);
            }
            AnimFrameHook.Ensure();
        }

        public void Prepare()
        {
            if (m_Prepared)
            {
                return;
            }
            m_Preparing = true;
            Register();
        }

        public void Play()
        {
            if (!m_Prepared)
            {
                m_Preparing = true;
            }
            m_Playing = true;
            m_Started = false;
            m_ReachedEnd = false;
            Register();
        }

        public void Stop()
        {
            m_Playing = false;
            m_Prepared = false;
            m_Preparing = false;
            time = 0.0;
            s_Active.Remove(this);
        }

        internal static bool Tick()
        {
            foreach (var player in s_Active.ToArray())
            {
                if (player == null)
                {
                    s_Active.Remove(player);
                    continue;
                }
                player.Advance();
                if (!player.m_Playing && !player.m_Preparing)
                {
                    s_Active.Remove(player);
                }
            }
            return s_Active.Count > 0;
        }

        private void Advance()
        {
            if (m_Preparing)
            {
                m_Preparing = false;
                m_Prepared = true;
                if (prepareCompleted != null)
                {
                    prepareCompleted(this);
                }
                return;
            }
            if (!m_Playing)
            {
                return;
            }
            if (!m_Started)
            {
                m_Started = true;
                return;
            }
            time += Time.deltaTime * playbackSpeed;
            // Nothing is decoded, so the length is 0: the end is reached once time is past it.
            if (time < 0.0 || (m_ReachedEnd && isLooping))
            {
                return;
            }
            m_ReachedEnd = true;
            if (loopPointReached != null)
            {
                loopPointReached(this);
            }
            if (isLooping)
            {
                time = 0.0;
            }
            else
            {
                m_Playing = false;
                time = 0.0;
                s_Active.Remove(this);
            }
        }
    }
}
