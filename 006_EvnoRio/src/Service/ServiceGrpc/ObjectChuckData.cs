/*
 * A protobuf message that carries one chunk of an object's data: three optional strings for object
 * id, downloading session id and version, three 32-bit integers for offset, size and chunk count,
 * a byte payload and a last-chunk flag. Bytes come in through Parser or
 * MergeFrom(CodedInputStream), which both end in InternalMergeFrom's tag loop, and go out through
 * WriteTo, which ends in InternalWriteTo. CalculateSize must count exactly the bytes
 * InternalWriteTo emits, field by field under the same conditions. The strings record presence as
 * a non-null backing field, while the integers, bytes and flag treat their default (0, empty,
 * false) as absent and are never written. Tags this code does not recognise are kept in
 * _unknownFields and written back out.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace EvnoRio.Service.ServiceGRpc {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed class ObjectChuckData : pb::IMessage<ObjectChuckData>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory lambda gives every parse a fresh empty instance, so parsed messages never share
    /// state with each other.
    /// </summary>
    private static readonly pb::MessageParser<ObjectChuckData> _parser = new pb::MessageParser<ObjectChuckData>(() => new ObjectChuckData());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in; every user of it checks for null
    /// first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ObjectChuckData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Resolved from the shared reflection descriptor by its position in that descriptor's
      // message list.
      get { return global::EvnoRio.Service.ServiceGRpc.SimServiceReflection.Descriptor.MessageTypes[258]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ObjectChuckData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ObjectChuckData(ObjectChuckData other) : this() {
      // Plain field copies are enough here because strings and ByteString are immutable, so
      // sharing them between the copy and the original cannot leak later changes.
      objectId_ = other.objectId_;
      downloadingSessionId_ = other.downloadingSessionId_;
      version_ = other.version_;
      chunkOffset_ = other.chunkOffset_;
      chunkSize_ = other.chunkSize_;
      totalChunks_ = other.totalChunks_;
      chunkData_ = other.chunkData_;
      isLast_ = other.isLast_;
      // Unknown fields are the one mutable part, so they are cloned rather than shared.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ObjectChuckData Clone() {
      return new ObjectChuckData(this);
    }

    /// <summary>Field number for the "objectId" field.</summary>
    public const int ObjectIdFieldNumber = 1;
    private static readonly string ObjectIdDefaultValue = "";

    private string objectId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ObjectId {
      // A null backing field means "not set"; the getter still returns the empty default, so
      // callers never see null and must use HasObjectId to tell unset from empty.
      get { return objectId_ ?? ObjectIdDefaultValue; }
      set {
        // Null is rejected with an exception, so the only way back to the unset state is
        // ClearObjectId.
        objectId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "objectId" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasObjectId {
      get { return objectId_ != null; }
    }
    /// <summary>Clears the value of the "objectId" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearObjectId() {
      // Setting null here, rather than an empty string, makes HasObjectId false again so the field
      // is left out of the output.
      objectId_ = null;
    }

    /// <summary>Field number for the "downloadingSessionId" field.</summary>
    public const int DownloadingSessionIdFieldNumber = 2;
    private static readonly string DownloadingSessionIdDefaultValue = "";

    private string downloadingSessionId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DownloadingSessionId {
      get { return downloadingSessionId_ ?? DownloadingSessionIdDefaultValue; }
      set {
        downloadingSessionId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "downloadingSessionId" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDownloadingSessionId {
      get { return downloadingSessionId_ != null; }
    }
    /// <summary>Clears the value of the "downloadingSessionId" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDownloadingSessionId() {
      downloadingSessionId_ = null;
    }

    /// <summary>Field number for the "version" field.</summary>
    public const int VersionFieldNumber = 3;
    private static readonly string VersionDefaultValue = "";

    private string version_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Version {
      get { return version_ ?? VersionDefaultValue; }
      set {
        version_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "version" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasVersion {
      get { return version_ != null; }
    }
    /// <summary>Clears the value of the "version" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearVersion() {
      version_ = null;
    }

    /// <summary>Field number for the "chunkOffset" field.</summary>
    public const int ChunkOffsetFieldNumber = 4;
    /// <summary>
    /// Sent as sfixed32, so every non-zero value takes four bytes on the wire, negative values
    /// included; zero is never sent.
    /// </summary>
    private int chunkOffset_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ChunkOffset {
      get { return chunkOffset_; }
      set {
        chunkOffset_ = value;
      }
    }

    /// <summary>Field number for the "chunkSize" field.</summary>
    public const int ChunkSizeFieldNumber = 5;
    private int chunkSize_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ChunkSize {
      get { return chunkSize_; }
      set {
        chunkSize_ = value;
      }
    }

    /// <summary>Field number for the "totalChunks" field.</summary>
    public const int TotalChunksFieldNumber = 6;
    private int totalChunks_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int TotalChunks {
      get { return totalChunks_; }
      set {
        totalChunks_ = value;
      }
    }

    /// <summary>Field number for the "chunkData" field.</summary>
    public const int ChunkDataFieldNumber = 7;
    /// <summary>
    /// Starts as the shared empty ByteString so the getter and the Length checks below never see
    /// null.
    /// </summary>
    private pb::ByteString chunkData_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pb::ByteString ChunkData {
      get { return chunkData_; }
      set {
        chunkData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "isLast" field.</summary>
    public const int IsLastFieldNumber = 8;
    /// <summary>
    /// False is the default and is never written, so a reader cannot tell false from absent.
    /// </summary>
    private bool isLast_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsLast {
      get { return isLast_; }
      set {
        isLast_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A non-ObjectChuckData argument becomes null through the as-cast and so compares unequal.
      return Equals(other as ObjectChuckData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ObjectChuckData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares through the getters, so an unset string and one explicitly set to the empty
      // string compare equal here.
      if (ObjectId != other.ObjectId) return false;
      if (DownloadingSessionId != other.DownloadingSessionId) return false;
      if (Version != other.Version) return false;
      if (ChunkOffset != other.ChunkOffset) return false;
      if (ChunkSize != other.ChunkSize) return false;
      if (TotalChunks != other.TotalChunks) return false;
      // ByteString equality compares contents, not references, so two separately read payloads
      // with the same bytes are equal.
      if (ChunkData != other.ChunkData) return false;
      if (IsLast != other.IsLast) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each field that is set or non-default, plus the
      // unknown fields, so fields at their defaults add nothing to the result.
      int hash = 1;
      if (HasObjectId) hash ^= ObjectId.GetHashCode();
      if (HasDownloadingSessionId) hash ^= DownloadingSessionId.GetHashCode();
      if (HasVersion) hash ^= Version.GetHashCode();
      if (ChunkOffset != 0) hash ^= ChunkOffset.GetHashCode();
      if (ChunkSize != 0) hash ^= ChunkSize.GetHashCode();
      if (TotalChunks != 0) hash ^= TotalChunks.GetHashCode();
      if (ChunkData.Length != 0) hash ^= ChunkData.GetHashCode();
      if (IsLast != false) hash ^= IsLast.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the work to InternalWriteTo through the buffer-based write path.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order, each as a one-byte tag equal to field
      // number shifted left by three OR-ed with the wire type; for example objectId is (1 << 3) |
      // 2 = 10, a length-delimited value.
      if (HasObjectId) {
        output.WriteRawTag(10);
        output.WriteString(ObjectId);
      }
      if (HasDownloadingSessionId) {
        output.WriteRawTag(18);
        output.WriteString(DownloadingSessionId);
      }
      if (HasVersion) {
        output.WriteRawTag(26);
        output.WriteString(Version);
      }
      if (ChunkOffset != 0) {
        // Tag 37 is (4 << 3) | 5, the fixed 32-bit wire type, which is why the value is written
        // with WriteSFixed32 and not as a varint.
        output.WriteRawTag(37);
        output.WriteSFixed32(ChunkOffset);
      }
      if (ChunkSize != 0) {
        output.WriteRawTag(45);
        output.WriteSFixed32(ChunkSize);
      }
      if (TotalChunks != 0) {
        output.WriteRawTag(53);
        output.WriteSFixed32(TotalChunks);
      }
      if (ChunkData.Length != 0) {
        output.WriteRawTag(58);
        output.WriteBytes(ChunkData);
      }
      if (IsLast != false) {
        // Tag 64 is (8 << 3) | 0, a varint, and the bool itself encodes as a single byte.
        output.WriteRawTag(64);
        output.WriteBool(IsLast);
      }
      if (_unknownFields != null) {
        // Unknown fields go last, after all known fields, so an unrecognised field from the input
        // survives a read-then-write cycle.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Each tag costs one byte because every field number here is below 16. For example, ObjectId
      // "abc" adds 1 tag byte + 1 length byte + 3 UTF-8 bytes = 5.
      int size = 0;
      if (HasObjectId) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ObjectId);
      }
      if (HasDownloadingSessionId) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DownloadingSessionId);
      }
      if (HasVersion) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Version);
      }
      if (ChunkOffset != 0) {
        // One tag byte plus the fixed four value bytes, whatever the value, matching WriteSFixed32
        // above.
        size += 1 + 4;
      }
      if (ChunkSize != 0) {
        size += 1 + 4;
      }
      if (TotalChunks != 0) {
        size += 1 + 4;
      }
      if (ChunkData.Length != 0) {
        // ComputeBytesSize counts the length prefix as well as the payload; a 200-byte chunk needs
        // a two-byte varint length, so this adds 1 + 2 + 200 = 203.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(ChunkData);
      }
      if (IsLast != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ObjectChuckData other) {
      // Merging a null message does nothing.
      if (other == null) {
        return;
      }
      // Only fields that are present or non-default on other overwrite this instance, so a merge
      // can never clear a string, set a number back to 0, empty the payload or turn IsLast from
      // true to false.
      if (other.HasObjectId) {
        ObjectId = other.ObjectId;
      }
      if (other.HasDownloadingSessionId) {
        DownloadingSessionId = other.DownloadingSessionId;
      }
      if (other.HasVersion) {
        Version = other.Version;
      }
      if (other.ChunkOffset != 0) {
        ChunkOffset = other.ChunkOffset;
      }
      if (other.ChunkSize != 0) {
        ChunkSize = other.ChunkSize;
      }
      if (other.TotalChunks != 0) {
        TotalChunks = other.TotalChunks;
      }
      if (other.ChunkData.Length != 0) {
        ChunkData = other.ChunkData;
      }
      if (other.IsLast != false) {
        IsLast = other.IsLast;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Feeds the stream into InternalMergeFrom, so existing field values are overwritten only by
      // fields that appear in the input.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current message limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not matched below, including a known field number sent with an unexpected
            // wire type such as field 4 as a varint (tag 32), is stored as an unknown field
            // instead of filling the property.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field appears more than once in the input, each later read overwrites the
            // earlier one, so the last value wins.
            ObjectId = input.ReadString();
            break;
          }
          case 18: {
            DownloadingSessionId = input.ReadString();
            break;
          }
          case 26: {
            Version = input.ReadString();
            break;
          }
          case 37: {
            ChunkOffset = input.ReadSFixed32();
            break;
          }
          case 45: {
            ChunkSize = input.ReadSFixed32();
            break;
          }
          case 53: {
            TotalChunks = input.ReadSFixed32();
            break;
          }
          case 58: {
            // ReadBytes reads a length prefix and then that many bytes into a new ByteString,
            // which replaces any payload set before.
            ChunkData = input.ReadBytes();
            break;
          }
          case 64: {
            IsLast = input.ReadBool();
            break;
          }
        }
      }
    }

  }
}

#endregion Designer generated code
