// Stand-in for protobuf-net's ProtoReader, named by IProtoSerializer; the package does the reading.
namespace ProtoBuf
{
	public sealed class ProtoReader
	{
	}
}
