// Stand-in for protobuf-net's ProtoContract and ProtoMember attributes; the protobuf-net package reads them by name.
using System;

namespace ProtoBuf
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
	public sealed class ProtoContractAttribute : Attribute
	{
		public string Name { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
	public class ProtoMemberAttribute : Attribute
	{
		public ProtoMemberAttribute(int tag)
		{
			Tag = tag;
		}

		public int Tag { get; }

		public string Name { get; set; }

		public bool IsRequired { get; set; }

		public DataFormat DataFormat { get; set; }
	}
}
