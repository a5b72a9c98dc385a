/*
 * Exposes the server's gRPC operations for task projects, common data repositories and repository
 * files, all over the shared ServerRepository.Default folder tree. Each public method first
 * resolves the caller from the ServerCallContext, may check an action right, logs the activity and
 * then reads or changes repository items. Opened task projects and common data repositories live
 * in projectSessions, keyed by id and guarded by syncLock. GetOrCreateProjectSession inserts a
 * Loading placeholder that the caller which got isNew fills in and then marks Open, while other
 * callers wait for it. File transfers run in chunks: uploads are written to a ".upload" side file
 * that replaces the real file on the last chunk, and downloads read from a per-session file that
 * is deleted once a short chunk shows the end.
 */
using Grpc.Core;
using ElleRen.Core;
using EvnoRio.Exceptions;
using EvnoRio.Faults;
using EvnoRio.Model;
using EvnoRio.Repository;
using EvnoRio.Service;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using EvnoRio.Requests;

namespace EvnoRio
{
    public partial class GarreTixService : IGarreTixService
    {
        /// <summary>
        /// Gets the task projects.
        /// </summary>
        /// <param name="path">The folder path.</param>
        /// <returns></returns>
        public List<ProjectDefinition> GetTaskProjects(string path, ServerCallContext context)
        {
            User user = this.GetCurrentUser(context);
            this.CheckActionRightsFor(user, ActionType.GlobalTasks);

            List<ProjectDefinition> list = new List<ProjectDefinition>();
            // Only the direct items of the folder are scanned, and this loop does not descend into
            // subfolders. Items of any other kind, and project references of any other
            // ProjectType, are skipped.
            foreach (IFolderItem item in ServerRepository.Default.GetFolderItems(user, path))
            {
                if (item is ProjectReference pr)
                {
                    if (pr.Type == ProjectType.ManagementProject)
                        list.Add(new ProjectDefinition(pr));
                }
            }
            // Returns an empty list when the folder holds no management projects.
            return list;
        }
        /// <summary>
        /// Creates the new task project.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public string CreateNewTaskProject(string name, string path, ServerCallContext context)
        {
            var user = this.GetCurrentUser(context);
            this.CheckActionRightsFor(user, ActionType.GlobalTasksNewProject);

            this.LogActivity(LogItemType.CreateNewTaskProject, user: user.Id);

            var managementData = new ElleRen.ProjectManagement.Data.ManagementData();
            managementData.Name = name;
            var path1 = ApplicationPaths.Instance.ServerRepositoryRootPath;

            // A missing target folder is created through CreateFolders, so a new task project can
            // be placed under a path that does not yet exist.
            var folder = ServerRepository.Default.GetFolder(user, path);
            if (folder == null)
            {
                folder = ServerRepository.Default.CreateFolders(path, user);
            }
            // If neither the lookup nor the creation yields a folder, nothing is added or saved,
            // but the new data's Uid is still returned.
            if (folder != null)
            {
                // The reference wraps the new management data and is marked as a management
                // project, which is what GetTaskProjects filters on.
                ProjectReference folder2 = new ProjectReference(managementData);
                folder2.Type = ProjectType.ManagementProject;
                folder.AddItem(folder2, user);
                // The data file is written to the physical path that the repository maps to the
                // reference's Id. The repository Save that follows then persists the folder tree
                // with the new entry.
                var pathh = ServerRepository.Default.GetObjectPhysicalFileName(folder2.Id);
                managementData.Save(pathh);
                ServerRepository.Default.Save();
            }
            // The caller gets the management data's Uid, not the reference's Id.
            return managementData.Uid;
        }

