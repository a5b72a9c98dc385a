using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Grpc.Core.Interceptors;
using ElleRen.Core.GarreTixServiceReference;

namespace ElleRen.Core.Client
{
    /// <summary>
    /// The program's client of the team server: each call goes to the server's gRPC service
    /// (GarreTixGrpcService) at <see cref="ServiceUrl"/> ("host:port", from the program's settings),
    /// with the session token that <see cref="LogIn"/> received sent as the "token" header.
    /// </summary>
    public class GarreTixClient : IDisposable
    {
        readonly bool allowAdmin;
        System.Threading.CancellationTokenSource listening = new System.Threading.CancellationTokenSource();
        Credentials credentials;
        Channel channel;
        GarreTixGrpcService.GarreTixGrpcServiceClient service;
        string sessionToken;

        public GarreTixClient(IWin32Window owner, Credentials credentials)
        {
            Owner = owner;
            this.credentials = credentials;
        }

        public GarreTixClient(IWin32Window owner, string login, string password, bool allowAdmin)
            : this(owner, new Credentials(login, password))
        {
            this.allowAdmin = allowAdmin;
        }

        /// <summary>The window that the client's feeds go to: the window that holds the client's project.</summary>
        public IWin32Window Owner { get; set; }
        public string ServiceUrl { get; set; }
        public bool AllowTypeMapBuilding { get; set; }
        public int OpenTimeout { get; set; }
        public int SendTimeout { get; set; }
        public int ReceiveTimeout { get; set; }
        public int DataChunkSize { get; set; }
        public string UpnIdentityName { get; set; }
        public string DnsIdentityName { get; set; }
        public string SpnIdentityName { get; set; }
        public bool IsLoggedIn => !string.IsNullOrEmpty(sessionToken);
        public bool IsDisposed { get; private set; }
        public string UserId { get; private set; }
        public string ProjectId { get; set; }
        /// <summary>The project open through this client (a model project or a task project).</summary>
        public object Project { get; set; }
        /// <summary>The data of the project that <see cref="OpenProject"/> opened, as the server keeps it.</summary>
        public byte[] ProjectData { get; private set; }

        Metadata Headers => new Metadata { { "token", sessionToken ?? "" } };

        /// <summary>The service and the call headers, for the floating licence requests (FloatingLicenseProcessor).</summary>
        internal GarreTixGrpcService.GarreTixGrpcServiceClient Service => service;

        internal Metadata CallHeaders => Headers;

        /// <summary>Connects to the server and logs in with the credentials given, when they hold a password.</summary>
        public async Task Open()
        {
            channel = new Channel(ServiceUrl, ChannelCredentials.Insecure);
            if (OpenTimeout > 0)
                await channel.ConnectAsync(DateTime.UtcNow.AddSeconds(OpenTimeout));
            service = new GarreTixGrpcService.GarreTixGrpcServiceClient(channel.Intercept(new FaultInterceptor()));
            if (!string.IsNullOrEmpty(credentials?.Password))
                await LogIn(credentials.Login, credentials.Password);
        }

        /// <summary>Logs in; a refused login leaves <see cref="IsLoggedIn"/> false.</summary>
        public async Task LogIn(string login, string password)
        {
            credentials = new Credentials(login, password);
            // the feeds of an earlier login end, so that each update comes once however often the client logs in
            listening.Cancel();
            listening = new System.Threading.CancellationTokenSource();
            var response = await service.LoginAsync(new LoginRequest { Login = login ?? "", PasswordHash = password ?? "", AllowAdmin = allowAdmin }, Headers);
            sessionToken = response.ResponseData;
            UserId = IsLoggedIn ? (await service.GetUserIdAsync(new GetUserIdRequest { Login = login }, Headers)).ResponseData : null;
            if (IsLoggedIn && Owner is IMainForm)
            {
                var subscription = new SubscribeRequest { UserId = UserId ?? "" };
                Listen(service.MessageSent(subscription, Headers, cancellationToken: listening.Token), (mainForm, x) => mainForm.NotifyMessageSent(x.Message));
                Listen(service.UserLoggedStatusChanged(subscription, Headers, cancellationToken: listening.Token), (mainForm, x) =>
                {
                    if (x.SetLoggedIn)
                        mainForm.NotifyUserLoggedIn(x.User);
                    else
                        mainForm.NotifyUserLoggedOut(x.User);
                });
            }
        }

