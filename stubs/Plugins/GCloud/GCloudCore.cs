// Stand-in for the GCloud SDK entry point (GCloud.Core): Initialize logs the game id it is given and contacts nothing.
namespace GCloud.Core
{
    public class InitializeInfo
    {
        public long GameId;

        public InitializeInfo(long gameId, string gameKey)
        {
            GameId = gameId;
        }
    }

    public abstract class IGCloud
    {
        static IGCloud _instance;

        public static IGCloud Instance
        {
            get { return _instance ?? (_instance = new GCloudImpl()); }
        }

        public abstract void Initialize(InitializeInfo info);

        class GCloudImpl : IGCloud
        {
            public override void Initialize(InitializeInfo info)
            {
                UnityEngine.Debug.Log(string.Format("[GCloud] Initialize game id {0}", info == null ? 0 : info.GameId));
            }
        }
    }
}
