/*
 * Keeps the server's license state in memory: an optional main server license, user license files
 * keyed by file name without extension, and the floating licenses now handed out to clients.
 * LoadLicenseFiles reads license files from the Licenses folder under the server repository root.
 * Handed-out licenses are written to an XML data file by Save and read back by Load. Load also
 * sets the path that Save writes to, so Load must run before any acquire or release.
 * AcquireFloatingLicense and ReleaseFloatingLicense change the handed-out list and save after
 * every change.
 */
using ElleRen.Core;
using ElleRen.Core.Licensing;
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;

namespace EvnoRio.Service.FloatingLicenses
{
    public class ServerLicenseRepository
    {
        private static ServerLicenseRepository _default;
        /// <summary>
        /// The first call creates one shared instance. Because the constructor is public, other
        /// independent instances can still exist.
        /// </summary>
        public static ServerLicenseRepository Default
        {
            get
            {
                if (_default == null)
                {
                    _default = new ServerLicenseRepository();
                }
                return _default;
            }
        }

        public ServerLicenseRepository()
        {
        }

        /// <summary>
        /// Assigned only by Load. Save derives both its temporary file and its final file from this
        /// path.
        /// </summary>
        private string dataFileName;
        public string DataFileName
        {
            get { return dataFileName; }
        }

        private LicenseFile serverMainLicense;
        public LicenseFile ServerMainLicense
        {
            get
            {
                return serverMainLicense;
            }
            set
            {
                serverMainLicense = value;
            }
        }

        /// <summary>
        /// Keys are license file names without extension, as AddLicense stores them. RemoveLicense
        /// rebuilds the file path on disk from the same key.
        /// </summary>
        private Dictionary<string, LicenseFile> userLicenses = new Dictionary<string, LicenseFile>();
        public Dictionary<string, LicenseFile> UserLicenses
        {
            get { return userLicenses; }
            set { userLicenses = value; }
        }

        /// <summary>
        /// Entries describe keys handed out to clients. Each Counter tracks how many acquisitions
        /// are not yet released, and only this list is persisted by Save.
        /// </summary>
        private List<UsedFloatingLicense> usedFloatingLicenses = new List<UsedFloatingLicense>();
        public List<UsedFloatingLicense> UsedFloatingLicenses
        {
            get
            {
                return this.usedFloatingLicenses;
            }
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void Save()
        {
            // The XML is written to a sibling .tmp file first. If writing fails, the existing data
            // file is not yet touched.
            string tempFileName = this.dataFileName + ".tmp";

            string folder = Path.GetDirectoryName(tempFileName);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            using (XmlTextWriter writer = new XmlTextWriter(tempFileName, Encoding.UTF8))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("license-repository");

                this.SaveUsedLicenses(writer);

                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
            }

            // File.Delete does nothing when the file is missing, so the first save also works. The
            // target is cleared first because File.Move will not overwrite an existing file.
            File.Delete(dataFileName);
            File.Move(tempFileName, dataFileName);
        }

