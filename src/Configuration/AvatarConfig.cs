/*
 * Protobuf-net contract for one avatar configuration record: seven required fields tagged 1 to 7,
 * ints as plain varints and strings as length-prefixed text, plus an extension slot for extra
 * data.
 */
#pragma warning disable 1591

#region Designer generated code

using pb = global::ProtoBuf;
using global::System;
using global::System.Collections.Generic;

namespace Configuration {
  [global::System.Serializable, pb::ProtoContract(Name=@"AvatarConfig")]
  public partial class AvatarConfig : pb::IExtensible {
    private int _id;
    private  string _Name;
    private  string _Sex;
    private  string _Job;
    private  string _Description;
    private int _Max_Level;
    private  string _Model_Path;
    /// <summary>
    /// Holds fields read from the wire that match no tag here, so they survive a round trip.
    /// </summary>
    private pb::IExtension extensionObject;

    /// <summary>
    /// Creates the extension store on first request only when createIfMissing is true.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

      /// <summary>
      /// IsRequired makes protobuf-net write the value even when it is zero or default; tag
      /// numbers, not names, identify fields on the wire.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public  string Name {
      get { return _Name; }
      set { _Name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public  string Sex {
      get { return _Sex; }
      set { _Sex = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Job", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public  string Job {
      get { return _Job; }
      set { _Job = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public  string Description {
      get { return _Description; }
      set { _Description = value; }
    }
    /// <summary>
    /// TwosComplement encodes negatives as ten-byte varints, so a negative level costs more space
    /// than a small positive one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Max_Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Max_Level {
      get { return _Max_Level; }
      set { _Max_Level = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Model_Path", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public  string Model_Path {
      get { return _Model_Path; }
      set { _Model_Path = value; }
    }
  }
}

#endregion

#pragma warning restore 1591
