/*
 * Checks C# values and calls as Lua sees them through the XLua bindings: byte arrays that are
 * shared with Lua and then repointed, a wrapped List<int>, System.Math, enum casts, C# exceptions
 * caught by pcall, and a restart of the script system. Function turns a Lua expression into a
 * callable LuaFunction. The restart test also shows that a disposed LuaTable handle keeps its Lua
 * value alive until the next frame's tick.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;
using XLua;
using Xunit;

namespace Tests
{
    public class LuaBindingTests
    {
        public LuaBindingTests()
        {
            TestEnvironment.Start();
            // The VM must exist before any test runs Lua code.
            Assert.NotNull(ScriptSystem.Instance);
        }

        static LuaFunction Function(string chunk) { return (LuaFunction)LuaEngine.DoString("return " + chunk)[0]; }

        [Fact]
        public void ConnectCtrlByteArrays_AreSharedWithLua_AndRepointed()
        {
            var bytes = new byte[] { 1, 2, 3 };
            var shared = ConnectCtrl.CreateByteArray(bytes);   // LuaEngine.NewByteArray, bound by InitLuaScriptSystem
            // Lua indexes the shared array from 0, so ba[0] and ba[2] give 1 and 3 and seen is
            // '3:13'. The write at 1 lands in the C# array, while the write at 3, past the end,
            // raises an error.
            var touch = Function("function(ba) local seen = #ba .. ':' .. ba[0] .. ba[2] ba[1] = 42 return seen, (pcall(function() ba[3] = 1 end)) end");
            Assert.Equal(new object[] { "3:13", false }, touch.Call(shared));
            Assert.Equal(42, bytes[1]);

            var grown = new byte[] { 9, 8, 7, 6 };
            // Repointing swaps the array behind the same Lua object, so its length becomes 4, and
            // reading past the end now gives nil rather than raising.
            ConnectCtrl.ChangeByteArray(grown, shared);
            Assert.Equal(new object[] { 4L, 6L, null }, Function("function(ba) return #ba, ba[3], ba[4] end").Call(shared));
        }

        [Fact]
        public void WrapInit_ListOfInt_Math_AndCSharpErrorsReachPcall()
        {
            var list = new List<int> { 5, 6, 7 };
            // Writing list[5] on a list of four appends to it. Reading list[9] throws
            // ArgumentOutOfRangeException, which reaches Lua as an error string that pcall
            // returns.
            var use = Function(@"function(list)
                list:Add(8)
                list[5] = 9
                local ok, err = pcall(function() return list[9] end)
                local M = CS.System.Math
                local Fail = CS.Framework.SDKFailType
                return list[1], list.Count, ok, err, M.Max(3, 7) == 7, M.Abs(-2) == 2, M.Pow(2, 10) == 1024, M.PI == math.pi,
                       Fail.__CastFrom('Pay') == Fail.Pay, Fail.__CastFrom(5) == Fail.Pay
            end");
            var ret = use.Call(list);
            Assert.Equal(5L, ret[0]);   // ListWrap<int>: 1-based
            Assert.Equal(5L, ret[1]);
            Assert.Equal(new List<int> { 5, 6, 7, 8, 9 }, list);
            Assert.Equal(false, ret[2]);
            Assert.Contains("c# exception:System.ArgumentOutOfRangeException", (string)ret[3]);
            Assert.Equal(new object[] { true, true, true, true }, ret[4..8]);   // System.Math: Max, Abs, Pow, PI
            Assert.Equal(true, ret[8]);   // an enum cast from its name
            Assert.Equal(true, ret[9]);   // and from its value
        }

        [Fact]
        public void Math_MaxAndMin_OfPlainNumbers_KeepTheExactDouble()
        {
            // Max and Min must pick double overloads. 16777217 is 2^24 + 1, the first integer a
            // float cannot hold, so a float overload would have returned 16777216.
            Assert.Equal(new object[] { 0.2, 0.1, 16777217.0 },
                LuaEngine.DoString("local M = CS.System.Math return M.Max(0.1, 0.2), M.Min(0.1, 0.3), M.Max(16777217, 1)"));
        }

        [Fact]
        public void Restart_FromInitialize_LeavesBootedVm_AndTickReleasesHandles()
        {
            // Boot leaves a booted VM (entry table and handles read from the new VM); IsInitialized is put
            // back as found, since the store-page test starts from an unbooted system.
            var was_booted = ScriptSystem.IsInitialized;
            // G_Setting reports restart as on, and old_vm marks the current VM, so finding both
            // nil afterwards shows that Boot ran in a new VM.
            LuaEngine.DoString("G_Setting = { Get = function(key) return key == 'restart' end } old_vm = true");
            LuaPackageTests.RunToEnd(ScriptSystem.Boot());
            typeof(ScriptSystem).GetProperty("IsInitialized").SetValue(null, was_booted);
            Assert.Equal(new object[] { true, true, true }, LuaEngine.DoString("return G_Setting == nil, old_vm == nil, Cs2Lua.Dalvivik.ScriptMain.initialized"));

            // The weak-valued table lets Lua collect the inner table once nothing else refers to
            // it, and the returned LuaTable handle is what still holds it.
            var held = (LuaTable)LuaEngine.DoString("probe_weak = setmetatable({}, { __mode = 'v' }) probe_weak[1] = {} return probe_weak[1]")[0];
            held.Dispose();
            // Dispose alone does not free the value: a full collection still finds it until a
            // frame has run.
            Assert.Equal(false, LuaEngine.DoString("collectgarbage() return probe_weak[1] == nil")[0]);
            EngineLoop.Frame();   // LuaEngine.Update -> LuaEnv.Tick releases the handle
            Assert.Equal(true, LuaEngine.DoString("collectgarbage() local gone = probe_weak[1] == nil probe_weak = nil return gone")[0]);
        }
    }
}
