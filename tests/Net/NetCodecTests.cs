/*
 * Sends a FlatBuffers message through the network client while it is offline and in game, so the
 * encoded frame is captured by SaveOnePakage. The test checks the 39-byte header and the body byte
 * for byte, then feeds the same frame to EventServer and decodes what reaches the server listener.
 * The static hooks and flags it replaces are saved first and restored in the finally block.
 */
using System;
using System.Buffers.Binary;
using Framework;
using Google.FlatBuffers;
using Proto;
using Xunit;

namespace Tests
{
    public class NetCodecTests
    {
        public NetCodecTests() { TestEnvironment.Start(); }

        [Fact]
        public void SendFlatBuf_Builds39ByteLittleEndianHeaderAndBody_EventServerDecodesCmdAndBody()
        {
            // These are process-wide delegates and flags, so each one is put back in the finally
            // block for the tests that run later.
            var client_id = ScriptSystem.GetClientID;
            var listener = ScriptSystem.InvokeServerListener;
            var process = NetworkClientProcess.Instance;
            var save = process.SaveOnePakage;
            var in_game = ConnectCtrl.Instance.IsInGame;
            try
            {
                // Offline and in game, the built frame is handed to SaveOnePakage for resending.
                GlobalClient.NetworkClient.EndConnect();
                ConnectCtrl.Instance.IsInGame = true;
                byte[] frame = null;
                // Because the client is offline and in game, the frame goes to this hook instead
                // of a socket, which lets the test read the exact bytes sent.
                process.SaveOnePakage = (pkg, cmd) => frame = pkg;
                ScriptSystem.GetClientID = () => 0x1122334455667788UL;

                var fbb = new FlatBufferBuilder(1);
                fbb.Finish(S2CSyncFinishProgress.CreateS2CSyncFinishProgress(fbb, 7, 42).Value);
                // The full backing array is passed together with DataBuffer.Position, where the
                // finished message begins. The sender must skip the unused space before that
                // offset, which the body compare below checks.
                GlobalClient.NetworkClient.SendFlatBuf(fbb.DataBuffer.ToFullArray(), 30010001, fbb.DataBuffer.Position);

                var body = fbb.SizedByteArray();
                var head = new byte[39];   // flag, seq, session, reserves, transaction, is_ack: 0
                // Only three header fields are nonzero: the u16 total length at offset 0, which is
                // 39 plus the body length; the u32 command at offset 3; and the u64 client id at
                // offset 15.
                BinaryPrimitives.WriteUInt16LittleEndian(head, (ushort)(39 + body.Length));
                BinaryPrimitives.WriteUInt32LittleEndian(head.AsSpan(3), 30010001);
                BinaryPrimitives.WriteUInt64LittleEndian(head.AsSpan(15), 0x1122334455667788UL);
                Assert.Equal(head, frame[..39]);
                Assert.Equal(body, frame[39..]);

                // Incoming: the command and a body of the frame's own length reach the listener.
                uint got_cmd = 0;
                byte[] got_body = null;
                ScriptSystem.InvokeServerListener = (cmd, b, o) =>
                {
                    got_cmd = cmd;
                    got_body = b;
                };
                // The decoder reads the command from offset 3 and passes the bytes after the
                // header as the body, which then parses back to DungeonId 7 and Progress 42.
                EventServer.OnRecveNetMessage(frame);
                Assert.Equal(30010001u, got_cmd);
                var message = S2CSyncFinishProgress.GetRootAsS2CSyncFinishProgress(new ByteBuffer(got_body));
                Assert.Equal((7u, 42u), (message.DungeonId, message.Progress));

                // The decoder reuses one buffer: a shorter frame after a longer one still gives its own body.
                EventServer.OnRecveNetMessage(NetServer.Frame(30010003, new byte[] { 5 }));
                Assert.Equal(30010003u, got_cmd);
                Assert.Equal(new byte[] { 5 }, got_body);
            }
            finally
            {
                ScriptSystem.GetClientID = client_id;
                ScriptSystem.InvokeServerListener = listener;
                process.SaveOnePakage = save;
                ConnectCtrl.Instance.IsInGame = in_game;
            }
        }
    }
}
