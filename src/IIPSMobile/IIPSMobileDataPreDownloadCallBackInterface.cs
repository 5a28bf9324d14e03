/*
 * Callbacks for a pre-download: new version info, progress as current and total size, an error
 * code, success with the new version, and a confirmed stop.
 */
namespace IIPSMobile
{
	public interface IIPSMobileDataPreDownloadCallBackInterface
	{
		void OnGetNewPreDownloadInfo(NEWPREDOWNLOADINFO newVersionInfo);

		void OnPreDownloadProgress(uint currentSize, uint totalSize);

		void OnPreDownloadError(uint errorCode);

		void OnPreDownloadSuccess(PREAPPVERSION newVersion);

		void OnPreDownloadStopSuccess();
	}
}
