/*
 * Protobuf-net message with two required fields: Version (tag 1) and CheckStatus (tag 2).
 */
using System;
using ProtoBuf;

namespace Configuration
{
	[Serializable, ProtoContract(Name = @"IOSCheck")]
	public partial class IOSCheck : IExtensible
	{
		public IOSCheck() {}
		
		private string _Version;
		[ProtoMember(1, IsRequired = true, Name = @"Version", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Version
		{
			get { return _Version; }
			set { _Version = value; }
		}

		private int _CheckStatus;
		/// <summary>
		/// TwosComplement writes the int as a plain varint, so negative values take ten bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"CheckStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CheckStatus
		{
			get { return _CheckStatus; }
			set { _CheckStatus = value; }
		}

		private IExtension extensionObject;
		/// <summary>
		/// Keeps fields not declared here, so they are not lost across a read and write.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
