using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using GarreTix.Common.Rpw;
using GarreTix.Common;
using GarreTix.Common.Utils;
using ElleRen.Core;
using ElleRen.Core.Licensing;
using ElleRen.Synchro;
using EvnoRio.Model;
using EvnoRio.Repository;
using EvnoRio.Requests;
using EvnoRio.Service;
using EvnoRio.Service.FloatingLicenses;
using EvnoRio.Service.ServiceGrpc.Subscribers;
using Lock = EvnoRio.Lock;

namespace EvnoRio
{
    /// <summary>
    ///     Represents a garretix service.
    /// </summary>
    public partial class GarreTixService : IGarreTixService
    {
        #region Implementation of IGarreTixService

        /// <summary>
        ///     Executes the update on all lock subscribers in the background.
        /// </summary>
        /// <param name="locks"></param>
        private void CallbackObjectUnlock(LockDefinition[] locks)
        {
            Task.Factory.StartNew(() =>
            {
                Subscribers.Keys.OfType<LockChangedSubscriber>().AsParallel().ForAll((LockChangedSubscriber x) =>
                {
                    x.Update(x, new LockChangedArgs
                    {
                        Locks = Convert(locks),
                        SetLocked = false
                    });
                });
            });
        }

        /// <summary>
        ///     In case the operation rejected, the client tells the server which is the last received request
        ///     The server will return the requests of the next timestamp after that one.
        /// </summary>
        /// <param name="requestTimestamp"></param>
        /// <param name="projectId"></param>
        /// <param name="clientToken"></param>
        /// <returns>The requests sharing the timestamp of the first request after the given timestamp in the given project that was not sent by the given token; null if there is none.</returns>
        public DataRequests ResendRequestAfter(long requestTimestamp, string projectId, string clientToken)
        {
            lock (syncLock)
            {
                var unconfirmedRequest = unconfirmedRequests.Where(x =>
                    x.Timestamp > requestTimestamp && x.ProjectId == projectId && x.Sender != clientToken).OrderBy(x => x.Timestamp)
                    .FirstOrDefault();

                if (unconfirmedRequest == null)
                    return null;

                var result = unconfirmedRequests.Where(x => x.Timestamp == unconfirmedRequest.Timestamp)
                    .Select(x => x.OriginalRequest).ToList();

                return new DataRequests
                {
                    Requests = result
                };
            }
        }

        /// <summary>
        ///     Retrieves all mappings.
        /// </summary>
        /// <returns>All mappings on the server.</returns>
        public NameMap[] GetNameMap() => typeMappings.ToArray();



        /// <summary>
        ///     Deletes a user
        /// </summary>
        /// <param name="userId">The user to delete.</param>
        /// <param name="context">The current gRPC call context.</param>
        /// <returns>True if the user could be updated; otherwise false.</returns>
        public bool DeleteUser(string userId, ServerCallContext context)
        {
            var currentUser = GetCurrentUser(context,false);
            currentUser.LicenseId = null;
            CheckActionRightsFor(currentUser, ActionType.DeleteUser);
            LogActivity(LogItemType.DeleteUser, userId, null, currentUser.Id);
            ServerRepository.Default.DeleteUser(userId);
            ServerRepository.Default.Save();

            return true;
        }

        /// <summary>
        ///     Restores the given user.
        /// </summary>
        /// <param name="userId">The user to restore.</param>
        /// <param name="context">The current gRPC call context.</param>
        /// <returns>True if the user could be updated; otherwise false.</returns>
        public bool RestoreUser(string userId, ServerCallContext context)
        {
            var currentUser = GetCurrentUser(context,false);
            CheckActionRightsFor(currentUser, ActionType.RestoreUser);
            LogActivity(LogItemType.RestoreUser, userId, null, currentUser.Id);
            ServerRepository.Default.RestoreUser(userId);
            ServerRepository.Default.Save();
            return true;
        }

