using System;
using System.Collections.Generic;
using System.ServiceModel;

using EvnoRio.Faults;
using EvnoRio.Model;
using EvnoRio.Repository;
using EvnoRio.Requests;
using EvnoRio.Service.Model;

using ElleRen.Core.Logging;
using ElleRen.Synchro;

using Grpc.Core;

namespace EvnoRio
{
  /// <summary>
  /// This interface is the main interface of EvnoRio for operating with repository, Projects, project Solutions, diagrams., and other artifacts like users and groups.
  /// Also contains functionality for setting and operating with log, for breaking locks set by users, set rights for users working with the repository.
  /// </summary>
  [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IGarreTixServiceCallback))]
  public interface IGarreTixService
  {
    /// <summary>
    /// Returns the current version of the SL ARchitect server
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    string GetVersion();

    /// <summary>
    /// Adds new license to the SL ARchitect server
    /// </summary>
    /// <param name="licenseKey">License key</param>
    /// <param name="context"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool SetLicense(string licenseKey, ServerCallContext context);

    /// <summary>
    /// This has the same shape and fault contract as SetLicense: one licence key string in and a
    /// bool result out.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool SetMainServerLicense(string licenseKey, ServerCallContext context);

    /// <summary>
    /// Gets licensing information about the SL ARchitect server
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    string GetServerLicensedTo();

    /// <summary>
    /// Gets licensing information about the SL ARchitect server
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    string GetServerInfo(string key);

    /// <summary>
    /// Removes license from the server by specified Licensed name.
    /// </summary>
    /// <param name="name">Name of the Licensed name to remove</param>
    /// <param name="context"></param>
    /// <returns>True - success, False if license with specified Id doesn't exist on the server</returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool RemoveLicense(string name, ServerCallContext context);

    /// <summary>
    /// Gets list of available license files on the server
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    System.Collections.Generic.List<LicenseFileInfo> GetLicenseFiles();

    /// <summary>
    /// Initializes server repository for first use of the product.
    /// </summary>
    /// <returns>True - success, False if server is not in the state that could be initialized.</returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool InitializeServer(ServerCallContext context);

    /// <summary>
    /// This has the same signature shape as InitializeServer. It takes only the call context and
    /// reports its outcome as a bool.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool ResetServerToDefaults(ServerCallContext context);

    /// <summary>
    /// Gets list of active licensed names of the SL ARchitect server
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<string> GetFreeLicenses(ServerCallContext context);

    /// <summary>
    /// userName is passed explicitly here, unlike GetUserSettings and GetUserInfo, which take only
    /// the context.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    UserLicenseInfo GetLicenseInfo(string userName, ServerCallContext context);

    /// <summary>
    /// There is no user id parameter, so whose settings come back depends only on the
    /// ServerCallContext.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    UserSettings GetUserSettings(ServerCallContext context);

    /// <summary>
    /// This returns void, so the only error channel the contract declares for it is
    /// NotAllowedActionFault.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    void SetUserSettings(UserSettings settings, ServerCallContext context);

    /// <summary>
    /// Logins to the server afther activation successful.
    /// </summary>
    /// <param name="login"></param>
    /// <param name="passwordHash"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    string Login(string login, string passwordHash, bool allowAdmin, ServerCallContext context);

    /// <summary>
    /// Restores a user session after a client crash or lost connection to the server.
    /// </summary>
    /// <param name="userName">Name of the user.</param>
    /// <param name="sessionToken">Session token.</param>
    /// <returns><c>true</c> if the session was restored successfully; otherwise <c>false</c>.</returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool RestoreSession(string userName, string sessionToken);

    /// <summary>
    /// Identifies the caller by sessionToken rather than by a ServerCallContext. Its long result
    /// has the same type as the timestamp passed to GetObjects, GetObject and
    /// ConfirmProcessedRequest.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    long GetTimeStamp(string sessionToken);

    /// <summary>
    /// Like GetTimeStamp and RestoreSession, this call identifies the caller only by the
    /// sessionToken argument and takes no ServerCallContext. One long is returned whatever value
    /// count has.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    long GetTimeStamps(string sessionToken, int count);

    /// <summary>
    /// Gets user by its unique Id in the repository.  Could be login Id or creator Id.
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    string GetUserName(string id);

    /// <summary>
    /// Gets user unique Id by logi of the user. This unique UserId should be user then for operating with other requests.
    /// </summary>
    /// <param name="login">Login of the user. Is Id from System.Security.Principal</param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    public string GetUserId(string login);

    /// <summary>
    /// The same as GetUserId (Old version), but it doesn't trigger the user creation. 
    /// It could be used in Administration module
    /// </summary>
    /// <param name="login"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    public string GetExistingUserId(string login);

    /// <summary>
    /// Checks if action of the actionType is allowed for user with id userId.
    /// </summary>
    /// <param name="actionType"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool IsActionAllowed(ActionType actionType, ServerCallContext context);

    /// <summary>
    /// includingDeleted controls whether deleted users are part of the list. RestoreUser takes the
    /// id of such a user.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<UserDefinition> GetUsers(bool includingDeleted, ServerCallContext context);

    /// <summary>
    /// There is no user id parameter here, so the user returned is determined by the
    /// ServerCallContext alone.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    UserDefinition GetUserInfo(ServerCallContext context);

    /// <summary>
    /// Returns group definitions whose ids are the kind that the SetUserGroupRight operations take
    /// in their first array.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<UserGroupDefinition> GetUserGroups(ServerCallContext context);
    
    /// <summary>
    /// allowedActions uses the same ActionType enum that IsActionAllowed checks, so the two must
    /// stay in step. userId, licenseId, login and password are all passed in one call, so a client
    /// must supply every field each time it calls.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool SetUserInfo(string userId, string licenseId, string userName, string description, string login, string password, List<ActionType> allowedActions, ServerCallContext context);

    /// <summary>
    /// Both the old and the new password travel as plain string parameters of the contract. Login,
    /// by contrast, takes a parameter named passwordHash.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool SetPassword(string userId, string oldPassword, string password, ServerCallContext context);

    /// <summary>
    /// This takes a user id and returns a bool. UnlockUser is its counterpart with the same
    /// signature.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool LockUser(string userId, ServerCallContext context);

    /// <summary>
    /// This is the counterpart of LockUser and has the same signature.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool UnlockUser(string userId, ServerCallContext context);
    
    /// <summary>
    /// This has no irreversibleDelete flag, unlike DeleteProject, DeleteSolution and DeleteFile.
    /// GetUsers with includingDeleted and RestoreUser both deal with deleted users.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool DeleteUser(string userId, ServerCallContext context);

    /// <summary>
    /// This is the counterpart of DeleteUser and takes the same user id.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool RestoreUser(string userId, ServerCallContext context);
    
    /// <summary>
    /// Creates new Project.
    /// </summary>
    /// <param name="name">Name of the Project will be created.</param>
    /// <param name="path">Path to repository where Project will be created.</param>
    /// <param name="uid">The uid of the project that should be passed to gRpc for server/client synchronization</param>
    /// <returns>UID of the new Project</returns>

    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    string CreateNewProject(string name, string path, ServerCallContext context, string uid = null);

    /// <summary>
    /// Deletes project from the repository.
    /// </summary>
    /// <param name="folderPath">Path to folder where Project exist.</param>
    /// <param name="id">Project guid identifier.</param>
    /// <param name="irreversibleDelete">Flag determines if Project should be deleted irreversibly or just marked as  deleted.</param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool DeleteProject(string folderPath, string id, bool irreversibleDelete, ServerCallContext context);

    /// <summary>
    /// Opens (loads) into memory existing Project.
    /// </summary>
    /// <param name="projectId">Identifier of the Project. Guid.</param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    [FaultContract(typeof(ProjectAlreadyOpenByThisUserFault))]
    [FaultContract(typeof(ProjectIsLockedFault))]
    [FaultContract(typeof(InsufficientRightsFault))]
    [FaultContract(typeof(InvalidStateFault))]
    Guid? OpenProject(string projectId, ServerCallContext context);

    /// <summary>
    /// This operation declares no FaultContract at all, unlike OpenProject, which lists five typed
    /// faults. It returns a plain Guid, while OpenProject returns Guid?, so this contract has no
    /// null result for a missing version.
    /// </summary>
    [OperationContract]
    Guid GetCurrentProjectVersion(string projectId, ServerCallContext context);

    /// <summary>
    /// Downloads Project in parts as specified by following chunks.
    /// If project isn't open exception occured. 
    /// </summary>
    /// <param name="projectId">Identifier of the Project.</param>
    /// <param name="chunkIndex">Index of the chunk in chunks set for the Project.</param>
    /// <param name="chunkSize">Size of the block in bytes.</param>
    /// <returns>Returns chunk which size is chunkSize. If there is no more chunks in the moment chunk with zero size returned.</returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    [FaultContract(typeof(FileLockedDuringUploadingFault))]
    ObjectChuckData DownloadProjectData(string projectId, int chunkIndex, int chunkSize, string downloadingSessionId, ServerCallContext context);

    /// <summary>
    /// preserveProjectSession is passed on to the server with the close request.
    /// CloseUserProjectSession is a separate operation that takes only the project id.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    void CloseProject(string projectId, bool preserveProjectSession, ServerCallContext context);

    /// <summary>
    /// No FaultContract is declared here, unlike CloseProject and CloseSession. A client handling
    /// NotAllowedActionFault from those calls gets no such typed fault from this one.
    /// </summary>
    [OperationContract]
    void CloseUserProjectSession(string projectId, ServerCallContext context);

    /// <summary>
    /// Only the call context is passed, so which session closes is decided by the
    /// ServerCallContext.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    void CloseSession(ServerCallContext context);

    /// <summary>
    /// This takes no ServerCallContext, unlike GetAllActiveUsers and most other listing calls.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<ProjectDefinition> GetOpenProjects();

    /// <summary>
    /// Adds solution to the repository.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="description"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool AddSolution(string name, string description, ServerCallContext context);

    /// <summary>
    /// Sets information about Solution.
    /// </summary>
    /// <param name="id">Solution guid identifier.</param>
    /// <param name="name">Solution name.</param>
    /// <param name="description">Solution description.</param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool SetSolutionInfo(string id, string name, string description, ServerCallContext context);

    /// <summary>
    /// Adds Folder to the repository.
    /// </summary>
    /// <param name="folderPath">Path to existing folder where new Folder will be created.</param>
    /// <param name="name">Name of the new Folder.</param>
    /// <param name="description">Description of the new Folder.</param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool AddFolder(string folderPath, string name, string description, ServerCallContext context);

    /// <summary>
    /// Removes folder from the repository.
    /// </summary>
    /// <param name="folderPath">Path to folder where folder to remove exists.</param>
    /// <param name="id">Id of the folder to remove.</param>
    /// <param name="irreversibleDelete">Flag determines if folder should be deleted irreversibly or just marked as deleted.</param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool RemoveFolder(string folderPath, string id, bool irreversibleDelete, ServerCallContext context);

    /// <summary>
    /// Deletes Solution from the repository.
    /// </summary>
    /// <param name="id">Solution guid identifier.</param>
    /// <param name="irreversibleDelete">Flag determines if Solution should be deleted irreversibly or just marked as deleted.</param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool DeleteSolution(string id, bool irreversibleDelete, ServerCallContext context);

    /// <summary>
    /// Restores Solution from the repository.
    /// </summary>
    /// <param name="id">Solution guid identifier.</param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool RestoreDeletedSolution(string id, ServerCallContext context);

    /// <summary>
    /// This takes only an id, unlike RemoveFolder and DeleteFileById, which also take a folder
    /// path. Such ids match what ListDeletedItems returns.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool RestoreDeletedItem(string id, ServerCallContext context);

    /// <summary>
    /// Gets list of the folders in the specified folder.
    /// </summary>
    /// <param name="folderPath">Path to folder where folders should be listed.</param>
    /// <param name="pattern">Pattern to filter existing folders.</param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<FolderDefinition> ListFolders(string folderPath, string pattern, ServerCallContext context);

    /// <summary>
    /// Lists files in the folder with specified folderPath.
    /// </summary>
    /// <param name="folderPath"></param>
    /// <param name="pattern"></param>
    /// <param name="allSubFolders"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<FileDefinition> ListFiles(string folderPath, string pattern, bool allSubFolders, ServerCallContext context);

    /// <summary>
    /// Lists all Projects in the folder with specified folderPath.
    /// </summary>
    /// <param name="folderPath"></param>
    /// <param name="pattern"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<ProjectDefinition> ListProjects(string folderPath, string pattern, ServerCallContext context);

    /// <summary>
    /// Gets list of all Solutions.
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<SolutionDefinition> ListSolutions(ServerCallContext context);

    /// <summary>
    /// Gets list of deleted repository items.
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<RepositoryItemDefinition> ListDeletedItems(ServerCallContext context);

    #region Set access rights

    #region Set rights to folder (including folder itself and all its sub folders)

    /// <summary>
    /// userIds, folderId and rights are all arrays, so one call can cover several users, folders
    /// and rights at once. allow picks whether the rights are granted or denied. recursively exists
    /// only on the folder variants, not on the solution or item ones.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool SetUserRightForFolder(string[] userIds, string[] folderId, EvnoRio.Repository.Right[] rights, bool allow, bool recursively, ServerCallContext context);

    /// <summary>
    /// This is the group counterpart of SetUserRightForFolder, with the same parameter layout. Here
    /// the first array holds user group ids instead of user ids.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool SetUserGroupRightForFolder(string[] userGroupIds, string[] folderId, EvnoRio.Repository.Right[] rights, bool allow, bool recursively, ServerCallContext context);

    #endregion
    #region Set rights to solution (including all folders of the solution)

    /// <summary>
    /// Unlike the folder variants, this one has no recursively flag. Every id, rights and allow
    /// argument is an array or flag, applied as one request.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool SetUserRightForSolution(string[] userIds, string[] solutionId, EvnoRio.Repository.Right[] rights, bool allow, ServerCallContext context);

    /// <summary>
    /// This is the group counterpart of SetUserRightForSolution. The first array holds user group
    /// ids.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool SetUserGroupRightForSolution(string[] userGroupIds, string[] solutionId, EvnoRio.Repository.Right[] rights, bool allow, ServerCallContext context);

    #endregion
    #region Set rights to specific item

    /// <summary>
    /// Item-level rights take the same array layout as the solution variant and likewise have no
    /// recursively flag.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool SetUserRightForItem(string[] userIds, string[] itemId, EvnoRio.Repository.Right[] rights, bool allow, ServerCallContext context);

    /// <summary>
    /// This is the group counterpart of SetUserRightForItem. The first array holds user group ids.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool SetUserGroupRightForItem(string[] userGroupIds, string[] itemId, EvnoRio.Repository.Right[] rights, bool allow, ServerCallContext context);

    #endregion
    #endregion

    /// <summary>
    /// Changes data when files exists in repository.
    /// </summary>
    /// <param name="data"></param>
    [OperationContract(IsOneWay = true)]
    void SetChange(DataRequest data, ServerCallContext context);

    /// <summary>
    /// Changes data when files exists in repository. Allows for bulk set transactionaly.
    /// </summary>
    /// <param name="data"></param>
    [OperationContract(IsOneWay = true)]
    void SetChanges(DataRequest[] data, ServerCallContext context);

    /// <summary>
    /// Gets the content of the objects with specified IDs on last actual Project version.
    /// </summary>
    /// <param name="projectId"></param>
    /// <param name="objectIds"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    ObjectChuckData GetObjects(string projectId, string[] objectIds, long timestamp, ServerCallContext context);

    /// <summary>
    /// Gets the content of the specified object on last actual Project version by its unique ID.
    /// </summary>
    /// <param name="objectId"></param>
    /// <returns>Returns string that represents XML structure serialized from base.SaveObjectToStream()</returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    ObjectChuckData GetObject(string projectId, string objectId, long timestamp, ServerCallContext context);

    /// <summary>
    /// Gets list of objects that should be downloaded to client side.
    /// </summary>
    /// <param name="objectId"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    ObjectChuckData GetObjectNextChunk(string objectId, string downloadingSessionId, int chunkOffset);

    /// <summary>
    /// Gets the content and structure of the object with objectId on all following versions till the newest.
    /// </summary>
    /// <param name="requestTimestamp">>Patches or full content of the current project version on the server.</param>
    /// <returns>Returns String array that represents XML structure serialized from base.SaveObjectToStream()</returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    DataRequests ResendRequestAfter(long requestTimestamp, string projectId, string clientToken);

    /// <summary>
    /// Gets timestamp of the last saving operation on the server.
    /// </summary>
    /// <param name="projectId"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    long GetLastSaveTimestamp(string projectId);

    /// <summary>
    /// This takes no parameters at all, not even a ServerCallContext, and returns an array rather
    /// than a List.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    NameMap[] GetNameMap();

    /// <summary>
    /// Uploads project file chunks from client to server.
    /// </summary>
    /// <param name="request">Chunk of the project file with its upload information.</param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool UploadProject(ObjectChuckData request, ServerCallContext context);

    /// <summary>
    /// Gets project log records for the specified time interval.
    /// </summary>
    /// <param name="projectId"></param>
    /// <param name="fromDate"></param>
    /// <param name="toDate"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<LogItemDefinition> GetLogs(System.DateTime fromDate, System.DateTime toDate, string projectId, int skip, int take, ServerCallContext context);

    /// <summary>
    /// Gets the last logging records.
    /// </summary>
    /// <param name="projectId"></param>
    /// <param name="toDate"></param>
    /// <param name="skip"></param>
    /// <param name="take"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<LogItemDefinition> GetLastLogs(string projectId, DateTime? toDate, int skip, int take, ServerCallContext context);

    /// <summary>
    /// Locks model elements.
    /// </summary>
    /// <param name="projectId"></param>
    /// <param name="elementIds"></param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    int LockModelElements(string projectId, string[] elementIds, ServerCallContext context);

    /// <summary>
    /// Unlocks model elements.
    /// </summary>
    /// <param name="projectId"></param>
    /// <param name="elementIds"></param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    int UnlockModelElements(string projectId, string[] elementIds, ServerCallContext context);

    /// <summary>
    /// Locks diagrams with specified identifiers.
    /// </summary>
    /// <param name="projectId"></param>
    /// <param name="diagramIds"></param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    int LockDiagrams(string projectId, string[] diagramIds, ServerCallContext context);

    /// <summary>
    /// Unlocks diagrams with specified identifiers.
    /// </summary>
    /// <param name="projectId"></param>
    /// <param name="diagramIds"></param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    int UnlockDiagrams(string projectId, string[] diagramIds, ServerCallContext context);

    /// <summary>
    /// Locks diagrams folders with specified identifiers.
    /// </summary>
    /// <param name="projectId"></param>
    /// <param name="folderIds"></param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    int LockFolders(string projectId, string[] folderIds, ServerCallContext context);

    /// <summary>
    /// Unlocks diagrams folders with specified identifiers.
    /// </summary>
    /// <param name="projectId"></param>
    /// <param name="folderIds"></param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    int UnlockFolders(string projectId, string[] folderIds, ServerCallContext context);

    /// <summary>
    /// Locks Project.
    /// </summary>
    /// <param name="projectId"></param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    [FaultContract(typeof(ProjectCannotBeLockedFault))]
    bool LockProject(string projectId, ServerCallContext context);

    /// <summary>
    /// Unlocks Project.
    /// </summary>
    /// <param name="projectId"></param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    [FaultContract(typeof(ProjectCannotBeUnlockedFault))]
    bool UnlockProject(string projectId, ServerCallContext context);

    /// <summary>
    /// Gets information about locks in project with specified identifier.
    /// </summary>
    /// <param name="projectId"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<LockDefinition> GetLocks(string projectId, ServerCallContext context);

    /// <summary>
    /// Gets the list of the users that currently have Project with projectId opened and live. 
    /// </summary>
    /// <param name="projectId"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<UserDefinition> GetActiveUsers(string projectId, ServerCallContext context);

    /// <summary>
    /// This is the project-independent form of GetActiveUsers and takes no projectId.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<UserDefinition> GetAllActiveUsers(ServerCallContext context);

    /// <summary>
    /// Gets next unused identifier to specify new task.
    /// </summary>
    /// <param name="projectId"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    int GetNextTaskId(string projectId, ServerCallContext context);

    /// <summary>
    /// Creates new task project.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="path"></param>
    /// <returns>Project identifier</returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    string CreateNewTaskProject(string name, string path, ServerCallContext context);

    /// <summary>
    /// Opens task project with specified Id.
    /// </summary>
    /// <param name="taskRepositoryId"></param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    void OpenTaskRepository(string taskRepositoryId, ServerCallContext context);

    /// <summary>
    /// Gets list of task projects in specified folder.
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<ProjectDefinition> GetTaskProjects(string path, ServerCallContext context);

    /// <summary>
    /// Loads tasks by filter
    /// </summary>
    /// <param name="projectId"></param>
    /// <param name="assigneesIds"></param>
    /// <param name="fromDate"></param>
    /// <param name="toDate"></param>
    /// <param name="text"></param>
    /// <param name="sprints"></param>
    /// <param name="projects"></param>
    /// <param name="modules"></param>
    /// <param name="versions"></param>
    /// <param name="statuses"></param>
    /// <param name="taskTypes"></param>
    /// <param name="skip"></param>
    /// <param name="take"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<TaskDefinition> LoadTasks(string projectId, string[] assigneesIds, System.DateTime? fromDate, System.DateTime? toDate, string text, string[] sprints, string[] projects, string[] modules, string[] versions, string[] statuses, string[] taskTypes, int skip, int take, ServerCallContext context);

    /// <summary>
    /// Sends a message to another user on the server.
    /// </summary>
    /// <param name="text"></param>
    /// <param name="projectId"></param>
    /// <param name="userId"></param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    void SendMessage(string text, string projectId, string userId, ServerCallContext context);

    /// <summary>
    /// recipientId is passed explicitly, while GetMessageInfos relies on the context alone.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<UserMessage> GetMessages(string recipientId, ServerCallContext context);

    /// <summary>
    /// This has no parameter other than the context, so the caller is identified only through the
    /// ServerCallContext.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    List<UserMessageInfo> GetMessageInfos(ServerCallContext context);

    /// <summary>
    /// toDate is a non-nullable DateTime, so every call must give a cutoff. The bool result reports
    /// the outcome of that call.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool DeleteMessages(DateTime toDate, ServerCallContext context);

    /// <summary>
    /// Creates new common data repository (CDR) on the specified server folder.
    /// </summary>
    /// <param name="path">Path on the server where common data repository should be created.</param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    string CreateCommonDataRepository(string path, ServerCallContext context);

    /// <summary>
    /// Opens repository in specified folder. If repository doesn't exist it will be created if specified.
    /// </summary>
    /// <param name="path"></param>
    /// <param name="createIfNotExists"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    string OpenCommonDataRepository(string path, bool createIfNotExists, ServerCallContext context);

    /// <summary>
    /// Downloads file chunk.
    /// </summary>
    /// <param name="path">Path to file</param>
    /// <param name="chunkIndex">Index of the chunk</param>
    /// <param name="chunkSize">Size of the chunk in bytes. Should be not bigger then chunk size of the file [1-10] Mb.</param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    [FaultContract(typeof(TooBigChunkFault))]
    [FaultContract(typeof(FileLockedDuringUploadingFault))]
    ObjectChuckData DownloadFile(string path, int chunkIndex, int chunkSize, string downloadingSessionId, ServerCallContext context);

    /// <summary>
    /// Creates new file in the CDR.
    /// </summary>
    /// <param name="fileName">File's name can be specified as just name or name with the type or name with path..!</param>
    /// <returns>Full path of the new created file relativily to the server's root folder.</returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    string CreateNewFile(string fileName, ServerCallContext context, string uid);

    /// <summary>
    /// Uploads file chunk to repository.
    /// </summary>
    /// <param name="request">Chunk of the file with its upload information.</param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    [FaultContract(typeof(FileLockedDuringUploadingFault))]
    bool UploadFile(ObjectChuckData request, ServerCallContext context);

    /// <summary>
    /// Deletes file from the repository.
    /// </summary>
    /// <param name="folderPath"></param>
    /// <param name="id"></param>
    /// <param name="irreversibleDelete"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    [FaultContract(typeof(FileLockedDuringUploadingFault))]
    bool DeleteFileById(string folderPath, string id, bool irreversibleDelete, ServerCallContext context);

    /// <summary>
    /// Deletes file from the CDR.
    /// </summary>
    /// <param name="filename">Path to file relatievly to the server root's folder.</param>
    /// <param name="irreversibleDelete">Flag that determines if file will be deleted irreversibly or just marked as deleted.</param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    [FaultContract(typeof(FileLockedDuringUploadingFault))]
    bool DeleteFile(string filename, bool irreversibleDelete, ServerCallContext context);

    /// <summary>
    /// Gets date and time of the last change of the Repository item.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    DateTime GetRepositoryItemLastChange(string path, ServerCallContext context);

    /// <summary>
    /// Gets dates of the last change of the specified Repository items.
    /// </summary>
    /// <param name="paths"></param>
    /// <returns>Dictionary of the paths as a key and dates of the last changes as value.</returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    Dictionary<string, DateTime?> GetRepositoryItemLastChanges(string[] paths, ServerCallContext context);

    /// <summary>
    /// Gets info about the repository item.
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    RepositoryItemDefinition GetRepositoryItemInfo(string path, ServerCallContext context);

    /// <summary>
    /// Checks if the item with relative path to the server's root directory exists in the CDR.
    /// </summary>
    /// <param name="path"></param>
    /// <returns>True if file or folder with specified relative path exists. Fales otherwise.</returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool RepositoryItemExists(string path, ServerCallContext context);

    /// <summary>
    /// Checks if folder with specified path exists in the CDR.
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool FolderExists(string path, ServerCallContext context);

    /// <summary>
    /// Checks if file with specified path exists in the CDR.
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    bool FileExists(string path, ServerCallContext context);

    /// <summary>
    /// Sets info about the file with specified id.
    /// </summary>
    /// <param name="id"></param>
    /// <param name="name"></param>
    /// <param name="description"></param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    void SetFileInfo(string id, string name, string description, ServerCallContext context);

    /// <summary>
    /// Sets access rights and modes for all project users.
    /// </summary>
    /// <param name="id"></param>
    /// <param name="userRights"></param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    void SetFileUserRights(string id, IEnumerable<UserRightDefinition> userRights, ServerCallContext context);

    /// <summary>
    /// Copies folder with all sub folders and files.
    /// </summary>
    /// <param name="sourcePath">Source path of the folder to copy.</param>
    /// <param name="destinationPath">Destination path of the folder path to copy to.</param>
    /// <param name="overwrite">Determines if existing target files should be overwrited by source files.</param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    void CopyFolder(string sourcePath, string destinationPath, bool overwrite, ServerCallContext context);

    /// <summary>
    /// Copies single file.
    /// </summary>
    /// <param name="sourcePath">Source path of the file to copy.</param>
    /// <param name="destinationPath">Destination path of the file to copy to.</param>
    /// <param name="overwrite">Determines if existing target file should be overwrited by source file.</param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    void CopyFile(string sourcePath, string destinationPath, bool overwrite, ServerCallContext context);

    /// <summary>
    /// Creates folders in the path specified. If path to the folder doesn't exist all required intermediate folders will be created.
    /// </summary>
    /// <param name="folderPath"></param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    void CreateFolders(string folderPath, ServerCallContext context);

    /// <summary>
    /// Deletes folder in the path specified. All sub folders will be deleted if specified as recursive.
    /// </summary>
    /// <param name="folderPath"></param>
    /// <param name="recursive"></param>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    void DeleteFolder(string folderPath, bool recursive, ServerCallContext context);

    /// <summary>
    /// A single operation covers a source and a destination path. Unlike CopyFile and CopyFolder,
    /// it has no overwrite flag.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    void Move(string sourcePath, string destinationPath, ServerCallContext context);

    /// <summary>
    /// Shuts down the server.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    void ShutDown(ServerCallContext context);

    /// <summary>
    /// Restarts server as close to the last open state as possible.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    void Restart(ServerCallContext context);

    /// <summary>
    /// Unlike most operations here, this one declares no FaultContract, so the contract gives
    /// clients no typed fault for it. It is also not one-way, so the caller blocks until the server
    /// replies. The timestamp is an Int64, the same type that GetTimeStamp, GetTimeStamps and
    /// GetLastSaveTimestamp return.
    /// </summary>
    [OperationContract]
    void ConfirmProcessedRequest(Int64 timestamp, ServerCallContext context);

    /// <summary>
    /// The enabled flag switches logging on or off in one call. It declares the same
    /// NotAllowedActionFault as the other server-control operations.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(NotAllowedActionFault))]
    void SetSystemLogging(bool enabled, ServerCallContext context);
  }
}
