/*
 * Holds one repository entry as a protobuf message: a name, a deleted flag, an optional parent
 * Folder and a list of UserRight entries. It can encode itself to the protobuf wire format and
 * decode itself from it. Reading goes in through Parser or MergeFrom(CodedInputStream), which pass
 * control to InternalMergeFrom. Writing goes through WriteTo into InternalWriteTo, and
 * CalculateSize must give exactly the number of bytes InternalWriteTo emits. Name and Parent count
 * as present when their field is non-null, IsDeleted only when it is true, and Rights by its
 * element count. Fields with tags the parser does not recognise are kept in _unknownFields and
 * written back out after the known ones.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace EvnoRio.Service.ServiceGRpc {

  public sealed partial class IRepositoryItem : pb::IMessage<IRepositoryItem>
      , pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory creates an empty message for each parse, which is then filled
    /// through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<IRepositoryItem> _parser = new pb::MessageParser<IRepositoryItem>(() => new IRepositoryItem());
    /// <summary>
    /// Stays null until a field with an unrecognised tag is read or merged in; hashing, sizing and
    /// writing all check for that null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<IRepositoryItem> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the message description by its position, 249, in the message list of
      // SimServiceReflection's file descriptor.
      get { return global::EvnoRio.Service.ServiceGRpc.SimServiceReflection.Descriptor.MessageTypes[249]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public IRepositoryItem() {
      // Calls the OnConstruction partial method, the hook for extra setup on every new instance,
      // including copies, because the copy constructor chains here through this().
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public IRepositoryItem(IRepositoryItem other) : this() {
      name_ = other.name_;
      isDeleted_ = other.isDeleted_;
      parent_ = other.parent_ != null ? other.parent_.Clone() : null;
      rights_ = other.rights_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public IRepositoryItem Clone() {
      return new IRepositoryItem(this);
    }

    /// <summary>Field number for the "Name" field.</summary>
    public const int NameFieldNumber = 1;
    private static readonly string NameDefaultValue = "";

    private string name_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Name {
      // Falls back to NameDefaultValue when unset, so the getter never returns null; only HasName
      // tells an unset name from one set to that same value.
      get { return name_ ?? NameDefaultValue; }
      set {
        // Rejects null with an ArgumentNullException; call ClearName to unset the field instead.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "Name" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasName {
      get { return name_ != null; }
    }
    /// <summary>Clears the value of the "Name" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearName() {
      // After this HasName is false, so the name is skipped by InternalWriteTo, CalculateSize,
      // GetHashCode and MergeFrom.
      name_ = null;
    }

    /// <summary>Field number for the "IsDeleted" field.</summary>
    public const int IsDeletedFieldNumber = 2;
    /// <summary>
    /// Has no presence flag: false counts as unset, so it is never written, and merging can never
    /// turn a true value back to false.
    /// </summary>
    private bool isDeleted_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsDeleted {
      get { return isDeleted_; }
      set {
        isDeleted_ = value;
      }
    }

    /// <summary>Field number for the "Parent" field.</summary>
    public const int ParentFieldNumber = 3;
    /// <summary>
    /// Null means no parent; the getter returns null rather than an empty Folder, so callers must
    /// check it.
    /// </summary>
    private global::EvnoRio.Service.ServiceGRpc.Folder parent_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::EvnoRio.Service.ServiceGRpc.Folder Parent {
      get { return parent_; }
      set {
        parent_ = value;
      }
    }

    /// <summary>Field number for the "Rights" field.</summary>
    public const int RightsFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with wire type 2, (4 &lt;&lt; 3) | 2, so each UserRight is written as this
    /// tag followed by its length-prefixed bytes.
    /// </summary>
    private static readonly pb::FieldCodec<global::EvnoRio.Service.ServiceGRpc.UserRight> _repeated_rights_codec
        = pb::FieldCodec.ForMessage(34, global::EvnoRio.Service.ServiceGRpc.UserRight.Parser);
    /// <summary>
    /// Read-only and never null: callers change the list in place through Rights but cannot replace
    /// it.
    /// </summary>
    private readonly pbc::RepeatedField<global::EvnoRio.Service.ServiceGRpc.UserRight> rights_ = new pbc::RepeatedField<global::EvnoRio.Service.ServiceGRpc.UserRight>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::EvnoRio.Service.ServiceGRpc.UserRight> Rights {
      get { return rights_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Any object that is not an IRepositoryItem becomes null through the as cast, so the result
      // is false.
      return Equals(other as IRepositoryItem);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(IRepositoryItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Name != other.Name) return false;
      if (IsDeleted != other.IsDeleted) return false;
      if (!object.Equals(Parent, other.Parent)) return false;
      // RepeatedField equality compares elements index by index, so the same rights in a different
      // order make two items unequal.
      if(!rights_.Equals(other.rights_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each present field plus the rights list and any
      // unknown fields.
      int hash = 1;
      if (HasName) hash ^= Name.GetHashCode();
      if (IsDeleted != false) hash ^= IsDeleted.GetHashCode();
      if (parent_ != null) hash ^= Parent.GetHashCode();
      hash ^= rights_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces JSON text meant for logs and debugging, not for exchanging data.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes fields in field-number order. Tag 10 is field 1, length-delimited; 16 is field 2 as
      // a varint; 26 is field 3, length-delimited.
      if (HasName) {
        output.WriteRawTag(10);
        output.WriteString(Name);
      }
      if (IsDeleted != false) {
        output.WriteRawTag(16);
        output.WriteBool(IsDeleted);
      }
      if (parent_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(Parent);
      }
      // Writes nothing for an empty list; otherwise writes one tag-34 record per element, in list
      // order.
      rights_.WriteTo(ref output, _repeated_rights_codec);
      if (_unknownFields != null) {
        // Writing unknown fields last keeps data this type does not know intact through a
        // read-and-write round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HasName) {
        // Example: Name "abc" costs 1 tag byte, plus 1 length byte, plus 3 bytes of text, for 5 in
        // total.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (IsDeleted != false) {
        // One tag byte plus one byte for the varint encoding of true.
        size += 1 + 1;
      }
      if (parent_ != null) {
        // ComputeMessageSize covers Parent's length prefix and its body, which it gets by calling
        // Parent.CalculateSize.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Parent);
      }
      size += rights_.CalculateSize(_repeated_rights_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(IRepositoryItem other) {
      if (other == null) {
        return;
      }
      // Scalars are copied only when other has them: a set Name replaces this one, and IsDeleted
      // is copied only when it is true.
      if (other.HasName) {
        Name = other.Name;
      }
      if (other.IsDeleted != false) {
        IsDeleted = other.IsDeleted;
      }
      if (other.parent_ != null) {
        // Merges other's Parent into the existing Folder, creating an empty one first if needed,
        // rather than replacing the reference.
        if (parent_ == null) {
          Parent = new global::EvnoRio.Service.ServiceGRpc.Folder();
        }
        Parent.MergeFrom(other.Parent);
      }
      // Appends other's rights without removing duplicates, so merging the same message twice
      // doubles the list.
      rights_.Add(other.rights_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage calls back into InternalMergeFrom below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the enclosing length-delimited message,
      // which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unrecognised tag goes here. That includes a known field number arriving with
            // another wire type, for example tag 8 for field 1 as a varint.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the tag appears more than once, the last name read wins.
            Name = input.ReadString();
            break;
          }
          case 16: {
            IsDeleted = input.ReadBool();
            break;
          }
          case 26: {
            // Repeated tag-26 records merge into the same Folder instead of replacing it.
            if (parent_ == null) {
              Parent = new global::EvnoRio.Service.ServiceGRpc.Folder();
            }
            input.ReadMessage(Parent);
            break;
          }
          case 34: {
            // Appends one UserRight for each tag-34 record read.
            rights_.AddEntriesFrom(ref input, _repeated_rights_codec);
            break;
          }
        }
      }
    }

  }
}
