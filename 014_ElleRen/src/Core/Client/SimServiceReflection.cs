/*
 * Exposes a Protocol Buffers file descriptor through a read-only static property backed by a
 * private static field.
 */
using pbr = global::Google.Protobuf.Reflection;

namespace ElleRen.Core.Client {

public static partial class SimServiceReflection {
  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;
  #endregion
}

}
