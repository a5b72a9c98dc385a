using System;
using ElleRen.Core.Licensing;
using ElleRen.Properties;
using System.IO;

namespace ElleRen.Licensing {
  public class License {

     public static string  GetLincensedTo() {
			var license = LicenseFile.Load(Settings.Default.LicenseFilePath);
			if (license == null) {
				return null;
			}
			return license.Name;
		}

		/// <summary>
		/// Gets the license file, if it exists.
		/// </summary>
		/// <returns></returns>
		public static LicenseFile GetLicenseFile() {
			return GetLicenseFile(Settings.Default.LicenseFilePath);
		}

		/// <summary>
		/// Gets the license file at the given path, if it exists.
		/// </summary>
		public static LicenseFile GetLicenseFile(string path) {
			if (!String.IsNullOrEmpty(path) && File.Exists(path)) {
				return LicenseFile.Load(path);
			}
			return null;
		}

    /// <summary>
    /// Determines whether the specified date is still within the bounds of the license update expiration date.
    /// </summary>
    /// <param name="dateTime">The date to check.</param>
    /// <returns>
    /// 	<c>true</c> if the date is in within the bounds of the license update expiration date; otherwise, <c>false</c>.
    /// </returns>
    public static bool IsLicenseForUpdatesValid(DateTime dateTime) {
      return IsLicenseForUpdatesValid(dateTime, Settings.Default.LicenseFilePath);
    }

    /// <summary>
    /// The same check against the license file at the given path.
    /// </summary>
    public static bool IsLicenseForUpdatesValid(DateTime dateTime, string path) {
      var licenseFile = GetLicenseFile(path);
      if (licenseFile != null) {
        return licenseFile.ToDate.Date >= dateTime;
      }
      return false;
    }
  }
}
