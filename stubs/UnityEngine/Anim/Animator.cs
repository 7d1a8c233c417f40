// Stand-in for UnityEngine.Animator and its state types (Unity engine): keeps parameters and the played state, animates nothing.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public enum AnimatorCullingMode
    {
        AlwaysAnimate = 0
    }

    public struct AnimatorStateInfo
    {
        internal int m_FullPath;
        internal int m_Name;

        public int shortNameHash { get { return m_Name; } }

        public bool IsName(string name)
        {
            int hash = Animator.StringToHash(name);
            return hash == m_FullPath || hash == m_Name;
        }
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
    }

    public class Animator : Behaviour
    {
        private class LayerState
        {
            public int fullPathHash;
            public int shortNameHash;
        }

        private static readonly uint[] s_CrcTable = BuildCrcTable();

        private Dictionary<int, bool> m_Bools = new Dictionary<int, bool>();
        private Dictionary<int, LayerState> m_Layers = new Dictionary<int, LayerState>();
        private RuntimeAnimatorController m_Controller;

        public float speed = 1f;
        public AnimatorCullingMode cullingMode = AnimatorCullingMode.AlwaysAnimate;

        // An instantiated copy starts from the controller's defaults, as a freshly loaded one does.
        internal override void ResetEngineState()
        {
            base.ResetEngineState();
            m_Bools = new Dictionary<int, bool>();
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

        public void SetBool(string name, bool value)
        {
            m_Bools[StringToHash(name)] = value;
        }

        /// <summary>
        /// A parameter that was never set reads false, and SetBool accepts any name whether or not
        /// the controller defines it; Unity warns about a parameter the controller lacks.
        /// </summary>
        public bool GetBool(string name)
        {
            return GetBool(StringToHash(name));
        }

        public bool GetBool(int id)
        {
            bool value;
            return m_Bools.TryGetValue(id, out value) && value;
        }

        /// <summary>
        /// A trigger stays true until SetBool clears it, because nothing here consumes it; in Unity
        /// a transition that uses the trigger resets it.
        /// </summary>
        public void SetTrigger(string name)
        {
            m_Bools[StringToHash(name)] = true;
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
                state = new LayerState();
                m_Layers[layer] = state;
            }
            return state;
        }

        /// <summary>
        /// Layer names are made up from the index here, while Unity returns the name the controller
        /// gives the layer.
        /// </summary>
        public string GetLayerName(int layerIndex)
        {
            return layerIndex == 0 ? "Base Layer" : "Layer " + layerIndex;
        }

        private void EnterState(string stateName, int layer)
        {
            int dot = stateName.LastIndexOf('.');
            int shortHash = StringToHash(dot >= 0 ? stateName.Substring(dot + 1) : stateName);
            int fullHash = StringToHash(dot >= 0 ? stateName : GetLayerName(Math.Max(0, layer)) + "." + stateName);
            EnterState(fullHash, shortHash, layer);
        }

        private void EnterState(int fullHash, int shortHash, int layer)
        {
            var state = GetLayer(layer);
            state.fullPathHash = fullHash;
            state.shortNameHash = shortHash;
        }

        public void Play(string stateName)
        {
            Play(stateName, -1, float.NegativeInfinity);
        }

        /// <summary>
        /// normalizedTime is ignored, so only the layer's state hashes change; Unity starts the
        /// state at that normalized time.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            EnterState(stateName, layer);
        }

        public void Play(int stateNameHash, int layer)
        {
            Play(stateNameHash, layer, float.NegativeInfinity);
        }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            EnterState(stateNameHash, stateNameHash, layer);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            var state = GetLayer(layerIndex);
            var info = new AnimatorStateInfo();
            info.m_FullPath = state.fullPathHash;
            info.m_Name = state.shortNameHash;
            return info;
        }
    }
}
