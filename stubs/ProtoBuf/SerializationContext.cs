// Stand-in for protobuf-net's SerializationContext, named by IProtoTypeSerializer.Callback.
namespace ProtoBuf
{
	public sealed class SerializationContext
	{
	}
}
