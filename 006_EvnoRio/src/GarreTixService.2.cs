/*
 * Handles gRPC calls that manage repository items, open and close projects held in shared
 * in-memory sessions, stream serialized data in chunks, and queue incoming change requests. Most
 * public operations first resolve the caller's user from the session token in the call context,
 * log an activity, act on the single ServerRepository.Default instance and then call Save on it.
 * OpenProject creates or reuses a ProjectSession keyed by project id, loads the project file on
 * first use and builds the serialization map that GetObject and GetObjects later read. Payloads
 * too large for one reply go to a temp .dat file named by a download session id and are read piece
 * by piece until a short read marks the last piece and deletes the file. Change requests are added
 * under syncLock and a background worker is started if it is idle.
 */
using Grpc.Core;
using GarreTix.Common;
using GarreTix.Common.Serialization;
using GarreTix.Common.Utils;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Synchro;
using ElleRen.Synchro.ChangeTracking;
using ElleRen.Synchro.Serialization;
using ElleRen.Synchro.Xml;
using EvnoRio.Exceptions;
using EvnoRio.Model;
using EvnoRio.Repository;
using Folder = EvnoRio.Repository.Folder;
using EvnoRio.Requests;
using EvnoRio.Responses;
using System.ComponentModel;
using System.Globalization;
using System.IO;

namespace EvnoRio;

public partial class GarreTixService : IGarreTixService
{
    /// <summary>
    /// Requires the SetSolutionInfo action right, replaces the name and description of the solution
    /// found by id, stamps the change with local server time and the caller's id, then saves; it
    /// returns true whenever it reaches the end.
    /// </summary>
    public bool SetSolutionInfo(string id, string name, string description, ServerCallContext context)
    {
        // With anonymous access disabled, a caller without a logged-in user throws here, before
        // the rights check or any logging.
        var user = GetCurrentUser(context, false);
        CheckActionRightsFor(user, ActionType.SetSolutionInfo);
        LogActivity(LogItemType.SetSolutionInfo, name, null, user.Id);
        var repository = ServerRepository.Default;
        var solution = repository.FindSolution(id);

        solution.Name = name;
        solution.Description = description;
        solution.ChangeDate = DateTime.Now;
        solution.ChangeUserId = user.Id;

        repository.Save();
        return true;
    }

    /// <summary>
    /// Returns the User of the caller's session; when allowAnonymousUser is false, both a missing
    /// session and a session without a user raise a plain Exception, and when it is true both cases
    /// return null.
    /// </summary>
    private User GetCurrentUser(ServerCallContext context, bool allowAnonymousUser = false)
    {
        var session = GetCurrentSession(context);
        var user = session?.User;
        if (user == null && !allowAnonymousUser)
        {
            throw new Exception("No user is logged in.");
        }
        return user;
    }

    /// <summary>
    /// Scans every entry in sessions and compares each stored Token with the one from the call
    /// context; the first match is returned, or null when none matches.
    /// </summary>
    private UserSession GetCurrentSession(ServerCallContext context)
    {
        var token = GetSessionToken(context);
        return sessions.Where(x => x.Value.Token == token).Select(x => x.Value).FirstOrDefault();
    }

    /// <summary>
    /// The activity is logged before the folder lookup, so an attempt against an unknown path is
    /// still logged; in that case false is returned and nothing is saved.
    /// </summary>
    public bool AddFolder(string folderPath, string name, string description, ServerCallContext context)
    {
        var user = GetCurrentUser(context, false);
        LogActivity(LogItemType.AddFolder, name, null, user.Id);
        var repository = ServerRepository.Default;
        var targetFolder = repository.GetFolder(user, folderPath);
        if (targetFolder == null)
        {
            return false;
        }
        // The AddItem result is returned unchanged, but the repository is saved whether it
        // succeeded or not.
        var result = targetFolder.AddItem(new Folder(name, description), user);
        ServerRepository.Default.Save();
        return result;
    }

    /// <summary>
    /// Move, CopyFile and CopyFolder log both paths, once as "source -&gt; destination" text and
    /// once as separate values, then leave the work to the repository; having no return value, they
    /// report nothing to the caller unless that call throws.
    /// </summary>
    public void Move(string sourcePath, string destinationPath, ServerCallContext context)
    {
        var user = GetCurrentUser(context, false);
        LogActivity(LogItemType.Move, sourcePath + " -> " + destinationPath, null, user.Id, sourcePath, destinationPath);
        ServerRepository.Default.Move(user, sourcePath, destinationPath);
    }

