/*
 * Holds a whole repository description as a protobuf message: an optional nested ServerRepository
 * in Default, an optional data file name, and lists of Solution, User and UserGroup messages. It
 * also handles encoding, decoding, merging, cloning and equality. Default has the same type as its
 * container, so Clone, Equals, GetHashCode, CalculateSize, InternalWriteTo and MergeFrom each
 * recurse through the chain of Default values until one is null. Reading goes in through Parser or
 * MergeFrom(CodedInputStream) into InternalMergeFrom, and writing goes through WriteTo into
 * InternalWriteTo. CalculateSize must give the same length as what InternalWriteTo writes.
 * Unrecognised fields collect in _unknownFields and are written after the known ones.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace EvnoRio.Service.ServiceGRpc {

  public sealed partial class ServerRepository : pb::IMessage<ServerRepository>
      , pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory creates an empty message for each parse, which is then filled
    /// through InternalMergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<ServerRepository> _parser = new pb::MessageParser<ServerRepository>(() => new ServerRepository());
    /// <summary>
    /// Stays null until a field with an unrecognised tag is read or merged in; hashing, sizing and
    /// writing all check for that null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ServerRepository> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up the message description by its position, 250, in the message list of
      // SimServiceReflection's file descriptor.
      get { return global::EvnoRio.Service.ServiceGRpc.SimServiceReflection.Descriptor.MessageTypes[250]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ServerRepository() {
      // Calls the OnConstruction partial method; the copy constructor reaches it too through
      // this().
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ServerRepository(ServerRepository other) : this() {
      // Clones Default recursively down its whole chain. Each list is cloned along with its
      // elements, so the copy shares no message objects with other.
      default_ = other.default_ != null ? other.default_.Clone() : null;
      dataFileName_ = other.dataFileName_;
      solutions_ = other.solutions_.Clone();
      users_ = other.users_.Clone();
      groups_ = other.groups_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ServerRepository Clone() {
      return new ServerRepository(this);
    }

    /// <summary>Field number for the "Default" field.</summary>
    public const int DefaultFieldNumber = 1;
    /// <summary>
    /// Null means no default. Because the type contains itself, every level of nesting read from
    /// the wire adds one level of recursion to cloning, comparing, hashing, sizing, writing and
    /// merging.
    /// </summary>
    private global::EvnoRio.Service.ServiceGRpc.ServerRepository default_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::EvnoRio.Service.ServiceGRpc.ServerRepository Default {
      get { return default_; }
      set {
        default_ = value;
      }
    }

    /// <summary>Field number for the "DataFileName" field.</summary>
    public const int DataFileNameFieldNumber = 2;
    private static readonly string DataFileNameDefaultValue = "";

    private string dataFileName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string DataFileName {
      // Falls back to DataFileNameDefaultValue when unset, so the getter never returns null; only
      // HasDataFileName tells unset from set to that value.
      get { return dataFileName_ ?? DataFileNameDefaultValue; }
      set {
        // Rejects null with an ArgumentNullException; call ClearDataFileName to unset the field.
        dataFileName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "DataFileName" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasDataFileName {
      get { return dataFileName_ != null; }
    }
    /// <summary>Clears the value of the "DataFileName" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearDataFileName() {
      // After this HasDataFileName is false, so the name is skipped when writing, sizing, hashing
      // and merging.
      dataFileName_ = null;
    }

    /// <summary>Field number for the "Solutions" field.</summary>
    public const int SolutionsFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 with wire type 2; each Solution is written as this tag followed by its
    /// length-prefixed bytes.
    /// </summary>
    private static readonly pb::FieldCodec<global::EvnoRio.Service.ServiceGRpc.Solution> _repeated_solutions_codec
        = pb::FieldCodec.ForMessage(26, global::EvnoRio.Service.ServiceGRpc.Solution.Parser);
    /// <summary>
    /// Read-only and never null, like the other two lists: callers change it in place but cannot
    /// replace it.
    /// </summary>
    private readonly pbc::RepeatedField<global::EvnoRio.Service.ServiceGRpc.Solution> solutions_ = new pbc::RepeatedField<global::EvnoRio.Service.ServiceGRpc.Solution>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::EvnoRio.Service.ServiceGRpc.Solution> Solutions {
      get { return solutions_; }
    }

    /// <summary>Field number for the "Users" field.</summary>
    public const int UsersFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4, length-delimited, and is used for each User.
    /// </summary>
    private static readonly pb::FieldCodec<global::EvnoRio.Service.ServiceGRpc.User> _repeated_users_codec
        = pb::FieldCodec.ForMessage(34, global::EvnoRio.Service.ServiceGRpc.User.Parser);
    private readonly pbc::RepeatedField<global::EvnoRio.Service.ServiceGRpc.User> users_ = new pbc::RepeatedField<global::EvnoRio.Service.ServiceGRpc.User>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::EvnoRio.Service.ServiceGRpc.User> Users {
      get { return users_; }
    }

    /// <summary>Field number for the "Groups" field.</summary>
    public const int GroupsFieldNumber = 5;
    /// <summary>
    /// Tag 42 is field 5, length-delimited, and is used for each UserGroup.
    /// </summary>
    private static readonly pb::FieldCodec<global::EvnoRio.Service.ServiceGRpc.UserGroup> _repeated_groups_codec
        = pb::FieldCodec.ForMessage(42, global::EvnoRio.Service.ServiceGRpc.UserGroup.Parser);
    private readonly pbc::RepeatedField<global::EvnoRio.Service.ServiceGRpc.UserGroup> groups_ = new pbc::RepeatedField<global::EvnoRio.Service.ServiceGRpc.UserGroup>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::EvnoRio.Service.ServiceGRpc.UserGroup> Groups {
      get { return groups_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Any object that is not a ServerRepository becomes null through the as cast, so the result
      // is false.
      return Equals(other as ServerRepository);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ServerRepository other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two null Defaults as equal; otherwise it recurses into
      // ServerRepository.Equals down the chain.
      if (!object.Equals(Default, other.Default)) return false;
      if (DataFileName != other.DataFileName) return false;
      // Lists compare element by element in order, so the same users in another order make two
      // repositories unequal.
      if(!solutions_.Equals(other.solutions_)) return false;
      if(!users_.Equals(other.users_)) return false;
      if(!groups_.Equals(other.groups_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each present field, the three lists and any unknown
      // fields; Default's hash recurses through its chain.
      int hash = 1;
      if (default_ != null) hash ^= Default.GetHashCode();
      if (HasDataFileName) hash ^= DataFileName.GetHashCode();
      hash ^= solutions_.GetHashCode();
      hash ^= users_.GetHashCode();
      hash ^= groups_.GetHashCode();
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
      // Tag 10 is field 1, length-delimited: the nested Default is written as its length followed
      // by its own encoding.
      if (default_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Default);
      }
      if (HasDataFileName) {
        // Tag 18 is field 2, (2 << 3) | 2, followed by the length-prefixed string.
        output.WriteRawTag(18);
        output.WriteString(DataFileName);
      }
      // Each list writes nothing when empty; otherwise it writes one tagged record per element, so
      // all Solutions come before all Users, and all Users before all Groups.
      solutions_.WriteTo(ref output, _repeated_solutions_codec);
      users_.WriteTo(ref output, _repeated_users_codec);
      groups_.WriteTo(ref output, _repeated_groups_codec);
      if (_unknownFields != null) {
        // Writing unknown fields last keeps data this type does not know intact through a
        // read-and-write round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (default_ != null) {
        // Example: a Default whose own CalculateSize is 3 costs 1 tag byte, plus 1 length byte,
        // plus 3, for 5 in total.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Default);
      }
      if (HasDataFileName) {
        // One tag byte plus the string's length prefix and its UTF-8 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DataFileName);
      }
      // Each list adds a tag byte and a length-prefixed body per element, which is 0 for an empty
      // list.
      size += solutions_.CalculateSize(_repeated_solutions_codec);
      size += users_.CalculateSize(_repeated_users_codec);
      size += groups_.CalculateSize(_repeated_groups_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ServerRepository other) {
      // A null other leaves this message unchanged.
      if (other == null) {
        return;
      }
      if (other.default_ != null) {
        // Merges other's Default field by field into this one, creating an empty Default first if
        // needed. This recurses down other's chain.
        if (default_ == null) {
          Default = new global::EvnoRio.Service.ServiceGRpc.ServerRepository();
        }
        Default.MergeFrom(other.Default);
      }
      // A set DataFileName in other replaces this one; an unset one leaves this one as it is.
      if (other.HasDataFileName) {
        DataFileName = other.DataFileName;
      }
      // All three lists are appended without removing duplicates, so merging the same message
      // twice doubles each of them.
      solutions_.Add(other.solutions_);
      users_.Add(other.users_);
      groups_.Add(other.groups_);
      // Combines the unknown fields of both messages; the result stays null only if both are null.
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
            // Any unrecognised tag goes here, including a known field number arriving with another
            // wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Repeated tag-10 records merge into the same Default instead of replacing it.
            if (default_ == null) {
              Default = new global::EvnoRio.Service.ServiceGRpc.ServerRepository();
            }
            input.ReadMessage(Default);
            break;
          }
          case 18: {
            // If tag 18 appears more than once, the last name read wins.
            DataFileName = input.ReadString();
            break;
          }
          case 26: {
            // Each tag-26 record appends one Solution. Records for the three lists may arrive
            // interleaved and still land in their own lists in arrival order.
            solutions_.AddEntriesFrom(ref input, _repeated_solutions_codec);
            break;
          }
          case 34: {
            // Each tag-34 record appends one User.
            users_.AddEntriesFrom(ref input, _repeated_users_codec);
            break;
          }
          case 42: {
            // Each tag-42 record appends one UserGroup.
            groups_.AddEntriesFrom(ref input, _repeated_groups_codec);
            break;
          }
        }
      }
    }

  }
}
