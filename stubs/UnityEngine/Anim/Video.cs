// Stand-in for UnityEngine.Video (Unity engine): the player keeps its settings and play state and raises its events from the frame loop; nothing is decoded (a video without a known length ends on the frame after it starts).
using System;
using System.Collections.Generic;

namespace UnityEngine.Video
{
    public enum VideoRenderMode
    {
        CameraFarPlane = 0,
        CameraNearPlane = 1,
        RenderTexture = 2,
        MaterialOverride = 3,
        APIOnly = 4
    }

    public enum VideoSource
    {
        VideoClip = 0,
        Url = 1
    }

    public enum VideoAudioOutputMode
    {
        None = 0,
        AudioSource = 1,
        Direct = 2,
        APIOnly = 3
    }

    public enum VideoAspectRatio
    {
        NoScaling = 0,
        FitVertically = 1,
        FitHorizontally = 2,
        FitInside = 3,
        FitOutside = 4,
        Stretch = 5
    }

    public sealed class VideoClip : Object
    {
        internal double m_Length;
        internal ulong m_FrameCount;
        internal double m_FrameRate = 30.0;

        public string originalPath { get; internal set; }
        public double length { get { return m_Length; } }
        public ulong frameCount { get { return m_FrameCount; } }
        public double frameRate { get { return m_FrameRate; } }
        public uint width { get; internal set; }
        public uint height { get; internal set; }
    }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);
        public delegate void TimeEventHandler(VideoPlayer source, double seconds);

        private static readonly List<VideoPlayer> s_Active = new List<VideoPlayer>();

        private string m_Url;
        private VideoClip m_Clip;
        private bool m_Playing;
        private bool m_Paused;
        private bool m_Prepared;
        private bool m_Preparing;
        private bool m_Started;
        private bool m_ReachedEnd;

        public VideoSource source;
        public bool isLooping;
        public bool playOnAwake = true;
        public bool waitForFirstFrame = true;
        public bool skipOnDrop = true;
        public float playbackSpeed = 1f;
        public double time;
        public VideoRenderMode renderMode = VideoRenderMode.MaterialOverride;
        public RenderTexture targetTexture;
        public Camera targetCamera;
        public float targetCameraAlpha = 1f;
        public Renderer targetMaterialRenderer;
        public string targetMaterialProperty;
        public VideoAspectRatio aspectRatio = VideoAspectRatio.FitHorizontally;
        public VideoAudioOutputMode audioOutputMode = VideoAudioOutputMode.Direct;

        public event EventHandler prepareCompleted;
        public event EventHandler loopPointReached;
        public event EventHandler started;
        public event ErrorEventHandler errorReceived;

        internal override void ResetEngineState()
        {
            base.ResetEngineState();
            m_Playing = m_Paused = m_Prepared = m_Preparing = m_Started = m_ReachedEnd = false;
            prepareCompleted = null;
            loopPointReached = null;
            started = null;
            errorReceived = null;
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

        public VideoClip clip
        {
            get { return m_Clip; }
            set
            {
                m_Clip = value;
                m_Prepared = false;
            }
        }

        public bool isPlaying { get { return m_Playing; } }
        public bool isPaused { get { return m_Paused; } }
        public bool isPrepared { get { return m_Prepared; } }
        public bool canSetTime { get { return true; } }
        public bool canSetPlaybackSpeed { get { return true; } }
        public double length { get { return source == VideoSource.VideoClip && m_Clip != null ? m_Clip.length : 0.0; } }
        public double frameRate { get { return source == VideoSource.VideoClip && m_Clip != null ? m_Clip.frameRate : 0.0; } }
        public ulong frameCount { get { return source == VideoSource.VideoClip && m_Clip != null ? m_Clip.frameCount : 0UL; } }

        public long frame
        {
            get { return (long)(time * frameRate); }
            set { time = frameRate > 0.0 ? value / frameRate : 0.0; }
        }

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
            m_Paused = false;
            m_Started = false;
            m_ReachedEnd = false;
            Register();
        }

        public void Pause()
        {
            if (m_Playing)
            {
                m_Playing = false;
                m_Paused = true;
            }
        }

        public void Stop()
        {
            m_Playing = false;
            m_Paused = false;
            m_Prepared = false;
            m_Preparing = false;
            time = 0.0;
            s_Active.Remove(this);
        }

        public void StepForward()
        {
            if (frameRate > 0.0)
            {
                time += 1.0 / frameRate;
            }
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
                if (started != null)
                {
                    started(this);
                }
                return;
            }
            time += Time.deltaTime * playbackSpeed;
            double end = length;
            if (time < end || (m_ReachedEnd && isLooping))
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
                time = end > 0.0 ? time - end : 0.0;
                if (end > 0.0)
                {
                    m_ReachedEnd = false;
                }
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
