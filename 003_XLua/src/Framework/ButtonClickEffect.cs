/*
 * Adds a named Wwise sound to the inherited particle click effect and wires it to any Button or
 * ButtonToggle on the same object. A click runs _OnButtonClick, then HandleEvent, which plays the
 * particles first and then posts soundEventName through the shared SoundSystem.
 */
using UnityEngine;
using AK.Wwise;
using Framework;
using UnityEngine.UI;

namespace Framework
{
    [AddComponentMenu("Sound/UIButtonSound")]
    public class ButtonClickEffect : CommonClickEffect
    {
        private const string DefaultUISoundName = "UI_Generic_Button_Click_0";

        public string soundEventName = DefaultUISoundName;
        public AK.Wwise.Event soundEvent;

        private void Awake()
        {
            if (gameObject.GetComponent<Button>() != null)
            {
                // When both a Button and a ButtonToggle are present, each gets its own listener,
                // and a click on either runs HandleEvent once.
                gameObject.GetComponent<Button>().onClick.AddListener(_OnButtonClick);
            }
            if (gameObject.GetComponent<ButtonToggle>() != null)
            {
                gameObject.GetComponent<ButtonToggle>().onClick.AddListener(_OnButtonClick);
            }
        }

        public void SetDefault()
        {
            soundEventName = DefaultUISoundName;
        }

        public override void HandleEvent(GameObject GameObject)
        {
            // A disabled component skips both the particle restart and the sound.
            if (enabled == false)
            {
                return;
            }
            base.HandleEvent(GameObject);
            // An empty name still lets the particle effect play, but no sound is posted.
            if (soundEventName != string.Empty)
            {
                GlobalClient.SoundSystem.PostEvent(soundEventName);
            }
        }

        private void _OnButtonClick()
        {
            HandleEvent(gameObject);
        }
    }
}
