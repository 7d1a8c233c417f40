using System;
using System.Collections.Generic;

namespace Framework
{
    /// <summary>
    /// Dispatches the frames received on the game connection by their command. Listener objects
    /// are stored per command for the protocol layer, which also sets ActionServerInfo.
    /// </summary>
    public static class EventServer
    {
        public static Action<uint, object> ActionServerInfo;

        private static readonly Dictionary<uint, object> _listener_objects = new Dictionary<uint, object>();

        private static readonly PackageBuilder _package_builder = new PackageBuilder();

        public static object GetListenerObject(uint command)
        {
            object listener_object;
            _listener_objects.TryGetValue(command, out listener_object);
            return listener_object;
        }

        public static void UpdateListenerObject(uint command, object listener_object)
        {
            _listener_objects[command] = listener_object;
        }

        /// <summary>
        /// Any received frame answers the pending request of its command. The body is handed to
        /// ScriptSystem.InvokeServerListener as a copy of its own length, because the decoder
        /// reuses one buffer for every frame.
        /// </summary>
        public static void OnRecveNetMessage(byte[] data)
        {
            ushort n_len;
            byte[] buffer = _package_builder.DecompressionPackage(data, out n_len);
            uint command = _package_builder.GetCmd();
            NetworkClientProcess.Instance.RemoveCMD(command);

            object listener_object = GetListenerObject(command);
            if (ScriptSystem.InvokeServerListener != null)
            {
                byte[] body = new byte[n_len - PackageBuilder.PACKAGEHEAD_LEN];
                Array.Copy(buffer, body, body.Length);
                ScriptSystem.InvokeServerListener(command, body, listener_object);
            }
            if (ActionServerInfo != null)
            {
                ActionServerInfo(command, listener_object);
            }
        }
    }
}
