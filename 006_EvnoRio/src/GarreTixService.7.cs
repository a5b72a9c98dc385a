namespace EvnoRio
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Grpc.Core;
    using ElleRen.Core;
    using EvnoRio.Model;
    using EvnoRio.Repository;
    using EvnoRio.Service.FloatingLicenses;
    using EvnoRio.Service.Model;
    using EvnoRio.Service.ServiceGrpc.Subscribers;

    /// <summary>
    /// GarreTix service implementation class
    /// </summary>
    public partial class GarreTixService : IGarreTixService
    {
        /// <summary>
        /// Sets the rights of a user group or member for a file or folder
        /// </summary>
        /// <param name="id">Id of the object to modify</param>
        /// <param name="userRights">List of user rights</param>
        /// <param name="context">Calling context</param>
        public void SetFileUserRights(string id, IEnumerable<UserRightDefinition> userRights, ServerCallContext context)
        {
            // Get current user
            var currentUser = this.GetCurrentUser(context);

            // Log activity
            this.LogActivity(LogItemType.SetFileUserRights, null, null, currentUser.Id);

            // Get file reference
            var fileReference = ServerRepository.Default.GetFileReference(currentUser, id);

            // Check rights and return if needed
            if (!ServerRepository.CheckRights(fileReference, currentUser, Right.Edit))
            {
                return;
            }

            // Clear existing rights
            fileReference.Rights.Clear();

            // Add rights
            fileReference.Rights.AddRange(this.ConvertUserRights(userRights));

            // Save repository
            ServerRepository.Default.Save();
        }

        /// <summary>
        /// Converts a serializable user rights to repository user rights
        /// </summary>
        /// <param name="userRights">User rights serializable</param>
        /// <returns>Repository user rights</returns>
        private IEnumerable<UserRight> ConvertUserRights(IEnumerable<UserRightDefinition> userRights)
        {
            var result = new List<UserRight>();
            foreach (var userRight in userRights)
            {
                if (userRight.UserId != null)
                {
                    var user = ServerRepository.Default.GetUserById(userRight.UserId);
                    result.Add(new UserRight(user, userRight.UserRights));
                }
                else if (userRight.GroupId != null)
                {
                    var group = ServerRepository.Default.GetUserGroupById(userRight.GroupId);
                    result.Add(new UserRight(group, userRight.UserRights));
                }
            }

            return result;
        }

        #region Diagnostic

        /// <summary>
        /// Prints the serialization map (for diagnostic purposes).
        /// </summary>
        private void PrintMap()
        {
            foreach (var kvp in this.projectSessions)
            {
                kvp.Value.SerializationMap.PrintMap();
            }
        }

        /// <summary>
        /// Saves the messages to an XML file
        /// </summary>
        private void SaveMessages()
        {
            var fileNameForSave = this.messagesFileName + ".saving";
            // a new server's repository folder exists only once something else has been saved in it
            Directory.CreateDirectory(Path.GetDirectoryName(fileNameForSave));

            // Save the file
            using (var writer = new System.Xml.XmlTextWriter(fileNameForSave, Encoding.UTF8))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("messages");
                foreach (var message in this.messages)
                {
                    message.Save(writer);
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
            }

            // Update
            File.Delete(this.messagesFileName);
            File.Move(fileNameForSave, this.messagesFileName);
            this.lastSavedMessages = this.messages.Count;
            this.messagesLastSaveDate = DateTime.Now;
        }

        /// <summary>
        /// Load messages
        /// </summary>
        /// <param name="fileName">File name to load</param>
        private void LoadMessages(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            var xDocument = System.Xml.Linq.XDocument.Load(fileName);
            if (xDocument == null)
            {
                return;
            }

            foreach (var message in xDocument.Element("messages").Elements("m"))
            {
                this.messages.Add(UserMessage.FromXElement(message));
            }
        }
        #endregion Diagnostic

        #region Connection and session management

        /// <summary>
        /// Confirms that everything till specified timestamp has been processed
        /// </summary>
        /// <param name="timestamp">Timestamp</param>
        /// <param name="context">Server call context</param>
        public void ConfirmProcessedRequest(long timestamp, ServerCallContext context)
        {
            var session = this.GetCurrentSession(context);
            if (session != null)
            {
                if (session.LastConfirmedRequest < timestamp)
                {
                    session.LastConfirmedRequest = timestamp;
                }

                // Cleanup lock manager every 2 minutes
                if (DateTime.Now.Subtract(this.lastCleaningDateTime).TotalMinutes > 2)
                {
                    this.CleanUpLockManager();
                }
            }
        }

        /// <summary>
        /// Cleans up lock manager
        /// </summary>
        private void CleanUpLockManager()
        {
            foreach (var kvp in this.projectSessions)
            {
                var minUserLastConfirmedRequest = kvp.Value.ActiveSessions.Select(x => x.LastConfirmedRequest).Min();
                kvp.Value.LockManager.CleanExpiredLocks(minUserLastConfirmedRequest);
            }

            this.lastCleaningDateTime = DateTime.Now;
        }

        #endregion Connection and session management

        #region System

        /// <summary>
        /// Sets the logging
        /// </summary>
        /// <param name="enabled">Flag the determines whether logging should be enabled or not</param>
        /// <param name="context">Calling context</param>
        public void SetSystemLogging(bool enabled, ServerCallContext context)
        {
            // Get current user
            var currentUser = this.GetCurrentUser(context);

            // Check rights
            this.CheckActionRightsFor(currentUser, ActionType.SetSystemLogging);

            // Log activity
            this.LogActivity(LogItemType.SetSystemLogging, null, null, currentUser.Id);

            // Set enabled
            this.systemFileLogEnabled = enabled;
            this.systemConsoleLogEnabled = enabled;
        }

        #endregion System

        #region User settings

        /// <summary>
        /// Gets user settings
        /// </summary>
        /// <param name="context">Calling context</param>
        /// <returns>User settings</returns>
        public UserSettings GetUserSettings(ServerCallContext context)
        {
            // Get current user
            var currentUser = this.GetCurrentUser(context);

            // Return user settings
            return UserSettings.Load(this.GetUserSettingsPath(currentUser.Id));
        }

        /// <summary>
        /// Sets user settings
        /// </summary>
        /// <param name="settings">User settings</param>
        /// <param name="context">Calling context</param>
        public void SetUserSettings(UserSettings settings, ServerCallContext context)
        {
            // Get current user
            var currentUser = this.GetCurrentUser(context);

            // Log activity
            this.LogActivity(LogItemType.SetUserSettings, currentUser.Id, null, currentUser.Id);

            // Save settings
            var path = this.GetUserSettingsPath(currentUser.Id);
            settings.Save(path);
        }

        /// <summary>
        /// Gets user settings path
        /// </summary>
        /// <param name="userId">User id</param>
        /// <returns>User settings path</returns>
        private string GetUserSettingsPath(string userId)
        {
            var repositoryPath = Service.Properties.Settings.Default.RepositoryPath;
            if (string.IsNullOrWhiteSpace(repositoryPath))
            {
                repositoryPath = ApplicationPaths.Instance.ServerRepositoryRootPath;
            }

            return Path.Combine(repositoryPath, $"{userId}.uss");
        }

        #endregion User settings

        #region Subscriptions

        /// <summary>
        /// Add subscriber.
        /// </summary>
        public void AddSubscriber(ISubscriber subscriber)
        {
            this.subscribers.TryAdd(subscriber, true);
        }

        /// <summary>
        /// Removes the subscriber.
        /// </summary>
        public void RemoveSubscriber(ISubscriber subscriber)
        {
            this.subscribers.TryRemove(subscriber, out _);
        }
        #endregion Subscriptions

        #region Floating licenses

        /// <summary>
        /// Acquires a floating license
        /// </summary>
        /// <param name="clientId">User client id</param>
        /// <param name="productId">Product id</param>
        /// <param name="version">Product version</param>
        /// <param name="versionPublishDate">Product version puhblish date</param>
        /// <param name="context">Server call context</param>
        public FloatingLicenseResponse AcquireFloatingLicense(string clientId, string productId, string version, DateTime versionPublishDate, ServerCallContext context)
        {
            // Log activity
            this.LogActivity(LogItemType.AcquireFloatingLicense, clientId, null);

            var usedLicense = ServerLicenseRepository.Default.AcquireFloatingLicense(clientId, productId, version, versionPublishDate);
            if (usedLicense == null)
            {
                return new FloatingLicenseResponse
                {
                    LicenseKey = null,
                    Status = LicenseAcquiringStatus.Failure,
                };
            }

            var response = new FloatingLicenseResponse
            {
                LicenseKey = usedLicense.LicenseKey,
                LicenseType = usedLicense.LicenseFileKey.LicenseType.ToString(),
                Email = usedLicense.LicenseFile.Email,
                Name = usedLicense.LicenseFile.Name,
                FromDate = usedLicense.LicenseFileKey.FromDate ?? usedLicense.LicenseFile.FromDate,
                ToDate = usedLicense.LicenseFileKey.ToDate ?? usedLicense.LicenseFile.ToDate,
                Status = LicenseAcquiringStatus.Success,
            };

            return response;
        }

        /// <summary>
        /// Releases a floating license
        /// </summary>
        /// <param name="clientId">User client id</param>
        /// <param name="context">Server call context</param>
        public LicenseReleasingStatus ReleaseFloatingLicense(string clientId, ServerCallContext context)
        {
            // Log activity
            this.LogActivity(LogItemType.ReleaseFloatingLicense, clientId, null);

            // Release floating license
            ServerLicenseRepository.Default.ReleaseFloatingLicense(clientId);

            return LicenseReleasingStatus.Success;
        }

        /// <summary>
        /// Gets the number of floating licenses
        /// </summary>
        /// <param name="edition">Application edition</param>
        /// <param name="versionPublishDate">Version publish date</param>
        /// <returns>Number of floating licenses</returns>
        public Dictionary<string, int> GetAvailableFloatingLicenses(string edition, DateTime versionPublishDate)
        {
            Enum.TryParse(edition, true, out ApplicationEdition applicationEdition);
            return ServerLicenseRepository.Default.GetAvailableFloatingLicensesInfo(applicationEdition, versionPublishDate).ToDictionary(x => x.Key.ToString(), y => y.Value);
        }

        /// <summary>
        /// Gets the number of floating licenses
        /// </summary>
        /// <param name="edition">Application edition</param>
        /// <param name="versionPublishDate">Version publish date</param>
        /// <returns>Number of floating licenses</returns>
        public Dictionary<string, int> GetAllFloatingLicenses(string edition, DateTime versionPublishDate)
        {
            Enum.TryParse(edition, true, out ApplicationEdition applicationEdition);
            return ServerLicenseRepository.Default.GetAllFloatingLicensesInfo(applicationEdition, versionPublishDate).ToDictionary(x => x.Key.ToString(), y => y.Value);
        }

        /// <summary>
        /// Gets the active license type
        /// </summary>
        /// <param name="clientId">Client id</param>
        /// <returns>Active license type</returns>
        public ApplicationEdition GetActiveLicense(string clientId)
        {
            return ServerLicenseRepository.Default.GetActiveLicense(clientId);
        }
        #endregion Floating licenses
    }
}