    public void CopyFile(string sourcePath, string destinationPath, bool overwrite, ServerCallContext context)
    {
        var user = GetCurrentUser(context, false);
        LogActivity(LogItemType.CopyFile, sourcePath + " -> " + destinationPath, null, user.Id, sourcePath, destinationPath);
        ServerRepository.Default.CopyFile(user, sourcePath, destinationPath, overwrite);
    }

    public void CopyFolder(string sourcePath, string destinationPath, bool overwrite, ServerCallContext context)
    {
        var user = GetCurrentUser(context, false);
        LogActivity(LogItemType.CopyFolder, sourcePath + " -> " + destinationPath, null, user.Id, sourcePath, destinationPath);
        ServerRepository.Default.CopyFolder(user, sourcePath, destinationPath, overwrite);
    }

    public void CreateFolders(string folderPath, ServerCallContext context)
    {
        var user = GetCurrentUser(context, false);
        LogActivity(LogItemType.CreateFolders, folderPath, null, user.Id);
        // The argument order here is path then user, unlike Move and the copy methods, which pass
        // the user first.
        ServerRepository.Default.CreateFolders(folderPath, user);
    }

    public void DeleteFolder(string folderPath, bool recursive, ServerCallContext context)
    {
        var user = GetCurrentUser(context, false);
        LogActivity(LogItemType.DeleteFolder, folderPath, null, user.Id);
        ServerRepository.Default.DeleteFolder(folderPath, recursive, user);
    }

    /// <summary>
    /// folderPath names the parent folder and id the child to remove; the log entry records the
    /// parent's name, and the repository is saved even when the removal returns false.
    /// </summary>
    public bool RemoveFolder(string folderPath, string id, bool irreversibleDelete, ServerCallContext context)
    {
        var user = GetCurrentUser(context, false);
        var repository = ServerRepository.Default;
        var folder = repository.GetFolder(user, folderPath);
        if (folder == null) return false;
        LogActivity(LogItemType.RemoveFolder, folder.Name, null, user.Id);
        bool result = folder.RemoveItemById(id, user, irreversibleDelete);
        repository.Save();
        return result;
    }

