/*
 * Posts Wwise events by name when a UI object is enabled or disabled, and on demand through
 * UIPostSoundEvent. Every event plays on the SoundSystem's listener object. Null or empty names
 * are skipped, so blank inspector slots are harmless.
 */
using AK.Wwise;
using UnityEngine;

namespace Framework
{
    public class UIGlobalSoundPostEvent : MonoBehaviour
    {
        public string[] OnEnableSoundEvents;
        public string[] OnDisableSoundEvents;
        private void OnEnable()
        {
            // Events are posted in array order, and each non-empty entry is posted once per
            // enable.
            foreach (var item in OnEnableSoundEvents)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    GlobalClient.SoundSystem.PostEvent(item);
                }
            }
        }

        private void OnDisable()
        {
            foreach (var item in OnDisableSoundEvents)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    GlobalClient.SoundSystem.PostEvent(item);
                }
            }
        }

        public void UIPostSoundEvent(string soundEvent)
        {
            // Uses the same empty-name filter as the lifecycle lists, for one event at a time.
            if (!string.IsNullOrEmpty(soundEvent))
            {
                GlobalClient.SoundSystem.PostEvent(soundEvent);
            }
        }
    }
}
