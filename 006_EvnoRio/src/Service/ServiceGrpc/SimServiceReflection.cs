using pbr = global::Google.Protobuf.Reflection;

namespace EvnoRio.Service.ServiceGRpc {

  /// <summary>Holder for reflection information generated from SimService.proto</summary>
  public static partial class SimServiceReflection {

    #region Descriptor
    /// <summary>File descriptor for SimService.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the stored field as is; stays null until the static field is assigned elsewhere in
      // this partial class.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;
    #endregion
  }
}
