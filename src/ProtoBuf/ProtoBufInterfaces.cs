/*
 * Declares protocol buffer serialization options and two extension interfaces, none of them
 * implemented here. An IExtensible object returns its IExtension, creating it only when asked to.
 * The extension hands out streams through paired Begin and End calls, and the append side takes a
 * commit flag.
 */
using System;
using System.IO;

namespace ProtoBuf
{
	public enum DataFormat
	{
		Default,
		ZigZag,
		TwosComplement,
		FixedSize,
		Group
	}

	public enum ImplicitFields
	{
		None,
		AllPublic,
		AllFields
	}

	public interface IExtensible
	{
		IExtension GetExtensionObject(bool createIfMissing);
	}

	public interface IExtension
	{
		Stream BeginAppend();

		void EndAppend(Stream stream, bool commit);

		Stream BeginQuery();

		void EndQuery(Stream stream);

		int GetLength();
	}

	/// <summary>
	/// Each value is a power of two, so options combine; for example Packed | Required is 3.
	/// </summary>
	[Flags]
	public enum MemberSerializationOptions
	{
		None = 0,
		Packed = 1,
		Required = 2,
		AsReference = 4,
		DynamicType = 8,
		OverwriteList = 16,
		AsReferenceHasValue = 32
	}

	public enum PrefixStyle
	{
		None,
		Base128,
		Fixed32,
		Fixed32BigEndian
	}

	/// <summary>
	/// Values up to String = 18 follow System.TypeCode numbering, including its gap at 17; TimeSpan
	/// and later start at 100 for types TypeCode lacks.
	/// </summary>
	internal enum ProtoTypeCode
	{
		Empty,
		Unknown,
		Boolean = 3,
		Char,
		SByte,
		Byte,
		Int16,
		UInt16,
		Int32,
		UInt32,
		Int64,
		UInt64,
		Single,
		Double,
		Decimal,
		DateTime,
		String = 18,
		TimeSpan = 100,
		ByteArray,
		Guid,
		Uri,
		Type
	}

	internal enum TimeSpanScale
	{
		Days,
		Hours,
		Minutes,
		Seconds,
		Milliseconds,
		Ticks,
		MinMax = 15
	}

	/// <summary>
	/// Values 0 to 5 are the protocol buffer wire types.
	/// </summary>
	public enum WireType
	{
		None = -1,
		Variant,
		Fixed64,
		String,
		StartGroup,
		EndGroup,
		Fixed32,
		SignedVariant = 8
	}
}
