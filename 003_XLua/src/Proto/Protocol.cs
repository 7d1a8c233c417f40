/*
 * Shares one send buffer between C# and Lua: a byte array wrapped as a LuaByteArray for Lua to
 * fill, a reusable FlatBufferBuilder, and per-command listeners stored in EventServer. Growing the
 * buffer copies the old bytes to the end of a larger array and hands that array to
 * LuaEngine.ChangeByteArray with the existing wrapper. Each Send passes the array to the network
 * client and then zeroes it. TakeBuilder also installs InvokeListener as
 * EventServer.ActionServerInfo.
 */
using System;
using XLua;
using Framework;
using Google.FlatBuffers;



namespace Proto
{
    [Cs2Lua.Ignore]
    public static class Protocol
    {

        static Protocol()
        {
            _send_builder = new FlatBufferBuilder(1);
            _bytes = new byte[1024];
            _send_bytes = LuaEngine.NewByteArray(_bytes);
            return;
        }
        public static LuaByteArray TakeBuilder()
        {
            _send_bytes = _send_bytes ?? LuaEngine.NewByteArray(_bytes);
            EventServer.ActionServerInfo = InvokeListener;
            return _send_bytes;
        }
        public static void GrowByteBuffer(uint size)
        {
            byte[] newBuffer = new byte[size];
            // Bytes are right-aligned, so growing a 4-byte buffer to 8 puts the old bytes at
            // indices 4 to 7. size must be at least the current length, or the uint index wraps
            // and the copy throws.
            uint index = size - 1;
            for (int i = _bytes.Length - 1; i >= 0; i--)
            {
                newBuffer[index] = _bytes[i];
                index--;
            }
            _bytes = newBuffer;
            LuaEngine.ChangeByteArray(_bytes, _send_bytes);
        }
        public static void Debug(int position)
        {
            // Logs the bytes from position to the end as a comma-separated list.
            var temp = new byte[_bytes.Length - position];
            Array.Copy(_bytes, position, temp, 0, _bytes.Length - position);
            string s = string.Empty;
            for (int i = 0; i < temp.Length; i++)
            {
                s += temp[i] + ", ";
            }
            UnityEngine.Debug.Log(position + ": " + s);
        }
        public static FlatBufferBuilder GetCurrentSendBuilder()
        {
            if (_send_builder != null)
            {
                // Clears the builder so each caller starts with an empty message; the same
                // instance is returned every time.
                _send_builder.Clear();
            }
            return _send_builder;
        }
        public static void Send(uint command)
        {
            // This overload sends the whole array length, while the other overloads pass
            // offset_value instead; all of them zero the buffer afterwards so the next message
            // starts from zeros.
            GlobalClient.NetworkClient.SendFlatBuf(_bytes, command, _bytes.Length);
            Array.Clear(_bytes, 0, _bytes.Length);
        }
        public static void Send(uint command,int offset_value, object package)
        {
            GlobalClient.NetworkClient.SendFlatBuf(_bytes, command, offset_value);
            Array.Clear(_bytes, 0, _bytes.Length);
        }
        public static void Send(uint command, int offset_value)
        {
            GlobalClient.NetworkClient.SendFlatBuf(_bytes, command, offset_value);
            Array.Clear(_bytes, 0, _bytes.Length);
        }
        public delegate void FListener1();
        public static void AddListener(uint command, FListener1 listener)
        {
            uint event_id = command;
            var stored_object = EventServer.GetListenerObject(event_id);
            ListenerNode listener_object = null;
            if (stored_object == null)
            {
                listener_object = new ListenerNode
                {
                    Listener1 = listener
                };

            }
            else
            {
                listener_object = (ListenerNode)stored_object;
                if (listener_object.Listener1 == null)
                {
                    listener_object.Listener1 = listener;
                }
                else
                {
                    // Removing before adding keeps one listener from being registered twice for
                    // the same command.
                    listener_object.Listener1 -= listener;
                    listener_object.Listener1 += listener;
                }

            }

            //更新到数据中
            EventServer.UpdateListenerObject(event_id, listener_object);
        }
       
        public static void RemoveListener(uint command, FListener1 listener)
        {
            var event_id = command;
            var stored_object = EventServer.GetListenerObject(event_id);
            if (stored_object == null)
            {
                return;
            }
            var listener_object = (ListenerNode)stored_object;
            if (listener_object.Listener1 != null)
            {
                // Removing the last listener leaves a null delegate, but the node stays stored.
                listener_object.Listener1 -= listener;
                EventServer.UpdateListenerObject(event_id, listener_object);
            }
            
        }
        class ListenerNode
        {
            public FListener1 Listener1;
        }
        /// <summary>
        /// Receives the node stored for command_id; a null node or an empty delegate does nothing.
        /// </summary>
        public static void InvokeListener(uint command_id, object listener_object)
        {
            if (listener_object == null)
            {
                return;
            }
            
            ListenerNode listener_node = (ListenerNode)listener_object;
            if (listener_node.Listener1 != null)
                listener_node.Listener1();
            return;
        }
        static readonly FlatBufferBuilder _send_builder;
        static LuaByteArray _send_bytes;
        static System.Action<uint, object> _server_info_action;
        static byte[] _bytes;
    }
}