        /// <summary>
        /// Saves the used licenses.
        /// </summary>
        /// <param name="writer">The writer.</param>
        private void SaveUsedLicenses(XmlTextWriter writer)
        {
            // Writes one used-licenses wrapper element, and each entry writes its own license
            // element inside it.
            writer.WriteStartElement("used-licenses");
            foreach (UsedFloatingLicense usedFloatingLicense in this.UsedFloatingLicenses)
            {
                usedFloatingLicense.Save(writer);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Loads the specified data file name.
        /// </summary>
        /// <param name="dataFileName">Name of the data file.</param>
        public void Load(string dataFileName)
        {
            // The path is stored before the existence check, so a missing file still gives Save a
            // place to create it later.
            this.dataFileName = dataFileName;
            if (!File.Exists(dataFileName))
            {
                return;
            }

            XDocument document = XDocument.Load(dataFileName);
            XElement licenseRepositoryElement = document.Element("license-repository");
            var usedLicensesElement = licenseRepositoryElement.Element("used-licenses")?.Elements("license");
            // The list is cleared only once the file has parsed, so a load replaces earlier
            // entries instead of appending to them.
            this.usedFloatingLicenses.Clear();

            foreach (XElement xUsedLicense in usedLicensesElement)
            {
                // Loaded entries carry only the key text, client, edition, version, date and
                // counter. LicenseFile and LicenseFileKey stay unset, and the availability checks
                // match on LicenseKey text alone.
                UsedFloatingLicense usedFloatingLicense = UsedFloatingLicense.Load(xUsedLicense);
                this.UsedFloatingLicenses.Add(usedFloatingLicense);
            }
        }

        #region Used licenses

        public void ReleaseFloatingLicense(string clientId)
        {
            // An unknown client returns at once without saving.
            var usedLicense = this.usedFloatingLicenses.FirstOrDefault(x => x.ClientId == clientId);
            if (usedLicense == null)
            {
                return;
            }

            // Only the first entry for the client is decremented. When its count drops to 0 or
            // below, every entry for that client is removed. For example, a count of 2 becomes 1
            // and the entry stays, while a count of 1 becomes 0 and the entry goes.
            usedLicense.Counter--;
            if (usedLicense.Counter <= 0)
            {
                this.usedFloatingLicenses.RemoveAll(x => x.ClientId == clientId);
            }

            this.Save();
        }

        public UsedFloatingLicense AcquireFloatingLicense(string clientId, string edition, string version, DateTime versionPublishDate)
        {
            // Enum.Parse is case-sensitive and throws when the edition text is not a LicenseType
            // name. The text "None" yields null instead of a license.
            var licenseType = (LicenseType)Enum.Parse(typeof(LicenseType), edition);
            if (licenseType == LicenseType.None)
            {
                return null;
            }

            // Passing the caller's clientId leaves its own held keys out of the used set, so a
            // client can be given a key it already holds.
            var availableFloatingKeys = this.GetAvailableFloatingLicenseKeys(clientId, licenseType, versionPublishDate);

            // Takes the first match in the order of the dictionary's enumeration and then each
            // file's Details order.
            var k = availableFloatingKeys.FirstOrDefault();
            if (k == null)
            {
                return null;
            }

            var usedFloatingLicense = new UsedFloatingLicense();
            usedFloatingLicense.LicenseKey = k.LicenseKey;
            // The edition is derived from the chosen key's LicenseType, not copied from the
            // edition argument.
            usedFloatingLicense.Edition = ApplicationInfo.ConvertLicenseTypeToEdition(k.LicenseType);
            usedFloatingLicense.ClientId = clientId;
            usedFloatingLicense.Version = version;
            usedFloatingLicense.LicenseFile = k.Owner;
            usedFloatingLicense.LicenseFileKey = k;
            // A new object starts with Counter 0, so this always stores 1. A client that acquires
            // twice gets a second entry rather than a higher count.
            usedFloatingLicense.Counter = usedFloatingLicense.Counter + 1;

            this.usedFloatingLicenses.Add(usedFloatingLicense);

            this.Save();

            return usedFloatingLicense;
        }

        private List<LicenseFileKey> GetAvailableFloatingLicenseKeys(string clientId, LicenseType licenseType, DateTime versionPublishDate, bool excludeUsedKeys = true)
        {
            var now = DateTime.Now;

            // Keys held by other clients, trimmed so that padded and unpadded key text compare
            // equal. With a null clientId, every entry whose ClientId is not null counts.
            var usedKeys = new HashSet<string>(this.usedFloatingLicenses
                .Where(x => x.ClientId != clientId)
                .Select(x => x.LicenseKey.Trim()));

            // A key qualifies when it is floating and of the requested type, with None meaning any
            // type. A subscription key must be current now. A non-subscription key only needs an
            // end date on or after versionPublishDate, so it stays usable for that version after
            // it expires. Missing key dates fall back to the owning file's dates. The && operators
            // bind tighter than ||, so the subscription and non-subscription conditions form two
            // separate alternatives.
            var availableFloatingKeys = this.userLicenses
                .SelectMany(x => x.Value.Details)
                .Where(x => x.IsFloating 
                            && (x.LicenseType == licenseType || licenseType == LicenseType.None)
                            && (x.IsSubscription && (x.FromDate ?? x.Owner.FromDate) <= now && (x.ToDate ?? x.Owner.ToDate) >= now 
                                || x.IsSubscription == false && (x.ToDate ?? x.Owner.ToDate) >= versionPublishDate)
                            && (excludeUsedKeys == false || usedKeys.Contains(x.LicenseKey.Trim()) == false))
                .ToList();

            return availableFloatingKeys;
        }

        public Dictionary<LicenseType, int> GetAvailableFloatingLicensesInfo(ApplicationEdition edition, DateTime versionPublishDate)
        {
            // Editions without a mapping become None, which counts floating keys of every type.
            var licenseType = this.EditionToLicenseType(edition);

            // The null clientId makes keys held by any client count as used, so the result is the
            // count of free keys.
            var availableFloatingKeys = this.GetAvailableFloatingLicenseKeys(null, licenseType, versionPublishDate);

            var k = availableFloatingKeys.FirstOrDefault();
            if (k == null)
            {
                return new Dictionary<LicenseType, int>();
            }

            // For example, three free Professional keys and one free Synchro key give
            // {Professional: 3, Synchro: 1}. Types with no keys are absent rather than listed as
            // 0.
            var result = availableFloatingKeys
                .GroupBy(x => x.LicenseType)
                .ToDictionary(x => x.Key, y => y.Count());

            return result;
        }

        public Dictionary<LicenseType, int> GetAllFloatingLicensesInfo(ApplicationEdition edition, DateTime versionPublishDate)
        {
            var licenseType = this.EditionToLicenseType(edition);

            // Passing false keeps keys held by clients, so this counts every valid floating key,
            // whether used or free.
            var availableFloatingKeys = this.GetAvailableFloatingLicenseKeys(null, licenseType, versionPublishDate, false);

            var k = availableFloatingKeys.FirstOrDefault();
            if (k == null)
            {
                return new Dictionary<LicenseType, int>();
            }

            var result = availableFloatingKeys
                .GroupBy(x => x.LicenseType)
                .ToDictionary(x => x.Key, y => y.Count());

            return result;
        }

        /// <summary>
        /// Maps four editions to license types. Every other edition becomes None, which
        /// GetAvailableFloatingLicenseKeys treats as matching all types.
        /// </summary>
        private LicenseType EditionToLicenseType(ApplicationEdition edition)
        {
            LicenseType result;
            switch (edition)
            {
                case ApplicationEdition.ElleRen:
                    result = LicenseType.Professional;
                    break;
                case ApplicationEdition.ModelerPlusSynchro:
                    result = LicenseType.Synchro;
                    break;
                case ApplicationEdition.IdeasArchitectReportingServices:
                    result = LicenseType.ArchitectReportingServices;
                    break;
                case ApplicationEdition.IdeasArchitectAnalysisServices:
                    result = LicenseType.ArchitectAnalysisServices;
                    break;
                default:
                    result = LicenseType.None;
                    break;
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Determines whether Main License is valid.
        /// </summary>
        /// <returns><c>true</c> if the main license is valid; otherwise, <c>false</c>.</returns>
        public bool IsMainLicenseValid()
        {
            // With no main license the result is false. A demo license stays valid through the
            // whole calendar day of its ToDate, and a non-demo license is accepted without any
            // date check.
            if (this.ServerMainLicense != null)
            {
                if (this.ServerMainLicense.IsDemoKey)
                {
                    return this.ServerMainLicense.ToDate.Date >= DateTime.Now.Date;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the named license file.
        /// </summary>
        /// <param name="name">The name.</param>
        public bool RemoveLicense(string name)
        {
            // An unknown name returns false and touches nothing. Floating licenses already handed
            // out from the removed file stay in the used list.
            if (this.userLicenses.ContainsKey(name))
            {
                File.Delete(Path.Combine(ApplicationPaths.Instance.ServerRepositoryRootPath, "Licenses", name) + ".key");
                this.userLicenses.Remove(name);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the license.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="licenseFile">The license file.</param>
        public void AddLicense(string fileName, LicenseFile licenseFile)
        {
            if (licenseFile != null)
            {
                // A null file is ignored, and a demo file whose end date is past is dropped
                // without notice. Dictionary.Add throws when a file with the same name has already
                // been added.
                if (licenseFile.IsDemoKey == false || (licenseFile.IsDemoKey && licenseFile.ToDate.Date >= DateTime.Now))
                {
                    this.userLicenses.Add(Path.GetFileNameWithoutExtension(fileName), licenseFile);
                }
            }
        }

        /// <summary>
        /// Sets the main license.
        /// </summary>
        /// <param name="licenseFile">The license file.</param>
        public bool SetMainServerLicense(LicenseFile licenseFile)
        {
            if (licenseFile != null)
            {
                // A license must run at least until this version's publish date, a demo license
                // must not have ended, and the file must contain an ElrozaServer detail.
                if (licenseFile.ToDate.Date >= ServiceInfo.ThisVersionPublishDate.Date)
                {
                    if (licenseFile.IsDemoKey == false || (licenseFile.IsDemoKey && licenseFile.ToDate.Date >= DateTime.Now))
                    {
                        if (licenseFile.Details.Any(x => x.LicenseType == LicenseType.ElrozaServer))
                        {
                            serverMainLicense = licenseFile;
                            return true;
                        }
                        // This path returns false without clearing the field, so a previously set
                        // main license stays in place.
                        return false;
                    }
                }
            }
            // A null license or one that fails a date check clears the current main license.
            serverMainLicense = null;
            return false;
        }

        /// <summary>
        /// Loads the license files.
        /// </summary>
        public int LoadLicenseFiles()
        {
            int fileCounter = 0;
            try
            {
                // Only user licenses are cleared. The main license is replaced only when
                // ServerLicense.key exists and is otherwise left as it was.
                this.userLicenses.Clear();
                string licenseFolder = this.GetLicenseFolder();
                string mainLicensePath = Path.Combine(licenseFolder, "ServerLicense.key");
                if (File.Exists(mainLicensePath))
                {
                    LicenseFile licenseFile1 = LicenseFile.Load(mainLicensePath);
                    this.SetMainServerLicense(licenseFile1);
                }

                if (Directory.Exists(licenseFolder))
                {
                    // ServerLicense.key also matches *.key, so the main license file is added to
                    // the user licenses under the name ServerLicense as well.
                    string[] files = Directory.GetFiles(licenseFolder, "*.key");
                    foreach (string fileName in files)
                    {
                        if (File.Exists(fileName))
                        {
                            // A file that fails to load, or that hits a duplicate name, is skipped
                            // without being counted. A demo file that AddLicense drops still
                            // counts, because it loaded.
                            try
                            {
                                LicenseFile licenseFile = LicenseFile.Load(fileName);
                                this.AddLicense(fileName, licenseFile);
                                fileCounter++;
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                return fileCounter;
            }
            catch
            {
                // If an error occurs outside the per-file loop, such as failing to load the main
                // license, the method returns the number of files read so far.
                return fileCounter;
            }
        }

        /// <summary>
        /// Gets the license folder.
        /// </summary>
        public string GetLicenseFolder()
        {
            return Path.Combine(ApplicationPaths.Instance.ServerRepositoryRootPath, "Licenses");
        }

        /// <summary>
        /// Determines whether the [is license active] [the specified license id].
        /// </summary>
        /// <param name="licenseId">The license id.</param>
        /// <returns>
        /// 	<c>true</c> if [is license active] [the specified license id]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLicenseActive(string licenseId)
        {
            if (this.userLicenses == null)
            {
                return false;
            }

            // Under a site license, only the text before the first colon is compared. For example,
            // "ABC:x" becomes "ABC".
            if (serverMainLicense != null && serverMainLicense.IsSiteLicense)
            {
                if (licenseId.Contains(":"))
                {
                    licenseId = licenseId.Substring(0, licenseId.IndexOf(":"));
                }
            }

            // The match ignores surrounding spaces and letter case on both sides.
            licenseId = licenseId.Trim().ToUpper();

            return this.userLicenses
                .SelectMany(x => x.Value.Details)
                .Any(x => x.LicenseKey.Trim().ToUpper() == licenseId);
        }

        public Tuple<string, LicenseFileKey> GetLicenseById(string licenseId)
        {
            // Returns the name of the first file whose GetLicenseByID finds the key, paired with
            // that key. If no file finds it, the result is null.
            foreach (var userLicense in this.userLicenses)
            {
                var licenseByID = userLicense.Value.GetLicenseByID(licenseId);
                if (licenseByID != null)
                {
                    return new Tuple<string, LicenseFileKey>(userLicense.Key, licenseByID);
                }
            }

            return null;
        }

        public ApplicationEdition GetActiveLicense(string clientId)
        {
            // A client with no handed-out floating license reports ElrozaModelServer.
            var usedLicense = this.usedFloatingLicenses.FirstOrDefault(x => x.ClientId == clientId);
            if (usedLicense == null)
            {
                return ApplicationEdition.ElrozaModelServer;
            }

            return usedLicense.Edition;
        }
    }
}
