/*
 * Packed layout with no padding: a 20-char key array followed by an int value.
 */
using System.Runtime.InteropServices;

namespace TSDKMessage
{
	///查询事件信息时返回的一对 名字/值
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct stEventPair
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
		public char[] szKey;
		public int nValue;
	};
}
