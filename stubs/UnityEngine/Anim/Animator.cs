// Stand-in for UnityEngine.Animator and its state types (Unity engine): keeps parameters and the played state, animates nothing.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public enum AnimatorCullingMode
    {
        AlwaysAnimate = 0,
        CullUpdateTransforms = 1,
        CullCompletely = 2
    }

    public enum AnimatorUpdateMode
    {
        Normal = 0,
        AnimatePhysics = 1,
        UnscaledTime = 2
    }

    public enum AnimatorControllerParameterType
    {
        Float = 1,
        Int = 3,
        Bool = 4,
        Trigger = 9
    }

    public class AnimatorControllerParameter
    {
        public string name;
        public AnimatorControllerParameterType type;
        public float defaultFloat;
        public int defaultInt;
        public bool defaultBool;

        public int nameHash
        {
            get { return Animator.StringToHash(name); }
        }
    }

    public struct AnimatorStateInfo
    {
        internal int m_FullPath;
        internal int m_Name;
        internal float m_NormalizedTime;
        internal float m_Length;
        internal float m_Speed;
        internal float m_SpeedMultiplier;
        internal int m_Tag;
        internal bool m_Loop;

        public int fullPathHash { get { return m_FullPath; } }
        public int nameHash { get { return m_FullPath; } }
        public int shortNameHash { get { return m_Name; } }
        public float normalizedTime { get { return m_NormalizedTime; } }
        public float length { get { return m_Length; } }
        public float speed { get { return m_Speed; } }
        public float speedMultiplier { get { return m_SpeedMultiplier; } }
        public int tagHash { get { return m_Tag; } }
        public bool loop { get { return m_Loop; } }

        public bool IsName(string name)
        {
            int hash = Animator.StringToHash(name);
            return hash == m_FullPath || hash == m_Name;
        }

        public bool IsTag(string tag)
        {
            return Animator.StringToHash(tag) == m_Tag;
        }
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip m_Clip;
        internal float m_Weight;

        public AnimationClip clip { get { return m_Clip; } }
        public float weight { get { return m_Weight; } }
    }

    public enum HumanBodyBones
    {
        Hips = 0, LeftUpperLeg = 1, RightUpperLeg = 2, LeftLowerLeg = 3, RightLowerLeg = 4, LeftFoot = 5,
        RightFoot = 6, Spine = 7, Chest = 8, Neck = 9, Head = 10, LeftShoulder = 11, RightShoulder = 12,
        LeftUpperArm = 13, RightUpperArm = 14, LeftLowerArm = 15, RightLowerArm = 16, LeftHand = 17,
        RightHand = 18, LeftToes = 19, RightToes = 20, LeftEye = 21, RightEye = 22, Jaw = 23,
        LeftThumbProximal = 24, LeftThumbIntermediate = 25, LeftThumbDistal = 26, LeftIndexProximal = 27,
        LeftIndexIntermediate = 28, LeftIndexDistal = 29, LeftMiddleProximal = 30, LeftMiddleIntermediate = 31,
        LeftMiddleDistal = 32, LeftRingProximal = 33, LeftRingIntermediate = 34, LeftRingDistal = 35,
        LeftLittleProximal = 36, LeftLittleIntermediate = 37, LeftLittleDistal = 38, RightThumbProximal = 39,
        RightThumbIntermediate = 40, RightThumbDistal = 41, RightIndexProximal = 42, RightIndexIntermediate = 43,
        RightIndexDistal = 44, RightMiddleProximal = 45, RightMiddleIntermediate = 46, RightMiddleDistal = 47,
        RightRingProximal = 48, RightRingIntermediate = 49, RightRingDistal = 50, RightLittleProximal = 51,
        RightLittleIntermediate = 52, RightLittleDistal = 53, UpperChest = 54, LastBone = 55
    }

    public class Motion : Object
    {
        public bool isLooping
        {
            get { return IsLoopingMotion(); }
        }

        internal virtual bool IsLoopingMotion()
        {
            return false;
        }
    }

    public class Avatar : Object
    {
        public bool isValid
        {
            get { return true; }
        }

        public bool isHuman
        {
            get { return false; }
        }
    }

    public class AvatarMask : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
        internal List<AnimationClip> m_Clips = new List<AnimationClip>();

        public virtual AnimationClip[] animationClips
        {
            get { return m_Clips.ToArray(); }
        }
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        private RuntimeAnimatorController m_Controller;
        private readonly Dictionary<AnimationClip, AnimationClip> m_Overrides = new Dictionary<AnimationClip, AnimationClip>();

        public AnimatorOverrideController()
        {
        }

        public AnimatorOverrideController(RuntimeAnimatorController controller)
        {
            m_Controller = controller;
        }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set
            {
                m_Controller = value;
                m_Overrides.Clear();
            }
        }

        public int overridesCount
        {
            get { return m_Controller == null ? 0 : m_Controller.animationClips.Length; }
        }

        public override AnimationClip[] animationClips
        {
            get
            {
                if (m_Controller == null)
                {
                    return new AnimationClip[0];
                }
                var clips = m_Controller.animationClips;
                for (int i = 0; i < clips.Length; i++)
                {
                    AnimationClip over;
                    if (clips[i] != null && m_Overrides.TryGetValue(clips[i], out over) && over != null)
                    {
                        clips[i] = over;
                    }
                }
                return clips;
            }
        }

        public AnimationClip this[string name]
        {
            get
            {
                var original = FindOriginal(name);
                return original == null ? null : this[original];
            }
            set
            {
                var original = FindOriginal(name);
                if (original != null)
                {
                    this[original] = value;
                }
            }
        }

        public AnimationClip this[AnimationClip clip]
        {
            get
            {
                AnimationClip over;
                if (clip != null && m_Overrides.TryGetValue(clip, out over) && over != null)
                {
                    return over;
                }
                return clip;
            }
            set
            {
                if (clip != null)
                {
                    m_Overrides[clip] = value;
                }
            }
        }

        public void GetOverrides(List<KeyValuePair<AnimationClip, AnimationClip>> overrides)
        {
            overrides.Clear();
            if (m_Controller == null)
            {
                return;
            }
            foreach (var clip in m_Controller.animationClips)
            {
                AnimationClip over;
                m_Overrides.TryGetValue(clip, out over);
                overrides.Add(new KeyValuePair<AnimationClip, AnimationClip>(clip, over));
            }
        }

        public void ApplyOverrides(IList<KeyValuePair<AnimationClip, AnimationClip>> overrides)
        {
            foreach (var pair in overrides)
            {
                if (pair.Key != null)
                {
                    m_Overrides[pair.Key] = pair.Value;
                }
            }
        }

        private AnimationClip FindOriginal(string name)
        {
            if (m_Controller == null)
            {
                return null;
            }
            foreach (var clip in m_Controller.animationClips)
            {
                if (clip != null && clip.name == name)
                {
                    return clip;
                }
            }
            return null;
        }
    }

    public class Animator : Behaviour
    {
        private class LayerState
        {
            public int fullPathHash;
            public int shortNameHash;
            public float normalizedTime;
            public float weight;
        }

        private static readonly uint[] s_CrcTable = BuildCrcTable();

        private Dictionary<int, float> m_Floats = new Dictionary<int, float>();
        private Dictionary<int, int> m_Ints = new Dictionary<int, int>();
        private Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();
        private Dictionary<int, AnimatorControllerParameter> m_Parameters = new Dictionary<int, AnimatorControllerParameter>();
        private Dictionary<int, LayerState> m_Layers = new Dictionary<int, LayerState>();
        private RuntimeAnimatorController m_Controller;

        public float speed = 1f;
        public bool applyRootMotion;
        public AnimatorCullingMode cullingMode = AnimatorCullingMode.AlwaysAnimate;
        public AnimatorUpdateMode updateMode = AnimatorUpdateMode.Normal;
        public Avatar avatar;
        public bool keepAnimatorControllerStateOnDisable;
        public bool fireEvents = true;
        public bool logWarnings = true;

        // An instantiated copy starts from the controller's defaults, as a freshly loaded one does.
        internal override void ResetEngineState()
        {
            base.ResetEngineState();
            m_Floats = new Dictionary<int, float>();
            m_Ints = new Dictionary<int, int>();
            m_Bools = new Dictionary<int, bool>();
            m_Parameters = new Dictionary<int, AnimatorControllerParameter>();
            m_Layers = new Dictionary<int, LayerState>();
        }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set
            {
                m_Controller = value;
                m_Layers.Clear();
            }
        }

        public bool isInitialized
        {
            get { return true; }
        }

        public bool isHuman
        {
            get { return avatar != null && avatar.isHuman; }
        }

        public float humanScale
        {
            get { return 1f; }
        }

        public bool hasBoundPlayables
        {
            get { return false; }
        }

        public int layerCount
        {
            get
            {
                int count = 1;
                foreach (var key in m_Layers.Keys)
                {
                    count = Math.Max(count, key + 1);
                }
                return count;
            }
        }

        public int parameterCount
        {
            get { return m_Parameters.Count; }
        }

        public AnimatorControllerParameter[] parameters
        {
            get
            {
                var list = new AnimatorControllerParameter[m_Parameters.Count];
                m_Parameters.Values.CopyTo(list, 0);
                return list;
            }
        }

        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(name ?? string.Empty))
            {
                crc = s_CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return (int)(crc ^ 0xFFFFFFFFu);
        }

        private static uint[] BuildCrcTable()
        {
            var table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                }
                table[i] = c;
            }
            return table;
        }

        private int Declare(string name, int id, AnimatorControllerParameterType type)
        {
            AnimatorControllerParameter parameter;
            if (!m_Parameters.TryGetValue(id, out parameter))
            {
                parameter = new AnimatorControllerParameter { name = name, type = type };
                m_Parameters[id] = parameter;
            }
            else if (parameter.name == null && name != null)
            {
                parameter.name = name;
            }
            return id;
        }

        public void SetFloat(string name, float value)
        {
            m_Floats[Declare(name, StringToHash(name), AnimatorControllerParameterType.Float)] = value;
        }

        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            SetFloat(StringToHash(name), value, dampTime, deltaTime);
            Declare(name, StringToHash(name), AnimatorControllerParameterType.Float);
        }

        public void SetFloat(int id, float value)
        {
            m_Floats[Declare(null, id, AnimatorControllerParameterType.Float)] = value;
        }

        public void SetFloat(int id, float value, float dampTime, float deltaTime)
        {
            float current = GetFloat(id);
            float t = dampTime <= 0f ? 1f : Math.Min(1f, deltaTime / dampTime);
            SetFloat(id, current + (value - current) * t);
        }

        public float GetFloat(string name)
        {
            return GetFloat(StringToHash(name));
        }

        public float GetFloat(int id)
        {
            float value;
            return m_Floats.TryGetValue(id, out value) ? value : 0f;
        }

        public void SetBool(string name, bool value)
        {
            m_Bools[Declare(name, StringToHash(name), AnimatorControllerParameterType.Bool)] = value;
        }

        public void SetBool(int id, bool value)
        {
            m_Bools[Declare(null, id, AnimatorControllerParameterType.Bool)] = value;
        }

        public bool GetBool(string name)
        {
            return GetBool(StringToHash(name));
        }

        public bool GetBool(int id)
        {
            bool value;
            return m_Bools.TryGetValue(id, out value) && value;
        }

        public void SetInteger(string name, int value)
        {
            m_Ints[Declare(name, StringToHash(name), AnimatorControllerParameterType.Int)] = value;
        }

        public void SetInteger(int id, int value)
        {
            m_Ints[Declare(null, id, AnimatorControllerParameterType.Int)] = value;
        }

        public int GetInteger(string name)
        {
            return GetInteger(StringToHash(name));
        }

        public int GetInteger(int id)
        {
            int value;
            return m_Ints.TryGetValue(id, out value) ? value : 0;
        }

        public void SetTrigger(string name)
        {
            m_Bools[Declare(name, StringToHash(name), AnimatorControllerParameterType.Trigger)] = true;
        }

        public void SetTrigger(int id)
        {
            m_Bools[Declare(null, id, AnimatorControllerParameterType.Trigger)] = true;
        }

        public void ResetTrigger(string name)
        {
            ResetTrigger(StringToHash(name));
        }

        public void ResetTrigger(int id)
        {
            m_Bools[Declare(null, id, AnimatorControllerParameterType.Trigger)] = false;
        }

        public bool IsParameterControlledByCurve(string name)
        {
            return false;
        }

        private LayerState GetLayer(int layer)
        {
            if (layer < 0)
            {
                layer = 0;
            }
            LayerState state;
            if (!m_Layers.TryGetValue(layer, out state))
            {
                state = new LayerState { weight = layer == 0 ? 1f : 0f };
                m_Layers[layer] = state;
            }
            return state;
        }

        public string GetLayerName(int layerIndex)
        {
            return layerIndex == 0 ? "Base Layer" : "Layer " + layerIndex;
        }

        public int GetLayerIndex(string layerName)
        {
            if (layerName == "Base Layer")
            {
                return 0;
            }
            for (int i = 1; i < layerCount; i++)
            {
                if (GetLayerName(i) == layerName)
                {
                    return i;
                }
            }
            return -1;
        }

        public float GetLayerWeight(int layerIndex)
        {
            return GetLayer(layerIndex).weight;
        }

        public void SetLayerWeight(int layerIndex, float weight)
        {
            GetLayer(layerIndex).weight = weight;
        }

        private void EnterState(string stateName, int layer, float normalizedTime)
        {
            int dot = stateName.LastIndexOf('.');
            int shortHash = StringToHash(dot >= 0 ? stateName.Substring(dot + 1) : stateName);
            int fullHash = StringToHash(dot >= 0 ? stateName : GetLayerName(Math.Max(0, layer)) + "." + stateName);
            EnterState(fullHash, shortHash, layer, normalizedTime);
        }

        private void EnterState(int fullHash, int shortHash, int layer, float normalizedTime)
        {
            var state = GetLayer(layer);
            bool same = state.shortNameHash == shortHash && state.fullPathHash == fullHash;
            state.fullPathHash = fullHash;
            state.shortNameHash = shortHash;
            if (!float.IsNegativeInfinity(normalizedTime))
            {
                state.normalizedTime = normalizedTime;
            }
            else if (!same)
            {
                state.normalizedTime = 0f;
            }
        }

        public void Play(string stateName)
        {
            Play(stateName, -1, float.NegativeInfinity);
        }

        public void Play(string stateName, int layer)
        {
            Play(stateName, layer, float.NegativeInfinity);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            EnterState(stateName, layer, normalizedTime);
        }

        public void Play(int stateNameHash)
        {
            Play(stateNameHash, -1, float.NegativeInfinity);
        }

        public void Play(int stateNameHash, int layer)
        {
            Play(stateNameHash, layer, float.NegativeInfinity);
        }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            EnterState(stateNameHash, stateNameHash, layer, normalizedTime);
        }

        public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = float.NegativeInfinity)
        {
            EnterState(stateName, layer, fixedTime);
        }

        public void PlayInFixedTime(int stateNameHash, int layer = -1, float fixedTime = float.NegativeInfinity)
        {
            EnterState(stateNameHash, stateNameHash, layer, fixedTime);
        }

        public void CrossFade(string stateName, float normalizedTransitionDuration)
        {
            CrossFade(stateName, normalizedTransitionDuration, -1, float.NegativeInfinity, 0f);
        }

        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer)
        {
            CrossFade(stateName, normalizedTransitionDuration, layer, float.NegativeInfinity, 0f);
        }

        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset)
        {
            CrossFade(stateName, normalizedTransitionDuration, layer, normalizedTimeOffset, 0f);
        }

        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset, float normalizedTransitionTime)
        {
            EnterState(stateName, layer, float.IsNegativeInfinity(normalizedTimeOffset) ? 0f : normalizedTimeOffset);
        }

        public void CrossFade(int stateHashName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity, float normalizedTransitionTime = 0f)
        {
            EnterState(stateHashName, stateHashName, layer, float.IsNegativeInfinity(normalizedTimeOffset) ? 0f : normalizedTimeOffset);
        }

        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration)
        {
            CrossFadeInFixedTime(stateName, fixedTransitionDuration, -1, 0f, 0f);
        }

        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer)
        {
            CrossFadeInFixedTime(stateName, fixedTransitionDuration, layer, 0f, 0f);
        }

        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer, float fixedTimeOffset)
        {
            CrossFadeInFixedTime(stateName, fixedTransitionDuration, layer, fixedTimeOffset, 0f);
        }

        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer, float fixedTimeOffset, float normalizedTransitionTime)
        {
            EnterState(stateName, layer, fixedTimeOffset);
        }

        public void CrossFadeInFixedTime(int stateHashName, float fixedTransitionDuration, int layer = -1, float fixedTimeOffset = 0f, float normalizedTransitionTime = 0f)
        {
            EnterState(stateHashName, stateHashName, layer, fixedTimeOffset);
        }

        public bool HasState(int layerIndex, int stateID)
        {
            LayerState state;
            return m_Layers.TryGetValue(layerIndex, out state) && (state.fullPathHash == stateID || state.shortNameHash == stateID);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            var state = GetLayer(layerIndex);
            var info = new AnimatorStateInfo();
            info.m_FullPath = state.fullPathHash;
            info.m_Name = state.shortNameHash;
            info.m_NormalizedTime = state.normalizedTime;
            info.m_Length = 1f;
            info.m_Speed = 1f;
            info.m_SpeedMultiplier = 1f;
            return info;
        }

        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return new AnimatorClipInfo[0];
        }

        public AnimatorClipInfo[] GetNextAnimatorClipInfo(int layerIndex)
        {
            return new AnimatorClipInfo[0];
        }

        public bool IsInTransition(int layerIndex)
        {
            return false;
        }

        public void Update(float deltaTime)
        {
            foreach (var state in m_Layers.Values)
            {
                state.normalizedTime += deltaTime * speed;
            }
        }

        public void Rebind()
        {
            m_Layers.Clear();
            m_Floats.Clear();
            m_Ints.Clear();
            m_Bools.Clear();
        }

        public void WriteDefaultValues()
        {
        }

        public Transform GetBoneTransform(HumanBodyBones humanBoneId)
        {
            return null;
        }
    }
}
