namespace ElleRen.Licensing {
  /// <summary>
  /// Represents a license key together with its license type.
  /// </summary>
  public class LicenseFileKey {

    /// <summary>
    /// Gets or sets the license key.
    /// </summary>
    public string LicenseKey { get; set; }

    /// <summary>
    /// Gets or sets the license type.
    /// </summary>
    public LicenseType LicenseType { get; set; }
  }
}
