/*
 * Drives the Lua-facing UIManager screen stack and checks the lifecycle callbacks each Lua view
 * records. The constructor starts the shared engine and points the data path at a staging folder.
 * It stages prefab files once and defines Lua UIInfo entries whose create callbacks keep the
 * newest view per class in ui_test_views. Log reads and clears a view's callback list. Dispose
 * tears down every screen and the Lua globals, then restores the data path.
 */
using System;
using System.IO;
using Framework;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    /// <summary>
    /// The UI screen stack as Lua drives it. The prefabs the code loads are staged as what the
    /// shipped ones hold: canvases with a Canvas, cameras with a Camera, screens with a ComponentFixture.
    /// </summary>
    public class UIManagerTests : IDisposable
    {
        /// <summary>
        /// Static because xUnit builds a new instance per test; the staged files and loaded prefabs
        /// are then reused by every later test in the process.
        /// </summary>
        static bool _staged;
        readonly UIDataPath _data_path;

        public UIManagerTests()
        {
            TestEnvironment.Start();
            Assert.NotNull(ScriptSystem.Instance);
            // Created before any Stage call, since Stage writes under the folder this object sets
            // as the data path and then loads from it through Resources.
            _data_path = new UIDataPath();
            if (!_staged)
            {
                _staged = true;
                // ScreenSpaceCamera is the mode in which a canvas uses worldCamera, which the
                // first test checks is set to UIManager.MainCameraScript.
                Stage("UI_prefab/Base/UICanvas").AddComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
                Stage("UI_prefab/Base/UISubCanvas").AddComponent<Canvas>();
                Stage("UI_prefab/Base/UICamera").AddComponent<Camera>();
                Stage("UI_prefab/Base/UICameraEffBg").AddComponent<Camera>();
                UIFixtureTests.BuildShopPrefab(Stage("UI_prefab/Test/UITestShop"));
                Stage("UI_prefab/Test/UITestBag").AddComponent<ComponentFixture>();
            }
            // def builds a Dialog-depth UIInfo whose last argument is the fade-out flag, so
            // ui_test_fading_shop differs from ui_test_shop only in that flag. ui_test_log empties
            // the list it returns, so each Log call sees only callbacks since the previous call.
            Lua(UIFixtureTests.ViewClasses + @"
                ui_test_views = {}
                local function def(path, cls, fade_out)
                    local create = function() ui_test_views[cls] = Cs2Lua[cls]() return ui_test_views[cls] end
                    return CS.Framework.UIInfo(create, 'UI_prefab/Test/' .. path, CS.Framework.UIDepth.Dialog, false, false, fade_out)
                end
                ui_test_shop = def('UITestShop', 'UITestShopView', false)
                ui_test_bag = def('UITestBag', 'UITestBagView', false)
                ui_test_fading_shop = def('UITestShop', 'UITestShopView', true)
                function ui_test_log(cls)
                    local text = table.concat(ui_test_views[cls].log, ',')
                    ui_test_views[cls].log = {}
                    return text
                end");
        }

        public void Dispose()
        {
            // The frame after disposal lets destruction queued by Dispose complete, as the first
            // test shows OnDestroy arriving only after EngineLoop.Frame.
            Lua("CS.Framework.UIManager.DisposeAll() CS.Framework.UIManager.Clear()");
            EngineLoop.Frame();
            // A multiple assignment with one value sets all five globals to nil.
            Lua("ui_test_views, ui_test_shop, ui_test_bag, ui_test_fading_shop, ui_test_log = nil");
            _data_path.Dispose();
        }

        /// <summary>A prefab file under Resources, and the prefab the engine loads from it.</summary>
        static GameObject Stage(string path)
        {
            // The file is empty; the components a test needs are added to the loaded object by the
            // caller.
            UIDataPath.Write(path + ".prefab", "");
            return (GameObject)Resources.Load(path);
        }

        static object[] Lua(string chunk, params object[] args) { return UIFixtureTests.Lua(chunk, args); }

        /// <summary>
        /// Indexes ui_test_views by class, so it fails in Lua if no view of that class was created
        /// yet.
        /// </summary>
        static string Log(string cls) { return (string)Lua($"return ui_test_log('{cls}')")[0]; }

        [Fact]
        public void AutoInitialize_ThenShowPushPopDispose_DriveTheLuaScreens()
        {
            // AutoInitialize builds the UI root. The finally block destroys that root itself,
            // since DisposeAll only closes screens.
            Lua("CS.Framework.UIManager.AutoInitialize()");
            var root = UIManager.RootNode;
            try
            {
                Assert.Equal("UI", root.name);
                Assert.Same(UIManager.MainCameraScript, UIManager.Canvas.worldCamera);
                var dialog = UIManager.GetSubCanvas(UIDepth.Dialog);
                Assert.Equal("Dialog", dialog.name);
                Assert.Same(UIManager.MainCanvas.transform, dialog.parent);
                Assert.Equal((int)UIDepth.Dialog, dialog.GetComponent<Canvas>().sortingOrder);
                Assert.Equal("TopBlurBottom", UIManager.GetSubCanvas(UIDepth.TopBlurBottom).name);

                Lua("CS.Framework.UIManager.Show(ui_test_shop, true, 'gold')");
                var shop = dialog.Find("UITestShop(Clone)");
                Assert.True(shop.gameObject.activeInHierarchy);
                // Show runs the enter callbacks at once; PlayEnter appears only after a frame
                // runs.
                Assert.Equal("OnFixtureLoad,OnEnable,Initialize,OnShow,OnEnter:gold:0", Log("UITestShopView"));
                EngineLoop.Frame();
                Assert.Equal("PlayEnter", Log("UITestShopView"));

                // PushShow hides the shop and keeps it queued, so PopShow returns to it and
                // CheckContainUIDef sees it.
                Lua("CS.Framework.UIManager.PushShow(ui_test_bag, true, 0, 'bag')");
                Assert.False(shop.gameObject.activeSelf);
                Assert.Equal("OnExit,OnHide,OnDisable", Log("UITestShopView"));
                Assert.Equal("OnFixtureLoad,OnEnable,Initialize,OnShow,OnEnter:bag:0", Log("UITestBagView"));
                Assert.Equal(true, Lua("return CS.Framework.UIManager.CheckContainUIDef(ui_test_shop)")[0]);

                Assert.Equal(true, Lua("return CS.Framework.UIManager.PopShow('back') == ui_test_shop")[0]);
                Assert.True(shop.gameObject.activeSelf);
                Assert.Equal("OnHide,OnDisable,OnBack", Log("UITestBagView"));
                Assert.Equal("OnEnable,OnShow,OnEnter:back:0", Log("UITestShopView"));

                Lua("CS.Framework.UIManager.Dispose(ui_test_shop)");
                Assert.Equal("OnDispose", Log("UITestShopView"));
                EngineLoop.Frame();
                // Unity's bool conversion makes a destroyed object test false.
                Assert.False(shop);
                Assert.Equal("PlayEnter,OnDisable,OnDestroy", Log("UITestShopView"));
                Assert.Null(Lua("return CS.Framework.UIManager.GetActiveUI(ui_test_shop)")[0]);

                // A screen with no prefab fails to show; the switch back from it still runs.
                Lua("CS.Framework.UIManager.PushShow(CS.Framework.UIInfo(nil, 'UI_prefab/Test/UIMissing', CS.Framework.UIDepth.Dialog, false, false, false))");
                Assert.Equal(true, Lua("return CS.Framework.UIManager.PopShow() == ui_test_shop")[0]);

                // Back with nothing queued from a screen without fade-out: it closes and the lobby reopens.
                var was_booted = ScriptSystem.IsInitialized;
                // Boot sets up the scripts' entry table that the lobby call goes through. Its
                // IsInitialized change is reverted by reflection so the flag is the same for later
                // tests.
                LuaPackageTests.RunToEnd(ScriptSystem.Boot());   // the lobby is called on the scripts' entry table
                typeof(ScriptSystem).GetProperty("IsInitialized").SetValue(null, was_booted);
                // Replaces the lobby function so the test can see that PopShow called it.
                Lua("Cs2Lua.Dalvivik.ScriptMain.ShowUILobby = function() ui_test_lobby = true end");
                Lua("CS.Framework.UIManager.PopShow()");
                Assert.Null(Lua("return CS.Framework.UIManager.GetActiveUI(ui_test_shop)")[0]);
                Assert.Equal(true, Lua("local shown = ui_test_lobby; Cs2Lua.Dalvivik.ScriptMain.ShowUILobby, ui_test_lobby = nil; return shown")[0]);
            }
            finally
            {
                Lua("CS.Framework.UIManager.DisposeAll()");
                EngineLoop.Frame();
                Object.DestroyImmediate(root);
            }
        }

        [Fact]
        public void PushShow_CapsTheBackQueueAtTen_AndFadesOutBeforeTheNextScreen()
        {
            // Twelve bag entries are queued before the fading shop is shown, to overflow the back
            // queue.
            Lua(@"for i = 1, 12 do CS.Framework.UIManager.AddQueueLast(ui_test_bag) end
                  CS.Framework.UIManager.Show(ui_test_fading_shop, true, 'gold')");
            Log("UITestShopView");
            Lua("CS.Framework.UIManager.PushShow(ui_test_bag, true, 0, 'bag')");
            // A screen that fades out plays its exit first; a second switch meanwhile is dropped.
            Assert.Equal("OnExit,PlayExit", Log("UITestShopView"));
            Lua("CS.Framework.UIManager.PushShow(ui_test_shop, true, 0, 'dropped')");
            // During the fade neither switch has happened: the shop is no longer active and no bag
            // view exists yet.
            Assert.Equal(true, Lua("return CS.Framework.UIManager.GetActiveUI(ui_test_shop) == nil and ui_test_views.UITestBagView == nil")[0]);
            // Four 0.25 s frames (1 s) are not enough for the fade to finish; after two more (1.5
            // s total) the bag is shown.
            EngineLoop.RunFrames(4, 0.25f);
            Assert.Equal(true, Lua("return ui_test_views.UITestBagView == nil")[0]);
            EngineLoop.RunFrames(2, 0.25f);
            Assert.Equal("PlayEnter,OnHide,OnDisable", Log("UITestShopView"));
            Assert.Equal("OnFixtureLoad,OnEnable,Initialize,OnShow,OnEnter:bag:0,PlayEnter", Log("UITestBagView"));

            // The queue then holds the 12 bags plus the shop that PushShow added, 13 in all. Only
            // 10 pop out, with the shop last, so the oldest entries were dropped.
            var queue = Lua(@"local UIManager = CS.Framework.UIManager
                local last, count = UIManager.GetQueueLast(), 0
                while UIManager.PopLast() ~= nil do count = count + 1 end
                return last == ui_test_fading_shop, count");
            Assert.Equal(true, queue[0]);
            // Lua integers come back as long, hence 10L.
            Assert.Equal(10L, queue[1]);
        }
    }

    /// <summary>Points Application.dataPath at staged Resources (Assets ships none) while a test runs.</summary>
    sealed class UIDataPath : IDisposable
    {
        static readonly string Root = Path.Combine(TestEnvironment.Root, "UIData");
        /// <summary>
        /// The field initializer runs before the constructor body, so this keeps the previous
        /// value, which Dispose puts back.
        /// </summary>
        readonly string _old = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");

        public UIDataPath() { Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Root); }

        public void Dispose() { Environment.SetEnvironmentVariable("UNITY_DATA_PATH", _old); }

        internal static void Write(string path, string text)
        {
            var file = Path.Combine(Root, "Resources", path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }
    }
}
