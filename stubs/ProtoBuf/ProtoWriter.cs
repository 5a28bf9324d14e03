// Stand-in for protobuf-net's ProtoWriter, named by IProtoSerializer; the package does the writing.
namespace ProtoBuf
{
	public sealed class ProtoWriter
	{
	}
}
