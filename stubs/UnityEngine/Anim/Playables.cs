// Stand-in for UnityEngine.Playables (Unity engine): a small real playable graph (nodes, inputs, weights, time, behaviour callbacks); outputs drive nothing.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct PropertyName : IEquatable<PropertyName>
    {
        internal string m_Name;

        public PropertyName(string name)
        {
            m_Name = name;
        }

        public static implicit operator PropertyName(string name)
        {
            return new PropertyName(name);
        }

        public bool Equals(PropertyName other)
        {
            return (m_Name ?? string.Empty) == (other.m_Name ?? string.Empty);
        }

        public override bool Equals(object other)
        {
            return other is PropertyName && Equals((PropertyName)other);
        }

        public override int GetHashCode()
        {
            return (m_Name ?? string.Empty).GetHashCode();
        }

        public override string ToString()
        {
            return m_Name ?? string.Empty;
        }
    }

    public interface IExposedPropertyTable
    {
        Object GetReferenceValue(PropertyName id, out bool idValid);
    }

    [Serializable]
    public struct ExposedReference<T> where T : Object
    {
        public PropertyName exposedName;
        public Object defaultValue;

        public T Resolve(IExposedPropertyTable resolver)
        {
            if (resolver != null)
            {
                bool valid;
                var value = resolver.GetReferenceValue(exposedName, out valid);
                if (valid)
                {
                    return value as T;
                }
            }
            return defaultValue as T;
        }
    }
}

namespace UnityEngine.Playables
{
    public enum PlayState
    {
        Paused = 0,
        Playing = 1
    }

    public enum DirectorUpdateMode
    {
        DSPClock = 0,
        GameTime = 1,
        UnscaledGameTime = 2,
        Manual = 3
    }

    public enum DirectorWrapMode
    {
        Hold = 0,
        Loop = 1
    }

    public enum PlayableTraversalMode
    {
        Mix = 0,
        Passthrough = 1
    }

    public interface IPlayable
    {
        PlayableHandle GetHandle();
    }

    public interface IPlayableOutput
    {
        PlayableOutputHandle GetHandle();
    }

    public interface IPlayableBehaviour
    {
        void OnGraphStart(Playable playable);
        void OnGraphStop(Playable playable);
        void OnPlayableCreate(Playable playable);
        void OnPlayableDestroy(Playable playable);
        void OnBehaviourPlay(Playable playable, FrameData info);
        void OnBehaviourPause(Playable playable, FrameData info);
        void PrepareFrame(Playable playable, FrameData info);
        void ProcessFrame(Playable playable, FrameData info, object playerData);
    }

    public interface IPlayableAsset
    {
        double duration { get; }
        Playable CreatePlayable(PlayableGraph graph, GameObject owner);
    }

    /// <summary>
    /// Has no fields, so every callback in this stub gets an empty default value with no delta
    /// time, weight or evaluation info. Unity's FrameData reports these for the current frame.
    /// </summary>
    public struct FrameData
    {
    }

    public abstract class PlayableBehaviour : IPlayableBehaviour, ICloneable
    {
        public virtual void OnGraphStart(Playable playable)
        {
        }

        public virtual void OnGraphStop(Playable playable)
        {
        }

        public virtual void OnPlayableCreate(Playable playable)
        {
        }

        public virtual void OnPlayableDestroy(Playable playable)
        {
        }

        public virtual void OnBehaviourPlay(Playable playable, FrameData info)
        {
        }

        public virtual void OnBehaviourPause(Playable playable, FrameData info)
        {
        }

        public virtual void PrepareFrame(Playable playable, FrameData info)
        {
        }

        public virtual void ProcessFrame(Playable playable, FrameData info, object playerData)
        {
        }

        public virtual object Clone()
        {
            return MemberwiseClone();
        }
    }

    public struct PlayableBinding
    {
        public static readonly PlayableBinding[] None = new PlayableBinding[0];
        public static readonly double DefaultDuration = double.PositiveInfinity;

        internal Object m_SourceObject;

        public Object sourceObject
        {
            get { return m_SourceObject; }
            set { m_SourceObject = value; }
        }
    }

