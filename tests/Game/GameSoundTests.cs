using System;
using System.IO;
using System.Reflection;
using Framework;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public class GameSoundTests
    {
        public GameSoundTests() { TestEnvironment.Start(); }

        /// <summary>
        /// An empty .bnk file for each of these names is written to the persistent data path, and
        /// VO is left out so that its absence can be checked.
        /// </summary>
        static readonly string[] Banks = { "Init", "Dalvivik", "BGM", "CH", "MON", "EFT", "ENV", "UI", "ANI" };   // no "VO"

        [Fact]
        public void SoundSystem_InitializedFromLua_LoadsBanks_PostsEventsAndRtpcs()
        {
            Assert.NotNull(ScriptSystem.Instance);   // the VM starts before the data path changes
            // The field is private, so it is read and reset through reflection; clearing it means
            // GlobalClient no longer holds the system from earlier tests.
            var system_field = typeof(GlobalClient).GetField("soundSystem", BindingFlags.NonPublic | BindingFlags.Static);
            var saved_system = system_field.GetValue(null);
            var saved_data_path = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
            var data_path = Path.Combine(TestEnvironment.Root, "GameSoundData");   // ships the listener's prefab
            Directory.CreateDirectory(Path.Combine(data_path, "Resources/Wwise"));
            File.WriteAllText(Path.Combine(data_path, "Resources/Wwise/WwiseGlobal.prefab"), "");
            foreach (var bank in Banks) File.WriteAllText(Path.Combine(Application.persistentDataPath, bank + ".bnk"), "");
            var sound_dir = (Deploy.InternalDir + "Sound/Linux/").Replace('/', Path.DirectorySeparatorChar);   // read before the data path changes
            GameObject listener = null;
            try
            {
                system_field.SetValue(null, null);
                GlobalClient.CreateSoundSystemClass = null;
                // Rerunning the BeforeSceneLoad methods after the field and hook are cleared lets
                // the system be built as on a fresh start.
                EngineLoop.RunInitializeOnLoadMethods(RuntimeInitializeLoadType.BeforeSceneLoad, typeof(SoundSystem).Assembly);
                Environment.SetEnvironmentVariable("UNITY_DATA_PATH", data_path);
                listener = (GameObject)GameLua.Run(@"local sound = CS.Framework.GlobalClient.SoundSystem
                    sound:Initialize()
                    sound:PostEvent('UI_Generic_Button_Click_0')
                    sound:SetRTPCValue('Game_Volume', 0.25)
                    return sound.PlayerAudioListener")[0];
                // Restored straight after the Lua call, before any assertion can throw; finally
                // restores it again in case the call itself throws.
                Environment.SetEnvironmentVariable("UNITY_DATA_PATH", saved_data_path);

                Assert.Equal("PlayerAudioListener", listener.name);
                Assert.Equal("DontDestroyOnLoad", listener.scene.name);
                // The bank base path must be the Linux sound folder under the deploy directory,
                // written with native separators.
                Assert.Equal(sound_dir, AkSoundEngine.BasePath);
                foreach (var bank in Banks) Assert.True(AkSoundEngine.LoadedBanks.ContainsKey(bank), bank);
                Assert.False(AkSoundEngine.LoadedBanks.ContainsKey("VO"));   // a missing bank goes unreported
                var posted = AkSoundEngine.PostedEvents[AkSoundEngine.PostedEvents.Count - 1];
                Assert.Equal("UI_Generic_Button_Click_0", posted.eventName);
                // The event is posted on the listener object itself, not on a separate emitter.
                Assert.Same(listener, posted.gameObject);
                Assert.Equal(0.25f, AkSoundEngine.RTPCValues["Game_Volume"]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("UNITY_DATA_PATH", saved_data_path);
                system_field.SetValue(null, saved_system);
                foreach (var bank in Banks) File.Delete(Path.Combine(Application.persistentDataPath, bank + ".bnk"));
                if (listener) Object.DestroyImmediate(listener);
            }
        }

        [Fact]
        public void Footsteps_FromLua_SetTheWwiseStateOfTheGroundAhead()
        {
            var listener = new GameObject("PlayerAudioListener");
            listener.AddComponent<PlayerAudioFunction>().layerMask = ~0;   // as the listener's prefab holds it
            var ground = new GameObject("GameGround", typeof(BoxCollider));
            // A thin slab around the origin, where the listener also stands, so the ground lookup
            // hits this collider.
            ground.transform.localScale = new Vector3(10, 0.2f, 10);
            var state = ground.AddComponent<GroundMaterial>().groundMaterial = new AK.Wwise.State { GroupName = "Game_Ground", Name = "Grass" };
            ScrollKit.WithListener(listener, () =>
            {
                GameLua.Run(@"local steps = CS.Framework.GlobalClient.SoundSystem.PlayerAudioFunction
                    steps:PlayerSetRotation(CS.UnityEngine.Quaternion.Euler(0, 90, 0))
                    steps:PlayerBeginRunning()");
                // One frame lets the running player sample the ground before running stops.
                EngineLoop.Frame();
                GameLua.Run("CS.Framework.GlobalClient.SoundSystem.PlayerAudioFunction:PlayerStopRunning()");
            });
            Object.DestroyImmediate(listener);
            Object.DestroyImmediate(ground);
            // The recorded state for the Game_Ground group must now be Grass; the ids are read
            // from the state object, so the test does not depend on how they are computed.
            Assert.Equal(state.Id, AkSoundEngine.States[state.GroupId]);
        }
    }
}