        /// <summary>
        /// Hands each update of a server's feed (the messages sent to this user, the users who log in and out) to the main
        /// window that holds the client now, on its thread, until the client is disposed or logs in again; a window
        /// that holds a server project takes them from the client of that project only.
        /// </summary>
        async void Listen<T>(AsyncServerStreamingCall<T> call, Action<IMainForm, T> notify)
        {
            try
            {
                using (call)
                    while (await call.ResponseStream.MoveNext(listening.Token))
                    {
                        T update = call.ResponseStream.Current;
                        if (Owner is IMainForm mainForm && Owner is Control window && (mainForm.SimClient ?? this) == this)
                            window.BeginInvoke(new Action(() => notify(mainForm, update)));
                    }
            }
            // the session ended, or the window closed
            catch (Exception ex) when (ex is RpcException || ex is InvalidOperationException)
            {
            }
        }

        public async Task<UserSettings> GetUserSettings()
            => (await service.GetUserSettingsAsync(new GetUserSettingsRequest(), Headers)).ResponseData;

        public async Task SetUserSettingsAsync(UserSettings settings)
            => await service.SetUserSettingsAsync(new SetUserSettingsRequest { Settings = settings }, Headers);

        public string GetUserName(string userId)
            => service.GetUserName(new GetUserNameRequest { Id = userId ?? "" }, Headers).ResponseData;

        /// <summary>Locks held in the project; <paramref name="refresh"/> is kept for the callers, every call asks the server.</summary>
        public async Task<List<LockDefinition>> GetLocks(string projectId, bool refresh)
            => (await service.GetLocksAsync(new GetLocksRequest { ProjectId = projectId ?? "" }, Headers)).ResponseData.ToList();

        public async Task ReleaseLocks(IEnumerable<string> objectIds)
        {
            var request = new UnlockModelElementsRequest { ProjectId = ProjectId ?? "" };
            request.ElementIds.AddRange(objectIds);
            await service.UnlockModelElementsAsync(request, Headers);
        }

        /// <summary>Up to <paramref name="take"/> log items before <paramref name="toDate"/>, of the open project only when <paramref name="projectOnly"/>.</summary>
        public async Task<List<LogItemDefinition>> GetLastLogs(DateTime toDate, int skip, int take, bool projectOnly)
        {
            var request = new GetLastLogsRequest { ProjectId = projectOnly ? ProjectId ?? "" : "", ToDate = Timestamp.FromDateTime(toDate.ToUniversalTime()), Skip = skip, Take = take };
            return (await service.GetLastLogsAsync(request, Headers)).ResponseData.ToList();
        }

        /// <summary>
        /// The user's licence from the server, which sends its key and file encrypted for this user
        /// (GarreTixService.GetLicenseInfo); the program's licence checks still judge the file.
        /// </summary>
        public UserLicense GetUserLicense()
        {
            string login = credentials?.Login ?? "";
            UserLicenseInfo info = service.GetLicenseInfo(new GetLicenseInfoRequest { UserName = login }, Headers).ResponseData;
            if (info == null || string.IsNullOrEmpty(info.LicenseKey))
                throw new NoLicenseKeyAvailableException();
            try
            {
                return new UserLicense(GarreTix.Common.Utils.CryptoUtils.DecryptString("LICENSE_KEY_PLACEHOLDER-" + login, info.LicenseKey),
                    GarreTix.Common.Utils.CryptoUtils.DecryptString("LICENSE_FILE_KEY_PLACEHOLDER-" + login, info.LicenseFile));
            }
            catch (Exception ex)
            {
                throw new InvalidLicenseKeyException(ex);
            }
        }

        public List<UserDefinition> GetUsers(bool includingDeleted)
            => service.GetUsers(new GetUsersRequest { IncludingDeleted = includingDeleted }, Headers).ResponseData.ToList();

