/*
 * Drives DataPreDownloader over a native predownloader handle and records each callback as a
 * string, so every test can compare the exact sequence. The sequences show callbacks firing
 * synchronously inside PredStartService, PredDoDownloadAction and PredResumePreDownloadService.
 * Progress advances in steps of the set speed up to the 4096-byte total. The last test checks that
 * UnInit lets the callback object be collected.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using IIPSMobile;

public class PreDownloadTests
{
	// The stand-in's host exports: the native predownloader the IIPS runtime would hand the game, and its last error.
	[DllImport("apollo")]
	static extern IntPtr CreateDataPreDownloader();

	[DllImport("apollo")]
	static extern uint GetPreDownloadLastError(IntPtr preDownloader);

	class Recorder : IIPSMobileDataPreDownloadCallBackInterface
	{
		public List<string> Calls = new List<string>();
		/// <summary>
		/// When set, the progress callback pauses this downloader from inside the callback once
		/// 1024 bytes are reported, so the pause happens mid-download.
		/// </summary>
		public DataPreDownloader PauseAt1024;

		public void OnGetNewPreDownloadInfo(NEWPREDOWNLOADINFO info)
		{
			PREAPPVERSION v = info.Version;
			Calls.Add($"info {v.Major}.{v.Minor}.{v.Patch}.{v.Build} {info.TotalSize}");
		}

		public void OnPreDownloadProgress(uint currentSize, uint totalSize)
		{
			Calls.Add($"{currentSize}/{totalSize}");
			if (currentSize == 1024 && PauseAt1024 != null)
			{
				PauseAt1024.PredPausePreDownloadService(true);
			}
		}

		public void OnPreDownloadError(uint errorCode) { Calls.Add("error " + errorCode); }

		public void OnPreDownloadSuccess(PREAPPVERSION v) { Calls.Add($"success {v.Major}.{v.Minor}.{v.Patch}.{v.Build}"); }

		public void OnPreDownloadStopSuccess() { Calls.Add("stop"); }
	}

	[Fact]
	public void StartReportsNewInfoProgressInStepsOfTheSpeedAndSuccess()
	{
		DataPreDownloader pre = new DataPreDownloader(CreateDataPreDownloader());
		Recorder recorder = new Recorder();
		Assert.True(pre.PredInitDataPreDownloader(recorder));
		pre.PredSetPreDownloadSpeed(1500);
		pre.PredSetPreDownloadSessionCount(2);
		pre.PredSetGetVersionInterval(60);

		pre.PredStartService();

		// Speed 1500 gives steps of 1500 and 3000, and the last step is capped at the 4096 total.
		Assert.Equal(new[] { "info 1.2.0.7 4096", "1500/4096", "3000/4096", "4096/4096", "success 1.2.0.7" }, recorder.Calls);
		Assert.True(pre.PredUnInitDataPreDownloader());
	}

	[Fact]
	public void DownloadActionPauseResumeAndStopReachTheNativeSide()
	{
		DataPreDownloader pre = new DataPreDownloader(CreateDataPreDownloader());
		Recorder recorder = new Recorder { PauseAt1024 = pre };
		pre.PredInitDataPreDownloader(recorder);
		pre.PredSetPreDownloadSpeed(1024);

		// With the download action off, start reports only the new info; turning it on begins
		// progress, which the recorder pauses at 1024.
		pre.PredDoDownloadAction(false);
		pre.PredStartService();
		Assert.Equal(new[] { "info 1.2.0.7 4096" }, recorder.Calls);

		pre.PredDoDownloadAction(true);
		Assert.Equal(new[] { "info 1.2.0.7 4096", "1024/4096" }, recorder.Calls);

		recorder.Calls.Clear();
		pre.PredResumePreDownloadService();
		// Resume continues from 1024 in 1024-byte steps to success.
		Assert.Equal(new[] { "2048/4096", "3072/4096", "4096/4096", "success 1.2.0.7" }, recorder.Calls);

		recorder.Calls.Clear();
		// A second start reports info again and pauses at 1024; after stop, resume yields no
		// further progress, only the stop callback.
		pre.PredStartService();
		pre.PredStopService();
		pre.PredResumePreDownloadService();
		Assert.Equal(new[] { "info 1.2.0.7 4096", "1024/4096", "stop" }, recorder.Calls);
		pre.PredUnInitDataPreDownloader();
	}

	[Fact]
	public void ZeroHandleMakesEveryCallFalseOrNothing()
	{
		// With a zero handle, Init and UnInit return false and the other calls do nothing, so no
		// callback is raised.
		DataPreDownloader pre = new DataPreDownloader(IntPtr.Zero);
		Recorder recorder = new Recorder();

		Assert.False(pre.PredInitDataPreDownloader(recorder));
		pre.PredSetPreDownloadSpeed(1);
		pre.PredSetPreDownloadSessionCount(1);
		pre.PredSetGetVersionInterval(1);
		pre.PredDoDownloadAction(true);
		pre.PredStartService();
		pre.PredPausePreDownloadService(false);
		pre.PredResumePreDownloadService();
		pre.PredStopService();
		Assert.False(pre.PredUnInitDataPreDownloader());
		Assert.Empty(recorder.Calls);
	}

	/// <summary>
	/// NoInlining keeps the recorder local to this frame, so after return nothing on the caller's
	/// stack roots it and only the downloader could keep it alive.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static WeakReference InitAndUninit(DataPreDownloader pre)
	{
		Recorder recorder = new Recorder();
		pre.PredInitDataPreDownloader(recorder);
		Assert.True(pre.PredUnInitDataPreDownloader());
		return new WeakReference(recorder);
	}

	[Fact]
	public void UninitFreesTheCallbackAndAStartWithoutInitIsAnError()
	{
		IntPtr native = CreateDataPreDownloader();
		DataPreDownloader pre = new DataPreDownloader(native);

		WeakReference callback = InitAndUninit(pre);
		// Collecting, waiting for finalizers and collecting again ensures an unreferenced recorder
		// is gone before IsAlive is checked.
		GC.Collect();
		GC.WaitForPendingFinalizers();
		GC.Collect();

		Assert.False(callback.IsAlive);
		Assert.Equal(0u, GetPreDownloadLastError(native));
		// Starting after UnInit raises no callbacks and leaves a nonzero last error on the native
		// side.
		pre.PredStartService();
		Assert.Equal(0x0A01u, GetPreDownloadLastError(native));
	}
}
