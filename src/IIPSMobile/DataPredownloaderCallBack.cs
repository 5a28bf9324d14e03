/*
 * Routes events from the native pre-downloader to a managed
 * IIPSMobileDataPreDownloadCallBackInterface. The constructor wraps the listener in a GCHandle,
 * and CreateCppDataPredownloaderoCallBack registers five static delegates with that handle as
 * context, storing the new native object in mCallBack. When native code fires an event it passes
 * the context back, and each static method turns it into the listener, copies any struct argument
 * and forwards the call. DeleteCppDataPredownloaderoCallBack, or the finalizer if deletion never
 * ran, frees the handle and destroys the native object.
 */
using System;
using System.Runtime.InteropServices;

namespace IIPSMobile
{
	#region DataPreDownloadCallBack
	public class DataPredownloaderCallBack
	{
		/// <summary>
		/// Each signature mirrors a native function pointer, and the first argument is the GCHandle
		/// context passed at creation.
		/// </summary>
		internal delegate void OnGetNewPreDownloadInfoFunc(IntPtr callback,  IntPtr newVersionInfo);
		internal delegate void OnPreDownloadProgressFunc(IntPtr callback,  uint currentSize, uint totalSize);        
		internal delegate void OnPreDownloadErrorFunc(IntPtr callback,  uint errorCode);
		internal delegate void OnPreDownloadSuccessFunc(IntPtr callback,  IntPtr newVersion);
		internal delegate void OnPreDownloadStopSuccessFunc(IntPtr callback);

	
		[DllImport(IIPSPluginName.pluginName)]
		static extern private IntPtr CreateDataPredownloaderCallBack(OnGetNewPreDownloadInfoFunc onGetNewPreDownloadInfoFunc, OnPreDownloadProgressFunc onPreDownloadProgressFunc, OnPreDownloadErrorFunc onPreDownloadErrorFunc, OnPreDownloadSuccessFunc onPreDownloadSuccessFunc, OnPreDownloadStopSuccessFunc onPreDownloadStopSuccess, IntPtr callback);
		[DllImport(IIPSPluginName.pluginName)]
		static extern private void DestroyDataPredownloaderCallBack(IntPtr callback);
        [DllImport(IIPSPluginName.pluginName)]
        static extern private IntPtr GetDataPredownloaderCallBackGCHandle(IntPtr callback);

		/// <summary>
		/// Native callback object: zero until creation and again after deletion, which is what the
		/// zero checks rely on.
		/// </summary>
		public IntPtr mCallBack = IntPtr.Zero;
        private IntPtr pManagedObject = IntPtr.Zero;
        [ThreadStatic]
        static private IIPSMobileDataPreDownloadCallBackInterface mImpCB;
        // Native code keeps the function pointers for as long as it runs, so their delegates must
        // live as long: one set for every instance.
        static private readonly OnGetNewPreDownloadInfoFunc sOnGetNewPreDownloadInfo = OnGetNewPreDownloadInfo;
        static private readonly OnPreDownloadProgressFunc sOnPreDownloadProgress = OnPreDownloadProgress;
        static private readonly OnPreDownloadErrorFunc sOnPreDownloadError = OnPreDownloadError;
        static private readonly OnPreDownloadSuccessFunc sOnPreDownloadSuccess = OnPreDownloadSuccess;
        static private readonly OnPreDownloadStopSuccessFunc sOnPreDownloadStopSuccess = OnPreDownloadStopSuccess;
        public DataPredownloaderCallBack(IIPSMobileDataPreDownloadCallBackInterface imp)
        {
            // A normal GCHandle keeps the listener reachable while only native code refers to it,
            // and its IntPtr form is what native code gets as context.
            pManagedObject = (IntPtr)GCHandle.Alloc(imp);
        }

