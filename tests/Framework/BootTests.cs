using System.Linq;
using System.Reflection;
using Framework;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BootTests
    {
        public BootTests() { TestEnvironment.Start(); }

        /// <summary>
        /// Evaluates a Lua expression by prefixing return and gives its first value; the casts
        /// below expect integers back as long and other numbers as double.
        /// </summary>
        static object Lua(string expression)
        {
            return XLua.LuaEngine.DoString("return " + expression)[0];
        }

        [Fact]
        public void Start_StopsAtStorePage_ThenBootBehindTheCheck_RunsScriptMainAndTimer()
        {
            // A fresh start: other tests may have booted the scripts in this process already.
            typeof(ScriptSystem).GetProperty("IsInitialized").SetValue(null, false);
            var assemblies = new[] { typeof(global::Norribex.Main).Assembly, typeof(GameEnter).Assembly, typeof(XLua.LuaEngine).Assembly };
            string opened = null;
            Application.LogCallback on_log = (condition, stack, type) => { if (condition.StartsWith("Application.OpenURL")) opened = condition; };
            Application.logMessageReceived += on_log;
            EngineLoop.RunInitializeOnLoadMethods(RuntimeInitializeLoadType.BeforeSceneLoad, assemblies);
            var enter = new GameObject("GameEnter").AddComponent<GameEnter>();
            EngineLoop.RunInitializeOnLoadMethods(RuntimeInitializeLoadType.AfterSceneLoad, assemblies);
            EngineLoop.Frame();
            // Detached before the asserts, so a failing assert cannot leave the handler attached
            // for later tests.
            Application.logMessageReceived -= on_log;
            Assert.Contains("play.google.com/store", opened);
            Assert.False(ScriptSystem.IsInitialized);

            global::Norribex.Main.StartCoroutine(ScriptSystem.Boot());
            // At most 1000 frames with 5 ms sleeps, about five seconds, before the assert below
            // fails.
            for (var i = 0; i < 1000 && !ScriptSystem.IsInitialized; ++i)
            {
                EngineLoop.Frame();
                System.Threading.Thread.Sleep(5);   // file reads (WWW) finish on another thread
            }
            Assert.True(ScriptSystem.IsInitialized);
            Assert.Equal(true, Lua("Cs2Lua.Dalvivik.ScriptMain.initialized_after_update"));
            Assert.Equal(true, Lua("Cs2Lua.Dalvivik.ScriptMain.initialized"));

            var frames = (long)Lua("timer.frames");
            EngineLoop.Frame(0.25f);
            // Uses Unity's Object-to-bool conversion: false once the GameEnter component has been
            // destroyed.
            Assert.True(enter);
            Assert.Equal(frames + 1, (long)Lua("timer.frames"));
            Assert.True((double)Lua("timer.time") >= 0.25);

            enter.gameObject.SendMessage("OnApplicationPause", true);    // to the background and back: the game runs on
            enter.gameObject.SendMessage("OnApplicationPause", false);
            Assert.Equal(false, Lua("Cs2Lua.Dalvivik.ScriptMain.quit"));

            Application.Quit();   // OnApplicationQuit: ScriptSystem.OnQuit reaches ScriptMain.OnQuit
            Assert.Equal(true, Lua("Cs2Lua.Dalvivik.ScriptMain.quit"));
            Object.DestroyImmediate(enter.gameObject);
        }
    }
}
