using System;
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
			var path = Settings.Default.LicenseFilePath;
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
      var licenseFile = GetLicenseFile();
      if (licenseFile != null) {
        return licenseFile.ToDate.Date >= dateTime;
      }
      return false;
    }
  }
}
