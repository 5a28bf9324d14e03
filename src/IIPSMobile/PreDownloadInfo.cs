using System.Runtime.InteropServices;

namespace IIPSMobile
{
	/// <summary>
	/// Copied out of native memory by the callbacks, so the layout matches the native structs.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PREAPPVERSION
	{
		public uint Major;
		public uint Minor;
		public uint Patch;
		public uint Build;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct NEWPREDOWNLOADINFO
	{
		public PREAPPVERSION Version;
		public uint TotalSize;
	}
}
