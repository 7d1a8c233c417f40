/*
 * Connects the game (login) and gate connections to a local NetServer through their
 * ConnectToServer coroutines, pumping engine frames until they finish. Each success must call the
 * matching ScriptMain handler or gate callback. A second test covers a refused port and a missing
 * address, and checks the resulting statuses. Run starts the coroutine, Pump drives it, and
 * Dispose closes the link and clears the gate address, so each test starts disconnected.
 */
using System;
using System.Collections;
using Framework;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class NetConnectionFlowTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own listener on a fresh
        /// port.
        /// </summary>
        readonly NetServer _server = new NetServer();

        public NetConnectionFlowTests()
        {
            TestEnvironment.Start();
            Assert.NotNull(ScriptSystem.Instance);
        }

        /// <summary>
        /// EndConnect runs first so the client threads stop before the listener goes away.
        /// SetServerInfo(null, 0) leaves no gate address behind for the next test.
        /// </summary>
        public void Dispose()
        {
            NetServer.EndConnect();
            GateServerConnection.SetServerInfo(null, 0);
            _server.Dispose();
        }

        static object Lua(string chunk) { return XLua.LuaEngine.DoString(chunk)[0]; }

        static ConnectServerStatus Run(BaseServerConnection connection)
        {
            var done = false;
            global::Norribex.Main.StartCoroutine(Then(connection.ConnectToServer(), () => done = true));
            // Pumps frames for up to 10 s of wall-clock time, passing 0.25 as each frame's time
            // step. The assert fails if the coroutine is still running when time is up.
            Assert.True(NetServer.Pump(() => done, 10f, 0.25f));
            return connection.Status;
        }

        static IEnumerator Then(IEnumerator routine, Action done)
        {
            // Yields the inner routine itself, so the coroutine runner completes it before done is
            // set.
            yield return routine;
            done();
        }

        [Fact]
        public void GameAndGateConnections_ConnectThroughFrameLoop_ThenCallTheScripts()
        {
            // Boot reads the scripts' entry table; leave IsInitialized as found (BootTests starts unbooted).
            var was_booted = ScriptSystem.IsInitialized;
            // Boots only if no earlier test has done so, and the finally block puts IsInitialized
            // back afterwards.
            if (!was_booted)
            {
                global::Norribex.Main.StartCoroutine(ScriptSystem.Boot());
                Assert.True(NetServer.Pump(() => ScriptSystem.IsInitialized));
            }
            var develop_mode = LoginMgr.ConnectLoginServerDevelopMode;
            var domain = LoginMgr.LoginDomain;
            var port = LoginMgr.LoginDomainPort;
            var gate_success = NetworkClientProcess.Instance.OnConnectGateSuccess;
            try
            {
                // Replaces both ScriptMain handlers with versions that set flags in the global
                // net_flow table. The test can then check from C# that each connection reached the
                // scripts.
                Lua(@"local main = Cs2Lua.Dalvivik.ScriptMain
                      net_flow = {}
                      main.LoginServerConnected = function() net_flow.login = true end
                      main.RequestEnterGame = function() net_flow.enter = true end return true");

                LoginMgr.ConnectLoginServerDevelopMode = false;
                LoginMgr.LoginDomain = "127.0.0.1";
                LoginMgr.LoginDomainPort = _server.Port;
                Assert.Equal(ConnectServerStatus.Success, Run(new GameServerConnection()));
                // The connect can finish against the listener's backlog, so the server accepts the
                // client only after Run has returned.
                _server.Accept();
                Assert.Equal(true, Lua("return net_flow.login"));

                var gate_called = false;
                // The gate's success callback is a hook on NetworkClientProcess, and it is set to
                // a flag here so the test can see that it ran.
                NetworkClientProcess.Instance.OnConnectGateSuccess = () => gate_called = true;
                GateServerConnection.SetServerInfo("127.0.0.1", _server.Port);
                Assert.Equal(ConnectServerStatus.Success, Run(new GateServerConnection()));
                _server.Accept();
                Assert.True(gate_called);
                Assert.Equal(true, Lua("return net_flow.enter"));
                Assert.True(GlobalClient.NetworkClient.IsConnectionOn());
            }
            finally
            {
                Lua("Cs2Lua.Dalvivik.ScriptMain.LoginServerConnected = nil Cs2Lua.Dalvivik.ScriptMain.RequestEnterGame = nil return true");
                LoginMgr.ConnectLoginServerDevelopMode = develop_mode;
                LoginMgr.LoginDomain = domain;
                LoginMgr.LoginDomainPort = port;
                NetworkClientProcess.Instance.OnConnectGateSuccess = gate_success;
                // IsInitialized is reset through reflection so that the test classes that expect
                // an unbooted system still find one.
                if (!was_booted)
                    typeof(ScriptSystem).GetProperty("IsInitialized").SetValue(null, false);
            }
        }

        [Fact]
        public void RefusedPort_GivesSocketError_NoAddress_TimesOutAfter15Seconds()
        {
            // The port is taken before the server is disposed, so nothing listens on it any more
            // and the connect is refused.
            var refused = _server.Port;
            _server.Dispose();
            // While the failure is being recorded (its log line), the link must not read as connected.
            bool? connected_at_failure = null;
            // The callback may run on another thread. The first "TCP connect failed" line records
            // IsConnected at that moment, and any other message leaves the value null so a later
            // failure line can still set it.
            Application.LogCallback probe = (message, stack, type) =>
                connected_at_failure ??= message.StartsWith("TCP connect failed") ? GlobalClient.NetworkClient.IsConnected() : null;
            Application.logMessageReceivedThreaded += probe;
            GateServerConnection.SetServerInfo("127.0.0.1", refused);
            try { Assert.Equal(ConnectServerStatus.Socket_Error, Run(new GateServerConnection())); }
            finally { Application.logMessageReceivedThreaded -= probe; }
            // The value must be false, not null. False shows that the failure line was logged and
            // that the link did not read as connected at that moment.
            Assert.Equal(false, connected_at_failure);

            // No address (before SetServerInfo): no connect starts; 75 polls of 0.2 s end in Timeout.
            GateServerConnection.SetServerInfo(null, 0);
            var start = Time.time;
            Assert.Equal(ConnectServerStatus.Timeout, Run(new GateServerConnection()));
            // The 15 s is measured with Time.time, the time the pumped frames report, and not with
            // wall-clock time.
            Assert.True(Time.time - start >= 15f);
        }
    }
}