        /// <summary>Adds the user when the server has none with its id, else changes it.</summary>
        public bool SetUser(UserDefinition user)
        {
            var request = new SetUserInfoRequest { UserId = user.Id ?? "", LicenseId = user.LicenseId ?? "", UserName = user.Name ?? "", Description = user.Description ?? "", Login = user.Login ?? "", Password = user.PasswordHash ?? "" };
            request.AllowedActions.AddRange(user.AllowedActions);
            return service.SetUserInfo(request, Headers).ResponseData;
        }

        public bool LockUser(UserDefinition user) => service.LockUser(new LockUserRequest { UserId = user.Id }, Headers).ResponseData;

        public bool UnlockUser(UserDefinition user) => service.UnlockUser(new UnlockUserRequest { UserId = user.Id }, Headers).ResponseData;

        public bool DeleteUser(UserDefinition user) => service.DeleteUser(new DeleteUserRequest { UserId = user.Id }, Headers).ResponseData;

        /// <summary>Whether a user that is not deleted has this login.</summary>
        public bool UserLoginExists(string login)
            => !string.IsNullOrEmpty(service.GetExistingUserId(new GetExistingUserIdRequest { Login = login ?? "" }, Headers).ResponseData);

        public bool IsActionAllowed(ActionType actionType)
            => service.IsActionAllowed(new IsActionAllowedRequest { ActionType = (int)actionType }, Headers).ResponseData;

        /// <summary>Deletes the messages sent up to <paramref name="toDate"/>.</summary>
        public bool DeleteMessages(DateTime toDate)
            => service.DeleteMessages(new DeleteMessagesRequest { ToDate = Timestamp.FromDateTime(toDate.ToUniversalTime()) }, Headers).ResponseData;

        /// <summary>The licences of the server that no user holds yet.</summary>
        public List<string> GetFreeLicenses() => service.GetFreeLicenses(new GetFreeLicensesRequest(), Headers).ResponseData.ToList();

        /// <summary>The server's licence files; <paramref name="refresh"/> is kept for the callers, every call asks the server.</summary>
        public List<LicenseFileInfo> GetLicenseFiles(bool refresh)
            => service.GetLicenseFiles(new GetLicenseFilesRequest(), Headers).ResponseData.ToList();

        /// <summary>Hands a licence key file's text to the server, which checks it.</summary>
        public bool InsertLicense(string licenseKey) => service.SetLicense(new SetLicenseRequest { LicenseKey = licenseKey }, Headers).ResponseData;

        public bool RemoveLicense(string fileName) => service.RemoveLicense(new RemoveLicenseRequest { Name = fileName }, Headers).ResponseData;

        /// <summary>The project, folder or file at a path of the repository; null when nothing stands there.</summary>
        public async Task<IListedRepositoryItem> GetRepositoryItemInfo(string path)
            => ListedRepositoryItem.From((await service.GetRepositoryItemInfoAsync(new GetRepositoryItemInfoRequest { Path = path ?? "" }, Headers)).ResponseData);

        public ListedFolder[] ListFolders(string folderPath, string pattern)
            => service.ListFolders(new ListFoldersRequest { FolderPath = folderPath ?? "", Pattern = pattern ?? "" }, Headers).ResponseData.Select(x => new ListedFolder(x)).ToArray();

        public ListedProject[] ListProjects(string folderPath, string pattern)
            => service.ListProjects(new ListProjectsRequest { FolderPath = folderPath ?? "", Pattern = pattern ?? "" }, Headers).ResponseData.Select(x => new ListedProject(x)).ToArray();

        public ListedFile[] ListFiles(string folderPath, string pattern, bool allSubFolders)
            => service.ListFiles(new ListFilesRequest { FolderPath = folderPath ?? "", Pattern = pattern ?? "", AllSubFolders = allSubFolders }, Headers).ResponseData.Select(x => new ListedFile(x)).ToArray();

        /// <summary>The projects that have a session open on the server.</summary>
        public ListedProject[] GetOpenProjects()
            => service.GetOpenProjects(new GetOpenProjectsRequest(), Headers).ResponseData.Select(x => new ListedProject(x)).ToArray();

