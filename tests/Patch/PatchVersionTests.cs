/*
 * Checks version records at boot: GCloudManager's static app and resource versions and its
 * update-service lifecycle from Lua, and Deploy's first-install check, which clears ExternDir once
 * and then keeps downloaded patches. PatchContent is given the AppVersion, ResVersion and BuildNo
 * values that each test starts from.
 */
using System.IO;
using Framework;
using GCloudUpdate;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PatchVersionTests
    {
        public PatchVersionTests() { TestEnvironment.Start(); }

        [Fact]
        public void GCloudManager_FromLua_VersionsAndUpdateService()
        {
            Assert.NotNull(ScriptSystem.Instance);
            using (new PatchContent(("AppVersion", "1.0.2.3"), ("ResVersion", "1.0.0.1")))
            {
                // The Lua reads the versions before and after WriteResVersion and WriteAppVersion.
                // It then starts an update against an .invalid address, steps it once, asks it to
                // exit and steps again, and returns every value in one call.
                var r = XLua.LuaEngine.DoString(@"
                    local M = CS.GCloudUpdate.GCloudManager
                    local app, res, txt = M.PROGRAM_VERSION, M.SOURCE_VERSION, M.PROGRAM_TXT_VERSION
                    M.WriteResVersion('1.0.0.7')
                    M.WriteAppVersion()
                    local mgr = M.Instance
                    mgr:Initialize(1234567890123, 'game-key')
                    local info = CS.GCloud.Dolphin.UpdateInitInfo()
                    info.gameUpdateUrl = 'tcp://update.invalid:20000'
                    mgr:StartUpdate(info, true, nil, nil)
                    local started = mgr.IsUpdating
                    mgr:Update()
                    mgr:ExitUpdate()
                    local exiting = mgr.IsUpdating
                    mgr:Update()
                    return app, res, txt, M.SOURCE_VERSION, M.PROGRAM_TXT_VERSION, started, exiting, mgr.IsUpdating, mgr:Continue()");
                // PROGRAM_TXT_VERSION is empty until WriteAppVersion stores the app version, and
                // SOURCE_VERSION takes the value written by WriteResVersion.
                Assert.Equal(new object[] { "1.0.2.3", "1.0.0.1", "", "1.0.0.7", "1.0.2.3" }, r[..5]);   // versions
                Assert.Equal(true, r[5]);    // updating once started
                Assert.Equal(true, r[6]);    // ExitUpdate only asks: the stop comes in the next Update
                Assert.Equal(false, r[7]);   // stopped there
                Assert.Equal(false, r[8]);   // no service left to continue
            }
        }

        [Fact]
        public void FirstInstall_ClearsExternDir_NextLaunchKeepsPatches()
        {
            using (new PatchContent(("AppVersion", "1.0.2.3"), ("BuildNo", "12")))
            {
                var dir = Deploy.ExternDir;
                Directory.CreateDirectory(dir);
                File.WriteAllText(dir + "old.txt", "from the previous install");
                File.WriteAllText(dir + "AppVersion.txt", "1.0.1.0");
                for (var launch = 1; launch <= 2; ++launch)
                {
                    // GameEnter.Awake, then the boot: InitialBuild (started by the Lua pipeline), WriteAppVersion at its end
                    Assert.Equal(launch == 1, Deploy.IsFirstInitial());
                    if (Deploy.IsFirstInitial()) Deploy.DeleteExternDir();
                    global::Norribex.Main.StartCoroutine(Deploy.InitialBuild());
                    // One frame lets InitialBuild finish, booting Deploy and taking its build
                    // number, 12, from BuildNo.
                    EngineLoop.Frame();
                    if (Deploy.IsFirstInitial()) GCloudManager.WriteAppVersion();
                    Assert.True(Deploy.IsBooted);
                    Assert.Equal(12, Deploy.BuidNo);
                    Assert.False(File.Exists(dir + "old.txt"));
                    if (launch == 1) File.WriteAllText(dir + "patched.txt", "downloaded");
                }
                // The file written after launch 1 survives launch 2, and PatchInitial.ver holds
                // the build number.
                Assert.Equal("downloaded", File.ReadAllText(dir + "patched.txt"));
                Assert.Equal("12", File.ReadAllText(dir + "PatchInitial.ver"));
            }
        }
    }
}
