// Stand-in for UnityEngine.Timeline (Unity Timeline package): tracks and clips build a plain playable graph; a clip has weight 1 while the time is inside it.
using System;
using System.Collections.Generic;
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TrackColorAttribute : Attribute
    {
        /// <summary>
        /// The r, g and b values are dropped here; Unity's TrackColorAttribute keeps them and
        /// exposes them as a color.
        /// </summary>
        public TrackColorAttribute(float r, float g, float b)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class TrackClipTypeAttribute : Attribute
    {
        /// <summary>
        /// The clip type is dropped and has no property to read it back; Unity's attribute keeps it
        /// as inspectedType.
        /// </summary>
        public TrackClipTypeAttribute(Type clipClass)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TrackBindingTypeAttribute : Attribute
    {
        /// <summary>
        /// The binding type is dropped; Unity's attribute keeps it in a type property.
        /// </summary>
        public TrackBindingTypeAttribute(Type type)
        {
        }
    }

    public class TimelineClip
    {
        public double start;
        public double duration;
        public double clipIn;
        public double timeScale = 1.0;
        public string displayName;
        public Object asset;
        internal TrackAsset m_ParentTrack;

        public double end
        {
            get { return start + duration; }
        }

        public double ToLocalTime(double time)
        {
            return (time - start) * timeScale + clipIn;
        }
    }

    public abstract class TrackAsset : PlayableAsset
    {
        internal readonly List<TimelineClip> m_Clips = new List<TimelineClip>();
        internal readonly List<TrackAsset> m_Children = new List<TrackAsset>();
        internal PlayableAsset m_Parent;

        public bool muted;

        public double start
        {
            get
            {
                double value = double.PositiveInfinity;
                foreach (var clip in m_Clips)
                {
                    value = Math.Min(value, clip.start);
                }
                return m_Clips.Count == 0 ? 0.0 : value;
            }
        }

        public double end
        {
            get
            {
                double value = 0.0;
                foreach (var clip in m_Clips)
                {
                    value = Math.Max(value, clip.end);
                }
                return value;
            }
        }

        public override double duration
        {
            get { return end - start; }
        }

        public IEnumerable<TrackAsset> GetChildTracks()
        {
            return m_Children.ToArray();
        }

        public GroupTrack GetGroup()
        {
            return m_Parent as GroupTrack;
        }

        public TimelineClip CreateClip<T>() where T : ScriptableObject, IPlayableAsset
        {
            return AddClip(ScriptableObject.CreateInstance<T>());
        }

        private TimelineClip AddClip(Object asset)
        {
            double clipDuration = 5.0;
            var playableAsset = asset as IPlayableAsset;
            if (playableAsset != null && playableAsset.duration > 0 && !double.IsInfinity(playableAsset.duration))
            {
                clipDuration = playableAsset.duration;
            }
            var clip = new TimelineClip { asset = asset, start = end, duration = clipDuration, m_ParentTrack = this, displayName = asset == null ? GetType().Name : asset.GetType().Name };
            m_Clips.Add(clip);
            return clip;
        }

        public virtual Playable CreateTrackMixer(PlayableGraph graph, GameObject go, int inputCount)
        {
            return Playable.Create(graph, inputCount);
        }

        public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
        {
            return Playable.Null;
        }

        public override IEnumerable<PlayableBinding> outputs
        {
            get { yield return new PlayableBinding { m_SourceObject = this }; }
        }
    }

    [TrackColor(1f, 1f, 1f)]
    public class GroupTrack : TrackAsset
    {
        public override IEnumerable<PlayableBinding> outputs
        {
            get { return PlayableBinding.None; }
        }
    }

    [TrackClipType(typeof(PlayableAsset))]
    [TrackColor(1f, 1f, 1f)]
    public class PlayableTrack : TrackAsset
    {
    }

    [TrackClipType(typeof(AnimationClip))]
    [TrackBindingType(typeof(Animator))]
    [TrackColor(0.2f, 0.6f, 1f)]
    public class AnimationTrack : TrackAsset
    {
    }

    [TrackColor(0.2f, 0.8f, 0.4f)]
    public class ControlTrack : TrackAsset
    {
    }

    public class TimelineAsset : PlayableAsset
    {
        public enum DurationMode
        {
            BasedOnClips = 0,
            FixedLength = 1
        }

        private readonly List<TrackAsset> m_Tracks = new List<TrackAsset>();

        public DurationMode durationMode = DurationMode.BasedOnClips;
        public double fixedDuration;

        public override double duration
        {
            get
            {
                if (durationMode == DurationMode.FixedLength)
                {
                    return fixedDuration;
                }
                double value = 0.0;
                foreach (var track in GetOutputTracks())
                {
                    value = Math.Max(value, track.end);
                }
                return value;
            }
        }

        public IEnumerable<TrackAsset> GetOutputTracks()
        {
            var list = new List<TrackAsset>();
            CollectOutputTracks(m_Tracks, list);
            return list;
        }

        private static void CollectOutputTracks(List<TrackAsset> tracks, List<TrackAsset> list)
        {
            foreach (var track in tracks)
            {
                if (!(track is GroupTrack))
                {
                    list.Add(track);
                }
                CollectOutputTracks(track.m_Children, list);
            }
        }

        public T CreateTrack<T>(TrackAsset parent, string name) where T : TrackAsset, new()
        {
            return (T)CreateTrack(typeof(T), parent, name);
        }

        public TrackAsset CreateTrack(Type type, TrackAsset parent, string name)
        {
            var track = (TrackAsset)ScriptableObject.CreateInstance(type);
            track.name = name;
            if (parent != null)
            {
                track.m_Parent = parent;
                parent.m_Children.Add(track);
            }
            else
            {
                track.m_Parent = this;
                m_Tracks.Add(track);
            }
            return track;
        }

        public override IEnumerable<PlayableBinding> outputs
        {
            get
            {
                foreach (var track in GetOutputTracks())
                {
                    foreach (var binding in track.outputs)
                    {
                        yield return binding;
                    }
                }
            }
        }

        public override Playable CreatePlayable(PlayableGraph graph, GameObject go)
        {
            var tracks = new List<TrackAsset>(GetOutputTracks());
            var root = ScriptPlayable<TimelinePlayable>.Create(graph, tracks.Count);
            var behaviour = root.GetBehaviour();
            root.SetTraversalMode(PlayableTraversalMode.Passthrough);
            root.SetOutputCount(Math.Max(1, tracks.Count));
            for (int i = 0; i < tracks.Count; i++)
            {
                var track = tracks[i];
                var clips = new List<TimelineClip>(track.m_Clips);
                var mixer = track.CreateTrackMixer(graph, go, clips.Count);
                if (!mixer.IsValid())
                {
                    mixer = Playable.Create(graph, clips.Count);
                }
                if (mixer.GetInputCount() < clips.Count)
                {
                    mixer.SetInputCount(clips.Count);
                }
                var clipPlayables = new List<Playable>();
                for (int j = 0; j < clips.Count; j++)
                {
                    var clipAsset = clips[j].asset as IPlayableAsset;
                    var clipPlayable = clipAsset != null ? clipAsset.CreatePlayable(graph, go) : Playable.Null;
                    if (!clipPlayable.IsValid())
                    {
                        clipPlayable = Playable.Create(graph);
                    }
                    clipPlayable.Pause();
                    graph.Connect(clipPlayable, 0, mixer, j);
                    clipPlayables.Add(clipPlayable);
                }
                graph.Connect(mixer, 0, root, i);
                root.SetInputWeight(i, 1f);
                behaviour.m_Tracks.Add(new TimelinePlayable.TrackEntry { track = track, mixer = mixer, clips = clips, playables = clipPlayables });
                var output = new PlayableOutput(graph.CreateOutput());
                output.SetReferenceObject(track);
                output.SetSourcePlayable(root, i);
            }
            return root;
        }
    }

    public class TimelinePlayable : PlayableBehaviour
    {
        internal class TrackEntry
        {
            public TrackAsset track;
            public Playable mixer;
            public List<TimelineClip> clips;
            public List<Playable> playables;
        }

        internal readonly List<TrackEntry> m_Tracks = new List<TrackEntry>();

        public override void PrepareFrame(Playable playable, FrameData info)
        {
            double time = playable.GetTime();
            foreach (var entry in m_Tracks)
            {
                if (!entry.mixer.IsValid())
                {
                    continue;
                }
                for (int i = 0; i < entry.clips.Count; i++)
                {
                    var clip = entry.clips[i];
                    var clipPlayable = entry.playables[i];
                    bool active = !entry.track.muted && time >= clip.start && time < clip.end;
                    entry.mixer.SetInputWeight(i, active ? 1f : 0f);
                    if (!clipPlayable.IsValid())
                    {
                        continue;
                    }
                    if (active)
                    {
                        clipPlayable.SetTime(clip.ToLocalTime(time));
                        if (clipPlayable.GetPlayState() != PlayState.Playing)
                        {
                            clipPlayable.Play();
                        }
                    }
                    else if (clipPlayable.GetPlayState() == PlayState.Playing)
                    {
                        clipPlayable.Pause();
                    }
                }
            }
        }
    }
}
