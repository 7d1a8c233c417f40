using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Framework;
using UnityEngine;

namespace Tests
{
    /// <summary>A game server on an ephemeral 127.0.0.1 port: reads the client's frames, writes frames back.</summary>
    sealed class NetServer : IDisposable
    {
        readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        TcpClient _peer;
        NetworkStream _stream;

        public NetServer() { _listener.Start(); }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public void Accept()
        {
            _peer?.Close();
            var task = _listener.AcceptTcpClientAsync();
            if (!task.Wait(5000)) throw new TimeoutException("no client");
            _peer = task.Result;
            _stream = _peer.GetStream();
            _stream.ReadTimeout = 15000;
        }

        /// <summary>One frame as the client sent it, framed by its u16 length.</summary>
        public byte[] ReadFrame()
        {
            var frame = ReadExactly(2);
            int length = frame[0] | frame[1] << 8;
            return frame.Concat(ReadExactly(length - 2)).ToArray();
        }

        byte[] ReadExactly(int count)
        {
            var bytes = new byte[count];
            for (int got = 0, n; got < count; got += n)
                if ((n = _stream.Read(bytes, got, count - got)) == 0) throw new EndOfStreamException();
            return bytes;
        }

        public void Write(byte[] bytes)
        {
            _stream.Write(bytes, 0, bytes.Length);
            _stream.Flush();
        }

        /// <summary>39-byte little-endian header (u16 length incl. header, u8 flag, u32 cmd, seq, session, u64 uid, u32 x4) + body.</summary>
        public static byte[] Frame(uint cmd, byte[] body, int declared_length = -1)
        {
            var frame = new byte[39 + body.Length];
            BitConverter.GetBytes((ushort)(declared_length < 0 ? frame.Length : declared_length)).CopyTo(frame, 0);
            BitConverter.GetBytes(cmd).CopyTo(frame, 3);
            BitConverter.GetBytes(1u).CopyTo(frame, 35);   // is_ack
            body.CopyTo(frame, 39);
            return frame;
        }

        public void Dispose()
        {
            _peer?.Close();
            _listener.Stop();
        }

        public static bool Pump(Func<bool> until, float seconds = 5f, float dt = 0.05f)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!until())
            {
                if (DateTime.UtcNow > end) return false;
                EngineLoop.Frame(dt);
                Thread.Sleep(5);
            }
            return true;
        }

        /// <summary>False if the link's threads do not end within 5 s.</summary>
        public static bool EndConnect()
        {
            return System.Threading.Tasks.Task.Run(() => GlobalClient.NetworkClient.EndConnect()).Wait(5000);
        }
    }

    /// <summary>What GameEnter.Update calls every frame (GameEnter stops at the install check).</summary>
    class NetGameLoop : MonoBehaviour
    {
        void Update()
        {
            GlobalClient.NetworkClient.Update();
            NetworkClientProcess.Instance.Update();
        }
    }
}
