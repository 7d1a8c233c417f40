// Stand-in for the GCloud SDK entry point (GCloud.Core): Initialize keeps the app id and key it is given and contacts nothing.
namespace GCloud.Core
{
    public class InitializeInfo
    {
        public long GameId;
        public string GameKey;

        public InitializeInfo(long gameId, string gameKey)
        {
            GameId = gameId;
            GameKey = gameKey;
        }
    }

    public abstract class IGCloud
    {
        static IGCloud _instance;

        public static IGCloud Instance
        {
            get { return _instance ?? (_instance = new GCloudImpl()); }
        }

        public abstract InitializeInfo InitializeInfo { get; }

        public abstract Result Initialize(InitializeInfo info);

        class GCloudImpl : IGCloud
        {
            InitializeInfo _info;

            public override InitializeInfo InitializeInfo
            {
                get { return _info; }
            }

            public override Result Initialize(InitializeInfo info)
            {
                _info = info;
                UnityEngine.Debug.Log(string.Format("[GCloud] Initialize game id {0}", info == null ? 0 : info.GameId));
                return new Result(ErrorCode.Success);
            }
        }
    }
}
