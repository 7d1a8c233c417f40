/*
 * Shared enums, bit-flag sets, a serialization callback interface and a generic serializable
 * min/max pair used across the Norribex namespace.
 */
using UnityEngine;


namespace Norribex
{
    public enum PlayMode
    {
        Editing,
        Playing,
        /// <summary>
        /// Transition states that name a switch between Editing and Playing while the switch is
        /// under way.
        /// </summary>
        EditingToPlaying,
        PlayingToEditing,
    }
    public enum PlatformType
    {
        Android,
        iOS,
        Unknown,
    }
    [System.Flags]
    public enum EntityAttachFlag
    {
        None = 0,

        /// <summary>
        /// Bits are grouped with gaps: position at bit 0, rotation at bits 4-5, scale at bits 8-9
        /// and actions from bit 16, so LocalPosition | UseScale = 1 + 256 = 257.
        /// </summary>
        LocalPosition = 1 << 0,
        UseRotation = 1 << 4,
        OffsetRotation = 1 << 5,
        UseScale = 1 << 8,
        InheritScale = 1 << 9,

        Attach = 1 << 16,
        Detach = 1 << 17,
        Spawn = 1 << 20,

        ClearParticles = 1 << 21,
        
        Disappear = 1 << 22,
    }
    public enum EInitializeState
    {
        None,
        Initializing,
        Initialized,
        StartingUp,
        Done,
    }
    public interface ISerializationCallback
    {
        void OnBeforeDeserialize();
        void OnAfterDeserialize();
        void OnBeforeSerialize();
        void OnAfterSerialize();
    }
    [System.Flags]
    public enum TransformDirtyFlag
    {
        None = 0,
        Position = 1 << 0,
        Rotation = 1 << 1,
        LocalScale = 1 << 2,
    }
    [System.Serializable]
    public struct Range<T>
    {
        [SerializeField]
        public T Min;

        [SerializeField]
        public T Max;
    }
}