        /// <summary>
        ///     Locks the given user.
        /// </summary>
        /// <param name="userId">The user to lock.</param>
        /// <param name="context">The current gRPC call context.</param>
        /// <returns>True if the user could be updated; otherwise false.</returns>
        public bool LockUser(string userId, ServerCallContext context)
        {
            var currentUser = GetCurrentUser(context,false);
            CheckActionRightsFor(currentUser, ActionType.LockUser);
            LogActivity(LogItemType.LockUser, userId, null, currentUser.Id);
            ServerRepository.Default.LockUser(userId);
            ServerRepository.Default.Save();
            return true;
        }
        /// <summary>
        ///     Unlocks the given user.
        /// </summary>
        /// <param name="userId">The user to unlock.</param>
        /// <param name="context">The current gRPC call context.</param>
        /// <returns>True if the user could be updated; otherwise false.</returns>
        public bool UnlockUser(string userId, ServerCallContext context)
        {
            var currentUser = GetCurrentUser(context,false);
            CheckActionRightsFor(currentUser, ActionType.UnlockUser);
            LogActivity(LogItemType.UnlockUser, userId, null, currentUser.Id);
            ServerRepository.Default.UnlockUser(userId);
            ServerRepository.Default.Save();
            return true;
        }

        private bool IsActionAllowedFor(User user, ActionType actionType)
        {
            if (user == null)
                return false;

            if (user.IsAdmin)
                return true;
            if (user.AllowedActions == null)
                return false;
            if (user.AllowedActions.Contains(ActionType.All))
                return true;
            if (user.AllowedActions.Contains(actionType))
                return true;

            return false;
        }

        /// <summary>
        /// This method checks if the given action is allowed to perform by the given user.
        /// </summary>
        /// <param name="actionType"></param>
        /// <param name="context">The current gRPC call context.</param>
        /// <returns></returns>
        public bool IsActionAllowed(ActionType actionType, ServerCallContext context)
        {
            return IsActionAllowedFor(GetCurrentUser(context,false), actionType);
        }

        /// <summary>
        ///     Set the information of the given user.
        /// </summary>
        /// <param name="userId">The user. It could be a new user if not exists.</param>
        /// <param name="licenseId">The license Id of the user if defined.</param>
        /// <param name="userName">The name of the user if defined.</param>
        /// <param name="description">The description of the user if defined.</param>
        /// <param name="login">The login of the user if defined.</param>
        /// <param name="password">The password of the user if defined.</param>
        /// <param name="allowedActions">The allowed actions for the user if defined.</param>
        /// <param name="context">The current gRPC call context.</param>
        /// <returns>True if the user could be updated; otherwise false.</returns>
        public bool SetUserInfo(string userId, string licenseId, string userName, string description, string login,
            string password, List<ActionType> allowedActions, ServerCallContext context)
        {
            var updateUser = ServerRepository.Default.GetUserById(userId);
            var currentUser = GetCurrentUser(context,false);
            if (IsActiveLicense(licenseId) || updateUser?.IsAdmin == true && currentUser.IsAdmin)
            {
                if (ServerRepository.Default.UserExists(userId))
                {
                    CheckActionRightsFor(currentUser, ActionType.EditUser);
                    LogActivity(LogItemType.SetUserInfo, userName, null, currentUser.Id);
                    return ServerRepository.Default.SetUser(userId, licenseId, userName, description,
                        login, password, allowedActions);
                }

                CheckActionRightsFor(currentUser, ActionType.AddUser);
                LogActivity(LogItemType.AddUser, userName, null, currentUser.Id);
                return ServerRepository.Default.SetUser(userId, licenseId, userName, description, login,
                    password, allowedActions);
            }

            return false;
        }