        ~DataPredownloaderCallBack()
        {
            if (mCallBack != IntPtr.Zero)
            {
                // Frees the listener's handle, read back from the native object, before that
                // object is destroyed.
                GCHandle gChandle = (GCHandle)GetDataPredownloaderCallBackGCHandle(mCallBack);
                gChandle.Free();
                DestroyDataPredownloaderCallBack(mCallBack);
                // Zeroing makes a later Delete or the finalizer skip, so the handle is never freed
                // twice.
                mCallBack = IntPtr.Zero;
            }
        }

        public void CreateCppDataPredownloaderoCallBack()
        {
            // The static delegates outlive this call, and pManagedObject comes back as the first
            // argument of each callback.
            mCallBack = CreateDataPredownloaderCallBack(sOnGetNewPreDownloadInfo, sOnPreDownloadProgress, sOnPreDownloadError, sOnPreDownloadSuccess, sOnPreDownloadStopSuccess, pManagedObject);
        }

        public void DeleteCppDataPredownloaderoCallBack()
        {
            if (mCallBack != IntPtr.Zero)
            {
                GCHandle gChandle = (GCHandle)GetDataPredownloaderCallBackGCHandle(mCallBack);
                gChandle.Free();
                DestroyDataPredownloaderCallBack(mCallBack);
                mCallBack = IntPtr.Zero;
            }
        }

		[MonoPInvokeCallback(typeof(OnGetNewPreDownloadInfoFunc))]
		static public void OnGetNewPreDownloadInfo(IntPtr callback,  IntPtr newVersionInfo)
		{	
			// mImpCB is per thread, so it holds the implementation of the callback running on this
			// thread, even while another instance's callback runs on another.
			mImpCB =(IIPSMobileDataPreDownloadCallBackInterface)(((GCHandle)callback).Target);
			
			// PtrToStructure copies the native struct into a managed value, so the listener never
			// holds the native pointer.
			NEWPREDOWNLOADINFO pNewVersionInfo = (NEWPREDOWNLOADINFO)Marshal.PtrToStructure(newVersionInfo, typeof(NEWPREDOWNLOADINFO));
			mImpCB.OnGetNewPreDownloadInfo(pNewVersionInfo);
		}


		/// <summary>
		/// Sizes pass through unchanged; for example, 512 of 2048 reaches the listener as (512,
		/// 2048).
		/// </summary>
		[MonoPInvokeCallback(typeof(OnPreDownloadProgressFunc))]
		static public void OnPreDownloadProgress(IntPtr callback,  uint currentSize, uint totalSize)
		{
			mImpCB =(IIPSMobileDataPreDownloadCallBackInterface)(((GCHandle)callback).Target);
			mImpCB.OnPreDownloadProgress(currentSize,totalSize);
		}

		[MonoPInvokeCallback(typeof(OnPreDownloadErrorFunc))]
		static public void OnPreDownloadError(IntPtr callback,  uint errorCode)
		{
			// Error codes are forwarded without interpretation.
			mImpCB =(IIPSMobileDataPreDownloadCallBackInterface)(((GCHandle)callback).Target);
			mImpCB.OnPreDownloadError(errorCode);
		}

		[MonoPInvokeCallback(typeof(OnPreDownloadSuccessFunc))]
		static public void OnPreDownloadSuccess(IntPtr callback,  IntPtr newVersion)
		{	
			mImpCB =(IIPSMobileDataPreDownloadCallBackInterface)(((GCHandle)callback).Target);
			PREAPPVERSION pNewVersion = (PREAPPVERSION)Marshal.PtrToStructure(newVersion, typeof(PREAPPVERSION));
			mImpCB.OnPreDownloadSuccess(pNewVersion);
		}

		[MonoPInvokeCallback(typeof(OnPreDownloadStopSuccessFunc))]
		static public void OnPreDownloadStopSuccess(IntPtr callback)
		{
			mImpCB =(IIPSMobileDataPreDownloadCallBackInterface)(((GCHandle)callback).Target);
			mImpCB.OnPreDownloadStopSuccess();
		}
    }
	#endregion
}
