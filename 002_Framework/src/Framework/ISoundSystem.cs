/*
 * Sound service contract: a listener GameObject, events posted by name, by name with an emitter,
 * or by numeric id, named RTPC values, and initialization.
 */
using UnityEngine;

namespace Framework
{
    public interface ISoundSystem
    {
       GameObject PlayerAudioListener { get; }

       void PostEvent(string eventName);

       void PostEvent(string eventName, GameObject emitter);

       void PostEvent(uint eventID);

       void SetRTPCValue(string RTPCName, float value);

       void Initialize();
    }

}
