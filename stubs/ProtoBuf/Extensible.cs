// Stand-in for protobuf-net's Extensible: keeps the bytes appended to an object's extension.
using System.IO;

namespace ProtoBuf
{
	public static class Extensible
	{
		public static IExtension GetExtensionObject(ref IExtension extensionObject, bool createIfMissing)
		{
			if (extensionObject == null && createIfMissing)
			{
				extensionObject = new BufferExtension();
			}
			return extensionObject;
		}

		private sealed class BufferExtension : IExtension
		{
			private byte[] buffer = new byte[0];

			public Stream BeginAppend()
			{
				MemoryStream stream = new MemoryStream();
				// Unlike protobuf-net, which hands out an empty stream and appends it on commit,
				// this stream already holds the kept bytes.
				stream.Write(buffer, 0, buffer.Length);
				return stream;
			}

			public void EndAppend(Stream stream, bool commit)
			{
				if (commit)
				{
					buffer = ((MemoryStream)stream).ToArray();
				}
				stream.Dispose();
			}

			public Stream BeginQuery()
			{
				return new MemoryStream(buffer, false);
			}

			public void EndQuery(Stream stream)
			{
				stream.Dispose();
			}

			public int GetLength()
			{
				return buffer.Length;
			}
		}
	}
}
