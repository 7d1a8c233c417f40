// Stand-in for the Dolphin update service (GCloud.Dolphin update SDK): a manager that finds nothing to update and says so through the callbacks the game registers.
namespace GCloud.Dolphin
{
    public class UpdateInitInfo
    {
        public UpdateInitType updateInitType = UpdateInitType.UpdateInitType_Normal;
        public string gameUpdateUrl;
        public uint updateChannelId;
        public string userId;
        public string worldId;
        public bool grayUpdate;
    }

    public interface DolphinMgrInterface
    {
        bool InitUpdateMgr(UpdateInitInfo info, bool needFirstExtract, StringInitType stringType);

        bool StartUpdateService();

        void DriveUpdateService();

        void StopUpdateService();

        uint GetCurrentDownSpeed();

        bool Continue();
    }

    public class DolphinFactory
    {
        public DolphinMgrInterface CreateDolphinMgr(DolphinCallBackInterface callBack, DolphinDateInterface dateInterface)
        {
            return new DolphinMgr(callBack, dateInterface);
        }

        class DolphinMgr : DolphinMgrInterface
        {
            readonly DolphinCallBackInterface _callBack;
            UpdateInitInfo _info;
            bool _needFirstExtract;
            bool _running;
            bool _reported;

            public DolphinMgr(DolphinCallBackInterface callBack, DolphinDateInterface dateInterface)
            {
                _callBack = callBack;
            }

            public bool InitUpdateMgr(UpdateInitInfo info, bool needFirstExtract, StringInitType stringType)
            {
                _info = info;
                _needFirstExtract = needFirstExtract;
                return true;
            }

            public bool StartUpdateService()
            {
                _running = _info != null;
                _reported = false;
                return _running;
            }

            public void DriveUpdateService()
            {
                if (!_running || _reported || _callBack == null)
                {
                    return;
                }
                _reported = true;
                if (_needFirstExtract)
                {
                    _callBack.OnNoticeFirstExtractSuccess();
                }
                _callBack.OnNoticeUpdateSuccess();
            }

            public void StopUpdateService()
            {
                _running = false;
            }

            public uint GetCurrentDownSpeed()
            {
                return 0;
            }

            public bool Continue()
            {
                return _running;
            }
        }
    }
}
