// Stand-in for protobuf-net's Meta.TypeModel, named for its CallbackType by IProtoTypeSerializer.
namespace ProtoBuf.Meta
{
	public abstract class TypeModel
	{
		public enum CallbackType
		{
		}
	}
}