        /// <summary>The log items between two dates, of one project when <paramref name="projectId"/> is given.</summary>
        public List<LogItemDefinition> GetLogs(DateTime fromDate, DateTime toDate, string projectId, int skip, int take)
        {
            var request = new GetLogsRequest { FromDate = Timestamp.FromDateTime(fromDate.ToUniversalTime()), ToDate = Timestamp.FromDateTime(toDate.ToUniversalTime()), ProjectId = projectId ?? "", Skip = skip, Take = take };
            return service.GetLogs(request, Headers).ResponseData.ToList();
        }

        /// <summary>For each user, how many messages were sent and when the last one was.</summary>
        public List<UserMessageInfo> GetMessageInfos() => service.GetMessageInfos(new GetMessageInfosRequest(), Headers).ResponseData.ToList();

        public SolutionDefinition[] ListSolutions()
            => service.ListSolutions(new ListSolutionsRequest(), Headers).ResponseData.Select(x => new SolutionDefinition(x)).ToArray();

        /// <summary>The solutions, folders, projects and files in the trash.</summary>
        public List<object> ListDeletedItems()
            => service.ListDeletedItems(new ListDeletedItemsRequest(), Headers).ResponseData.Select(x => (object)ListedRepositoryItem.From(x)).Where(x => x != null).ToList();

        public bool AddSolution(string name, string description)
            => service.AddSolution(new AddSolutionRequest { Name = name ?? "", Description = description ?? "" }, Headers).ResponseData;

        public bool AddFolder(string folderPath, string name, string description)
            => service.AddFolder(new AddFolderRequest { FolderPath = folderPath ?? "", Name = name ?? "", Description = description ?? "" }, Headers).ResponseData;

        public bool DeleteSolution(string id, bool irreversibleDelete)
            => service.DeleteSolution(new DeleteSolutionRequest { Id = id, IrreversibleDelete = irreversibleDelete }, Headers).ResponseData;

        public bool DeleteProject(string folderPath, string id, bool irreversibleDelete)
            => service.DeleteProject(new DeleteProjectRequest { FolderPath = folderPath ?? "", Id = id, IrreversibleDelete = irreversibleDelete }, Headers).ResponseData;

        public bool RemoveFolder(string folderPath, string id, bool irreversibleDelete)
            => service.RemoveFolder(new RemoveFolderRequest { FolderPath = folderPath ?? "", Id = id, IrreversibleDelete = irreversibleDelete }, Headers).ResponseData;

        public bool RestoreDeletedItem(string id) => service.RestoreDeletedItem(new RestoreDeletedItemRequest { Id = id }, Headers).ResponseData;

        public bool RestoreDeletedSolution(string id) => service.RestoreDeletedSolution(new RestoreDeletedSolutionRequest { Id = id }, Headers).ResponseData;

        public void SetFileInfo(string id, string name, string description)
            => service.SetFileInfo(new SetFileInfoRequest { Id = id, Name = name ?? "", Description = description ?? "" }, Headers);

        public bool SetSolutionInfo(string id, string name, string description)
            => service.SetSolutionInfo(new SetSolutionInfoRequest { Id = id, Name = name ?? "", Description = description ?? "" }, Headers).ResponseData;

        public bool UnlockProject(string projectId) => service.UnlockProject(new UnlockProjectRequest { ProjectId = projectId }, Headers).ResponseData;

        /// <summary>Creates the folder and the folders above it that the repository lacks.</summary>
        public async Task CreateFolder(string folderPath)
            => await service.CreateFoldersAsync(new CreateFoldersRequest { FolderPath = folderPath ?? "" }, Headers);

        /// <summary>Stores a file at a path of the repository, sent <see cref="DataChunkSize"/> bytes at a time.</summary>
        public async Task UploadByteFile(string fileName, byte[] data)
        {
            string fileId = (await service.CreateNewFileAsync(new CreateNewFileRequest { FileName = fileName ?? "" }, Headers)).ResponseData;
            int chunkSize = DataChunkSize > 0 ? DataChunkSize : 1 << 16;
            for (int chunkIndex = 0; chunkIndex == 0 || chunkIndex * chunkSize < data.Length; chunkIndex++)
            {
                int offset = chunkIndex * chunkSize;
                var chunk = new ObjectChuckData { ObjectId = fileId, ChunkOffset = chunkIndex, ChunkSize = chunkSize, IsLast = offset + chunkSize >= data.Length,
                    ChunkData = Google.Protobuf.ByteString.CopyFrom(data, offset, Math.Min(chunkSize, data.Length - offset)) };
                await service.UploadFileAsync(new UploadFileRequest { Request = chunk }, Headers);
            }
        }

