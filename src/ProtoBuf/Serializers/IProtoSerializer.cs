/*
 * Contract for a serializer of one expected type: Write sends a value to a ProtoWriter, and Read
 * gets the prior value and a ProtoReader and returns an object.
 */
using System;

namespace ProtoBuf.Serializers
{
	internal interface IProtoSerializer
	{
		Type ExpectedType { get; }

		void Write(object value, ProtoWriter dest);

		object Read(object value, ProtoReader source);

		bool RequiresOldValue { get; }

		bool ReturnsValue { get; }
	}
}
