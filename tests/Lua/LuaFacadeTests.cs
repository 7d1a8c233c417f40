/*
 * Tests the C# facade over Lua classes: creating an instance, finding a method and invoking it,
 * reading and writing fields, and resolving names by prefix, through ScriptSystem, LuaScriptSystem
 * and LuaEngine. The constructor defines a probe class under Cs2Lua and a table under Game.
 * Dispose removes both of them, and removes Game too if the probe was its only entry, so the
 * globals are left as they were found.
 */
using System;
using Framework;
using XLua;
using Xunit;

namespace Tests
{
    public class LuaFacadeTests : IDisposable
    {
        /// <summary>
        /// `next(Game) == nil` is true only when Game has no entries left after the probe is
        /// removed. A Game table that held other entries before the test is kept.
        /// </summary>
        public void Dispose()
        {
            LuaEngine.DoString("Cs2Lua.FacadeProbe = nil Game.FacadeProbe = nil if next(Game) == nil then Game = nil end");
        }

        public LuaFacadeTests()
        {
            TestEnvironment.Start();
            Assert.NotNull(ScriptSystem.Instance);
            // Loads core.init, which the instance creation depends on, and then defines the probe.
            // ctor sets count to 10. Add returns the new count. Kind reports the Lua number
            // subtype of its argument. Many returns two values, Nothing returns none, and Fail
            // raises an error. The chunk is named "facade".
            LuaEngine.DoString(@"
                require('core.init')
                Cs2Lua = Cs2Lua or {}
                local P = { count = 0 }
                Cs2Lua.FacadeProbe = P
                function P:ctor() self.count = 10 end
                function P:Add(n) self.count = self.count + n return self.count end
                function P.Kind(style) return math.type(style) .. ':' .. style end
                function P.Many() return 1, 'two' end
                function P.Nothing() end
                function P.Fail() error('probe failure') end
                Game = Game or {}
                Game.FacadeProbe = { Where = function() return 'game' end }", "facade");
        }

        [Fact]
        public void ScriptSystem_CreatesInstance_FindsAndInvokesMethods_NamesScriptTypes()
        {
            // The constructor runs ctor, so count starts at 10, and Add(5) then returns 15. The
            // same field read back through Get comes out as long 15.
            var instance = ScriptSystem.CreateInstance("FacadeProbe");   // newobject(Cs2Lua.FacadeProbe, "ctor")
            Assert.IsType<LuaTable>(instance);
            Assert.Equal(15, ScriptSystem.FindMethod("FacadeProbe", "Add").Invoke(instance, typeof(int), 5));
            Assert.Equal(15L, LuaScriptSystem.Get(instance, "count", typeof(long)));
            LuaScriptSystem.Set(instance, "count", 1);
            // After count is set to 1, Add(2) returns 3. This shows that Set writes the same field
            // that Add reads through self.
            Assert.Equal(3, LuaScriptSystem.InvokeByName(instance, "Add", true, new object[] { 2 }, typeof(int)));

            var named = LuaEngine.DoString("return setmetatable({}, { __name = 'Cs2Lua.UI.ShopView' }), setmetatable({}, { __name = 'Game.Hud' }), {}");
            // GetTypeName reads the metatable's __name and removes the leading "Cs2Lua." part. A
            // "Game." name is kept whole, and a table without a metatable gives null.
            Assert.Equal("UI.ShopView", ScriptSystem.GetTypeName(named[0]));
            Assert.Equal("Game.Hud", ScriptSystem.GetTypeName(named[1]));
            Assert.Null(ScriptSystem.GetTypeName(named[2]));
        }

        [Fact]
        public void Rules_PrefixEnumArgumentsResultsAndMissingPaths()
        {
            // Names are placed under Cs2Lua. unless rooted at Cs2Lua. or Game.
            Assert.Equal("game", LuaEngine.Invoke(LuaEngine.GetLuaTable("Game.FacadeProbe"), LuaEngine.GetLuaFunction(LuaEngine.GetLuaTable("Game.FacadeProbe"), "Where"), true, null, typeof(string)));
            Assert.NotNull(LuaEngine.GetLuaTable("Cs2Lua.FacadeProbe"));
            // The probe exists only as Cs2Lua.FacadeProbe and not as a bare global, so the global
            // lookup does not add the prefix. GetLuaTable does add it.
            Assert.Null(LuaEngine.GetGlobalLuaTable("FacadeProbe"));
            // NewLuaInstance also runs ctor, which is why count reads 10 here and not the class
            // default of 0.
            Assert.Equal(10L, LuaEngine.Get(LuaEngine.NewLuaInstance("Cs2Lua.FacadeProbe"), "count", typeof(long)));

            // Enum arguments reach Lua as integers, replaced in the caller's array.
            var args = new object[] { ScriptSystem.MessageBoxStyle.TwoButton };
            Assert.Equal("integer:1", ScriptSystem.FindMethod("FacadeProbe", "Kind").Invoke(null, typeof(string), args));
            // The enum TwoButton is converted to the integer 1 before the call, so math.type
            // reports "integer". The caller's args array is changed in place.
            Assert.Equal(1, args[0]);

            // No result -> null, one -> itself, several -> the array.
            Assert.Null(LuaEngine.InvokeByGlobal("Cs2Lua.FacadeProbe.Nothing", new object[] { 1 }, typeof(void)));
            // Many returns two values, so the result is an object array. A single result would
            // come back on its own, and no result comes back as null.
            Assert.Equal(new object[] { 1L, "two" }, (object[])LuaScriptSystem.InvokeByGlobal("Cs2Lua.FacadeProbe.Many", null, null));
            LuaEngine.DoString("facade_many = Cs2Lua.FacadeProbe.Many");
            Assert.Equal(new object[] { 1L, "two" }, LuaEngine.CallGlobalFunction("facade_many"));
            LuaEngine.DoString("facade_many = nil");

            // Missing tables and functions.
            Assert.Null(ScriptSystem.FindMethod("NoSuchProbe", "Add"));
            Assert.Null(ScriptSystem.FindMethod("FacadeProbe", "NoSuchMethod"));
            Assert.Null(LuaEngine.InvokeByGlobal("Cs2Lua.NoSuchProbe.Add", null, typeof(int)));
            Assert.Null(LuaEngine.CallGlobalFunction("no_such_global"));
            // The bare name resolves to Cs2Lua.FacadeProbe through the prefix rule, so the lookups
            // below run against the probe table.
            var table = LuaEngine.GetLuaTable("FacadeProbe");
            // When the function is missing, InvokeByName throws with the function's name in the
            // message instead of returning null.
            Assert.Contains("no such function : Missing", Assert.ThrowsAny<Exception>(() => LuaEngine.InvokeByName(table, "Missing", false, null, null)).Message);
            Assert.Contains("probe failure", Assert.ThrowsAny<Exception>(() => ScriptSystem.FindMethod("FacadeProbe", "Fail").Invoke(null, typeof(void))).Message);
            Assert.ThrowsAny<Exception>(() => LuaEngine.Lua2Interface<IComponentFixture>("NoSuchProbe.Make"));
            // core.init returns no table, so there is nothing to convert to the interface and the
            // result is null rather than an exception.
            Assert.Null(LuaEngine.Lua2InterfaceRequire<System.Collections.IEnumerator>("core.init"));   // returns no table
            Assert.Null(LuaEngine.GetMetaField(table, "__name", typeof(string)));

            // A failing __newindex / __index becomes an exception, and the VM goes on.
            var guarded = (LuaTable)LuaEngine.DoString("return setmetatable({}, { __newindex = function() error('read only') end, __index = function() error('no read') end })")[0];
            Assert.Contains("read only", Assert.ThrowsAny<Exception>(() => LuaEngine.Set(guarded, "x", 1)).Message);
            Assert.Contains("no read", Assert.ThrowsAny<Exception>(() => LuaEngine.Get(guarded, "x", typeof(object))).Message);
            var fresh = LuaEngine.NewTable();
            LuaEngine.Set(fresh, "x", "y");
            Assert.Equal("y", LuaEngine.Get(fresh, "x", typeof(string)));
        }
    }
}