        /// <summary>
        /// Stores a project's file on the server, <see cref="DataChunkSize"/> bytes at a time; a project without an id is made
        /// first in the folder under the name. Returns the project's id, null when the server refused it.
        /// </summary>
        public async Task<string> UploadProject(string folderPath, string name, string projectId, byte[] data)
        {
            projectId ??= (await service.CreateNewProjectAsync(new CreateNewProjectRequest { Name = name ?? "", Path = folderPath ?? "" }, Headers)).ResponseData;
            int chunkSize = DataChunkSize > 0 ? DataChunkSize : 1 << 16;
            for (int offset = 0; offset == 0 || offset < data.Length; offset += chunkSize)
            {
                int size = Math.Min(chunkSize, data.Length - offset);
                var chunk = new ObjectChuckData { ObjectId = projectId ?? "", ChunkOffset = offset, ChunkSize = size, IsLast = offset + size >= data.Length,
                    ChunkData = Google.Protobuf.ByteString.CopyFrom(data, offset, size) };
                if (!(await service.UploadProjectAsync(new UploadProjectRequest { Request = chunk }, Headers)).ResponseData)
                    return null;
            }
            return projectId;
        }

        /// <summary>Opens a project on the server and downloads its data into <see cref="ProjectData"/>; returns its version.</summary>
        public async Task<Guid> OpenProject(string projectId)
        {
            string version = (await service.OpenProjectAsync(new OpenProjectRequest { ProjectId = projectId }, Headers)).ResponseData;
            ProjectId = projectId;
            ProjectData = (await DownloadProjectData(projectId)).Data;
            return Guid.TryParse(version, out Guid guid) ? guid : Guid.Empty;
        }

        /// <summary>Downloads a project's data chunk by chunk, <see cref="DataChunkSize"/> bytes at a time.</summary>
        public async Task<ProjectDataDownload> DownloadProjectData(string projectId)
        {
            var result = new ProjectDataDownload();
            var data = new System.IO.MemoryStream();
            // the server copies the project for the first chunk and names the copy in the session id that the next chunks send
            string downloadingSessionId = "";
            int chunkSize = DataChunkSize > 0 ? DataChunkSize : 1 << 16;
            for (int chunkIndex = 0; ; chunkIndex++)
            {
                var request = new DownloadProjectDataRequest { ProjectId = projectId, ChunkIndex = chunkIndex, ChunkSize = chunkSize, DownloadingSessionId = downloadingSessionId };
                ObjectChuckData chunk = (await service.DownloadProjectDataAsync(request, Headers)).ResponseData;
                if (chunk == null)
                    return result;
                data.Write(chunk.ChunkData.ToByteArray(), 0, chunk.ChunkSize);
                downloadingSessionId = chunk.DownloadingSessionId;
                if (Guid.TryParse(chunk.Version, out Guid version))
                    result.Version = version;
                if (chunk.IsLast)
                    break;
            }
            result.Data = data.ToArray();
            return result;
        }

        /// <summary>The objects of the open task project, by their id, as the server sent them.</summary>
        public ElleRen.Synchro.Serialization.SerializationMap Map { get; } = new ElleRen.Synchro.Serialization.SerializationMap();

        /// <summary>Creates a task project of the name in the folder (made when missing); returns its id.</summary>
        public async Task<string> CreateNewTaskProject(string path, string name)
            => (await service.CreateNewTaskProjectAsync(new CreateNewTaskProjectRequest { Name = name ?? "", Path = path ?? "" }, Headers)).ResponseData;

        /// <summary>Opens the task project on the server; the calls that follow name it.</summary>
        public async Task OpenTaskRepository(string taskRepositoryId)
        {
            await service.OpenTaskRepositoryAsync(new OpenTaskRepositoryRequest { TaskRepositoryId = taskRepositoryId ?? "" }, Headers);
            ProjectId = taskRepositoryId;
        }