    /// <summary>
    /// Only a ProjectReference inside the given folder is deleted; any other kind of item, or an
    /// unknown id, gives false without saving.
    /// </summary>
    public bool DeleteProject(string folderPath, string id, bool irreversibleDelete, ServerCallContext context)
    {
        var user = GetCurrentUser(context, false);
        var repository = ServerRepository.Default;
        var folder = repository.GetFolder(user, folderPath);
        if (folder == null) return false;
        LogActivity(LogItemType.DeleteProject, folder.Name, null, user.Id);
        var project = folder.GetItemById(id) as ProjectReference;
        if (project is not null)
        {
            // The entry leaves the folder first; if that fails, the file and the repository are
            // left as they are.
            var result = folder.RemoveItemById(id, user, irreversibleDelete);
            if (result == false)
            {
                return false;
            }

            // An irreversible delete also removes the project's physical file, and if File.Delete
            // throws, the Save below is not reached; a reversible delete keeps the file on disk.
            if (irreversibleDelete == true)
            {
                File.Delete(ServerRepository.Default.GetObjectPhysicalFileName(project.Id));
            }
            repository.Save();
            return result;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns false when the item is not found or is not marked deleted, so restoring the same
    /// item twice returns true the first time and false the second.
    /// </summary>
    public bool RestoreDeletedItem(string id, ServerCallContext context)
    {
        var user = GetCurrentUser(context, false);
        var repository = ServerRepository.Default;
        var item = repository.FindItem(user, id, true);
        if (item == null || !item.IsDeleted) return false;
        LogActivity(LogItemType.RestoreDeletedItem, item.Name, null, user.Id);
        item.IsDeleted = false;
        repository.Save();
        return true;
    }

    public List<RepositoryItemDefinition> ListDeletedItems(ServerCallContext context)
    {
        var user = GetCurrentUser(context, false);
        LogActivity(LogItemType.ListDeletedItems, null, null, user.Id);
        List<RepositoryItemDefinition> result = new List<RepositoryItemDefinition>();
        // Items that ConvertToDefinition cannot map come back as null and are dropped, so the list
        // can be shorter than the set of deleted items.
        foreach (var item in ServerRepository.Default.GetDeletedItems())
        {
            var itemObject = ConvertToDefinition(item);
            if (itemObject != null)
            {
                result.Add(itemObject);
            }
        }
        return result;
    }

    /// <summary>
    /// The type tests run in order Folder, FileReference, Solution, ProjectReference and the first
    /// match wins; null input, or any other type, returns null.
    /// </summary>
    private RepositoryItemDefinition ConvertToDefinition(object item)
    {
        if (item is Folder)
        {
            return new FolderDefinition((Folder)item);
        }
        if (item is FileReference)
        {
            return new FileDefinition((FileReference)item);
        }
        if (item is Solution)
        {
            return new SolutionDefinition((Solution)item);
        }
        if (item is ProjectReference)
        {
            return new ProjectDefinition((ProjectReference)item);
        }
        return null;
    }

    public bool DeleteSolution(string id, bool irreversibleDelete, ServerCallContext context)
    {
        var user = GetCurrentUser(context, false);
        CheckActionRightsFor(user, ActionType.DeleteSolution);
        var repository = ServerRepository.Default;
        // The lookup has no IsDeleted filter, so a solution already marked deleted is still found
        // and passed to RemoveSolution again.
        var solution = repository.Solutions.FirstOrDefault(x => x.Id == id);
        if (solution == null) return false;
        LogActivity(LogItemType.DeleteSolution, solution.Name, null, user.Id);
        // The repository is saved whatever RemoveSolution returns, and its result is passed back
        // to the caller.
        var result = repository.RemoveSolution(id, irreversibleDelete);
        repository.Save();
        return result;
    }

    /// <summary>
    /// Mirrors DeleteSolution behind the RestoreSolution right: it returns false for an unknown id
    /// or for a solution that is not marked deleted, otherwise it clears the flag and saves.
    /// </summary>
    public bool RestoreDeletedSolution(string id, ServerCallContext context)
    {
        var user = GetCurrentUser(context, false);
        CheckActionRightsFor(user, ActionType.RestoreSolution);
        var repository = ServerRepository.Default;
        var solution = repository.Solutions.FirstOrDefault(x => x.Id == id);
        if (solution == null || !solution.IsDeleted) return false;
        LogActivity(LogItemType.RestoreDeletedSolution, solution.Name, null, user.Id);
        solution.IsDeleted = false;
        repository.Save();
        return true;
    }

    /// <summary>
    /// Builds, but does not throw, an RpcException: the status carries the code (Cancelled by
    /// default) and the message, and the metadata holds "type" followed by each parameter pair in
    /// the order given, so callers write "throw CreateServiceException(...)".
    /// </summary>
    private static Exception CreateServiceException(string message, string type, StatusCode statusCode = StatusCode.Cancelled, params Service.Service.ExceptionParameter[] parameters)
    {
        var metadata = new Metadata();
        metadata.Add("type", type);
        if (parameters != null && parameters.Length > 0)
        {
            foreach (var parameter in parameters)
            {
                metadata.Add(parameter.Key, parameter.Value);
            }
        }
        return new RpcException(new Status(statusCode, message), metadata);
    }

    /// <summary>
    /// Returns the project's version, or null when the caller cannot see the project; a lock held
    /// by another user, a second open by the same user, or a missing user session each raise a
    /// typed fault.
    /// </summary>
    public Guid? OpenProject(string projectId, ServerCallContext context)
    {
        ProjectSession projectSession = null;
        try
        {
            var user = GetCurrentUser(context, false);
            LogActivity(LogItemType.OpenProject, projectId, projectId, user.Id);

            var projectReference = ServerRepository.Default.GetProjectReference(user, projectId);
            if (projectReference == null)
            {
                return null;
            }
            if (!string.IsNullOrEmpty(projectReference.LockUserId) && projectReference.LockUserId != user.Id)
            {
                throw CreateServiceException(
                    "Project cannot be open because it is locked by other user.",
                    type: "ProjectIsLockedFault",
                    statusCode: StatusCode.Cancelled,
                    new Service.Service.ExceptionParameter("projectId", projectId),
                    new Service.Service.ExceptionParameter("lockUserId", projectReference.LockUserId!)
                    );
            }
            // isLoading tells whether this call has to fill the session; when false, the session
            // already holds a loaded project and only the caller's registration is added.
            bool isLoading;
            projectSession = GetOrCreateProjectSession(projectId, out isLoading);
            if (isLoading == true)
            {
                LogActivity(LogItemType.LoadingProject, projectId, projectId, user.Id);
                // The reference is read again once the session exists; this second copy is stored
                // as Reference, while the first one goes to ProjectReference.
                var projectReference2 = ServerRepository.Default.GetProjectReference(user, projectId);
                if (projectReference2 == null)
                {
                    return null;
                }

                var physicalFileName = ServerRepository.Default.GetObjectPhysicalFileName(projectId);

                // The project is read from the repository's physical file through SimXmlReader and
                // cast to Project.
                var reader = new SimXmlReader(new GarreTixPath(ElleRen.Core.PathKind.LocalComputer, physicalFileName, null));
                var project = reader.Load() as Project;
                project.UnlockFile();
                if (project is null)
                {
                    throw CreateServiceException(
                        "Project could not be loaded.",
                        type: "InvalidStateFault"
                        );
                }

                // Uid is overwritten with the repository id, so the loaded project carries the
                // same key as its session.
                project.Uid = projectId;
                projectSession.Project = project;
                projectSession.ProjectReference = projectReference;
                // The map is built from the whole project with the service's timestamp; the
                // builder and the map are kept together on the session, and GetObject and
                // GetObjects read objects from this map.
                var serializationMapBuilder = new SerializationMapBuilder();
                var serializationMap = serializationMapBuilder.Build(project, timestamp);
                projectSession.SerializationMapBuilder = serializationMapBuilder;
                projectSession.SerializationMap = serializationMap;
                projectSession.Reference = projectReference2;
                // The status becomes Open only after every field is set; both catch blocks reset a
                // session still in Loading to Closed so that it is not left half filled.
                projectSession.Status = ProjectSessionStatus.Open;
                LogActivity(LogItemType.ProjectLoaded, projectReference2.Name, projectId, user.Id, projectId);
            }
            else
            {
                // Only sessions with a user are compared, by user id, so the same user cannot
                // register twice on one project even from different sessions.
                if (projectSession.ActiveSessions.Any(x => x.User != null && x.User.Id == user.Id))
                {
                    throw CreateServiceException(
                        "The project is already open by this user.",
                        type: "ProjectAlreadyOpenByThisUserFault"
                        );
                }
            }
            Save(projectId);
            var session = GetCurrentSession(context);
            if (session == null)
            {
                throw CreateServiceException(
                    "The current session is in invalid state.",
                    type: "InvalidStateFault"
                    );
            }
            // The Contains check keeps repeated calls from the same session from adding it more
            // than once.
            if (!projectSession.ActiveSessions.Contains(session))
            {
                projectSession.ActiveSessions.Add(session);
            }
            // The version comes from the reference read at the start of the call, not from the
            // second read.
            return projectReference.Version;
        }
        catch (InsufficientRightsException ex)
        {
            var user = GetCurrentUser(context, false);
            var userId = user?.Id ?? "";
            LogActivity(LogItemType.Warning, $"{ex.ToString()}", projectId, userId);
            if (projectSession is not null && projectSession.Status == ProjectSessionStatus.Loading)
            {
                projectSession.Status = ProjectSessionStatus.Closed;
            }
            throw CreateServiceException(
                "The current session is in invalid state.",
                type: "InvalidStateFault"
                );
        }
        catch (System.Exception ex)
        {
            if (projectSession is not null && projectSession.Status == ProjectSessionStatus.Loading)
            {
                projectSession.Status = ProjectSessionStatus.Closed;
            }
            var user = GetCurrentUser(context, false);
            LogActivity(LogItemType.Error, $"{ex.ToString()}", "", user?.Id);
            throw;
        }
    }

    /// <summary>
    /// chunkIndex counts chunks, not bytes: the byte offset is chunkIndex * chunkSize. Example with
    /// a 2500-byte snapshot and chunkSize 1000: indexes 0 and 1 read 1000 bytes each, and index 2
    /// reads 500, which marks the last piece and deletes the file. With a 2000-byte snapshot, index
    /// 2 reads 0 bytes and that empty reply is the last one.
    /// </summary>
    public ObjectChuckData DownloadProjectData(string projectId, int chunkIndex, int chunkSize, string downloadingSessionId, ServerCallContext context)
    {
        var user = GetCurrentUser(context, false);
        // The project is saved before reading, so a new snapshot copy reflects the current
        // in-memory state.
        Save(projectId, true);
        var projectReference = ServerRepository.Default.FindItem(user, projectId) as ProjectReference;
        if (projectReference == null)
        {
            return null;
        }

        // A request for more than maximumChunkSize bytes per chunk returns null instead of being
        // cut down.
        if (chunkSize > maximumChunkSize)
        {
            return null;
        }

        var sourceFileName = GetPhysicalFileNameForDownloadStream(projectId, downloadingSessionId);

        var result = new ObjectChuckData();
        result.ObjectId = projectReference.Id;
        result.ChunkOffset = chunkIndex;
        // The returned id is the snapshot's file name without ".dat", which the client passes back
        // on later calls to keep reading the same copy.
        result.DownloadingSessionId = System.IO.Path.GetFileNameWithoutExtension(sourceFileName);
        result.Version = projectReference.Version;
        var isLast = false;
        using (Stream stream = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read))
        {
            var offset = chunkIndex * chunkSize;
            stream.Seek(offset, SeekOrigin.Begin);
            // The buffer always has chunkSize bytes; only the first ChunkSize of them are valid on
            // a short read.
            result.ChunkData = new byte[chunkSize];
            int chunkRealSize = stream.Read(result.ChunkData, 0, chunkSize);
            result.ChunkSize = chunkRealSize;
            stream.Flush();

            if (chunkRealSize != chunkSize)
            {
                isLast = true;
            }
        }

        if (isLast == true)
        {
            File.Delete(sourceFileName);
        }
        result.IsLast = isLast;
        return result;
    }

    /// <summary>
    /// With an empty session id, a new 32-hex-digit id (Guid format "N") is made and the object's
    /// physical file is copied to &lt;id&gt;.dat under the temp root, creating the folder if needed
    /// and overwriting any existing file; otherwise the existing snapshot's path is built from the
    /// given id.
    /// </summary>
    private string GetPhysicalFileNameForDownloadStream(string objectId, string downloadingSessionId)
    {
        var folder = ApplicationPaths.Instance.ServerTempRootPath;
        if (string.IsNullOrEmpty(downloadingSessionId))
        {
            downloadingSessionId = Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture);
            var sourceFileName = ServerRepository.Default.GetObjectPhysicalFileName(objectId);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            File.Copy(sourceFileName, System.IO.Path.Combine(folder, downloadingSessionId + ".dat"), true);
        }
        return System.IO.Path.Combine(folder, IOUtils.GetCorrectFileName(downloadingSessionId) + ".dat");
    }

