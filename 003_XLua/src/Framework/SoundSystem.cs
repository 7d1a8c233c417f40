/*
 * Sets up the Wwise sound engine and routes game sound calls to it. Before the first scene loads,
 * a static hook registers a factory that creates this class. Initialize then instantiates the
 * listener prefab, keeps it across scenes, configures the bank search paths and loads the fixed
 * bank list. After that, events without an explicit emitter play on the PlayerAudioListener
 * object. The PostEvent calls therefore expect Initialize to have run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Framework
{
    public class SoundSystem : ISoundSystem
    {
        private const string SoundPortalName = "PlayerAudioListener";
        private const string VoiceLanguage = "English (US)";
        private GameObject soundPortalPrefab;

        public GameObject PlayerAudioListener { get; private set; }

        private readonly List<string> PlayModeSoundBankList = new List<string>
        {
            "Init",
            "Dalvivik",
            "BGM",
            "CH",
            "MON",
            "EFT",
            "ENV",
            "UI",
            "VO",
            "ANI"
        };

        /// <summary>
        /// Runs before the first scene loads. It only assigns the factory and creates no
        /// SoundSystem itself.
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void runtimeInitialize()
        {
            Debug.Log("SoundSystem -- RuntimeInitialize");
            GlobalClient.CreateSoundSystemClass = () => new SoundSystem();
        }

        public PlayerAudioFunction PlayerAudioFunction
        {
            // Looks the component up on every access. It returns null if the listener lacks one
            // and throws if the listener was never created.
            get { return this.PlayerAudioListener.GetComponent<PlayerAudioFunction>(); }
        }

        private string GetPatchBasePath()
        {
            // Patch banks are found under Deploy.ExternDir in Sound/<platform>, and FixSlashes
            // normalizes the separators.
            var baseStr = string.Format("{0}Sound/{1}", Deploy.ExternDir, global::AkBasePathGetter.GetPlatformName());
            global::AkBasePathGetter.FixSlashes(ref baseStr);
            return baseStr;
        }

        private string GetPlatformBasePath()
        {
            // Built-in banks use the same Sound/<platform> layout under Deploy.InternalDir.
            var baseStr = Deploy.InternalDir + "Sound/" + AkBasePathGetter.GetPlatformName();
            AkBasePathGetter.FixSlashes(ref baseStr);
            return baseStr;
        }

        private void LoadSoundBank(string soundBankName)
        {
            uint bankID;
            // -1 selects Wwise's default memory pool, and the returned bank ID is discarded.
            global::AkSoundEngine.LoadBank(soundBankName, -1, out bankID);
        }

        private void LoadSoundBanks(IEnumerable<string> soundBankList)
        {
            foreach (var soundBankName in soundBankList)
            {
                LoadSoundBank(soundBankName);
            }
        }

        public void Initialize()
        {
            soundPortalPrefab = AssetManager.LoadSync("Wwise/WwiseGlobal.prefab") as GameObject;
            if (soundPortalPrefab != null)
            {
                // The instance is created without a parent, so the local values set below place it
                // at the world origin with no rotation and unit scale.
                PlayerAudioListener = UnityEngine.Object.Instantiate(soundPortalPrefab) as GameObject;
                if (PlayerAudioListener != null)
                {
                    PlayerAudioListener.name = SoundPortalName;
                    PlayerAudioListener.transform.localPosition = Vector3.zero;
                    PlayerAudioListener.transform.localRotation = Quaternion.identity;
                    PlayerAudioListener.transform.localScale = Vector3.one;
                }
            }

            if (Application.isPlaying)
            {
                // In play mode, the listener survives scene loads, so emitters that default to it
                // stay valid.
                UnityEngine.Object.DontDestroyOnLoad(PlayerAudioListener);
            }

            // All base paths are set before LoadSoundBanks runs, because banks are loaded by name
            // and found through these paths.
            var soundBankPath = GetPlatformBasePath();
            AkSoundEngine.SetBasePath(soundBankPath);
            AkSoundEngine.AddBasePath(Application.persistentDataPath + Path.DirectorySeparatorChar);

            var patchBankPath = GetPatchBasePath();
            AkSoundEngine.AddBasePath(patchBankPath);

            // Banks load in list order, with Init first, as Wwise requires before any other bank.
            LoadSoundBanks(PlayModeSoundBankList);
        }

        public void PostEvent(string eventName)
        {
            // The listener object serves as the emitter, so the sound has no separate position of
            // its own.
            global::AkSoundEngine.PostEvent(eventName, PlayerAudioListener);
        }

        public void PostEvent(string eventName, GameObject emitter)
        {
            global::AkSoundEngine.PostEvent(eventName, emitter);
        }

        public void PostEvent(uint eventID)
        {
            global::AkSoundEngine.PostEvent(eventID, PlayerAudioListener);
        }

        public void SetRTPCValue(string RTPCName, float value)
        {
            // No game object is passed, so the RTPC value is set globally.
            global::AkSoundEngine.SetRTPCValue(RTPCName, value);
        }
    }
}