        /// <summary>
        /// Loads the tasks.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="skip">The number of tasks to skip.</param>
        /// <param name="take">The number of tasks to take.</param>
        /// <returns></returns>
        public List<TaskDefinition> LoadTasks(string projectId, string[] assigneesIds, DateTime? fromDate, DateTime? toDate, string text, string[] sprints, string[] projects, string[] modules, string[] versions,
            string[] statuses, string[] taskTypes, int skip, int take, ServerCallContext context)
        {
            User user = this.GetCurrentUser(context);

            this.CheckActionRightsFor(user, ActionType.GlobalTasks);
            this.LogActivity(LogItemType.LoadTasks, user: user.Id);

            List<TaskDefinition> list = new List<TaskDefinition>();
            // The session's ManagementData is filled by OpenTaskRepository. If no such session or
            // data is available, the result is an empty list rather than an error.
            var session = GetProjectSession(projectId, false);
            if (session?.ManagementData == null)
            {
                return list;
            }

            // Empty filter arrays are turned into null so that they mean "no filter". Otherwise
            // statuses = [] would exclude every task, because Contains on an empty array is always
            // false.
            if (assigneesIds?.Length == 0) assigneesIds = null;
            if (sprints?.Length == 0) sprints = null;
            if (projects?.Length == 0) projects = null;
            if (modules?.Length == 0) modules = null;
            if (versions?.Length == 0) versions = null;
            if (statuses?.Length == 0) statuses = null;
            if (taskTypes?.Length == 0) taskTypes = null;

            // A task must pass every active filter, while within one array any listed value
            // matches. When a filter on assignee, sprint, project, module or version is set, tasks
            // with no value for that field are excluded.
            list.AddRange(session.ManagementData.Tasks.Where(x => {
                if (assigneesIds != null && (x.Assignee is null || !assigneesIds.Contains(x.Assignee.Uid)))
                {
                    return false;
                }
                // The text is matched with string.Contains, which is ordinal and case-sensitive,
                // against the name, the description and the numeric Id. For example, text "12"
                // also matches the task with Id 112.
                if (!string.IsNullOrWhiteSpace(text) &&
                    !((x.Name.Contains(text)) || (x.Description.Contains(text)) || (x.Id.ToString().Contains(text))))
                {
                    return false;
                }

                // Only calendar dates are compared, so both bounds are inclusive: a task created
                // late on the toDate day still passes.
                if (fromDate != null && fromDate.Value.Date > x.Created.Date)
                {
                    return false;
                }

                if (toDate != null && toDate.Value.Date < x.Created.Date)
                {
                    return false;
                }

                if (sprints != null && (x.Sprint is null || !sprints.Contains(x.Sprint.Uid)))
                {
                    return false;
                }

                if (projects != null && (x.Project is null || !projects.Contains(x.Project.Uid)))
                {
                    return false;
                }

                if (modules != null && (x.Module is null || !modules.Contains(x.Module.Uid)))
                {
                    return false;
                }

                if (versions != null && (x.Version is null || !versions.Contains(x.Version.Uid)))
                {
                    return false;
                }

                // Status and type are compared by their ToString text, so clients must send those
                // names and not numeric values.
                if (statuses != null && !statuses.Contains(x.Status.ToString()))
                {
                    return false;
                }

                if (taskTypes != null && !taskTypes.Contains(x.TaskType.ToString()))
                {
                    return false;
                }

                return true;
            }).Select(x => new TaskDefinition(x.Uid, x.Id, x.Name)));
            // Paging happens after all filtering and projection. For skip 20 and take 10, tasks 21
            // to 30 of the filtered list are returned, and a skip past the end gives an empty
            // list.
            return list.Skip(skip).Take(take).ToList();
        }
        /// <summary>
        /// Gets the next task ID.
        /// </summary>
        /// <returns></returns>
        public int GetNextTaskId(string projectId, ServerCallContext context)
        {
            User user = this.GetCurrentUser(context);
            this.CheckActionRightsFor(user, ActionType.GlobalTasks);

            this.LogActivity(LogItemType.GetNextTaskId, user: user.Id);
            // Reads the id from the session's management data, so the project must already have
            // been opened with OpenTaskRepository.
            return GetProjectSession(projectId, false).ManagementData.GetTaskID();
        }
        /// <summary>
        /// Opens the task repository.
        /// </summary>
        /// <param name="taskRepositoryId">The task repository identifier.</param>
        public void OpenTaskRepository(string taskRepositoryId, ServerCallContext context)
        {
            User user = this.GetCurrentUser(context);
            this.CheckActionRightsFor(user, ActionType.GlobalTasks);

            this.LogActivity(LogItemType.OpenTaskRepository, taskRepositoryId, taskRepositoryId, user: user.Id);

            bool isNew = false;
            // isNew is true only for the caller that inserted the Loading placeholder, and only
            // that caller loads the data. All other callers receive the existing session.
            var projectSession = this.GetOrCreateProjectSession(taskRepositoryId, out isNew);
            if (isNew)
            {
                this.LogActivity(LogItemType.LoadingTaskProject, taskRepositoryId, taskRepositoryId, user: user.Id);
                ProjectReference projectReference = ServerRepository.Default.GetProjectReference(user, taskRepositoryId);
                // When the user gets no reference for this id, nothing is loaded and the method
                // returns.
                if (projectReference == null)
                {
                    return;
                }

                // The management data is loaded from the physical file that the repository maps to
                // the repository id.
                var managementData = ElleRen.ProjectManagement.Data.ManagementData.Load(ServerRepository.Default.GetObjectPhysicalFileName(taskRepositoryId));

                projectSession.ManagementData = managementData;

                // The serialization map is built over the loaded data with this.timestamp and
                // stored on the session together with its builder.
                var serializationMapBuilder = new ElleRen.Synchro.Serialization.SerializationMapBuilder();
                var serializationMap = serializationMapBuilder.Build(managementData, this.timestamp);

                projectSession.SerializationMapBuilder = serializationMapBuilder;
                projectSession.SerializationMap = serializationMap;
                projectSession.Reference = projectReference;
                // Open is set only after every session field is filled, because callers waiting in
                // GetOrCreateProjectSession stop waiting as soon as the status leaves Loading.
                projectSession.Status = ProjectSessionStatus.Open;

                this.LogActivity(LogItemType.TaskProjectLoaded, projectReference.Name, taskRepositoryId, user: user.Id, objectId: taskRepositoryId);
            }
            else
            {
                // For an already open project, the caller's session is added to ActiveSessions.
                // The Contains check keeps repeated opens from adding the same session twice.
                Save(taskRepositoryId, false);
                var session = this.GetCurrentSession(context);
                if (!projectSession.ActiveSessions.Contains(session))
                {
                    projectSession.ActiveSessions.Add(session);
                }
            }
        }

