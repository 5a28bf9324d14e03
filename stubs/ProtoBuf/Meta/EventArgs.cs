// Stand-in for protobuf-net's Meta event arguments, named by the handlers in src/ProtoBuf/Meta/MetaTypes.cs.
using System;

namespace ProtoBuf.Meta
{
	public sealed class LockContentedEventArgs : EventArgs
	{
	}

	public sealed class TypeFormatEventArgs : EventArgs
	{
	}
}
