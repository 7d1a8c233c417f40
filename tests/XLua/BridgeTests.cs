using System.Net;
using System.Net.Sockets;
using Framework;
using Xunit;

namespace Tests
{
    public class BridgeTests
    {
        public BridgeTests() { TestEnvironment.Start(); }

        [Fact]
        public void LuaCallsGeneratedWrapper_AndCSharpCallsLuaThroughScriptSystem()
        {
            Assert.NotNull(ScriptSystem.Instance);   // LuaScriptSystem.Init: AddInitWrap, Start, InitLuaScriptSystem

            // Lua -> C#: CS.Framework.ServerTime reaches its generated wrapper, whose argument
            // check raises a Lua error that pcall catches.
            var from_lua = XLua.LuaEngine.DoString(@"
                local ok, message = pcall(CS.Framework.ServerTime.GetWeekDay, 'x')
                return CS.Framework.ServerTime.FormatTimeIndDay(3725, true, true, true), ok, message");
            Assert.Equal(ServerTime.FormatTimeIndDay(3725, true, true, true), from_lua[0]);
            Assert.Equal(false, from_lua[1]);
            Assert.Contains("invalid arguments to Framework.ServerTime.GetWeekDay", (string)from_lua[2]);

            // C# -> Lua: FindMethod goes through LuaScriptSystem.GetLuaTable, GetLuaFunction and Invoke.
            XLua.LuaEngine.DoString("Cs2Lua = Cs2Lua or {} Cs2Lua.BridgeProbe = { Twice = function(v) return v * 2 end }");
            Assert.Equal(42, ScriptSystem.FindMethod("BridgeProbe", "Twice").Invoke(null, typeof(int), 21));
            Assert.Null(ScriptSystem.FindMethod("NoSuchTable", "Twice"));
        }

        [Fact]
        public void ProfilerServer_CloseFreesItsPort()
        {
            var port = TestEnvironment.FreePort();
            var closed = false;
            var server = new XLua.ProfilerSerializa();
            server.Initialization(null, port, true, () => closed = true);
            server.Close();
            Assert.True(closed);
            var again = new TcpListener(IPAddress.Any, port);
            again.Start();   // throws while the closed server still listens
            again.Stop();
        }
    }
}
