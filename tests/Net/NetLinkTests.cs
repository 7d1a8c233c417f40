/*
 * Tests the client's network link against a loopback NetServer, with a NetGameLoop object driving
 * the client's per-frame Update. Each connecting test follows the same order: Connect to the
 * server's port, Accept on the server side, then Pump engine frames until IsConnectionOn reports
 * the link up. Incoming frames are observed by replacing the static
 * ScriptSystem.InvokeServerListener, either from Lua or with a C# lambda. Dispose ends the link
 * and restores the static hooks saved at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Framework;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class NetLinkTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own listener on a
        /// fresh ephemeral port.
        /// </summary>
        readonly NetServer _server = new NetServer();
        /// <summary>
        /// Its NetGameLoop component calls the client's Update each frame, so received frames are
        /// handed on while Pump or EngineLoop runs frames.
        /// </summary>
        readonly GameObject _loop = new GameObject("NetGameLoop");
        /// <summary>
        /// Static hooks saved before any test overwrites them, and put back in Dispose so later
        /// tests see the original listeners.
        /// </summary>
        readonly Action<uint, byte[], object> _listener = ScriptSystem.InvokeServerListener;
        readonly Action<uint, object> _server_info = EventServer.ActionServerInfo;

        public NetLinkTests()
        {
            // The environment must be running before ScriptSystem.Instance exists and before
            // components can be added to the loop object.
            TestEnvironment.Start();
            Assert.NotNull(ScriptSystem.Instance);
            _loop.AddComponent<NetGameLoop>();
        }

        public void Dispose()
        {
            // Ends the link's threads, waiting up to 5 s, before the hooks are restored and the
            // loop object and server are torn down.
            NetServer.EndConnect();
            ScriptSystem.InvokeServerListener = _listener;
            EventServer.ActionServerInfo = _server_info;
            UnityEngine.Object.DestroyImmediate(_loop);
            _server.Dispose();
        }

        /// <summary>
        /// Runs a Lua chunk and returns only its first result; Lua integers arrive as long, which
        /// is why the tests cast and compare with long values.
        /// </summary>
        static object Lua(string chunk) { return XLua.LuaEngine.DoString(chunk)[0]; }

        [Fact]
        public void Connect_SendsThroughSenderThread_ReceivedFrameReachesLuaListener_EndConnectEndsThreads()
        {
            // Lua takes the server frames.
            Lua(@"net_link_got = {}
                  CS.Framework.ScriptSystem.InvokeServerListener = function(cmd, body, listener)
                      net_link_got[#net_link_got + 1] = { cmd = cmd, body = body }
                  end return true");

            // Connect can succeed before the server accepts because the loopback connection waits
            // in the listener's backlog; Accept then picks it up.
            Assert.True(GlobalClient.NetworkClient.Connect("127.0.0.1", _server.Port));
            _server.Accept();
            Assert.True(NetServer.Pump(() => GlobalClient.NetworkClient.IsConnectionOn()));

            // The body is sent from offset 2 of the 5-byte array, so only {1, 2, 3} goes out: 39
            // header bytes plus 3 gives the 42-byte frame checked below, with the command as a
            // little-endian u32 at offset 3.
            GlobalClient.NetworkClient.SendFlatBuf(new byte[] { 9, 9, 1, 2, 3 }, 10010001, 2);
            var sent = _server.ReadFrame();
            Assert.Equal(42, sent.Length);
            Assert.Equal(10010001u, BitConverter.ToUInt32(sent, 3));
            Assert.Equal(new byte[] { 1, 2, 3 }, sent[39..]);

            // The byte body {65, 66} reaches the Lua listener as a Lua string, so it reads back as
            // "AB", and the command reads back as a long.
            _server.Write(NetServer.Frame(10010002, new byte[] { 65, 66 }));
            Assert.True(NetServer.Pump(() => (long)Lua("return #net_link_got") == 1));
            Assert.Equal(10010002L, Lua("return net_link_got[1].cmd"));
            Assert.Equal("AB", Lua("return net_link_got[1].body"));

            // True means the link's threads ended within 5 s; ending the link on purpose reports
            // SocketClose, not Exception.
            Assert.True(NetServer.EndConnect());
            Assert.False(GlobalClient.NetworkClient.IsConnected());
            Assert.Equal(DisconnectStatus.SocketClose, GlobalClient.NetworkClient.GetConnectStatue());
        }

        [Fact]
        public void Receiver_SplitsJoinedFrames_JoinsSplitFrames_CapsPerUpdate_ShortFrameBreaksLink()
        {
            var got = new List<(uint cmd, byte[] body)>();
            // Collects each handed-on frame in arrival order so the test can check both command
            // and body.
            ScriptSystem.InvokeServerListener = (cmd, body, o) => got.Add((cmd, body));
            Assert.True(GlobalClient.NetworkClient.Connect("127.0.0.1", _server.Port));
            _server.Accept();
            Assert.True(NetServer.Pump(() => GlobalClient.NetworkClient.IsConnectionOn()));

            // Two frames in one read; with a cap of 1, each Update hands on one.
            GlobalClient.NetworkClient.SetUpdateMax(1);
            // A 40-byte frame and a 41-byte frame arrive in one write; the receiver must split
            // them at the declared lengths.
            _server.Write(NetServer.Frame(1, new byte[] { 1 }).Concat(NetServer.Frame(2, new byte[] { 2, 2 })).ToArray());
            // Gives the receiver thread time to read both frames before Update runs, so the cap of
            // 1 is what limits the first Update to one frame.
            Thread.Sleep(200);
            GlobalClient.NetworkClient.Update();
            Assert.Equal(new[] { 1u }, got.Select(g => g.cmd));
            GlobalClient.NetworkClient.Update();
            Assert.Equal(new byte[] { 2, 2 }, got[1].body);

            // One frame over three reads, the first shorter than the 7 bytes the receiver waits for.
            var body = Enumerable.Range(0, 100).Select(i => (byte)i).ToArray();
            // A 139-byte frame (39 + 100) written as parts of 5, 30 and 104 bytes; the receiver
            // must join them into one body.
            var frame = NetServer.Frame(3, body);
            foreach (var part in new[] { frame[..5], frame[5..35], frame[35..] })
            {
                _server.Write(part);
                Thread.Sleep(50);
            }
            Assert.True(NetServer.Pump(() => got.Count == 3));
            Assert.Equal(body, got[2].body);

            // A frame declaring less than the 39-byte header breaks the link; later frames are not handed on.
            _server.Write(NetServer.Frame(4, new byte[0], declared_length: 20));
            _server.Write(NetServer.Frame(5, new byte[0]));
            Assert.True(NetServer.Pump(() => !GlobalClient.NetworkClient.IsConnectionOn()));
            Assert.Equal(DisconnectStatus.Exception, GlobalClient.NetworkClient.GetConnectStatue());
            // Extra frames give the loop a chance to hand on anything still queued, which would
            // raise the count above 3.
            EngineLoop.RunFrames(5);
            Assert.Equal(3, got.Count);
        }

        [Fact]
        public void ServerClosesTheLink_ConnectionIsReportedDown()
        {
            Assert.True(GlobalClient.NetworkClient.Connect("127.0.0.1", _server.Port));
            _server.Accept();
            Assert.True(NetServer.Pump(() => GlobalClient.NetworkClient.IsConnectionOn()));

            _server.Dispose();   // the server closes the connection: the client's reads return 0
            Assert.True(NetServer.Pump(() => !GlobalClient.NetworkClient.IsConnectionOn()));
            // A close by the server reports Exception, unlike the SocketClose status of ending the
            // link from the client.
            Assert.Equal(DisconnectStatus.Exception, GlobalClient.NetworkClient.GetConnectStatue());
        }

        [Fact]
        public void LuaBuildsIntoSharedBuffer_SendsFrames_ListenersFirePerCommandUntilRemoved()
        {
            Assert.True(GlobalClient.NetworkClient.Connect("127.0.0.1", _server.Port));
            _server.Accept();
            Assert.True(NetServer.Pump(() => GlobalClient.NetworkClient.IsConnectionOn()));

            // A message is built at the tail of the shared buffer (grown as needed); Send(cmd, offset) sends from offset.
            Assert.Equal(0L, Lua(@"
                local P = CS.Proto.Protocol
                net_proto = { bytes = P.TakeBuilder(), hits = 0, other = 0 }
                net_proto.on_hit = function() net_proto.hits = net_proto.hits + 1 end
                net_proto.on_other = function() net_proto.other = net_proto.other + 1 end
                P.AddListener(40010002, net_proto.on_hit)
                P.AddListener(40010002, net_proto.on_hit)
                P.AddListener(40010004, net_proto.on_other)
                local b = net_proto.bytes
                local n = #b
                b[n - 3], b[n - 2], b[n - 1] = 7, 8, 9
                P.GrowByteBuffer(2 * n)   -- the built tail moves to the new tail
                assert(#b == 2 * n, 'grown')
                assert(b[2 * n - 3] == 7, 'tail moved')
                assert(b[2 * n - 1] == 9, 'tail end moved')
                assert(b[n - 1] == 0, 'old tail cleared')
                P.Send(40010001, 2 * n - 3)
                P.Send(40010003)
                return b[2 * n - 1]"));                                // zeroed after each send
            // Send(cmd, offset) sent from offset 2n-3 to the end of the buffer, so the body is the
            // three bytes 7, 8, 9 written before the grow.
            var frame = _server.ReadFrame();
            Assert.Equal(40010001u, BitConverter.ToUInt32(frame, 3));
            Assert.Equal(new byte[] { 7, 8, 9 }, frame[39..]);
            frame = _server.ReadFrame();
            Assert.Equal(40010003u, BitConverter.ToUInt32(frame, 3));
            Assert.Equal(39, frame.Length);                            // Send(cmd): header only

            // Frames of a command reach its Lua listener once (added twice, kept once).
            _server.Write(NetServer.Frame(40010002, new byte[0]));
            // The listener was added twice for this command but fires once, so hits reaches 1 and
            // stays there.
            Assert.True(NetServer.Pump(() => (long)Lua("return net_proto.hits") == 1));

            Lua("CS.Proto.Protocol.RemoveListener(40010002, net_proto.on_hit) return true");
            _server.Write(NetServer.Frame(40010002, new byte[0]));
            _server.Write(NetServer.Frame(40010004, new byte[0]));
            // The 40010002 frame was written before the 40010004 one, so once the other listener
            // has fired, the removed listener has had its chance to run; hits staying at 1 shows
            // the removal took effect.
            Assert.True(NetServer.Pump(() => (long)Lua("return net_proto.other") == 1));
            Assert.Equal(1L, Lua("return net_proto.hits"));
        }
    }
}