    /// <summary>
    /// Only the first active session whose User equals the caller's user is removed and sent a
    /// cancellation callback, so a user with several sessions on the project keeps the others.
    /// </summary>
    public void CloseUserProjectSession(string projectId, ServerCallContext context)
    {
        var user = GetCurrentUser(context, false);

        var projectSession = GetProjectSession(projectId, true);
        if (projectSession == null) return;
        LogActivity(LogItemType.CloseUserProjectSession, projectSession.Project?.Name, projectId, user.Id);
        var userSessions = projectSession.ActiveSessions.Where(x => x.User == user).FirstOrDefault();
        if (userSessions != null)
        {
            projectSession.ActiveSessions.Remove(userSessions);
            CallbackProjectSessionCancelled(projectId, userSessions.Token, "");
        }
    }

    public void CloseProject(string projectId, bool preserveProjectSession, ServerCallContext context)
    {
        // An empty project id returns before authentication, so such a call succeeds even without
        // a logged-in user.
        if (string.IsNullOrEmpty(projectId))
        {
            return;
        }
        var user = GetCurrentUser(context, false);

        var projectSession = GetProjectSession(projectId, false);
        if (projectSession == null) return;
        LogActivity(LogItemType.CloseProject, projectSession.Project?.Name, projectId, user.Id);
        Save(projectId, true);

        var currentSession = GetCurrentSession(context);
        // While loaders are pending for this project, the caller's session is not removed, so the
        // session count stays above zero and the project is not disposed below.
        if (pendingLoaders.ContainsKey(projectId) == false || pendingLoaders[projectId].Count == 0)
        {
            projectSession.ActiveSessions.Remove(currentSession);
        }

        // The lock is released and the caller is notified even when the session was kept because
        // loaders were pending.
        UnlockProjectInternal(projectId, user);

        CallbackProjectSessionCancelled(projectId, currentSession.Token, "");

        // With preserveProjectSession true, the loaded project stays in memory after its last
        // session leaves.
        if (preserveProjectSession == false && projectSession.ActiveSessions.Count == 0)
        {
            SaveAndDisposeProject(projectId, projectSession);
        }
    }

