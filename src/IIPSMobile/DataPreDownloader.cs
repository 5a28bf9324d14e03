/*
 * Wraps a native pre-downloader handle received at construction and forwards each call to the
 * native library, doing nothing, or returning false, when the handle is zero.
 * PredInitDataPreDownloader must come first: it builds a DataPredownloaderCallBack around the
 * managed listener, creates that wrapper's native counterpart and hands it to native init.
 * PredUnInitDataPreDownloader reverses this, uninitializing natively and then destroying the
 * callback. Booleans cross into native code as bytes, and byte results above zero count as
 * success.
 */
using System;
using System.Runtime.InteropServices;


namespace IIPSMobile
{
	#region PreDownloader
	public class DataPreDownloader : IIPSMobileDataPreDownloaderInterface
	{
		/// <summary>
		/// Returns a byte, and the wrapper reads any value above zero as success, so 1 or 2 both
		/// give true.
		/// </summary>
		[DllImport(IIPSPluginName.pluginName)]
		static extern private byte InitDataPreDownloader(IntPtr preDownloader, IntPtr callback);

		[DllImport(IIPSPluginName.pluginName)]
		static extern private byte UnInitDataPreDownloader(IntPtr preDownloader);

		[DllImport(IIPSPluginName.pluginName)]
		static extern private void StartPreDownloadService(IntPtr preDownloader);

		[DllImport(IIPSPluginName.pluginName)]
		static extern private void StopPreDownloadService(IntPtr preDownloader);

		[DllImport(IIPSPluginName.pluginName)]
		static extern private void PausePreDownloadService(IntPtr preDownloader, byte closeThread);

		[DllImport(IIPSPluginName.pluginName)]
		static extern private void ResumePreDownloadService(IntPtr preDownloader);

		[DllImport(IIPSPluginName.pluginName)]
		static extern private void DoDownloadAction(IntPtr preDownloader, byte doAcTion);

		[DllImport(IIPSPluginName.pluginName)]
		static extern private void SetPreDownloadSpeed(IntPtr preDownloader, uint nSpeed);

		[DllImport(IIPSPluginName.pluginName)]
		static extern private void SetPreDownloadSessionCount(IntPtr preDownloader, uint nCount);

		[DllImport(IIPSPluginName.pluginName)]
		static extern private void SetGetVersionInterval(IntPtr preDownloader, uint nSleepTime);

		/// <summary>
		/// Holds the wrapper whose native object native code calls back into; keeping it referenced
		/// here stops its finalizer from destroying that object while this instance is reachable.
		/// </summary>
		DataPredownloaderCallBack mCallback;
		/// <summary>
		/// Zero means no native object, and every public method checks it before any native call.
		/// </summary>
		IntPtr mPreDownloader = IntPtr.Zero;
        public DataPreDownloader(IntPtr predownloader)
        {
            mPreDownloader = predownloader;
        }
        /// <summary>
        /// Only clears the field; no native release call is made for the handle.
        /// </summary>
        ~DataPreDownloader()
        {
            mPreDownloader = IntPtr.Zero;
        }
        public bool PredInitDataPreDownloader(IIPSMobileDataPreDownloadCallBackInterface callback)
        {
			if(mPreDownloader == IntPtr.Zero)
			{
				return false;
			}
			
			// Must exist before init, since its native pointer is what InitDataPreDownloader
			// receives.
			mCallback = new DataPredownloaderCallBack(callback);
			mCallback.CreateCppDataPredownloaderoCallBack();
			return (InitDataPreDownloader(mPreDownloader, mCallback.mCallBack) > 0 ? true : false);
        }

        public bool PredUnInitDataPreDownloader()
        {	
			if(mPreDownloader == IntPtr.Zero)
			{
				return false;
			}
			// Native uninit runs before the callback is destroyed, so the callback object still
			// exists while the native side is being shut down.
			bool bValue = (UnInitDataPreDownloader(mPreDownloader) > 0 ? true : false);
			mCallback.DeleteCppDataPredownloaderoCallBack();

			return bValue;
        }

        public void PredStartService()
        {
			if(mPreDownloader == IntPtr.Zero)
			{
				return;
			}
			StartPreDownloadService(mPreDownloader);
        }

        public void PredStopService()
        {
			if(mPreDownloader == IntPtr.Zero)
			{
				return;
			}
			StopPreDownloadService(mPreDownloader);
        }

		public void PredPausePreDownloadService(bool closeThread)
		{
			if(mPreDownloader == IntPtr.Zero)
			{
				return;
			}
			
			// The native side takes a byte, so true becomes 1 and false stays 0.
			byte bCloseThread = 0;
			if(closeThread)
			{
				bCloseThread = 1;
			}
			PausePreDownloadService(mPreDownloader, bCloseThread);
		}

		public void PredResumePreDownloadService()
		{
			if(mPreDownloader == IntPtr.Zero)
			{
				return;
			}
			ResumePreDownloadService(mPreDownloader);
		}

        public void PredDoDownloadAction(bool doAcTion)
        {
			if(mPreDownloader == IntPtr.Zero)
			{
				return;
			}
			byte bDoAction = 0;
			if(doAcTion)
			{
				bDoAction = 1;
			}
			DoDownloadAction(mPreDownloader, bDoAction);
		}

        public void PredSetPreDownloadSpeed(uint nSpeed)
        {
			if(mPreDownloader == IntPtr.Zero)
			{
				return;
			}
			SetPreDownloadSpeed(mPreDownloader, nSpeed);
        }
        public void PredSetPreDownloadSessionCount(uint nCount)
        {
			if(mPreDownloader == IntPtr.Zero)
			{
				return;
			}
			SetPreDownloadSessionCount(mPreDownloader, nCount);
        }
        public void PredSetGetVersionInterval(uint nSleepTime)
        {
			if(mPreDownloader == IntPtr.Zero)
			{
				return;
			}
			SetGetVersionInterval(mPreDownloader, nSleepTime);
        }
	}
	#endregion
}
