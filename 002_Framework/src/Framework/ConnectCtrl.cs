using System;

namespace Framework
{
    /// <summary>
    /// Connection state of the game link. IsInGame is set by the scripts once the player has
    /// entered the game; the two byte-array delegates are bound by the Lua engine.
    /// </summary>
    public class ConnectCtrl
    {
        private static ConnectCtrl _instance;

        public static ConnectCtrl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ConnectCtrl();
                }
                return _instance;
            }
        }

        public static Func<byte[], object> CreateByteArray;

        public static Action<byte[], object> ChangeByteArray;

        public bool IsInGame { get; set; }

        /// <summary>
        /// True while the game connection is up and both of its threads are free of errors.
        /// </summary>
        public bool Is_Connect_Game()
        {
            return GlobalClient.NetworkClient.IsConnectionOn();
        }

        public bool IsConnected()
        {
            return GlobalClient.NetworkClient.IsConnected();
        }
    }
}
