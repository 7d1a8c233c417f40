/*
 * Specializes the component timeline for a Unity ParticleSystem, exposing playback speed, time,
 * emission and play state. Its Play, Pause, Stop and IsAlive methods include child systems unless
 * told otherwise.
 */
using UnityEngine;

namespace Chronos
{
    public interface IParticleSystemTimeline : IComponentTimeline<ParticleSystem>
    {
        // Runtime Properties
        float playbackSpeed { get; set; }
        float time { get; set; }
        bool enableEmission { get; set; }
        bool isPlaying { get; }
        bool isPaused { get; }
        bool isStopped { get; }

        // Runtime Methods
        void Play(bool withChildren = true);
        void Pause(bool withChildren = true);
        void Stop(bool withChildren = true);
        bool IsAlive(bool withChildren = true);
    }
}