        public string CreateCommonDataRepository(string path, ServerCallContext context)
        {
            User user = this.GetCurrentUser(context);

            this.LogActivity(LogItemType.CreateCommonDataRepository, path, user: user.Id);

            Folder folder;
            var path1 = ApplicationPaths.Instance.ServerRepositoryRootPath;
            // The folder is taken from the sub path and the reference name from the last '/'
            // segment. For "A/B/Repo" the new reference is named "Repo".
            var subPath = ServerRepository.GetSubPath(path);
            folder = ServerRepository.Default.GetFolder(user, subPath);
            if (folder == null)
            {
                folder = ServerRepository.Default.CreateFolders(subPath, user);
            }
            if (folder != null)
            {
                // Unlike CreateNewTaskProject, only the reference is created here, and no data
                // file is written.
                ProjectReference projectReference = new ProjectReference()
                {
                    Type = ProjectType.CommonDataRepository,
                    Name = path.Split('/').LastOrDefault()
                };
                folder.AddItem(projectReference, user);
                ServerRepository.Default.Save();
                // Returns the new reference's Id, or null when no folder could be found or
                // created.
                return projectReference.Id;
            }
            return null;
        }
        public string OpenCommonDataRepository(string path, bool createIfNotExists, ServerCallContext context)
        {
            User user = this.GetCurrentUser(context);

            this.LogActivity(LogItemType.OpenCommonDataRepository, path, user: user.Id);

            IFolderItem folderItem = null;
            // The lookup itself runs under syncLock, the same lock GetOrCreateProjectSession
            // holds.
            lock (this.syncLock)
            {
                folderItem = ServerRepository.Default.GetFolderItem(user, path);
            }
            // createRepositoryLock serializes the null check and the creation, so concurrent
            // callers asking for a missing repository take turns on this step.
            lock (this.createRepositoryLock)
            {
                if (folderItem == null)
                {
                    if (createIfNotExists)
                    {
                        this.CreateCommonDataRepository(path, context);
                        // The item is read again after creation, because
                        // CreateCommonDataRepository returns only an id and the code below needs
                        // the folder item.
                        folderItem = ServerRepository.Default.GetFolderItem(user, path);
                    }
                    else
                        return null;
                }
            }

            var id = folderItem.Id;
            bool isNew = false;
            // Uses the same session protocol as OpenTaskRepository: the caller that gets isNew
            // loads the repository, and every other caller reuses the session.
            var projectSession = this.GetOrCreateProjectSession(id, out isNew);
            if (isNew)
            {
                try
                {
                    this.LogActivity(LogItemType.LoadingCommonDataRepistory, id, id, user: user.Id);
                    ProjectReference projectReference = ServerRepository.Default.GetProjectReference(user, id);
                    if (projectReference == null)
                    {
                        // NotOpen is set so that callers waiting on this placeholder stop polling
                        // at once instead of waiting for the full timeout.
                        projectSession.Status = ProjectSessionStatus.NotOpen;
                        return null;
                    }
                    // The repository is built from its physical file, and its Uid is set to the
                    // repository id through the CommonDataRepository base type.
                    ServerCommonDataRepository commonDataRepository = new ServerCommonDataRepository(ServerRepository.Default.GetObjectPhysicalFileName(id));
                    ((ElleRen.Core.Projecting.CommonDataRepository)commonDataRepository).Uid = id;

                    projectSession.CommonDataRepository = commonDataRepository;

                    var serializationMapBuilder = new ElleRen.Synchro.Serialization.SerializationMapBuilder();
                    var serializationMap = serializationMapBuilder.Build(commonDataRepository, this.timestamp);

                    projectSession.SerializationMapBuilder = serializationMapBuilder;
                    projectSession.SerializationMap = serializationMap;
                    projectSession.Reference = projectReference;
                    this.LogActivity(LogItemType.CommonDataRepositoryLoaded, projectReference.Name, id, user: user.Id, objectId: id);
                    // Open is set last, after the session is fully populated, for the same reason
                    // as in OpenTaskRepository.
                    projectSession.Status = ProjectSessionStatus.Open;
                    return id;
                }
                catch
                {
                    // Any failure while loading marks the session NotOpen so waiting callers are
                    // released. throw; rethrows the original exception with its stack trace.
                    projectSession.Status = ProjectSessionStatus.NotOpen;
                    throw;
                }
            }
            else
            {
                Save(id, false);
                var session = this.GetCurrentSession(context);
                if (!projectSession.ActiveSessions.Contains(session))
                {
                    projectSession.ActiveSessions.Add(session);
                }
                // Returns the same id as the loading branch, so callers get one identifier either
                // way.
                return id;
            }
        }

