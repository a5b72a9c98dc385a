namespace ElleRen.Core.GarreTixServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GarreTixServiceClient : System.ServiceModel.DuplexClientBase<ElleRen.Core.GarreTixServiceReference.IGarreTixService>, ElleRen.Core.GarreTixServiceReference.IGarreTixService {
        
        public GarreTixServiceClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public GarreTixServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public GarreTixServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public GarreTixServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public GarreTixServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        public string GetVersion() {
            return base.Channel.GetVersion();
        }
        
        public System.Threading.Tasks.Task<string> GetVersionAsync() {
            return base.Channel.GetVersionAsync();
        }
        
        public bool SetLicense(string licenseKey) {
            return base.Channel.SetLicense(licenseKey);
        }
        
        public System.Threading.Tasks.Task<bool> SetLicenseAsync(string licenseKey) {
            return base.Channel.SetLicenseAsync(licenseKey);
        }
        
        public bool SetMainServerLicense(string licenseKey) {
            return base.Channel.SetMainServerLicense(licenseKey);
        }
        
        public System.Threading.Tasks.Task<bool> SetMainServerLicenseAsync(string licenseKey) {
            return base.Channel.SetMainServerLicenseAsync(licenseKey);
        }
        
        public string GetServerLicensedTo() {
            return base.Channel.GetServerLicensedTo();
        }
        
        public System.Threading.Tasks.Task<string> GetServerLicensedToAsync() {
            return base.Channel.GetServerLicensedToAsync();
        }
        
        public string GetServerInfo(string key) {
            return base.Channel.GetServerInfo(key);
        }
        
        public System.Threading.Tasks.Task<string> GetServerInfoAsync(string key) {
            return base.Channel.GetServerInfoAsync(key);
        }
        
        public bool RemoveLicense(string name) {
            return base.Channel.RemoveLicense(name);
        }
        
        public System.Threading.Tasks.Task<bool> RemoveLicenseAsync(string name) {
            return base.Channel.RemoveLicenseAsync(name);
        }
        
        public ElleRen.Core.GarreTixServiceReference.LicenseFileInfo[] GetLicenseFiles() {
            return base.Channel.GetLicenseFiles();
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.LicenseFileInfo[]> GetLicenseFilesAsync() {
            return base.Channel.GetLicenseFilesAsync();
        }
        
        public bool InitializeServer() {
            return base.Channel.InitializeServer();
        }
        
        public System.Threading.Tasks.Task<bool> InitializeServerAsync() {
            return base.Channel.InitializeServerAsync();
        }
        
        public bool ResetServerToDefaults() {
            return base.Channel.ResetServerToDefaults();
        }
        
        public System.Threading.Tasks.Task<bool> ResetServerToDefaultsAsync() {
            return base.Channel.ResetServerToDefaultsAsync();
        }
        
        public string[] GetFreeLicenses() {
            return base.Channel.GetFreeLicenses();
        }
        
        public System.Threading.Tasks.Task<string[]> GetFreeLicensesAsync() {
            return base.Channel.GetFreeLicensesAsync();
        }
        
        public ElleRen.Core.GarreTixServiceReference.UserLicenseInfo GetLicenseInfo(string userName) {
            return base.Channel.GetLicenseInfo(userName);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.UserLicenseInfo> GetLicenseInfoAsync(string userName) {
            return base.Channel.GetLicenseInfoAsync(userName);
        }
        
        public ElleRen.Core.GarreTixServiceReference.UserSettings GetUserSettings() {
            return base.Channel.GetUserSettings();
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.UserSettings> GetUserSettingsAsync() {
            return base.Channel.GetUserSettingsAsync();
        }
        
        public void SetUserSettings(ElleRen.Core.GarreTixServiceReference.UserSettings settings) {
            base.Channel.SetUserSettings(settings);
        }
        
        public System.Threading.Tasks.Task SetUserSettingsAsync(ElleRen.Core.GarreTixServiceReference.UserSettings settings) {
            return base.Channel.SetUserSettingsAsync(settings);
        }
        
        public string Login(string login1, string passwordHash, bool allowAdmin) {
            return base.Channel.Login(login1, passwordHash, allowAdmin);
        }
        
        public System.Threading.Tasks.Task<string> LoginAsync(string login, string passwordHash, bool allowAdmin) {
            return base.Channel.LoginAsync(login, passwordHash, allowAdmin);
        }
        
        public bool RestoreSession(string userName, string sessionToken) {
            return base.Channel.RestoreSession(userName, sessionToken);
        }
        
        public System.Threading.Tasks.Task<bool> RestoreSessionAsync(string userName, string sessionToken) {
            return base.Channel.RestoreSessionAsync(userName, sessionToken);
        }
        
        public long GetTimeStamp(string sessionToken) {
            return base.Channel.GetTimeStamp(sessionToken);
        }
        
        public System.Threading.Tasks.Task<long> GetTimeStampAsync(string sessionToken) {
            return base.Channel.GetTimeStampAsync(sessionToken);
        }
        
        public long GetTimeStamps(string sessionToken, int count) {
            return base.Channel.GetTimeStamps(sessionToken, count);
        }
        
        public System.Threading.Tasks.Task<long> GetTimeStampsAsync(string sessionToken, int count) {
            return base.Channel.GetTimeStampsAsync(sessionToken, count);
        }
        
        public string GetUserName(string id) {
            return base.Channel.GetUserName(id);
        }
        
        public System.Threading.Tasks.Task<string> GetUserNameAsync(string id) {
            return base.Channel.GetUserNameAsync(id);
        }
        
        public string GetUserId(string login) {
            return base.Channel.GetUserId(login);
        }
        
        public System.Threading.Tasks.Task<string> GetUserIdAsync(string login) {
            return base.Channel.GetUserIdAsync(login);
        }
        
        public string GetExistingUserId(string login) {
            return base.Channel.GetExistingUserId(login);
        }
        
        public System.Threading.Tasks.Task<string> GetExistingUserIdAsync(string login) {
            return base.Channel.GetExistingUserIdAsync(login);
        }
        
        public bool IsActionAllowed(ElleRen.Core.GarreTixServiceReference.ActionType actionType) {
            return base.Channel.IsActionAllowed(actionType);
        }
        
        public System.Threading.Tasks.Task<bool> IsActionAllowedAsync(ElleRen.Core.GarreTixServiceReference.ActionType actionType) {
            return base.Channel.IsActionAllowedAsync(actionType);
        }
        
        public ElleRen.Core.GarreTixServiceReference.UserDefinition[] GetUsers(bool includingDeleted) {
            return base.Channel.GetUsers(includingDeleted);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.UserDefinition[]> GetUsersAsync(bool includingDeleted) {
            return base.Channel.GetUsersAsync(includingDeleted);
        }
        
        public ElleRen.Core.GarreTixServiceReference.UserDefinition GetUserInfo() {
            return base.Channel.GetUserInfo();
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.UserDefinition> GetUserInfoAsync() {
            return base.Channel.GetUserInfoAsync();
        }
        
        public ElleRen.Core.GarreTixServiceReference.UserGroupDefinition[] GetUserGroups() {
            return base.Channel.GetUserGroups();
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.UserGroupDefinition[]> GetUserGroupsAsync() {
            return base.Channel.GetUserGroupsAsync();
        }
        
        public bool SetUserInfo(string userId, string licenseId, string userName, string description, string login, string password, ElleRen.Core.GarreTixServiceReference.ActionType[] allowedActions) {
            return base.Channel.SetUserInfo(userId, licenseId, userName, description, login, password, allowedActions);
        }
        
        public System.Threading.Tasks.Task<bool> SetUserInfoAsync(string userId, string licenseId, string userName, string description, string login, string password, ElleRen.Core.GarreTixServiceReference.ActionType[] allowedActions) {
            return base.Channel.SetUserInfoAsync(userId, licenseId, userName, description, login, password, allowedActions);
        }
        
        public bool SetPassword(string userId, string oldPassword, string password) {
            return base.Channel.SetPassword(userId, oldPassword, password);
        }
        
        public System.Threading.Tasks.Task<bool> SetPasswordAsync(string userId, string oldPassword, string password) {
            return base.Channel.SetPasswordAsync(userId, oldPassword, password);
        }
        
        public bool LockUser(string userId) {
            return base.Channel.LockUser(userId);
        }
        
        public System.Threading.Tasks.Task<bool> LockUserAsync(string userId) {
            return base.Channel.LockUserAsync(userId);
        }
        
        public bool UnlockUser(string userId) {
            return base.Channel.UnlockUser(userId);
        }
        
        public System.Threading.Tasks.Task<bool> UnlockUserAsync(string userId) {
            return base.Channel.UnlockUserAsync(userId);
        }
        
        public bool DeleteUser(string userId) {
            return base.Channel.DeleteUser(userId);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteUserAsync(string userId) {
            return base.Channel.DeleteUserAsync(userId);
        }
        
        public bool RestoreUser(string userId) {
            return base.Channel.RestoreUser(userId);
        }
        
        public System.Threading.Tasks.Task<bool> RestoreUserAsync(string userId) {
            return base.Channel.RestoreUserAsync(userId);
        }
        
        public string CreateNewProject(string name, string path, string uid) {
            return base.Channel.CreateNewProject(name, path, uid);
        }
        
        public System.Threading.Tasks.Task<string> CreateNewProjectAsync(string name, string path, string uid) {
            return base.Channel.CreateNewProjectAsync(name, path, uid);
        }
        
        public bool DeleteProject(string folderPath, string id, bool irreversibleDelete) {
            return base.Channel.DeleteProject(folderPath, id, irreversibleDelete);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteProjectAsync(string folderPath, string id, bool irreversibleDelete) {
            return base.Channel.DeleteProjectAsync(folderPath, id, irreversibleDelete);
        }
        
        public System.Nullable<System.Guid> OpenProject(string projectId) {
            return base.Channel.OpenProject(projectId);
        }
        
        public System.Threading.Tasks.Task<System.Nullable<System.Guid>> OpenProjectAsync(string projectId) {
            return base.Channel.OpenProjectAsync(projectId);
        }
        
        public System.Guid GetCurrentProjectVersion(string projectId) {
            return base.Channel.GetCurrentProjectVersion(projectId);
        }
        
        public System.Threading.Tasks.Task<System.Guid> GetCurrentProjectVersionAsync(string projectId) {
            return base.Channel.GetCurrentProjectVersionAsync(projectId);
        }
        
        public ElleRen.Core.GarreTixServiceReference.ObjectChuckData DownloadProjectData(string projectId, int chunkIndex, int chunkSize, string downloadingSessionId) {
            return base.Channel.DownloadProjectData(projectId, chunkIndex, chunkSize, downloadingSessionId);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.ObjectChuckData> DownloadProjectDataAsync(string projectId, int chunkIndex, int chunkSize, string downloadingSessionId) {
            return base.Channel.DownloadProjectDataAsync(projectId, chunkIndex, chunkSize, downloadingSessionId);
        }
        
        public void CloseProject(string projectId, bool preserveProjectSession) {
            base.Channel.CloseProject(projectId, preserveProjectSession);
        }
        
        public System.Threading.Tasks.Task CloseProjectAsync(string projectId, bool preserveProjectSession) {
            return base.Channel.CloseProjectAsync(projectId, preserveProjectSession);
        }
        
        public void CloseUserProjectSession(string projectId) {
            base.Channel.CloseUserProjectSession(projectId);
        }
        
        public System.Threading.Tasks.Task CloseUserProjectSessionAsync(string projectId) {
            return base.Channel.CloseUserProjectSessionAsync(projectId);
        }
        
        public void CloseSession() {
            base.Channel.CloseSession();
        }
        
        public System.Threading.Tasks.Task CloseSessionAsync() {
            return base.Channel.CloseSessionAsync();
        }
        
        public ElleRen.Core.GarreTixServiceReference.ProjectDefinition[] GetOpenProjects() {
            return base.Channel.GetOpenProjects();
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.ProjectDefinition[]> GetOpenProjectsAsync() {
            return base.Channel.GetOpenProjectsAsync();
        }
        
        public bool AddSolution(string name, string description) {
            return base.Channel.AddSolution(name, description);
        }
        
        public System.Threading.Tasks.Task<bool> AddSolutionAsync(string name, string description) {
            return base.Channel.AddSolutionAsync(name, description);
        }
        
        public bool SetSolutionInfo(string id, string name, string description) {
            return base.Channel.SetSolutionInfo(id, name, description);
        }
        
        public System.Threading.Tasks.Task<bool> SetSolutionInfoAsync(string id, string name, string description) {
            return base.Channel.SetSolutionInfoAsync(id, name, description);
        }
        
        public bool AddFolder(string folderPath, string name, string description) {
            return base.Channel.AddFolder(folderPath, name, description);
        }
        
        public System.Threading.Tasks.Task<bool> AddFolderAsync(string folderPath, string name, string description) {
            return base.Channel.AddFolderAsync(folderPath, name, description);
        }
        
        public bool RemoveFolder(string folderPath, string id, bool irreversibleDelete) {
            return base.Channel.RemoveFolder(folderPath, id, irreversibleDelete);
        }
        
        public System.Threading.Tasks.Task<bool> RemoveFolderAsync(string folderPath, string id, bool irreversibleDelete) {
            return base.Channel.RemoveFolderAsync(folderPath, id, irreversibleDelete);
        }
        
        public bool DeleteSolution(string id, bool irreversibleDelete) {
            return base.Channel.DeleteSolution(id, irreversibleDelete);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteSolutionAsync(string id, bool irreversibleDelete) {
            return base.Channel.DeleteSolutionAsync(id, irreversibleDelete);
        }
        
        public bool RestoreDeletedSolution(string id) {
            return base.Channel.RestoreDeletedSolution(id);
        }
        
        public System.Threading.Tasks.Task<bool> RestoreDeletedSolutionAsync(string id) {
            return base.Channel.RestoreDeletedSolutionAsync(id);
        }
        
        public bool RestoreDeletedItem(string id) {
            return base.Channel.RestoreDeletedItem(id);
        }
        
        public System.Threading.Tasks.Task<bool> RestoreDeletedItemAsync(string id) {
            return base.Channel.RestoreDeletedItemAsync(id);
        }
        
        public ElleRen.Core.GarreTixServiceReference.FolderDefinition[] ListFolders(string folderPath, string pattern) {
            return base.Channel.ListFolders(folderPath, pattern);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.FolderDefinition[]> ListFoldersAsync(string folderPath, string pattern) {
            return base.Channel.ListFoldersAsync(folderPath, pattern);
        }
        
        public ElleRen.Core.GarreTixServiceReference.FileDefinition[] ListFiles(string folderPath, string pattern, bool allSubFolders) {
            return base.Channel.ListFiles(folderPath, pattern, allSubFolders);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.FileDefinition[]> ListFilesAsync(string folderPath, string pattern, bool allSubFolders) {
            return base.Channel.ListFilesAsync(folderPath, pattern, allSubFolders);
        }
        
        public ElleRen.Core.GarreTixServiceReference.ProjectDefinition[] ListProjects(string folderPath, string pattern) {
            return base.Channel.ListProjects(folderPath, pattern);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.ProjectDefinition[]> ListProjectsAsync(string folderPath, string pattern) {
            return base.Channel.ListProjectsAsync(folderPath, pattern);
        }
        
        public ElleRen.Core.GarreTixServiceReference.SolutionDefinition[] ListSolutions() {
            return base.Channel.ListSolutions();
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.SolutionDefinition[]> ListSolutionsAsync() {
            return base.Channel.ListSolutionsAsync();
        }
        
        public ElleRen.Core.GarreTixServiceReference.RepositoryItemDefinition[] ListDeletedItems() {
            return base.Channel.ListDeletedItems();
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.RepositoryItemDefinition[]> ListDeletedItemsAsync() {
            return base.Channel.ListDeletedItemsAsync();
        }
        
        public bool SetUserRightForFolder(string[] userIds, string[] folderId, ElleRen.Core.GarreTixServiceReference.Right[] rights, bool allow, bool recursively) {
            return base.Channel.SetUserRightForFolder(userIds, folderId, rights, allow, recursively);
        }
        
        public System.Threading.Tasks.Task<bool> SetUserRightForFolderAsync(string[] userIds, string[] folderId, ElleRen.Core.GarreTixServiceReference.Right[] rights, bool allow, bool recursively) {
            return base.Channel.SetUserRightForFolderAsync(userIds, folderId, rights, allow, recursively);
        }
        
        public bool SetUserGroupRightForFolder(string[] userGroupIds, string[] folderId, ElleRen.Core.GarreTixServiceReference.Right[] rights, bool allow, bool recursively) {
            return base.Channel.SetUserGroupRightForFolder(userGroupIds, folderId, rights, allow, recursively);
        }
        
        public System.Threading.Tasks.Task<bool> SetUserGroupRightForFolderAsync(string[] userGroupIds, string[] folderId, ElleRen.Core.GarreTixServiceReference.Right[] rights, bool allow, bool recursively) {
            return base.Channel.SetUserGroupRightForFolderAsync(userGroupIds, folderId, rights, allow, recursively);
        }
        
        public bool SetUserRightForSolution(string[] userIds, string[] solutionId, ElleRen.Core.GarreTixServiceReference.Right[] rights, bool allow) {
            return base.Channel.SetUserRightForSolution(userIds, solutionId, rights, allow);
        }
        
        public System.Threading.Tasks.Task<bool> SetUserRightForSolutionAsync(string[] userIds, string[] solutionId, ElleRen.Core.GarreTixServiceReference.Right[] rights, bool allow) {
            return base.Channel.SetUserRightForSolutionAsync(userIds, solutionId, rights, allow);
        }
        
        public bool SetUserGroupRightForSolution(string[] userGroupIds, string[] solutionId, ElleRen.Core.GarreTixServiceReference.Right[] rights, bool allow) {
            return base.Channel.SetUserGroupRightForSolution(userGroupIds, solutionId, rights, allow);
        }
        
        public System.Threading.Tasks.Task<bool> SetUserGroupRightForSolutionAsync(string[] userGroupIds, string[] solutionId, ElleRen.Core.GarreTixServiceReference.Right[] rights, bool allow) {
            return base.Channel.SetUserGroupRightForSolutionAsync(userGroupIds, solutionId, rights, allow);
        }
        
        public bool SetUserRightForItem(string[] userIds, string[] itemId, ElleRen.Core.GarreTixServiceReference.Right[] rights, bool allow) {
            return base.Channel.SetUserRightForItem(userIds, itemId, rights, allow);
        }
        
        public System.Threading.Tasks.Task<bool> SetUserRightForItemAsync(string[] userIds, string[] itemId, ElleRen.Core.GarreTixServiceReference.Right[] rights, bool allow) {
            return base.Channel.SetUserRightForItemAsync(userIds, itemId, rights, allow);
        }
        
        public bool SetUserGroupRightForItem(string[] userGroupIds, string[] itemId, ElleRen.Core.GarreTixServiceReference.Right[] rights, bool allow) {
            return base.Channel.SetUserGroupRightForItem(userGroupIds, itemId, rights, allow);
        }
        
        public System.Threading.Tasks.Task<bool> SetUserGroupRightForItemAsync(string[] userGroupIds, string[] itemId, ElleRen.Core.GarreTixServiceReference.Right[] rights, bool allow) {
            return base.Channel.SetUserGroupRightForItemAsync(userGroupIds, itemId, rights, allow);
        }
        
        public void SetChange(ElleRen.Core.GarreTixServiceReference.DataRequest data) {
            base.Channel.SetChange(data);
        }
        
        public System.Threading.Tasks.Task SetChangeAsync(ElleRen.Core.GarreTixServiceReference.DataRequest data) {
            return base.Channel.SetChangeAsync(data);
        }
        
        public void SetChanges(ElleRen.Core.GarreTixServiceReference.DataRequest[] data) {
            base.Channel.SetChanges(data);
        }
        
        public System.Threading.Tasks.Task SetChangesAsync(ElleRen.Core.GarreTixServiceReference.DataRequest[] data) {
            return base.Channel.SetChangesAsync(data);
        }
        
        public ElleRen.Core.GarreTixServiceReference.ObjectChuckData GetObjects(string projectId, string[] objectIds, long timestamp) {
            return base.Channel.GetObjects(projectId, objectIds, timestamp);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.ObjectChuckData> GetObjectsAsync(string projectId, string[] objectIds, long timestamp) {
            return base.Channel.GetObjectsAsync(projectId, objectIds, timestamp);
        }
        
        public ElleRen.Core.GarreTixServiceReference.ObjectChuckData GetObject(string projectId, string objectId, long timestamp) {
            return base.Channel.GetObject(projectId, objectId, timestamp);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.ObjectChuckData> GetObjectAsync(string projectId, string objectId, long timestamp) {
            return base.Channel.GetObjectAsync(projectId, objectId, timestamp);
        }
        
        public ElleRen.Core.GarreTixServiceReference.ObjectChuckData GetObjectNextChunk(string objectId, string downloadingSessionId, int chunkOffset) {
            return base.Channel.GetObjectNextChunk(objectId, downloadingSessionId, chunkOffset);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.ObjectChuckData> GetObjectNextChunkAsync(string objectId, string downloadingSessionId, int chunkOffset) {
            return base.Channel.GetObjectNextChunkAsync(objectId, downloadingSessionId, chunkOffset);
        }
        
        public ElleRen.Core.GarreTixServiceReference.DataRequests ResendRequestAfter(long requestTimestamp, string projectId, string clientToken) {
            return base.Channel.ResendRequestAfter(requestTimestamp, projectId, clientToken);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.DataRequests> ResendRequestAfterAsync(long requestTimestamp, string projectId, string clientToken) {
            return base.Channel.ResendRequestAfterAsync(requestTimestamp, projectId, clientToken);
        }
        
        public long GetLastSaveTimestamp(string projectId) {
            return base.Channel.GetLastSaveTimestamp(projectId);
        }
        
        public System.Threading.Tasks.Task<long> GetLastSaveTimestampAsync(string projectId) {
            return base.Channel.GetLastSaveTimestampAsync(projectId);
        }
        
        public ElleRen.Core.GarreTixServiceReference.NameMap[] GetNameMap() {
            return base.Channel.GetNameMap();
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.NameMap[]> GetNameMapAsync() {
            return base.Channel.GetNameMapAsync();
        }
        
        public bool UploadProject(ElleRen.Core.GarreTixServiceReference.ObjectChuckData request) {
            return base.Channel.UploadProject(request);
        }
        
        public System.Threading.Tasks.Task<bool> UploadProjectAsync(ElleRen.Core.GarreTixServiceReference.ObjectChuckData request) {
            return base.Channel.UploadProjectAsync(request);
        }
        
        public ElleRen.Core.GarreTixServiceReference.LogItemDefinition[] GetLogs(System.DateTime fromDate, System.DateTime toDate, string projectId, int skip, int take) {
            return base.Channel.GetLogs(fromDate, toDate, projectId, skip, take);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.LogItemDefinition[]> GetLogsAsync(System.DateTime fromDate, System.DateTime toDate, string projectId, int skip, int take) {
            return base.Channel.GetLogsAsync(fromDate, toDate, projectId, skip, take);
        }
        
        public ElleRen.Core.GarreTixServiceReference.LogItemDefinition[] GetLastLogs(string projectId, System.Nullable<System.DateTime> toDate, int skip, int take) {
            return base.Channel.GetLastLogs(projectId, toDate, skip, take);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.LogItemDefinition[]> GetLastLogsAsync(string projectId, System.Nullable<System.DateTime> toDate, int skip, int take) {
            return base.Channel.GetLastLogsAsync(projectId, toDate, skip, take);
        }
        
        public int LockModelElements(string projectId, string[] elementIds) {
            return base.Channel.LockModelElements(projectId, elementIds);
        }
        
        public System.Threading.Tasks.Task<int> LockModelElementsAsync(string projectId, string[] elementIds) {
            return base.Channel.LockModelElementsAsync(projectId, elementIds);
        }
        
        public int UnlockModelElements(string projectId, string[] elementIds) {
            return base.Channel.UnlockModelElements(projectId, elementIds);
        }
        
        public System.Threading.Tasks.Task<int> UnlockModelElementsAsync(string projectId, string[] elementIds) {
            return base.Channel.UnlockModelElementsAsync(projectId, elementIds);
        }
        
        public int LockDiagrams(string projectId, string[] diagramIds) {
            return base.Channel.LockDiagrams(projectId, diagramIds);
        }
        
        public System.Threading.Tasks.Task<int> LockDiagramsAsync(string projectId, string[] diagramIds) {
            return base.Channel.LockDiagramsAsync(projectId, diagramIds);
        }
        
        public int UnlockDiagrams(string projectId, string[] diagramIds) {
            return base.Channel.UnlockDiagrams(projectId, diagramIds);
        }
        
        public System.Threading.Tasks.Task<int> UnlockDiagramsAsync(string projectId, string[] diagramIds) {
            return base.Channel.UnlockDiagramsAsync(projectId, diagramIds);
        }
        
        public int LockFolders(string projectId, string[] folderIds) {
            return base.Channel.LockFolders(projectId, folderIds);
        }
        
        public System.Threading.Tasks.Task<int> LockFoldersAsync(string projectId, string[] folderIds) {
            return base.Channel.LockFoldersAsync(projectId, folderIds);
        }
        
        public int UnlockFolders(string projectId, string[] folderIds) {
            return base.Channel.UnlockFolders(projectId, folderIds);
        }
        
        public System.Threading.Tasks.Task<int> UnlockFoldersAsync(string projectId, string[] folderIds) {
            return base.Channel.UnlockFoldersAsync(projectId, folderIds);
        }
        
        public bool LockProject(string projectId) {
            return base.Channel.LockProject(projectId);
        }
        
        public System.Threading.Tasks.Task<bool> LockProjectAsync(string projectId) {
            return base.Channel.LockProjectAsync(projectId);
        }
        
        public bool UnlockProject(string projectId) {
            return base.Channel.UnlockProject(projectId);
        }
        
        public System.Threading.Tasks.Task<bool> UnlockProjectAsync(string projectId) {
            return base.Channel.UnlockProjectAsync(projectId);
        }
        
        public ElleRen.Core.GarreTixServiceReference.LockDefinition[] GetLocks(string projectId) {
            return base.Channel.GetLocks(projectId);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.LockDefinition[]> GetLocksAsync(string projectId) {
            return base.Channel.GetLocksAsync(projectId);
        }
        
        public ElleRen.Core.GarreTixServiceReference.UserDefinition[] GetActiveUsers(string projectId) {
            return base.Channel.GetActiveUsers(projectId);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.UserDefinition[]> GetActiveUsersAsync(string projectId) {
            return base.Channel.GetActiveUsersAsync(projectId);
        }
        
        public ElleRen.Core.GarreTixServiceReference.UserDefinition[] GetAllActiveUsers() {
            return base.Channel.GetAllActiveUsers();
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.UserDefinition[]> GetAllActiveUsersAsync() {
            return base.Channel.GetAllActiveUsersAsync();
        }
        
        public int GetNextTaskId(string projectId) {
            return base.Channel.GetNextTaskId(projectId);
        }
        
        public System.Threading.Tasks.Task<int> GetNextTaskIdAsync(string projectId) {
            return base.Channel.GetNextTaskIdAsync(projectId);
        }
        
        public string CreateNewTaskProject(string name, string path) {
            return base.Channel.CreateNewTaskProject(name, path);
        }
        
        public System.Threading.Tasks.Task<string> CreateNewTaskProjectAsync(string name, string path) {
            return base.Channel.CreateNewTaskProjectAsync(name, path);
        }
        
        public void OpenTaskRepository(string taskRepositoryId) {
            base.Channel.OpenTaskRepository(taskRepositoryId);
        }
        
        public System.Threading.Tasks.Task OpenTaskRepositoryAsync(string taskRepositoryId) {
            return base.Channel.OpenTaskRepositoryAsync(taskRepositoryId);
        }
        
        public ElleRen.Core.GarreTixServiceReference.ProjectDefinition[] GetTaskProjects(string path) {
            return base.Channel.GetTaskProjects(path);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.ProjectDefinition[]> GetTaskProjectsAsync(string path) {
            return base.Channel.GetTaskProjectsAsync(path);
        }
        
        public ElleRen.Core.GarreTixServiceReference.TaskDefinition[] LoadTasks(string projectId, string[] assigneesIds, System.Nullable<System.DateTime> fromDate, System.Nullable<System.DateTime> toDate, string text, string[] sprints, string[] projects, string[] modules, string[] versions, string[] statuses, string[] taskTypes, int skip, int take) {
            return base.Channel.LoadTasks(projectId, assigneesIds, fromDate, toDate, text, sprints, projects, modules, versions, statuses, taskTypes, skip, take);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.TaskDefinition[]> LoadTasksAsync(string projectId, string[] assigneesIds, System.Nullable<System.DateTime> fromDate, System.Nullable<System.DateTime> toDate, string text, string[] sprints, string[] projects, string[] modules, string[] versions, string[] statuses, string[] taskTypes, int skip, int take) {
            return base.Channel.LoadTasksAsync(projectId, assigneesIds, fromDate, toDate, text, sprints, projects, modules, versions, statuses, taskTypes, skip, take);
        }
        
        public void SendMessage(string text, string projectId, string userId) {
            base.Channel.SendMessage(text, projectId, userId);
        }
        
        public System.Threading.Tasks.Task SendMessageAsync(string text, string projectId, string userId) {
            return base.Channel.SendMessageAsync(text, projectId, userId);
        }
        
        public ElleRen.Core.GarreTixServiceReference.UserMessage[] GetMessages(string recipientId) {
            return base.Channel.GetMessages(recipientId);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.UserMessage[]> GetMessagesAsync(string recipientId) {
            return base.Channel.GetMessagesAsync(recipientId);
        }
        
        public ElleRen.Core.GarreTixServiceReference.UserMessageInfo[] GetMessageInfos() {
            return base.Channel.GetMessageInfos();
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.UserMessageInfo[]> GetMessageInfosAsync() {
            return base.Channel.GetMessageInfosAsync();
        }
        
        public bool DeleteMessages(System.DateTime toDate) {
            return base.Channel.DeleteMessages(toDate);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteMessagesAsync(System.DateTime toDate) {
            return base.Channel.DeleteMessagesAsync(toDate);
        }
        
        public string CreateCommonDataRepository(string path) {
            return base.Channel.CreateCommonDataRepository(path);
        }
        
        public System.Threading.Tasks.Task<string> CreateCommonDataRepositoryAsync(string path) {
            return base.Channel.CreateCommonDataRepositoryAsync(path);
        }
        
        public string OpenCommonDataRepository(string path, bool createIfNotExists) {
            return base.Channel.OpenCommonDataRepository(path, createIfNotExists);
        }
        
        public System.Threading.Tasks.Task<string> OpenCommonDataRepositoryAsync(string path, bool createIfNotExists) {
            return base.Channel.OpenCommonDataRepositoryAsync(path, createIfNotExists);
        }
        
        public ElleRen.Core.GarreTixServiceReference.ObjectChuckData DownloadFile(string path, int chunkIndex, int chunkSize, string downloadingSessionId) {
            return base.Channel.DownloadFile(path, chunkIndex, chunkSize, downloadingSessionId);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.ObjectChuckData> DownloadFileAsync(string path, int chunkIndex, int chunkSize, string downloadingSessionId) {
            return base.Channel.DownloadFileAsync(path, chunkIndex, chunkSize, downloadingSessionId);
        }
        
        public string CreateNewFile(string fileName, string uid) {
            return base.Channel.CreateNewFile(fileName, uid);
        }
        
        public System.Threading.Tasks.Task<string> CreateNewFileAsync(string fileName, string uid) {
            return base.Channel.CreateNewFileAsync(fileName, uid);
        }
        
        public bool UploadFile(ElleRen.Core.GarreTixServiceReference.ObjectChuckData request) {
            return base.Channel.UploadFile(request);
        }
        
        public System.Threading.Tasks.Task<bool> UploadFileAsync(ElleRen.Core.GarreTixServiceReference.ObjectChuckData request) {
            return base.Channel.UploadFileAsync(request);
        }
        
        public bool DeleteFileById(string folderPath, string id, bool irreversibleDelete) {
            return base.Channel.DeleteFileById(folderPath, id, irreversibleDelete);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteFileByIdAsync(string folderPath, string id, bool irreversibleDelete) {
            return base.Channel.DeleteFileByIdAsync(folderPath, id, irreversibleDelete);
        }
        
        public bool DeleteFile(string filename, bool irreversibleDelete) {
            return base.Channel.DeleteFile(filename, irreversibleDelete);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteFileAsync(string filename, bool irreversibleDelete) {
            return base.Channel.DeleteFileAsync(filename, irreversibleDelete);
        }
        
        public System.DateTime GetRepositoryItemLastChange(string path) {
            return base.Channel.GetRepositoryItemLastChange(path);
        }
        
        public System.Threading.Tasks.Task<System.DateTime> GetRepositoryItemLastChangeAsync(string path) {
            return base.Channel.GetRepositoryItemLastChangeAsync(path);
        }
        
        public System.Collections.Generic.Dictionary<string, System.Nullable<System.DateTime>> GetRepositoryItemLastChanges(string[] paths) {
            return base.Channel.GetRepositoryItemLastChanges(paths);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, System.Nullable<System.DateTime>>> GetRepositoryItemLastChangesAsync(string[] paths) {
            return base.Channel.GetRepositoryItemLastChangesAsync(paths);
        }
        
        public ElleRen.Core.GarreTixServiceReference.RepositoryItemDefinition GetRepositoryItemInfo(string path) {
            return base.Channel.GetRepositoryItemInfo(path);
        }
        
        public System.Threading.Tasks.Task<ElleRen.Core.GarreTixServiceReference.RepositoryItemDefinition> GetRepositoryItemInfoAsync(string path) {
            return base.Channel.GetRepositoryItemInfoAsync(path);
        }
        
        public bool RepositoryItemExists(string path) {
            return base.Channel.RepositoryItemExists(path);
        }
        
        public System.Threading.Tasks.Task<bool> RepositoryItemExistsAsync(string path) {
            return base.Channel.RepositoryItemExistsAsync(path);
        }
        
        public bool FolderExists(string path) {
            return base.Channel.FolderExists(path);
        }
        
        public System.Threading.Tasks.Task<bool> FolderExistsAsync(string path) {
            return base.Channel.FolderExistsAsync(path);
        }
        
        public bool FileExists(string path) {
            return base.Channel.FileExists(path);
        }
        
        public System.Threading.Tasks.Task<bool> FileExistsAsync(string path) {
            return base.Channel.FileExistsAsync(path);
        }
        
        public void SetFileInfo(string id, string name, string description) {
            base.Channel.SetFileInfo(id, name, description);
        }
        
        public System.Threading.Tasks.Task SetFileInfoAsync(string id, string name, string description) {
            return base.Channel.SetFileInfoAsync(id, name, description);
        }
        
        public void SetFileUserRights(string id, ElleRen.Core.GarreTixServiceReference.UserRightDefinition[] userRights) {
            base.Channel.SetFileUserRights(id, userRights);
        }
        
        public System.Threading.Tasks.Task SetFileUserRightsAsync(string id, ElleRen.Core.GarreTixServiceReference.UserRightDefinition[] userRights) {
            return base.Channel.SetFileUserRightsAsync(id, userRights);
        }
        
        public void CopyFolder(string sourcePath, string destinationPath, bool overwrite) {
            base.Channel.CopyFolder(sourcePath, destinationPath, overwrite);
        }
        
        public System.Threading.Tasks.Task CopyFolderAsync(string sourcePath, string destinationPath, bool overwrite) {
            return base.Channel.CopyFolderAsync(sourcePath, destinationPath, overwrite);
        }
        
        public void CopyFile(string sourcePath, string destinationPath, bool overwrite) {
            base.Channel.CopyFile(sourcePath, destinationPath, overwrite);
        }
        
        public System.Threading.Tasks.Task CopyFileAsync(string sourcePath, string destinationPath, bool overwrite) {
            return base.Channel.CopyFileAsync(sourcePath, destinationPath, overwrite);
        }
        
        public void CreateFolders(string folderPath) {
            base.Channel.CreateFolders(folderPath);
        }
        
        public System.Threading.Tasks.Task CreateFoldersAsync(string folderPath) {
            return base.Channel.CreateFoldersAsync(folderPath);
        }
        
        public void DeleteFolder(string folderPath, bool recursive) {
            base.Channel.DeleteFolder(folderPath, recursive);
        }
        
        public System.Threading.Tasks.Task DeleteFolderAsync(string folderPath, bool recursive) {
            return base.Channel.DeleteFolderAsync(folderPath, recursive);
        }
        
        public void Move(string sourcePath, string destinationPath) {
            base.Channel.Move(sourcePath, destinationPath);
        }
        
        public System.Threading.Tasks.Task MoveAsync(string sourcePath, string destinationPath) {
            return base.Channel.MoveAsync(sourcePath, destinationPath);
        }
        
        public void ShutDown() {
            base.Channel.ShutDown();
        }
        
        public System.Threading.Tasks.Task ShutDownAsync() {
            return base.Channel.ShutDownAsync();
        }
        
        public void Restart() {
            base.Channel.Restart();
        }
        
        public System.Threading.Tasks.Task RestartAsync() {
            return base.Channel.RestartAsync();
        }
        
        public void ConfirmProcessedRequest(long timestamp) {
            base.Channel.ConfirmProcessedRequest(timestamp);
        }
        
        public System.Threading.Tasks.Task ConfirmProcessedRequestAsync(long timestamp) {
            return base.Channel.ConfirmProcessedRequestAsync(timestamp);
        }
        
        public void SetSystemLogging(bool enabled) {
            base.Channel.SetSystemLogging(enabled);
        }
        
        public System.Threading.Tasks.Task SetSystemLoggingAsync(bool enabled) {
            return base.Channel.SetSystemLoggingAsync(enabled);
        }
    }
}
