// Stand-in for UnityEngine.Playables.PlayableDirector (Unity engine): builds its asset's playable graph, advances its time each frame and keeps bindings and exposed references.
using System.Collections.Generic;

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour, IExposedPropertyTable
    {
        private static readonly List<PlayableDirector> s_Playing = new List<PlayableDirector>();

        private Dictionary<Object, Object> m_Bindings = new Dictionary<Object, Object>();
        private Dictionary<PropertyName, Object> m_References = new Dictionary<PropertyName, Object>();
        private PlayableAsset m_Asset;
        private PlayableGraph m_Graph;
        private Playable m_Root;
        private double m_Time;
        private PlayState m_State = PlayState.Paused;

        public DirectorWrapMode extrapolationMode = DirectorWrapMode.Hold;
        public DirectorUpdateMode timeUpdateMode = DirectorUpdateMode.GameTime;
        public double initialTime;

        internal override void ResetEngineState()
        {
            base.ResetEngineState();
            m_Bindings = new Dictionary<Object, Object>(m_Bindings);
            m_References = new Dictionary<PropertyName, Object>(m_References);
            m_Graph = new PlayableGraph();
            m_Root = Playable.Null;
            m_State = PlayState.Paused;
        }

        public PlayableAsset playableAsset
        {
            get { return m_Asset; }
            set
            {
                if (m_Asset == value)
                {
                    return;
                }
                DestroyGraph();
                m_State = PlayState.Paused;
                m_Asset = value;
            }
        }

        public double duration
        {
            get { return m_Asset == null ? 0.0 : m_Asset.duration; }
        }

        public double time
        {
            get { return m_Root.IsValid() ? m_Root.GetTime() : m_Time; }
            set
            {
                m_Time = value;
                if (m_Root.IsValid())
                {
                    m_Root.SetTime(value);
                }
            }
        }

        public void Play(PlayableAsset asset)
        {
            playableAsset = asset;
            Play();
        }

        public void Play()
        {
            if (m_Asset == null)
            {
                return;
            }
            if (!m_Graph.IsValid())
            {
                RebuildGraph();
            }
            if (m_State == PlayState.Playing)
            {
                return;
            }
            m_State = PlayState.Playing;
            PlayableGraphRunner.Play(m_Graph.m_Data);
            if (!s_Playing.Contains(this))
            {
                s_Playing.Add(this);
            }
            AnimFrameHook.Ensure();
        }

        public void Stop()
        {
            s_Playing.Remove(this);
            m_State = PlayState.Paused;
            DestroyGraph();
            m_Time = initialTime;
        }

        public void RebuildGraph()
        {
            double current = time;
            bool wasPlaying = m_State == PlayState.Playing;
            DestroyGraph();
            if (m_Asset == null)
            {
                return;
            }
            m_Graph = PlayableGraph.Create();
            m_Graph.SetResolver(this);
            m_Graph.SetTimeUpdateMode(DirectorUpdateMode.Manual);
            m_Root = m_Asset.CreatePlayable(m_Graph, gameObject);
            if (m_Root.IsValid())
            {
                if (m_Graph.GetOutputCount() == 0)
                {
                    new PlayableOutput(m_Graph.CreateOutput()).SetSourcePlayable(m_Root);
                }
                m_Root.SetTime(current);
            }
            ApplyBindings();
            if (wasPlaying)
            {
                PlayableGraphRunner.Play(m_Graph.m_Data);
            }
        }

        private void DestroyGraph()
        {
            if (m_Graph.IsValid())
            {
                m_Time = time;
                m_Graph.Destroy();
            }
            m_Graph = new PlayableGraph();
            m_Root = Playable.Null;
        }

        private void ApplyBindings()
        {
            if (!m_Graph.IsValid())
            {
                return;
            }
            foreach (var output in m_Graph.m_Data.outputs)
            {
                Object value;
                if (output.referenceObject != null && m_Bindings.TryGetValue(output.referenceObject, out value))
                {
                    output.userData = value;
                }
            }
        }

        internal static bool Tick()
        {
            foreach (var director in s_Playing.ToArray())
            {
                if (director == null)
                {
                    s_Playing.Remove(director);
                    director.DestroyGraph();
                    continue;
                }
                if (director.isActiveAndEnabled)
                {
                    director.Advance();
                }
            }
            return s_Playing.Count > 0;
        }

        private void Advance()
        {
            if (m_State != PlayState.Playing || !m_Graph.IsValid())
            {
                return;
            }
            double delta;
            switch (timeUpdateMode)
            {
                case DirectorUpdateMode.Manual:
                    return;
                case DirectorUpdateMode.UnscaledGameTime:
                    delta = Time.unscaledDeltaTime;
                    break;
                // Every update mode but Manual and UnscaledGameTime advances by scaled
                // Time.deltaTime here; in Unity the DSPClock mode follows the audio clock instead.
                default:
                    delta = Time.deltaTime;
                    break;
            }
            PlayableGraphRunner.Evaluate(m_Graph.m_Data, delta);
            if (!m_Root.IsValid())
            {
                return;
            }
            double end = duration;
            double now = m_Root.GetTime();
            if (double.IsInfinity(end) || now < end)
            {
                return;
            }
            // Every wrap mode but Loop holds at the end here, while Unity's None mode stops the
            // director once its end is reached.
            m_Root.SetTime(extrapolationMode == DirectorWrapMode.Loop ? (end > 0.0 ? now % end : 0.0) : end);
        }

        public Object GetGenericBinding(Object key)
        {
            Object value;
            return key != null && m_Bindings.TryGetValue(key, out value) ? value : null;
        }

        public void SetGenericBinding(Object key, Object value)
        {
            if (key == null)
            {
                return;
            }
            m_Bindings[key] = value;
            ApplyBindings();
        }

        public void SetReferenceValue(PropertyName id, Object value)
        {
            m_References[id] = value;
        }

        public Object GetReferenceValue(PropertyName id, out bool idValid)
        {
            Object value;
            idValid = m_References.TryGetValue(id, out value);
            return value;
        }
    }
}
