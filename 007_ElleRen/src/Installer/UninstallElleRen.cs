/*
 * Keeps the list of extension install locations in the "ExtensionInstallations" value under the
 * current user's ElleRen registry key. Every method opens that key writable, disposes it through
 * using, and does nothing when the key does not exist. Register appends, Remove drops an entry,
 * Save replaces the whole list, and Load copies it out.
 */
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Installer
{
    class UninstallElleRen
    {
        /// <summary>
        /// Reads the registry again on every access, and gives 0 when the key or the value is
        /// absent.
        /// </summary>
        public static int NumberOfRegisteredExtensions {
            get {
                var extensions = LoadRegisteredExtensionsFromRegistry();
                if (extensions == null)
                    return 0;

                return extensions.Count;
            }
        }

        /// <summary>
        /// OpenSubKey returns null when the key does not exist. Every caller checks for that and
        /// disposes the returned key.
        /// </summary>
        private static RegistryKey CurrentUserRegistry {
            get {
                string keyName = "Software\\GarreTix\\ElleRen";
                return Registry.CurrentUser.OpenSubKey(keyName, true);
            }
        }

        /// <summary>
        /// List.Remove drops only the first entry that matches ordinally. The value is written back
        /// even when nothing matched.
        /// </summary>
        public static void RemoveExtensionFromRegistry(string extensionLocation)
        {
            using (RegistryKey registry = CurrentUserRegistry) {
                if (registry == null)
                    return;

                var installations = registry.GetValue("ExtensionInstallations") as string[];
                if (installations == null || installations.Length == 0)
                    return;

                var extensions = installations.ToList();
                extensions.Remove(extensionLocation);

                registry.SetValue("ExtensionInstallations", extensions.ToArray());
            }
        }

        /// <summary>
        /// A missing value defaults to an empty array. Duplicates are not checked, so registering
        /// the same location twice stores it twice.
        /// </summary>
        public static void RegisterExtension(string extensionLocation)
        {
            using (RegistryKey registry = CurrentUserRegistry) {
                if (registry == null)
                    return;

                var installations = registry.GetValue("ExtensionInstallations", new string[] { }) as string[];
                var extensions = installations.ToList();
                extensions.Add(extensionLocation);

                registry.SetValue("ExtensionInstallations", extensions.ToArray());
            }
        }

        /// <summary>
        /// Returns a new list, empty when the key or the value is missing, so callers never get
        /// null.
        /// </summary>
        public static List<string> LoadRegisteredExtensionsFromRegistry()
        {
            List<string> locations = new List<string>();

            using (RegistryKey registry = CurrentUserRegistry) {
                if (registry == null)
                    return locations;

                var installations = registry.GetValue("ExtensionInstallations") as string[];
                if (installations == null)
                    return locations;

                foreach (var installation in installations) {
                    locations.Add(installation);
                }
            }
            return locations;
        }

        /// <summary>
        /// Overwrites the whole value. A string array is stored as a multi-string registry value.
        /// </summary>
        public static void SaveRegisteredExtensionsToRegistry(string[] installedExtensions)
        {
            using (RegistryKey registry = CurrentUserRegistry) {
                if (registry == null)
                    return;

                registry.SetValue("ExtensionInstallations", installedExtensions);
            }
        }
    }
}
