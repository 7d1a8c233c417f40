// Stand-in for UnityEngine.AudioSource, AudioClip and AudioListener (Unity engine): keep what is set, play no sound.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal float m_Length;
        internal int m_Samples;
        internal int m_Channels = 1;
        internal int m_Frequency = 44100;

        public float length { get { return m_Length; } }
        public int samples { get { return m_Samples; } }
        public int channels { get { return m_Channels; } }
        public int frequency { get { return m_Frequency; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            var clip = new AudioClip { m_Samples = lengthSamples, m_Channels = channels, m_Frequency = frequency };
            clip.name = name;
            clip.m_Length = frequency > 0 ? (float)lengthSamples / frequency : 0f;
            return clip;
        }

        public bool LoadAudioData()
        {
            return true;
        }

        public bool UnloadAudioData()
        {
            return true;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        private bool m_Playing;

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float spatialBlend;
        public int priority = 128;
        public float minDistance = 1f;
        public float maxDistance = 500f;
        public float time;
        public bool ignoreListenerPause;
        public bool ignoreListenerVolume;

        public bool isPlaying
        {
            get { return m_Playing; }
        }

        public void Play()
        {
            m_Playing = true;
            time = 0f;
        }

        public void Play(ulong delay)
        {
            Play();
        }

        public void PlayDelayed(float delay)
        {
            Play();
        }

        public void PlayOneShot(AudioClip clip)
        {
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }

        public void Stop()
        {
            m_Playing = false;
            time = 0f;
        }

        public void Pause()
        {
            m_Playing = false;
        }

        public void UnPause()
        {
            m_Playing = true;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }
}
