/*
 * Keeps a client connected to a local NetServer while a NetGameLoop object runs the network
 * updates every frame. It checks the heartbeat timing, the reconnect after beats go unanswered,
 * and the dropping of a repeated tracked request until its reply arrives. The fields capture the
 * process hooks and flags when the class is built, and Dispose restores them after closing the
 * link and the server. ReadWhilePumping reads on a worker thread while the test thread pumps
 * frames.
 */
using System;
using System.Threading.Tasks;
using Framework;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class NetHeartbeatTests : IDisposable
    {
        readonly NetServer _server = new NetServer();
        readonly GameObject _loop = new GameObject("NetGameLoop");
        readonly NetworkClientProcess _process = NetworkClientProcess.Instance;
        readonly Action _reconnect = NetworkClientProcess.Instance.ReconnectCheckAction;
        /// <summary>
        /// These are captured in field initialisers, before the constructor changes anything, so
        /// Dispose can put back the values as they were found.
        /// </summary>
        readonly bool _in_game = ConnectCtrl.Instance.IsInGame, _heart_beat = NetworkClientProcess.Instance.IsBeginHeartBeat;

        public NetHeartbeatTests()
        {
            TestEnvironment.Start();
            Assert.True(GlobalClient.NetworkClient.Connect("127.0.0.1", _server.Port));
            _server.Accept();
            // The loop component is added only after the connection is accepted. It drives both
            // Update calls that send beats and process replies.
            _loop.AddComponent<NetGameLoop>();
            Assert.True(NetServer.Pump(() => GlobalClient.NetworkClient.IsConnectionOn()));
            ConnectCtrl.Instance.IsInGame = true;
        }

        public void Dispose()
        {
            UnityEngine.Object.DestroyImmediate(_loop);
            NetServer.EndConnect();
            _process.ClearData();
            _process.ReconnectCheckAction = _reconnect;
            _process.IsBeginHeartBeat = _heart_beat;
            ConnectCtrl.Instance.IsInGame = _in_game;
            _server.Dispose();
        }

        byte[] ReadWhilePumping(float seconds)
        {
            // ReadFrame blocks, so it runs on the thread pool while this thread keeps pumping
            // frames. Without the pumping, no beat would ever be sent.
            var read = Task.Run(() => _server.ReadFrame());
            Assert.True(NetServer.Pump(() => read.IsCompleted, seconds));
            return read.Result;
        }

        [Fact]
        public void Connected_SendsHeartbeatEvery5Seconds_TwoUnansweredBeatsStartReconnect()
        {
            var reconnects = 0;
            var last_beat_at_reconnect = 0f;
            _process.ReconnectCheckAction = () =>
            {
                reconnects++;
                last_beat_at_reconnect = _process.GetLastSendHeartTime();
            };
            // ClearData resets the owed-beat count and turns the heartbeat on, so the first beat
            // is timed from this point.
            _process.ClearData();   // as after a (re)connect: no beats owed, heartbeat on

            var beat = ReadWhilePumping(12f);
            var first = _process.GetLastSendHeartTime();
            // Command 20020001 sits at byte offset 3. A frame longer than 39 bytes shows that the
            // body holds at least an empty FlatBuffers table.
            Assert.Equal(20020001u, BitConverter.ToUInt32(beat, 3));
            Assert.True(beat.Length > 39);   // an empty FlatBuffers table

            beat = ReadWhilePumping(8f);
            var second = _process.GetLastSendHeartTime();
            Assert.Equal(20020001u, BitConverter.ToUInt32(beat, 3));
            // The two beats are between 5 and 5.5 s apart in the time that GetLastSendHeartTime
            // reports.
            Assert.InRange(second - first, 5f, 5.5f);

            Assert.True(NetServer.Pump(() => reconnects == 1, 1f));
            // The last beat time at reconnect equals the second beat's time, so no third beat was
            // sent. The reconnect follows the second unanswered beat, and the heartbeat is then
            // switched off.
            Assert.Equal(second, last_beat_at_reconnect);   // not after the first beat
            Assert.False(_process.IsBeginHeartBeat);
        }

        [Fact]
        public void TrackedRequest_RepeatIsDroppedUntilItsReplyArrives()
        {
            var listener = ScriptSystem.InvokeServerListener;
            uint replied = 0;
            ScriptSystem.InvokeServerListener = (cmd, body, o) => replied = cmd;
            try
            {
                // Registers 50010001 as a request that waits for reply 50010002. Until that reply
                // arrives, further sends of 50010001 are dropped.
                _process.SetCmd(50010001, 50010002);
                GlobalClient.NetworkClient.SendFlatBuf(new byte[] { 1 }, 50010001, 0);
                GlobalClient.NetworkClient.SendFlatBuf(new byte[] { 2 }, 50010001, 0);   // still pending: dropped
                // The frame's body must be {1}. If {2} had been sent, the later read would return
                // {2} instead of {3}.
                Assert.Equal(new byte[] { 1 }, _server.ReadFrame()[39..]);

                // The server replies, and pumping continues until the listener sees the reply
                // command, which releases the pending request.
                _server.Write(NetServer.Frame(50010002, new byte[0]));
                Assert.True(NetServer.Pump(() => replied == 50010002));
                GlobalClient.NetworkClient.SendFlatBuf(new byte[] { 3 }, 50010001, 0);
                // After the reply, a new send goes out again, and it is read while frames are
                // pumped.
                Assert.Equal(new byte[] { 3 }, ReadWhilePumping(5f)[39..]);
            }
            finally
            {
                ScriptSystem.InvokeServerListener = listener;
            }
        }
    }
}