        private ProjectSession GetOrCreateProjectSession(string projectId, out bool isNew)
        {
            ProjectSession result = null;
            // The check and the insert run under one lock, so exactly one caller can insert a
            // placeholder for a given projectId and receive isNew = true.
            lock (this.syncLock)
            {
                try
                {
                    if (IsProjectOpen(projectId))
                    {
                        isNew = false;
                        result = GetProjectSession(projectId, false);
                        // Polls the status up to 60 times at 200 ms, which is about 12 seconds,
                        // while the status is Loading. After that the session is returned in
                        // whatever state it has. The wait holds syncLock, so other callers that
                        // take syncLock are blocked during it. The loader sets the status without
                        // taking this lock.
                        for (int i = 0; i < 60; i++)
                        {
                            if (result.Status != ProjectSessionStatus.Loading)
                            {
                                break;
                            }
                            System.Threading.Thread.Sleep(200);
                        }
                        return result;
                    }

                    result = new ProjectSession();
                    result.Status = ProjectSessionStatus.Loading;

                    // Dictionary.Add throws if the key already exists. Like any other exception
                    // here, that is logged and ends in a null result with isNew = false.
                    projectSessions.Add(projectId, result);
                    isNew = true;
                    return result;
                }
                catch (Exception ex)
                {
                    this.LogActivity(LogItemType.CreateProjectSession, ex.ToString());
                    isNew = false;
                    return null;
                }
                finally
                {
                }
            }
        }

