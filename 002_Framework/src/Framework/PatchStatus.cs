/*
 * Internal patch states, from None at zero through ok, check or download failures, new package and
 * redownload.
 */
namespace Framework
{
    enum PatchStatus
	{
		None = 0,
		Ok,
		FailedWhenCheckUpdate,
		NeedNewPackage,
		FailedWhenDownLoad,
        ReDownload,
	}
}