        /// <summary>
        ///     Sets the password of the current user.
        /// </summary>
        /// <param name="userId">The user written to the activity log.</param>
        /// <param name="oldPassword"></param>
        /// <param name="newPassword"></param>
        /// <param name="context">The current gRPC call context.</param>
        /// <returns>True if the user could be updated; otherwise false.</returns>
        public bool SetPassword(string userId, string oldPassword, string newPassword, ServerCallContext context)
        {
            var currentUser = GetCurrentUser(context,false);
            LogActivity(LogItemType.SetPassword, userId, null, currentUser.Id);

            if (string.IsNullOrEmpty(currentUser.PasswordHash) && string.IsNullOrEmpty(oldPassword) ||
                CryptoUtils.ComparePasswordWithHash(currentUser.PasswordHash, oldPassword))
            {
                currentUser.PasswordHash = CryptoUtils.GetPasswordHash(newPassword);
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Sets the administration password of the server.
        /// </summary>
        /// <param name="oldPassword"></param>
        /// <param name="newPassword"></param>
        /// <param name="context">The current gRPC call context.</param>
        /// <returns>True if the password could be updated; otherwise false.</returns>
        public bool SetAdminPassword(string oldPassword, string newPassword, ServerCallContext context)
        {
            Thread.Sleep(3000);
            LogActivity(LogItemType.SetAdminPassword, null, null, null);
            return ServerRepository.Default.SetAdminPassword(oldPassword, newPassword);
        }

        /// <summary>
        ///     Returns the availaible license keys
        /// </summary>
        /// <returns>The availaible license keys</returns>
        public List<string> GetFreeLicenses(ServerCallContext context)
        {
            if (!licensesLoaded)
                LoadLicenses();

            var currentUser = GetCurrentUser(context,false);
            CheckActionRightsFor(currentUser, ActionType.ListLicenseKeys);
            LogActivity(LogItemType.GetFreeLicenses, null, null, currentUser.Id);
            var serverMainLicense = ServerLicenseRepository.Default.ServerMainLicense;
            var nextLicenseKeys = new List<string>();
            if (serverMainLicense?.IsSiteLicense == true)
            {
                var userList = ServerLicenseRepository.Default.UserLicenses
                    .Where(x => x.Value.IsSiteLicense)
                    .SelectMany(x => x.Value.Details)
                    .Where(x => x.LicenseType != LicenseType.Demo && x.LicenseType != LicenseType.Reader)
                    .Select(x => $"{x.LicenseKey}:").ToList();

                foreach (var siteLicense in userList)
                {
                    var maxNumber = ServerRepository.Default.Users.Where(x => 
                            x.IsDeleted == false && x.LicenseId != null &&  x.LicenseId.StartsWith(siteLicense)).Select(x => x.LicenseId)
                        .Select(x => Parsers.ParseInt(x.Substring(x.LastIndexOf(":") + 1), 0))
                        .OrderByDescending(x => x)
                        .FirstOrDefault();

                    var nextLicenseKey = $"{siteLicense}:{(maxNumber + 1).ToString(CultureInfo.InvariantCulture)}";
                    nextLicenseKeys.Add(nextLicenseKey);
                }
            }
            var userNotSiteLicenseList = new HashSet<string>();
            
            foreach (var user in ServerLicenseRepository.Default.UserLicenses.Where(x => !x.Value.IsSiteLicense))
            {
                var fileDetails = user.Value?.Details;
                if (fileDetails == null) continue;

                userNotSiteLicenseList.UnionWith(fileDetails
                    .Where(x => x.LicenseType != LicenseType.Demo && x.LicenseType != LicenseType.Reader)
                    .Select(x => x.LicenseKey));
            }

            
            var availaibleLicenses = ServerRepository.Default.Users.Where(x => !x.IsDeleted)
                .Select(x => x.LicenseId).ToList();

            var result = new HashSet<string>(availaibleLicenses);
            
            return userNotSiteLicenseList.Except(result).Union(nextLicenseKeys).ToList();
        }

        /// <summary>
        ///     Retrieves al user's definitions.
        /// </summary>
        /// <param name="includingDeletedUsers">
        ///     Indicates whether the deleted users shoudl be contained in the user list or not.True
        ///     means logically deleted users will also be contained, otherwise not.
        /// </param>
        /// <param name="context">The current RPC context.</param>
        /// <returns>The list of users.</returns>
        public List<UserDefinition> GetUsers(bool includingDeletedUsers, ServerCallContext context)
        {
            var currentUser = GetCurrentUser(context,false);
            CheckActionRightsFor(currentUser, ActionType.ListUsers);
            LogActivity(LogItemType.GetUsers, null, null, currentUser.Id);
            return ServerRepository.Default.Users.Where(x => !x.IsDeleted | includingDeletedUsers)
                .Select(x => new UserDefinition(x)).ToList();
        }

        /// <summary>
        ///     Gets information about the logged on user.
        /// </summary>
        /// <param name="context">The current gRPC call context.</param>
        /// <returns>An instance of UserDefinition that contains all necessary information about the user.</returns>
        public UserDefinition GetUserInfo(ServerCallContext context)
        {
            var currentUser = GetCurrentUser(context,false);
            if (currentUser == null)
                return null;

            LogActivity(LogItemType.GetUserInfo, null, null, currentUser.Id);
            return new UserDefinition(currentUser);
        }

        /// <summary>
        ///     Gets user's name by user ID.
        /// </summary>
        /// <param name="id">The user ID to find the user</param>
        /// <returns></returns>
        public string GetUserName(string id) =>
            ServerRepository.Default.Users.Where(x => x.Id == id).Select(x => x.Name + " (" + x.Login + ")")
                .FirstOrDefault();

        /// <summary>
        ///     Gets user ID by login.
        /// </summary>
        /// <param name="login">The login the find the user.</param>
        /// <returns></returns>
        public string GetUserId(string login) =>
            ServerRepository.Default.Users.Where(x => x.Login == login).OrderBy(x => x.IsDeleted).Select(x => x.Id)
                .FirstOrDefault() ?? "";

        public string GetExistingUserId(string login) =>
            ServerRepository.Default.Users.Where(x => x.Login == login).Where(x => !x.IsDeleted).Select(x => x.Id)
                .FirstOrDefault() ?? "";

        /// <summary>
        ///     Retrieves all user groups from the repository.
        /// </summary>
        /// <param name="context">The current gRPC call context.</param>
        /// <returns>A list of all user groups from the repository.</returns>
        public List<UserGroupDefinition> GetUserGroups(ServerCallContext context)
        {
            var currentUser = GetCurrentUser(context,false);
            CheckActionRightsFor(currentUser, ActionType.ListUserGroups);
            LogActivity(LogItemType.GetUserGroups, null, null, currentUser.Id);
            return ServerRepository.Default.Groups.Where(x => !x.IsDeleted)
                .Select(x => new UserGroupDefinition(x)).ToList();
        }

        private bool IsActiveLicense(string licenseId) =>
            ServerLicenseRepository.Default.IsLicenseActive(licenseId);

        public UserLicenseInfo GetLicenseInfo(string userName, ServerCallContext context)
        {
            var currentUser = GetCurrentUser(context,false);
            LogActivity(LogItemType.GetLicenseInfo, userName, null, currentUser.Id);
            if (ServerLicenseRepository.Default.ServerMainLicense != null)
            {
                var userLicenseId = ServerRepository.Default.GetUserByLogin(userName)?.LicenseId;

                var result = GetUserLicenseById(userLicenseId);
                if (result == null)
                    return null;

                var licenceFileKey = result.Item2;

                var licenseFile = Path.Combine(ServerLicenseRepository.Default.GetLicenseFolder(), result.Item1 + ".key");
                var userLicenseInfo = new UserLicenseInfo();
                var content = File.ReadAllText(licenseFile, Encoding.UTF8);
                userLicenseInfo.LicenseFile = CryptoUtils.EncryptString("LICENSE_FILE_KEY_PLACEHOLDER-" + userName, content);
                userLicenseInfo.LicenseKey = CryptoUtils.EncryptString("LICENSE_KEY_PLACEHOLDER-" + userName, userLicenseId);
                userLicenseInfo.Edition = licenceFileKey?.LicenseType.ToString();

                return userLicenseInfo;
            }

            return null;
        }

        private Tuple<string, LicenseFileKey> GetUserLicenseById(string licenseId) =>
            ServerLicenseRepository.Default.GetLicenseById(licenseId);

        public int LockModelElements(string projectId, string[] elementIds, ServerCallContext context)
        {
            var currentUser = GetCurrentUser(context,false);

            LogActivity(LogItemType.LockModelElements, null, projectId, currentUser.Id);

            var lockManager = GetProjectSession(projectId, false).LockManager;
            var result = lockManager.Lock(currentUser, LockType.Element, elementIds);
            var updatedLocks = lockManager.GetLocks(elementIds).Select(x => new LockDefinition(x)).ToArray();
            CallbackObjectLock(updatedLocks);
            return result.Count;
        }

        public int UnlockModelElements(string projectId, string[] elementIds, ServerCallContext context)
        {
            var currentUser = GetCurrentUser(context,false);
            LogActivity(LogItemType.UnlockModelElements, null, projectId, currentUser.Id);
            var lockManager = GetProjectSession(projectId, false).LockManager;
            var previous = lockManager.GetLocks(elementIds);
            var result = lockManager.Unlock(currentUser, elementIds);
            var remainedLocks = lockManager.GetLocks(elementIds);
            var updatedLocks = previous.Where(x => !remainedLocks.Contains(x)).Select(x => new LockDefinition(x))
                .ToArray();
            CallbackObjectUnlock(updatedLocks);
            return result;
        }

        public int LockDiagrams(string projectId, string[] diagramIds, ServerCallContext context)
        {
            var currentUser = GetCurrentUser(context,false);
            LogActivity(LogItemType.LockDiagrams, null, projectId, currentUser.Id);
            var lockManager = GetProjectSession(projectId, false).LockManager;

            var result = lockManager.Lock(currentUser, LockType.Diagram, diagramIds);
            var updatedLocks = lockManager.GetLocks(diagramIds).Select(x => new LockDefinition(x)).ToArray();
            CallbackObjectLock(updatedLocks);
            return result.Count;
        }

        public int UnlockDiagrams(string projectId, string[] diagramIds, ServerCallContext context)
        {
            var currentUser = GetCurrentUser(context,false);
            LogActivity(LogItemType.UnlockDiagrams, null, projectId, currentUser.Id);

            var lockManager = GetProjectSession(projectId, false).LockManager;
            var previous = lockManager.GetLocks(diagramIds);
            var result = lockManager.Unlock(currentUser, diagramIds);
            var remainedLocks = lockManager.GetLocks(diagramIds);
            var updatedLocks = previous.Where(x => !remainedLocks.Contains(x)).Select(x => new LockDefinition(x))
                .ToArray();
            CallbackObjectUnlock(updatedLocks);
            return result;
        }

        public int LockFolders(string projectId, string[] folderIds, ServerCallContext context)
        {
            var currentUser = GetCurrentUser(context,false);

            LogActivity(LogItemType.LockFolder, null, projectId, currentUser.Id);
            var lockManager = GetProjectSession(projectId, false).LockManager;
            var result = lockManager.Lock(currentUser, LockType.Folder, folderIds);
            var updatedLocks = lockManager.GetLocks(folderIds).Select(x => new LockDefinition(x))
                .ToArray();
            CallbackObjectLock(updatedLocks);
            return result.Count;
        }


        #endregion
    }
}