        public DateTime GetRepositoryItemLastChange(string path, ServerCallContext context) 
        {
            User user = this.GetCurrentUser(context);
            this.LogActivity(LogItemType.GetRepositoryItemLastChange, path, path, user: user.Id);
            var item = ServerRepository.Default.GetFolderItem(user, path, true);
            if (item == null)
            {
                // DateTime.MinValue stands for "no such item" in this single-path form.
                return DateTime.MinValue;
            }
            return item.ChangeDate;
        }

        public Dictionary<string, DateTime?> GetRepositoryItemLastChanges(string[] paths, ServerCallContext context) 
        {
            User user = this.GetCurrentUser(context);
            this.LogActivity(LogItemType.GetRepositoryItemLastChange, user: user.Id);

            Dictionary<string, DateTime?> times = new Dictionary<string, DateTime?> ();
            // Missing items are reported as null values. A path listed twice makes Dictionary.Add
            // throw ArgumentException.
            foreach (var path in paths)
            {
                var item = ServerRepository.Default.GetFolderItem(user, path, true);
                times.Add(path, item?.ChangeDate);
            }
            return times;
        }

        public bool RepositoryItemExists(string path, ServerCallContext context) 
        {
            User user = this.GetCurrentUser(context);
            this.LogActivity(LogItemType.RepositoryItemExists, path, user: user.Id);
            if (ServerRepository.Default.GetFolderItem(user, path, true) == null)
            {
                return false;
            }
            return true;
        }

