/*
 * Checks that protobuf-net writes two config messages as exact wire bytes and reads them back,
 * that a negative int is written sign-extended, and that the IExtensible extension object keeps
 * raw appended bytes. Serialize and Parse wrap the same Serializer around in-memory streams, so
 * each test compares plain byte arrays.
 */
extern alias pbnet;
using System.IO;
using Configuration;
using ProtoBuf;

public class ProtoBufTests
{
	static byte[] Serialize<T>(T value)
	{
		MemoryStream stream = new MemoryStream();
		pbnet::ProtoBuf.Serializer.Serialize(stream, value);
		// ToArray copies every written byte whatever the stream's position, so no rewind is needed
		// before returning.
		return stream.ToArray();
	}

	static T Parse<T>(byte[] bytes)
	{
		return pbnet::ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(bytes));
	}

	[Fact]
	public void AvatarConfigSerializesToItsTagsAndParsesBack()
	{
		AvatarConfig avatar = new AvatarConfig { id = 300, Name = "Ann", Sex = "f", Job = "pilot", Description = "", Max_Level = 20, Model_Path = "M/a" };

		byte[] bytes = Serialize(avatar);

		// Each tag is the field number shifted left three plus the wire type, e.g. (1<<3)|0 = 0x08
		// and (2<<3)|2 = 0x12; 300 becomes the varint 0xAC 0x02 because its low seven bits 0x2C
		// get the 0x80 continuation flag and 300>>7 = 2. The empty Description still appears, as
		// tag 0x2A with length 0.
		Assert.Equal(new byte[] {
			0x08, 0xAC, 0x02,
			0x12, 3, (byte)'A', (byte)'n', (byte)'n',
			0x1A, 1, (byte)'f',
			0x22, 5, (byte)'p', (byte)'i', (byte)'l', (byte)'o', (byte)'t',
			0x2A, 0,
			0x30, 20,
			0x3A, 3, (byte)'M', (byte)'/', (byte)'a' }, bytes);
		AvatarConfig back = Parse<AvatarConfig>(bytes);
		Assert.Equal((300, "Ann", "f", "pilot", "", 20, "M/a"),
			(back.id, back.Name, back.Sex, back.Job, back.Description, back.Max_Level, back.Model_Path));
	}

	[Fact]
	public void IOSCheckSerializesToItsTagsAndParsesBack()
	{
		byte[] bytes = Serialize(new IOSCheck { Version = "1.2", CheckStatus = 0 });

		// Required members are written even when they hold the default value.
		Assert.Equal(new byte[] { 0x0A, 3, (byte)'1', (byte)'.', (byte)'2', 0x10, 0 }, bytes);
		IOSCheck back = Parse<IOSCheck>(bytes);
		Assert.Equal("1.2", back.Version);
		Assert.Equal(0, back.CheckStatus);
	}

	[Fact]
	public void TwosComplementWritesANegativeIntAsTenBytes()
	{
		byte[] bytes = Serialize(new IOSCheck { Version = "", CheckStatus = -1 });

		// An int32 of -1 is widened to 64 bits before varint encoding, so nine 0xFF bytes carry 63
		// set bits and a final 0x01 carries the last one.
		Assert.Equal(new byte[] { 0x0A, 0, 0x10, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x01 }, bytes);
		Assert.Equal(-1, Parse<IOSCheck>(bytes).CheckStatus);
	}

	[Fact]
	public void ExtensionObjectIsMadeOnRequestAndKeepsAppendedBytes()
	{
		IExtensible check = new IOSCheck();
		// Asking with false only looks, so no extension object exists yet.
		Assert.Null(check.GetExtensionObject(false));

		IExtension extension = check.GetExtensionObject(true);
		Stream append = extension.BeginAppend();
		append.Write(new byte[] { 0x18, 0x05 }, 0, 2);
		extension.EndAppend(append, true);

		// Once made, the same object comes back even when creation is not requested.
		Assert.Same(extension, check.GetExtensionObject(false));
		Assert.Equal(2, extension.GetLength());
		Stream query = extension.BeginQuery();
		byte[] kept = new byte[4];
		// The read asks for four bytes but gets only the two that were appended.
		Assert.Equal(2, query.Read(kept, 0, 4));
		extension.EndQuery(query);
		Assert.Equal(new byte[] { 0x18, 0x05 }, kept[..2]);
	}
}