    /// <summary>
    /// Saves before disposing so the latest state reaches disk, then drops the session entry so
    /// that the next OpenProject builds a new session and loads the project from the file again.
    /// </summary>
    private void SaveAndDisposeProject(string projectId, ProjectSession projectSession)
    {
        Save(projectId);
        projectSession.Project?.Dispose();
        projectSessions.Remove(projectId);
    }

    public void CloseSession(ServerCallContext context)
    {
        // Called only so that a call without a logged-in user throws; the returned user is not
        // used.
        GetCurrentUser(context, false);
        var userSession = GetCurrentSession(context);
        if (userSession != null)
        {
            // The token is removed from the session table and from every project's active
            // sessions; projects left with no sessions stay loaded, because no dispose happens
            // here.
            var sessionToken = userSession.Token;
            sessions.Remove(sessionToken);
            foreach (var projectSession in projectSessions.Where(x => x.Value.ActiveSessions.Any(y => y.Token == sessionToken)))
            {
                projectSession.Value.ActiveSessions.RemoveWhere(y => y.Token == sessionToken);
            }
            if (userSession.User != null)
                CallbackUserLoggedOut(new UserDefinition(userSession.User));
        }
    }

    /// <summary>
    /// True for any project with an entry in projectSessions, whatever its status, including a
    /// session still loading.
    /// </summary>
    private bool IsProjectOpen(string projectId)
    {
        return projectSessions.ContainsKey(projectId);
    }

