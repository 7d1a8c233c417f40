/*
 * Plugin-level form of the resource manager contract. The config is a plain string, and the init
 * stage in the callback is a raw uint. PufferPluginGetLastError returns a uint error code. The
 * remaining calls follow the same file-id and task-id flow as IPufferMgrInterface.
 */
namespace IIPSMobile
{
    public interface IIPSMobilePufferCallbackInterface
	{
		void OnPufferInitReturn(bool isSuccess, uint errorCode);

		/// <summary>
		/// The stage is a bare uint here, while IPufferCallBack takes PufferInitStage, whose values
		/// run from 0 to 3.
		/// </summary>
		void OnPufferInitProgress(uint stage, uint nowSize, uint totalSize);

		void OnPufferDownloadReturn(ulong taskId, uint fileid, bool isSuccess, uint errorCode);

		void OnPufferDownloadProgress(ulong taskId, ulong nowSize, ulong totalSize);
	};

	public interface IIPSMobilePufferInterface
	{
		bool PufferPluginInit(IIPSMobilePufferCallbackInterface cb, string config);

		void PufferPluginUninit();

		void PufferPluginUpdate();

		uint PufferPluginGetFileId(string filepath);

		bool PufferPluginIsFileReady(uint fileId);

		uint PufferPluginGetFileSizeCompressed(uint fileId);

		/// <summary>
		/// The second parameter is named forceSync here but forceDownload in
		/// IPufferMgrInterface.DownloadFile, though the two signatures otherwise match.
		/// </summary>
		ulong PufferPluginDownloadFile(uint fileId, bool forceSync, uint priority);

		bool PufferPluginRemoveTask(ulong taskId);

		uint PufferPluginGetLastError();
	};

}