        /// <summary>
        /// An object of the open project, downloaded chunk by chunk and made again with the server's
        /// type codes; the objects it names that <see cref="Map"/> holds are taken from there.
        /// </summary>
        public async Task<object> GetObject(string objectId)
        {
            ObjectChuckData chunk = (await service.GetObjectAsync(new GetObjectRequest { ProjectId = ProjectId ?? "", ObjectId = objectId ?? "" }, Headers)).ResponseData;
            if (chunk == null)
                return null;
            var data = new System.IO.MemoryStream();
            while (true)
            {
                if (chunk.ChunkData != null)
                    data.Write(chunk.ChunkData.ToByteArray(), 0, chunk.ChunkSize);
                if (chunk.IsLast)
                    break;
                var request = new GetObjectNextChunkRequest { ObjectId = objectId, DownloadingSessionId = chunk.DownloadingSessionId ?? "", ChunkOffset = chunk.ChunkOffset + chunk.ChunkSize };
                chunk = (await service.GetObjectNextChunkAsync(request, Headers)).ResponseData;
                if (chunk == null)
                    break;
            }
            var typeCodes = (await service.GetNameMapAsync(new GetNameMapRequest(), Headers)).ResponseData.ToDictionary(x => x.Code, x => x.Name);
            return new ElleRen.Synchro.Serialization.ObjectDeserializer(Map) { TypeCodes = typeCodes }.Deserialize(data.ToArray(), 0);
        }

        /// <summary>
        /// The tasks of the open task project that pass the filters (a null or empty filter passes
        /// all), skip and take counted after filtering.
        /// </summary>
        public async Task<List<ElleRen.Core.Projecting.Management.Task>> LoadTasks(IEnumerable<string> assigneesIds, DateTime? fromDate, DateTime? toDate, string text,
            IEnumerable<string> sprints, IEnumerable<string> projects, IEnumerable<string> modules, IEnumerable<string> versions,
            IEnumerable<string> statuses, IEnumerable<string> taskTypes, int skip, int take)
        {
            var request = new LoadTasksRequest { ProjectId = ProjectId ?? "", Text = text ?? "", Skip = skip, Take = take };
            if (fromDate.HasValue) request.FromDate = Timestamp.FromDateTime(fromDate.Value.ToUniversalTime());
            if (toDate.HasValue) request.ToDate = Timestamp.FromDateTime(toDate.Value.ToUniversalTime());
            request.AssigneesIds.AddRange(assigneesIds ?? Enumerable.Empty<string>());
            request.Sprints.AddRange(sprints ?? Enumerable.Empty<string>());
            request.Projects.AddRange(projects ?? Enumerable.Empty<string>());
            request.Modules.AddRange(modules ?? Enumerable.Empty<string>());
            request.Versions.AddRange(versions ?? Enumerable.Empty<string>());
            request.Statuses.AddRange(statuses ?? Enumerable.Empty<string>());
            request.TaskTypes.AddRange(taskTypes ?? Enumerable.Empty<string>());
            var response = await service.LoadTasksAsync(request, Headers);
            return response.ResponseData.Select(x => new ElleRen.Core.Projecting.Management.Task { ObjectUniqueID = x.Uid, Id = x.Id, Name = x.Name }).ToList();
        }

        public async Task<bool> LockProject(string projectId)
            => (await service.LockProjectAsync(new LockProjectRequest { ProjectId = projectId }, Headers)).ResponseData;

        public async Task CloseUserProjectSession()
            => await service.CloseUserProjectSessionAsync(new CloseUserProjectSessionRequest { ProjectId = ProjectId ?? "" }, Headers);

        public void CloseProject(bool preserveProjectSession)
        {
            service.CloseProject(new CloseProjectRequest { ProjectId = ProjectId ?? "", PreserveProjectSession = preserveProjectSession }, Headers);
            Project = null;
        }

        /// <summary>The client sends each call as it is made, so nothing waits to be sent.</summary>
        public void WaitForSendingAllData(int timeout)
        {
        }

        public void Dispose()
        {
            if (IsDisposed)
                return;
            IsDisposed = true;
            listening.Cancel();
            try
            {
                if (IsLoggedIn)
                    service.CloseSession(new CloseSessionRequest(), Headers);
            }
            catch (RpcException)
            {
            }
            channel?.ShutdownAsync().Wait();
        }
    }
}