    public ObjectChuckData GetObjects(string projectId, string[] objectIds, long timestamp, ServerCallContext context)
    {
        // Null or empty id lists return null before authentication.
        if (objectIds == null || objectIds.Length == 0)
        {
            return null;
        }
        var user = GetCurrentUser(context, false);
        LogActivity(LogItemType.GetObjects, "", projectId, user.Id, objectIds);
        if (ServerRepository.Default.GetProjectReference(user, projectId) == null)
        {
            return null;
        }
        var serializationMap = GetProjectSession(projectId, false).SerializationMap;
        IList<object> data = new List<object>();
        foreach (var objectId in objectIds)
        {
            // Each id is looked up in order and the result is added as it comes back, so the
            // payload keeps the positions of the requested ids.
            var currentObject = serializationMap.Get(objectId);
            data.Add(currentObject);
        }
        // The timestamp of the whole batch is taken from the first requested id, and that id also
        // keys the chunked reply.
        long itemTimeStamp = serializationMap.GetTimestamp(objectIds.FirstOrDefault());
        var serializer = new ObjectSerializer(serializationMap) { TypeCodes = typeMappings.TypeNameToCodes };
        var serializedObject = serializer.Serialize(data, itemTimeStamp, true);
        return CreateObjectChunkData(objectIds.FirstOrDefault(), serializedObject);
    }

    public ObjectChuckData GetObject(string projectId, string objectId, long timestamp, ServerCallContext context)
    {
        var user = GetCurrentUser(context, false);
        LogActivity(LogItemType.GetObject, objectId, projectId, user.Id);
        if (ServerRepository.Default.GetProjectReference(user, projectId) == null)
        {
            return null;
        }
        var serializationMap = GetProjectSession(projectId, false).SerializationMap;
        // Null is returned when the project is not visible to the user, when the session has no
        // map, or when the object is not in the map.
        var currentObject = serializationMap?.Get(objectId);
        if (currentObject == null)
        {
            return null;
        }
        var serializer = new ObjectSerializer(serializationMap) { TypeCodes = typeMappings.TypeNameToCodes };
        var serializedObject = serializer.Serialize(currentObject, timestamp, false);
        return CreateObjectChunkData(objectId, serializedObject);
    }

