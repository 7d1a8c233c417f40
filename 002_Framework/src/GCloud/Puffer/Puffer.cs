/*
 * Contract for a resource manager and its callbacks. InitResManager takes a config and a callback
 * object. Update is called repeatedly by the host. Files are looked up by path to get a uint id,
 * which is then checked, sized or downloaded. Each download returns a ulong task id that
 * RemoveTask and the callbacks use.
 */
namespace GCloud.Puffer
{
    public enum PufferInitStage
    {
        /// <summary>
        /// Explicit values 0 to 3, in the order listed.
        /// </summary>
        PIS_Start = 0,
        PIS_DownResSnapshot = 1,
        PIS_UpdateFileList = 2,
        PIS_GetResURL = 3,
    };

    public interface IPufferCallBack
    {
        void OnInitReturn(bool isSuccess, uint errorCode);
        void OnInitProgress(PufferInitStage stage, uint nowSize, uint totalSize);

        void OnDownloadReturn(ulong taskId, uint fileid, bool isSuccess, uint errorCode);
        void OnDownloadProgress(ulong taskId, ulong nowSize, ulong totalSize);
    }

    public interface IPufferMgrInterface
    {
        bool InitResManager(PufferConfig config, IPufferCallBack cb);
        void UnInitResManager();
        void Update();

        uint GetFileId(string filePath);
        bool IsFileReady(uint fileId);
        uint GetFileSizeCompressed(uint fileId);
        /// <summary>
        /// The returned ulong is a task id, the same type taken by RemoveTask and reported as
        /// taskId in OnDownloadReturn and OnDownloadProgress.
        /// </summary>
        ulong DownloadFile(uint fileId, bool forceDownload, uint priority);
        bool RemoveTask(ulong taskId);
    }
}
