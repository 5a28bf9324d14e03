/*
 * Control surface of a pre-downloader. It takes at init the callback object that receives its
 * reports, is then started, stopped, paused or resumed, and is tuned by speed, session count and
 * version-check interval.
 */
namespace IIPSMobile
{
	public interface IIPSMobileDataPreDownloaderInterface
	{
		bool PredInitDataPreDownloader(IIPSMobileDataPreDownloadCallBackInterface callback);

		bool PredUnInitDataPreDownloader();

		void PredStartService();

		void PredStopService();

		void PredPausePreDownloadService(bool closeThread);

		void PredResumePreDownloadService();

		void PredDoDownloadAction(bool doAcTion);

		void PredSetPreDownloadSpeed(uint nSpeed);

		void PredSetPreDownloadSessionCount(uint nCount);

		void PredSetGetVersionInterval(uint nSleepTime);
	}
}