    /// <summary>
    /// A payload of at most maximumChunkSize bytes is returned inline as one final chunk with no
    /// download session id; a larger one is written to a temp file and its first chunk is returned.
    /// Example with a limit of 1000 and 2500 bytes: the reply holds bytes 0 to 999, and the client
    /// asks GetObjectNextChunk for offsets 1000 and 2000.
    /// </summary>
    private ObjectChuckData CreateObjectChunkData(string objectId, byte[] serialized)
    {
        var folder = ApplicationPaths.Instance.ServerTempRootPath;
        if (serialized.Length <= maximumChunkSize)
        {
            return new ObjectChuckData()
            {
                ChunkData = serialized,
                ChunkOffset = 0,
                ChunkSize = serialized.Length,
                ObjectId = objectId,
                IsLast = true,
                TotalChunks = 1
            };
        }

        var downloadingSessionId = Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture);
        if (!Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }
        File.WriteAllBytes(System.IO.Path.Combine(folder, downloadingSessionId + ".dat"), serialized);
        return GetObjectNextChunk(objectId, downloadingSessionId, 0);
    }

    /// <summary>
    /// Unlike DownloadProjectData, chunkOffset here is a byte offset, and each piece is
    /// maximumChunkSize bytes long.
    /// </summary>
    public ObjectChuckData GetObjectNextChunk(string objectId, string downloadingSessionId, int chunkOffset)
    {
        var sourceFileName = GetPhysicalFileNameForDownloadStream(objectId, downloadingSessionId);
        // A missing file gives an empty final chunk, so a call after the last piece has deleted
        // the file still ends cleanly.
        if (!File.Exists(sourceFileName))
        {
            return new ObjectChuckData()
            {
                ChunkData = null,
                ChunkOffset = chunkOffset,
                DownloadingSessionId = downloadingSessionId,
                IsLast = true,
                ChunkSize = 0,
                ObjectId = objectId
            };
        }

        var result = new ObjectChuckData();
        result.ObjectId = objectId;
        result.ChunkOffset = chunkOffset;
        result.DownloadingSessionId = downloadingSessionId;
        var isLast = false;
        using (Stream stream = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read))
        {
            var offset = chunkOffset;
            stream.Seek(offset, SeekOrigin.Begin);
            result.ChunkData = new byte[maximumChunkSize];
            int chunkRealSize = stream.Read(result.ChunkData, 0, maximumChunkSize);
            result.ChunkSize = chunkRealSize;
            stream.Flush();

            // A read shorter than maximumChunkSize ends the stream and deletes the file; a file
            // whose length is an exact multiple needs one more call that reads 0 bytes.
            if (chunkRealSize != maximumChunkSize)
            {
                isLast = true;
            }
        }

        if (isLast == true)
        {
            result.IsLast = true;
            File.Delete(sourceFileName);
        }
        return result;
    }

    public void SetChanges(DataRequest[] changes, ServerCallContext context)
    {
        var user = GetCurrentUser(context);
        LogActivity(LogItemType.SetChanges, null, null, user.Id);
        // Holding syncLock for the whole loop keeps this batch together in the request lists, with
        // no request from another caller between its items; the nested lock in AddRequest is taken
        // again by the same thread, which C# lock allows.
        lock (syncLock)
        {
            foreach (var currentChange in changes)
            {
                SystemLog($"SERVER> SET CHANGE: {currentChange.Timestamp}.{currentChange.OrderIndex}", true);
                NormalizedRequest changeRequest = new NormalizedRequest(currentChange) { UserId = user.Id };
                currentChange.SetTo(changeRequest);
                AddRequest(changeRequest);
            }
        }
        // The worker is started once, after the whole batch has been queued.
        RunWorker();
    }

    public void SetChange(DataRequest data, ServerCallContext context)
    {
        var x = GetProjectSession(data.ProjectId, false);

        var user = GetCurrentUser(context);
        LogActivity(LogItemType.SetChange, null, null, user.Id);
        var item = x.SerializationMap.Get(data.ObjectId);
        NormalizedRequest changeRequest = new NormalizedRequest(data) { UserId = user.Id };
        data.SetTo(changeRequest);
        AddRequest(changeRequest);
        RunWorker();
    }

    /// <summary>
    /// The same request object goes into both lists inside one lock, so no other thread sees it in
    /// only one of them.
    /// </summary>
    private void AddRequest(NormalizedRequest changeRequest)
    {
        lock (syncLock)
        {
            requests.Add(changeRequest);
            unconfirmedRequests.Add(changeRequest);
        }
    }

    /// <summary>
    /// BackgroundWorker.RunWorkerAsync throws if the worker is already running; checking IsBusy
    /// under the lock keeps two threads from both trying to start it. Requests added while it is
    /// busy do not trigger a new start from here.
    /// </summary>
    private void RunWorker()
    {
        lock (syncLock)
        {
            if (!worker.IsBusy)
            {
                worker.RunWorkerAsync();
            }
        }
    }
}