    public abstract class PlayableAsset : ScriptableObject, IPlayableAsset
    {
        public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);

        public virtual double duration
        {
            get { return PlayableBinding.DefaultDuration; }
        }

        public virtual IEnumerable<PlayableBinding> outputs
        {
            get { return PlayableBinding.None; }
        }
    }

    internal sealed class PlayableGraphData
    {
        public readonly List<PlayableNode> nodes = new List<PlayableNode>();
        public readonly List<PlayableOutputNode> outputs = new List<PlayableOutputNode>();
        public bool playing;
        public bool destroyed;
        public DirectorUpdateMode updateMode = DirectorUpdateMode.GameTime;
        public IExposedPropertyTable resolver;
        public ulong frameId;
    }

    internal sealed class PlayableNode
    {
        public PlayableGraphData graph;
        public Type type;
        public readonly List<PlayableNode> inputs = new List<PlayableNode>();
        public readonly List<int> inputPorts = new List<int>();
        public readonly List<float> weights = new List<float>();
        public PlayableNode[] outputs = new PlayableNode[1];
        public double time;
        public PlayState state = PlayState.Playing;
        public bool destroyed;
        public PlayableTraversalMode traversal = PlayableTraversalMode.Mix;
        public object behaviour;
        public bool startSent;
        public bool playSent;
        public ulong preparedFrame;
        public double frameDelta;

        public IPlayableBehaviour Behaviour
        {
            get { return behaviour as IPlayableBehaviour; }
        }
    }

    internal sealed class PlayableOutputNode
    {
        public PlayableGraphData graph;
        public PlayableNode source;
        public int sourcePort;
        public Object referenceObject;
        public object userData;
        public object target;
        public bool destroyed;
    }

    internal static class PlayableGraphRunner
    {
        private static readonly List<PlayableGraphData> s_Playing = new List<PlayableGraphData>();

        internal static void SetPlaying(PlayableGraphData graph, bool playing)
        {
            if (playing)
            {
                if (!s_Playing.Contains(graph))
                {
                    s_Playing.Add(graph);
                }
                AnimFrameHook.Ensure();
            }
            else
            {
                s_Playing.Remove(graph);
            }
        }

        internal static bool Tick()
        {
            foreach (var graph in s_Playing.ToArray())
            {
                if (!graph.playing || graph.destroyed)
                {
                    continue;
                }
                switch (graph.updateMode)
                {
                    case DirectorUpdateMode.GameTime:
                    // DSPClock graphs advance by Time.deltaTime here, the same as GameTime. Unity
                    // steps them from the audio DSP clock instead.
                    case DirectorUpdateMode.DSPClock:
                        Evaluate(graph, Time.deltaTime);
                        break;
                    case DirectorUpdateMode.UnscaledGameTime:
                        Evaluate(graph, Time.unscaledDeltaTime);
                        break;
                }
            }
            s_Playing.RemoveAll(g => g.destroyed || !g.playing);
            return s_Playing.Count > 0;
        }

        internal static void SendStart(PlayableNode node)
        {
            if (!node.startSent)
            {
                node.startSent = true;
                var behaviour = node.Behaviour;
                if (behaviour != null)
                {
                    behaviour.OnGraphStart(new Playable(new PlayableHandle(node)));
                }
            }
        }

        internal static void SendPlay(PlayableNode node)
        {
            if (node.graph.playing && !node.playSent && !node.destroyed)
            {
                SendStart(node);
                node.playSent = true;
                var behaviour = node.Behaviour;
                if (behaviour != null)
                {
                    behaviour.OnBehaviourPlay(new Playable(new PlayableHandle(node)), new FrameData());
                }
            }
        }

        internal static void SendPause(PlayableNode node)
        {
            if (node.playSent)
            {
                node.playSent = false;
                var behaviour = node.Behaviour;
                if (behaviour != null)
                {
                    behaviour.OnBehaviourPause(new Playable(new PlayableHandle(node)), new FrameData());
                }
            }
        }

        internal static void SendStop(PlayableNode node)
        {
            SendPause(node);
            if (node.startSent)
            {
                node.startSent = false;
                var behaviour = node.Behaviour;
                if (behaviour != null)
                {
                    behaviour.OnGraphStop(new Playable(new PlayableHandle(node)));
                }
            }
        }

        internal static void Play(PlayableGraphData graph)
        {
            if (graph.playing)
            {
                return;
            }
            graph.playing = true;
            SetPlaying(graph, true);
            foreach (var node in graph.nodes.ToArray())
            {
                if (node.destroyed)
                {
                    continue;
                }
                SendStart(node);
                if (node.state == PlayState.Playing)
                {
                    SendPlay(node);
                }
            }
        }

        internal static void Stop(PlayableGraphData graph)
        {
            if (!graph.playing)
            {
                return;
            }
            graph.playing = false;
            SetPlaying(graph, false);
            foreach (var node in graph.nodes.ToArray())
            {
                if (!node.destroyed)
                {
                    SendStop(node);
                }
            }
        }

        internal static void Destroy(PlayableGraphData graph)
        {
            if (graph.destroyed)
            {
                return;
            }
            Stop(graph);
            foreach (var node in graph.nodes.ToArray())
            {
                DestroyNode(node);
            }
            foreach (var output in graph.outputs)
            {
                output.destroyed = true;
            }
            graph.outputs.Clear();
            graph.destroyed = true;
        }

        internal static void DestroyNode(PlayableNode node)
        {
            if (node.destroyed)
            {
                return;
            }
            SendStop(node);
            var behaviour = node.Behaviour;
            if (behaviour != null)
            {
                behaviour.OnPlayableDestroy(new Playable(new PlayableHandle(node)));
            }
            for (int i = 0; i < node.inputs.Count; i++)
            {
                Disconnect(node, i);
            }
            for (int port = 0; port < node.outputs.Length; port++)
            {
                var parent = node.outputs[port];
                if (parent != null)
                {
                    for (int i = 0; i < parent.inputs.Count; i++)
                    {
                        if (parent.inputs[i] == node && parent.inputPorts[i] == port)
                        {
                            Disconnect(parent, i);
                        }
                    }
                }
            }
            foreach (var output in node.graph.outputs)
            {
                if (output.source == node)
                {
                    output.source = null;
                }
            }
            node.destroyed = true;
            node.graph.nodes.Remove(node);
        }

        internal static bool Connect(PlayableNode source, int sourcePort, PlayableNode destination, int destinationPort)
        {
            if (source == null || destination == null || source.destroyed || destination.destroyed)
            {
                Debug.LogError("Cannot connect an invalid Playable.");
                return false;
            }
            if (destinationPort < 0 || destinationPort >= destination.inputs.Count)
            {
                Debug.LogError("Connecting invalid input " + destinationPort + ".");
                return false;
            }
            if (sourcePort < 0)
            {
                Debug.LogError("Connecting invalid output " + sourcePort + ".");
                return false;
            }
            if (sourcePort >= source.outputs.Length)
            {
                Array.Resize(ref source.outputs, sourcePort + 1);
            }
            if (destination.inputs[destinationPort] != null)
            {
                Debug.LogError("Cannot connect input port " + destinationPort + ", it's already connected.");
                return false;
            }
            if (source.outputs[sourcePort] != null)
            {
                Debug.LogError("Cannot connect output port " + sourcePort + ", it's already connected.");
                return false;
            }
            destination.inputs[destinationPort] = source;
            destination.inputPorts[destinationPort] = sourcePort;
            source.outputs[sourcePort] = destination;
            return true;
        }

        internal static void Disconnect(PlayableNode destination, int destinationPort)
        {
            if (destination == null || destinationPort < 0 || destinationPort >= destination.inputs.Count)
            {
                return;
            }
            var source = destination.inputs[destinationPort];
            if (source != null)
            {
                int port = destination.inputPorts[destinationPort];
                if (port >= 0 && port < source.outputs.Length && source.outputs[port] == destination)
                {
                    source.outputs[port] = null;
                }
            }
            destination.inputs[destinationPort] = null;
            destination.inputPorts[destinationPort] = 0;
        }

        internal static void SetInputCount(PlayableNode node, int count)
        {
            if (count < 0)
            {
                count = 0;
            }
            for (int i = node.inputs.Count - 1; i >= count; i--)
            {
                Disconnect(node, i);
                node.inputs.RemoveAt(i);
                node.inputPorts.RemoveAt(i);
                node.weights.RemoveAt(i);
            }
            while (node.inputs.Count < count)
            {
                node.inputs.Add(null);
                node.inputPorts.Add(0);
                node.weights.Add(0f);
            }
        }

        internal static void Evaluate(PlayableGraphData graph, double deltaTime)
        {
            if (graph.destroyed)
            {
                return;
            }
            graph.frameId++;
            var visited = new List<PlayableNode>();
            foreach (var output in graph.outputs.ToArray())
            {
                if (output.source != null && !output.source.destroyed)
                {
                    Prepare(output.source, output.sourcePort, deltaTime, visited);
                }
            }
            foreach (var node in visited)
            {
                if (!node.destroyed && node.state == PlayState.Playing)
                {
                    // Local time grows by the raw frame delta with no speed factor, and this stub
                    // has no speed setting. Unity scales each playable's time step by its speed.
                    node.time += node.frameDelta;
                }
            }
            foreach (var output in graph.outputs.ToArray())
            {
                if (output.source != null && !output.source.destroyed)
                {
                    var playerData = output.userData ?? output.target;
                    Process(output.source, output.sourcePort, playerData);
                }
            }
        }

        private static IEnumerable<int> InputsFor(PlayableNode node, int port)
        {
            if (node.traversal == PlayableTraversalMode.Passthrough)
            {
                if (port >= 0 && port < node.inputs.Count)
                {
                    yield return port;
                }
                yield break;
            }
            for (int i = 0; i < node.inputs.Count; i++)
            {
                yield return i;
            }
        }

        private static void Prepare(PlayableNode node, int port, double deltaTime, List<PlayableNode> visited)
        {
            if (node.destroyed || node.state != PlayState.Playing)
            {
                return;
            }
            if (node.preparedFrame != node.graph.frameId)
            {
                node.preparedFrame = node.graph.frameId;
                node.frameDelta = deltaTime;
                visited.Add(node);
                SendPlay(node);
                var behaviour = node.Behaviour;
                if (behaviour != null)
                {
                    behaviour.PrepareFrame(new Playable(new PlayableHandle(node)), new FrameData());
                }
            }
            foreach (int i in InputsFor(node, port))
            {
                var input = node.inputs[i];
                if (input != null)
                {
                    Prepare(input, node.inputPorts[i], deltaTime, visited);
                }
            }
        }

        private static void Process(PlayableNode node, int port, object playerData)
        {
            if (node.destroyed || node.state != PlayState.Playing)
            {
                return;
            }
            foreach (int i in InputsFor(node, port))
            {
                var input = node.inputs[i];
                if (input != null)
                {
                    Process(input, node.inputPorts[i], playerData);
                }
            }
            var behaviour = node.Behaviour;
            if (behaviour != null && !node.destroyed)
            {
                behaviour.ProcessFrame(new Playable(new PlayableHandle(node)), new FrameData(), playerData);
            }
        }
    }

    public struct PlayableHandle : IEquatable<PlayableHandle>
    {
        internal PlayableNode m_Node;

        internal PlayableHandle(PlayableNode node)
        {
            m_Node = node;
        }

        internal bool IsValid()
        {
            return m_Node != null && !m_Node.destroyed;
        }

        internal PlayableNode Node
        {
            get
            {
                if (!IsValid())
                {
                    throw new ArgumentException("The Playable is invalid. It has either been Disposed or was never created.");
                }
                return m_Node;
            }
        }

        internal Type GetPlayableType()
        {
            return IsValid() ? m_Node.type : null;
        }

        public T GetObject<T>() where T : class, IPlayableBehaviour
        {
            return IsValid() ? m_Node.behaviour as T : null;
        }

        public static bool operator ==(PlayableHandle x, PlayableHandle y)
        {
            return x.m_Node == y.m_Node;
        }

        public static bool operator !=(PlayableHandle x, PlayableHandle y)
        {
            return x.m_Node != y.m_Node;
        }

        public bool Equals(PlayableHandle other)
        {
            return m_Node == other.m_Node;
        }

        public override bool Equals(object p)
        {
            return p is PlayableHandle && Equals((PlayableHandle)p);
        }

        public override int GetHashCode()
        {
            return m_Node == null ? 0 : RuntimeHelpers.GetHashCode(m_Node);
        }
    }

    public struct Playable : IPlayable, IEquatable<Playable>
    {
        private PlayableHandle m_Handle;

        internal Playable(PlayableHandle handle)
        {
            m_Handle = handle;
        }

        public static Playable Null
        {
            get { return new Playable(); }
        }

        public static Playable Create(PlayableGraph graph, int inputCount = 0)
        {
            return new Playable(graph.CreateNode(typeof(Playable), inputCount));
        }

        public PlayableHandle GetHandle()
        {
            return m_Handle;
        }

        public Type GetPlayableType()
        {
            return m_Handle.GetPlayableType();
        }

        public bool Equals(Playable other)
        {
            return m_Handle == other.m_Handle;
        }

        public override bool Equals(object obj)
        {
            return obj is Playable && Equals((Playable)obj);
        }

        public override int GetHashCode()
        {
            return m_Handle.GetHashCode();
        }
    }

    public struct ScriptPlayable<T> : IPlayable, IEquatable<ScriptPlayable<T>> where T : class, IPlayableBehaviour, new()
    {
        private PlayableHandle m_Handle;

        internal ScriptPlayable(PlayableHandle handle)
        {
            if (handle.IsValid() && !(handle.m_Node.behaviour is T))
            {
                throw new InvalidCastException("Incompatible handle: Trying to assign a playable data of type `" + handle.m_Node.type + "` that is not compatible with the PlayableBehaviour of type `" + typeof(T) + "`.");
            }
            m_Handle = handle;
        }

        public static ScriptPlayable<T> Create(PlayableGraph graph, int inputCount = 0)
        {
            return Create(graph, null, inputCount);
        }

        public static ScriptPlayable<T> Create(PlayableGraph graph, T template, int inputCount = 0)
        {
            var handle = graph.CreateNode(typeof(T), inputCount);
            handle.m_Node.behaviour = CloneTemplate(template);
            var playable = new ScriptPlayable<T>(handle);
            playable.GetBehaviour().OnPlayableCreate(playable);
            return playable;
        }

        private static T CloneTemplate(T template)
        {
            var behaviour = new T();
            if (template == null)
            {
                return behaviour;
            }
            for (var type = template.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), true);
                    if (!serialized || field.IsDefined(typeof(NonSerializedAttribute), false) || field.IsInitOnly || typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        continue;
                    }
                    if (field.DeclaringType.IsAssignableFrom(behaviour.GetType()))
                    {
                        field.SetValue(behaviour, field.GetValue(template));
                    }
                }
            }
            return behaviour;
        }

        public PlayableHandle GetHandle()
        {
            return m_Handle;
        }

        public T GetBehaviour()
        {
            return m_Handle.GetObject<T>();
        }

        public static implicit operator Playable(ScriptPlayable<T> playable)
        {
            return new Playable(playable.GetHandle());
        }

        public static explicit operator ScriptPlayable<T>(Playable playable)
        {
            return new ScriptPlayable<T>(playable.GetHandle());
        }

        public bool Equals(ScriptPlayable<T> other)
        {
            return GetHandle() == other.GetHandle();
        }

        public override bool Equals(object obj)
        {
            return obj is ScriptPlayable<T> && Equals((ScriptPlayable<T>)obj);
        }

        public override int GetHashCode()
        {
            return m_Handle.GetHashCode();
        }
    }

    public struct PlayableGraph
    {
        internal PlayableGraphData m_Data;

        public static PlayableGraph Create()
        {
            return new PlayableGraph { m_Data = new PlayableGraphData() };
        }

        internal PlayableGraphData Data
        {
            get
            {
                if (!IsValid())
                {
                    throw new ArgumentException("The PlayableGraph is invalid. It has either been Destroyed or was never created.");
                }
                return m_Data;
            }
        }

        internal PlayableHandle CreateNode(Type type, int inputCount)
        {
            var node = new PlayableNode { graph = Data, type = type };
            PlayableGraphRunner.SetInputCount(node, inputCount);
            m_Data.nodes.Add(node);
            return new PlayableHandle(node);
        }

        internal PlayableOutputHandle CreateOutput()
        {
            var output = new PlayableOutputNode { graph = Data };
            m_Data.outputs.Add(output);
            return new PlayableOutputHandle(output);
        }

        public bool IsValid()
        {
            return m_Data != null && !m_Data.destroyed;
        }

        public void Play()
        {
            PlayableGraphRunner.Play(Data);
        }

        public void Evaluate()
        {
            Evaluate(0f);
        }

        public void Evaluate(float deltaTime)
        {
            PlayableGraphRunner.Evaluate(Data, deltaTime);
        }

        public void Destroy()
        {
            PlayableGraphRunner.Destroy(Data);
        }

        public void SetTimeUpdateMode(DirectorUpdateMode value)
        {
            Data.updateMode = value;
        }

        public IExposedPropertyTable GetResolver()
        {
            return Data.resolver;
        }

        public void SetResolver(IExposedPropertyTable value)
        {
            Data.resolver = value;
        }

        public int GetOutputCount()
        {
            return IsValid() ? m_Data.outputs.Count : 0;
        }

        public PlayableOutput GetOutput(int index)
        {
            if (!IsValid() || index < 0 || index >= m_Data.outputs.Count)
            {
                return PlayableOutput.Null;
            }
            return new PlayableOutput(new PlayableOutputHandle(m_Data.outputs[index]));
        }

        public bool Connect<U, V>(U source, int sourceOutputPort, V destination, int destinationInputPort)
            where U : struct, IPlayable
            where V : struct, IPlayable
        {
            return PlayableGraphRunner.Connect(source.GetHandle().m_Node, sourceOutputPort, destination.GetHandle().m_Node, destinationInputPort);
        }

        public void Disconnect<U>(U input, int inputPort) where U : struct, IPlayable
        {
            PlayableGraphRunner.Disconnect(input.GetHandle().Node, inputPort);
        }

        public void DestroyPlayable<U>(U playable) where U : struct, IPlayable
        {
            PlayableGraphRunner.DestroyNode(playable.GetHandle().Node);
        }
    }

    public static class PlayableExtensions
    {
        public static bool IsValid<U>(this U playable) where U : struct, IPlayable
        {
            return playable.GetHandle().IsValid();
        }

        public static void Destroy<U>(this U playable) where U : struct, IPlayable
        {
            PlayableGraphRunner.DestroyNode(playable.GetHandle().Node);
        }

        public static void SetPlayState<U>(this U playable, PlayState value) where U : struct, IPlayable
        {
            if (value == PlayState.Playing)
            {
                Play(playable);
            }
            else
            {
                Pause(playable);
            }
        }

        public static PlayState GetPlayState<U>(this U playable) where U : struct, IPlayable
        {
            return playable.GetHandle().Node.state;
        }

        public static void Play<U>(this U playable) where U : struct, IPlayable
        {
            var node = playable.GetHandle().Node;
            node.state = PlayState.Playing;
            PlayableGraphRunner.SendPlay(node);
        }

        public static void Pause<U>(this U playable) where U : struct, IPlayable
        {
            var node = playable.GetHandle().Node;
            node.state = PlayState.Paused;
            PlayableGraphRunner.SendPause(node);
        }

        public static void SetTime<U>(this U playable, double value) where U : struct, IPlayable
        {
            playable.GetHandle().Node.time = value;
        }

        public static double GetTime<U>(this U playable) where U : struct, IPlayable
        {
            return playable.GetHandle().Node.time;
        }

        public static void SetTraversalMode<U>(this U playable, PlayableTraversalMode mode) where U : struct, IPlayable
        {
            playable.GetHandle().Node.traversal = mode;
        }

        public static int GetInputCount<U>(this U playable) where U : struct, IPlayable
        {
            return playable.GetHandle().Node.inputs.Count;
        }

        public static void SetInputCount<U>(this U playable, int value) where U : struct, IPlayable
        {
            PlayableGraphRunner.SetInputCount(playable.GetHandle().Node, value);
        }

        public static void SetOutputCount<U>(this U playable, int value) where U : struct, IPlayable
        {
            var node = playable.GetHandle().Node;
            Array.Resize(ref node.outputs, Math.Max(0, value));
        }

        public static Playable GetInput<U>(this U playable, int inputPort) where U : struct, IPlayable
        {
            var node = playable.GetHandle().Node;
            if (inputPort < 0 || inputPort >= node.inputs.Count || node.inputs[inputPort] == null)
            {
                return Playable.Null;
            }
            return new Playable(new PlayableHandle(node.inputs[inputPort]));
        }

        public static void SetInputWeight<U>(this U playable, int inputIndex, float weight) where U : struct, IPlayable
        {
            var node = playable.GetHandle().Node;
            if (inputIndex >= 0 && inputIndex < node.weights.Count)
            {
                node.weights[inputIndex] = weight;
            }
        }

        public static float GetInputWeight<U>(this U playable, int inputIndex) where U : struct, IPlayable
        {
            var node = playable.GetHandle().Node;
            return inputIndex >= 0 && inputIndex < node.weights.Count ? node.weights[inputIndex] : 0f;
        }

        public static void ConnectInput<U, V>(this U playable, int inputIndex, V sourcePlayable, int sourceOutputIndex)
            where U : struct, IPlayable
            where V : struct, IPlayable
        {
            ConnectInput(playable, inputIndex, sourcePlayable, sourceOutputIndex, 0f);
        }

        public static void ConnectInput<U, V>(this U playable, int inputIndex, V sourcePlayable, int sourceOutputIndex, float weight)
            where U : struct, IPlayable
            where V : struct, IPlayable
        {
            var node = playable.GetHandle().Node;
            if (PlayableGraphRunner.Connect(sourcePlayable.GetHandle().m_Node, sourceOutputIndex, node, inputIndex))
            {
                node.weights[inputIndex] = weight;
            }
        }
    }

    public struct PlayableOutputHandle
    {
        internal PlayableOutputNode m_Node;

        internal PlayableOutputHandle(PlayableOutputNode node)
        {
            m_Node = node;
        }

        internal bool IsValid()
        {
            return m_Node != null && !m_Node.destroyed && !m_Node.graph.destroyed;
        }

        internal PlayableOutputNode Node
        {
            get
            {
                if (!IsValid())
                {
                    throw new ArgumentException("The PlayableOutput is invalid. It has either been Disposed or was never created.");
                }
                return m_Node;
            }
        }
    }

    public struct PlayableOutput : IPlayableOutput
    {
        private PlayableOutputHandle m_Handle;

        internal PlayableOutput(PlayableOutputHandle handle)
        {
            m_Handle = handle;
        }

        public static PlayableOutput Null
        {
            get { return new PlayableOutput(); }
        }

        public PlayableOutputHandle GetHandle()
        {
            return m_Handle;
        }
    }

    public static class PlayableOutputExtensions
    {
        public static bool IsOutputValid<U>(this U output) where U : struct, IPlayableOutput
        {
            return output.GetHandle().IsValid();
        }

        public static void SetReferenceObject<U>(this U output, Object value) where U : struct, IPlayableOutput
        {
            output.GetHandle().Node.referenceObject = value;
        }

        public static Playable GetSourcePlayable<U>(this U output) where U : struct, IPlayableOutput
        {
            var node = output.GetHandle().Node;
            return node.source == null || node.source.destroyed ? Playable.Null : new Playable(new PlayableHandle(node.source));
        }

        public static void SetSourcePlayable<U, V>(this U output, V value)
            where U : struct, IPlayableOutput
            where V : struct, IPlayable
        {
            SetSourcePlayable(output, value, 0);
        }

        public static void SetSourcePlayable<U, V>(this U output, V value, int port)
            where U : struct, IPlayableOutput
            where V : struct, IPlayable
        {
            var node = output.GetHandle().Node;
            node.source = value.GetHandle().IsValid() ? value.GetHandle().m_Node : null;
            node.sourcePort = port;
        }
    }
}