        public bool FolderExists(string path, ServerCallContext context) 
        {
            User user = this.GetCurrentUser(context);
            this.LogActivity(LogItemType.FolderExists, path, user: user.Id);
            var item = ServerRepository.Default.GetFolderItem(user, path, true);
            // Only a Folder counts here; files and project references give false.
            if (item is Folder)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool FileExists(string path, ServerCallContext context) 
        {
            User user = this.GetCurrentUser(context);
            this.LogActivity(LogItemType.FileExists, path, user: user.Id);
            var item = ServerRepository.Default.GetFolderItem(user, path, true);
            // Project references count as files along with plain file references, so a project
            // path also passes this check.
            if ((item is FileReference) || (item is ProjectReference))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public RepositoryItemDefinition GetRepositoryItemInfo(string path, ServerCallContext context) 
        {
            User user = this.GetCurrentUser(context);
            this.LogActivity(LogItemType.GetRepositoryItemInfo, path, user: user.Id);
            var item = ServerRepository.Default.GetFolderItem(user, path, true);
            return ConvertToDefinition(item);
        }

        public ObjectChuckData DownloadFile(string path, int chunkIndex, int chunkSize, string downloadingSessionId, ServerCallContext context)
        {
            User user = this.GetCurrentUser(context);
            var item = ServerRepository.Default.GetFolderItem(user, path, true);
            // A missing path, or a path that names something other than a plain file, gives null
            // instead of a fault.
            if (!(item is FileReference fileRef))
                return null;
            // The size cap is checked before the sign check. A chunkSize of 0 is accepted; it
            // reads no bytes and is not treated as the last chunk.
            if (chunkSize > maximumChunkSize)
            {
                throw new FaultException<TooBigChunkFault>(new TooBigChunkFault(chunkSize, maximumChunkSize), new FaultReason("Chunk size is too big."));
            }
            if (chunkSize < 0 || chunkIndex < 0)
            {
                throw new FaultException(new FaultReason("Chunk index and chunk size must not be negative."));
            }
            // Reads come from a file bound to this download session and not from the stored object
            // file itself.
            var filePath = this.GetPhysicalFileNameForDownloadStream(fileRef.Id, downloadingSessionId);
            var result = new ObjectChuckData();
            result.ObjectId = fileRef.Id;
            // ChunkOffset carries the chunk index, not a byte offset, just as UploadFile reads it.
            result.ChunkOffset = chunkIndex;
            result.DownloadingSessionId = downloadingSessionId;
            bool isLast = false;
            using (Stream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // The cast to long comes before the multiplication, so large offsets do not
                // overflow int. For example, index 3000 times 1,048,576 bytes is 3,145,728,000,
                // which is above int.MaxValue.
                var position = (long)chunkIndex * chunkSize;
                fileStream.Seek(position, SeekOrigin.Begin);

                // The buffer always has the requested size, and ChunkSize tells the client how
                // many bytes of it are valid.
                result.ChunkData = new byte[chunkSize];
                var len = fileStream.Read(result.ChunkData, 0, chunkSize);
                result.ChunkSize = len;
                fileStream.Flush();
                // A short read marks the end. For a 2,500-byte file read in chunks of 1,000, index
                // 2 returns 500 bytes and is the last chunk. If the size is an exact multiple, the
                // final full chunk is not flagged, and the next request reads 0 bytes and is.
                if (len != chunkSize)
                {
                    isLast = true;
                }
            }
            if (isLast)
            {
                // The session's download file is removed once the last chunk is read, so a later
                // request for the same session cannot open it again.
                File.Delete(filePath);
            }
            return result;
        }

        public string CreateNewFile(string fileName, ServerCallContext context, string uid = null)
        {
            User user = this.GetCurrentUser(context);
            this.LogActivity(LogItemType.GetRepositoryItemInfo, fileName, user: user.Id);
            var item = ServerRepository.Default.GetFolderItem(user, fileName, true);
            // If an item already exists at that path, its Id is returned and uid is ignored, so
            // repeated calls do not create duplicates.
            if (item != null)
            {
                return item.Id;
            }
            var path1 = ApplicationPaths.Instance.ServerRepositoryRootPath;
            
            var path = ServerRepository.GetSubPath(fileName);

            // The Substring skips the sub path plus one separator character. For a sub path "Docs"
            // and fileName "Docs/a.txt" the name is "a.txt".
            var name = fileName.Substring(path.Length + 1);
            var folder = ServerRepository.Default.GetFolder(user, path);
            if (folder == null)
            {
                folder = ServerRepository.Default.CreateFolders(path, user);
            }

            // A caller-supplied uid becomes the file's Id; otherwise a new Guid string is used.
            var fileReference = new FileReference(name)
            {
                Id = uid ?? Guid.NewGuid().ToString()
            };
            folder.AddItem(fileReference, user);
            // Saving persists the new reference. No physical file is written until an upload
            // arrives.
            ServerRepository.Default.Save();
            return fileReference.Id;
        }
        public bool UploadFile(ObjectChuckData request, ServerCallContext context) 
        {
            try
            {

                var user = this.GetCurrentUser(context);
                IFileReference fileRef = ServerRepository.Default.GetFileReference(user, request.ObjectId);
                if (fileRef == null)
                {
                    return false;
                }
                // The caller's session token identifies the upload and is passed to
                // BeginFileUpload.
                var uploadingSessionId = this.GetCurrentSession(context).Token;

                if (request.ChunkOffset < 0 || request.ChunkSize < 0 || request.ChunkData == null)
                {
                    throw new FaultException(new FaultReason("Chunk offset and chunk size must not be negative."));
                }

                // Chunk 0 starts the upload with this.uploadingTimeout, so clients must send
                // offset 0 first.
                if (request.ChunkOffset == 0)
                {
                    ServerRepository.Default.BeginFileUpload(fileRef, uploadingSessionId, this.uploadingTimeout);
                }
                var filePath = ServerRepository.Default.GetObjectPhysicalFileName(request.ObjectId);
                var uploadFilePath = filePath + ".upload";
                // Chunks go into the ".upload" side file, and the stored file stays in place until
                // the last chunk. OpenOrCreate lets each later chunk reopen the same side file.
                using (Stream fileStrem = new FileStream(uploadFilePath, FileMode.OpenOrCreate))
                {
                    // ChunkSize acts as the stride, while the bytes written come from
                    // ChunkData.Length. With offset 2 and ChunkSize 4096, the data is written at
                    // byte 8192, so every chunk must give the same ChunkSize.
                    var position = checked((long)request.ChunkOffset * request.ChunkSize);
                    fileStrem.Seek(position, SeekOrigin.Begin);
                    fileStrem.Write(request.ChunkData, 0, request.ChunkData.Length);
                    fileStrem.Flush();
                }
                // On the last chunk the old file is deleted and the side file is moved into its
                // place before EndFileUpload is called.
                if (request.IsLast)
                {
                    File.Delete(filePath);
                    File.Move(uploadFilePath, filePath);
                    ServerRepository.Default.EndFileUpload(fileRef);
                }

                return true;
            }
            catch (FileLockedDuringUploadingException)
            {
                throw new FaultException<FileLockedDuringUploadingFault>(new FileLockedDuringUploadingFault(), new FaultReason("File is locked during uploading."));
            }
        }

        public bool DeleteFileById(string folderPath, string id, bool irreversibleDelete, ServerCallContext context) 
        {
            try
            {
                var user = this.GetCurrentUser(context);
                var repository = ServerRepository.Default;
                var folder = repository.GetFolder(user, folderPath);
                if (folder == null)
                {
                    return false;
                }
                // Only a plain file that is a direct child of the given folder, looked up by id,
                // is removed. Any other item kind gives false.
                if (folder.GetItemById(id) is FileReference fileReference)
                {
                    this.LogActivity(LogItemType.DeleteFile, fileReference.Name, user: user.Id, objectId: fileReference.Id);
                    var result = folder.RemoveItemById(id, user, irreversibleDelete);
                    // An irreversible delete also removes the physical object file after the item
                    // is taken out of the folder.
                    if (irreversibleDelete)
                    {
                        File.Delete(ServerRepository.Default.GetObjectPhysicalFileName(fileReference.Id));
                    }
                    repository.Save();
                    return result;
                }
                else
                {
                    return false;
                }
            }
            catch (FileLockedDuringUploadingException)
            {
                throw new FaultException<FileLockedDuringUploadingFault>(new FileLockedDuringUploadingFault(), new FaultReason("File is locked during uploading."));
            }
        }

        public bool DeleteFile(string filename, bool irreversibleDelete, ServerCallContext context) 
        {
            try
            {
                var user = this.GetCurrentUser(context);
                var repository = ServerRepository.Default;
                var item = repository.GetFolderItem(user, filename, true);
                if (item == null)
                {
                    return false;
                }
                // An item without a parent cannot be removed and gives false.
                if (item.Parent == null)
                {
                    return false;
                }
                this.LogActivity(LogItemType.DeleteFile, item.Name, user: user.Id, objectId: item.Id);
                // Works on any item found by path, not only on files, and removes it through its
                // parent folder.
                var result = item.Parent.RemoveItem(item, user, irreversibleDelete);
                if (irreversibleDelete)
                {
                    File.Delete(ServerRepository.Default.GetObjectPhysicalFileName(item.Id));
                }
                repository.Save();
                return result;
            }
            catch (FileLockedDuringUploadingException)
            {
                throw new FaultException<FileLockedDuringUploadingFault>(new FileLockedDuringUploadingFault(), new FaultReason("File is locked during uploading."));
            }
        }

        /// <summary>
        /// Initializes the server.
        /// </summary>
        public bool InitializeServer(ServerCallContext context) 
        {
            User user = this.GetCurrentUser(context);
            this.CheckActionRightsFor(user, ActionType.InitializeServer);

            this.LogActivity(LogItemType.InitializeServer, user: user.Id);

            // Creates the standard global, tasks and lists folders, then the common data
            // repository at its standard path.
            ServerRepository.Default.CreateFolders(ApplicationProfile.ServerGlobalPath, user);
            ServerRepository.Default.CreateFolders(ApplicationProfile.ServerTasksPath, user);
            ServerRepository.Default.CreateFolders(ApplicationProfile.ServerListsPath, user);

            CreateCommonDataRepository(ApplicationProfile.ServerCommonRepositoryPath, context);

            // For each standard file kind, the local default copy is copied to its server-mode
            // path if it exists. File.Exists returns false for a null path, so kinds without a
            // default path are skipped.
            foreach (ApplicationProfileFileKind kind in Enum.GetValues(typeof(ApplicationProfileFileKind)))
            {
                var path1 = ApplicationProfile.Default.GetStandardFilePath(kind, CommonDataMode.Default)?.FullName;
                if (File.Exists(path1))
                {
                    var path2 = ApplicationProfile.Default.GetStandardFilePath(kind, CommonDataMode.Server)?.FullName;
                    ServerRepository.Default.CopyLocalFileToRepository(user, path1, path2);
                }
            }

            return true;
        }
        /// <summary>
        /// Resets the server.
        /// </summary>
        /// <returns></returns>
        public bool ResetServerToDefaults(ServerCallContext context) 
        {
            User user = this.GetCurrentUser(context);
            this.CheckActionRightsFor(user, ActionType.ResetServerToDefaults);

            this.LogActivity(LogItemType.ResetServerToDefaults, user: user.Id);

            // The repository is saved first so that the directory moved into the backup holds the
            // current state.
            ServerRepository.Default.Save();

            var path = ApplicationPaths.Instance.ServerRepositoryRootPath;
            // The backup name adds a timestamp with seconds precision to the root path.
            // Directory.Move throws if a backup with that name already exists.
            var path1 = ApplicationPaths.Instance.ServerRepositoryRootPath + "_bak" + DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            Directory.Move(path, path1);
            Directory.CreateDirectory(path);
            // After the default repository is reset, InitializeServer rebuilds the standard
            // content. It performs its own rights check for InitializeServer.
            ServerRepository.ResetDefaultRespository();
            this.InitializeServer(context);
            ServerRepository.Default.Save();
            return false;
        }

        /// <summary>
        /// Shuts down this instance.
        /// </summary>
        public void ShutDown(ServerCallContext context) 
        {
            User user = this.GetCurrentUser(context);
            this.CheckActionRightsFor(user, ActionType.ShutDownServer);
            // Repository and message state are saved before the service core is stopped.
            this.SaveServerState();
            ServiceCore.Default.ShutDown();
            Console.In.Close();
        }

        private void SaveServerState()
        {
            ServerRepository.Default.Save();
            this.SaveMessages();
        }

        public void Restart(ServerCallContext context) 
        {
            User user = this.GetCurrentUser(context);
            // Restart is gated by the same ShutDownServer right as ShutDown.
            this.CheckActionRightsFor(user, ActionType.ShutDownServer);
            ServiceCore.Default.RestartService();
        }

        public void SetFileInfo(string id, string name, string description, ServerCallContext context) 
        {
            User user = this.GetCurrentUser(context);
            this.LogActivity(LogItemType.SetFileInfo, user: user.Id);
            var fileRef = ServerRepository.Default.GetFileReference(user, id);
            // The name and description change only when the user has Edit rights on the file;
            // otherwise the call returns without changing anything.
            if (ServerRepository.CheckRights(fileRef, user, Right.Edit))
            {
                fileRef.Name = name;
                fileRef.Description = description;
                ServerRepository.Default.Save();
            }
        }
    }
}
