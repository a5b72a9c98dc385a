/*
 * Opens, loads and backs up projects from local files, a server repository or other repository
 * browsers, handing each result to a main window. Each open or load path ends in the public
 * LoadProject. That method first asks GetNewerBackupFor whether a newer backup exists and offers
 * to restore it, then runs the read-only, file-version and custom-diagram checks. Server and
 * browser sources are first written to a uniquely named temp .simp file. ShowProjectMainForm
 * writes an on-open backup and then reuses an empty window or creates another. Backups live in a
 * Backups folder under the temp path as pairs of GUID-named .info and .simp files, and the .info
 * XML records the original path and backup type that the lookups match on.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using GarreTix.Localization;
using GarreTix.Common.Commands;
using ElleRen.Dialogs;
using ElleRen.Forms;
using ElleRen.Core;
using ElleRen.Core.Client;
using ElleRen.Core.Client.Exceptions;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.Dialogs;
using ElleRen.Core.ProjectXml;
using ElleRen.Client.Gui.Helpers;
using ElleRen.Saving;
using ThirdPartyRepositoryBrowser.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.ErrorHandling;
using System.Threading.Tasks;

namespace ElleRen
{
    public static class ProjectHelper
    {
        public static async Task OpenProjectAsync(MainForm mainForm, string initialDirectory = null)
        {
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = Properties.Settings.Default.OpenFilePath;

                // The initial folder is chosen in this order: the initialDirectory argument when
                // it has non-blank text, else the folder saved in settings, else My Documents. For
                // example, a null argument with an empty saved setting ends up at My Documents.
                if (!string.IsNullOrWhiteSpace(initialDirectory))
                    openFileDialog.InitialDirectory = initialDirectory;
                else if (string.IsNullOrEmpty(openFileDialog.InitialDirectory))
                    openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

                openFileDialog.Filter = Localizer.Instance.Localize("<SimProject> (*.simp)|*.simp|<AllFiles> (*.*)|*.*");
                if (openFileDialog.ShowDialog(mainForm) == DialogResult.OK)
                {
                    // The chosen file's folder is saved back to settings before opening, so the
                    // next dialog starts there; Cancel changes nothing and opens nothing.
                    Properties.Settings.Default.OpenFilePath = Path.GetDirectoryName(openFileDialog.FileName);

                    // The path is tagged as a local-computer path, so the overload below takes its
                    // OpenLocalProject branch, with no local copy name.
                    await OpenProjectAsync(mainForm, new GarreTixPath(PathKind.LocalComputer, openFileDialog.FileName), null);
                }
            }
        }

        public static Project NewProject(MainForm mainForm)
        {
            // Only the project is handed back; whether it landed in the given window or in a newly
            // shown one is not reported, which NewProjectWindow does return.
            return NewProjectWindow(mainForm).Project;
        }

        /// <summary>
        /// The window of a new project: the given one when it holds no project, otherwise a new window.
        /// </summary>
        public static MainForm NewProjectWindow(MainForm mainForm)
        {
            if (mainForm.Project == null)
            {
                mainForm.CreateNewProject();
                return mainForm;
            }
            else
            {
                // The new window is shown before the project is created in it, and the given
                // window keeps its current project untouched.
                var newMdiForm = new MainForm();
                newMdiForm.Show();
                newMdiForm.CreateNewProject();
                return newMdiForm;
            }
        }

        public static void SaveProjectBackUp(Project project, ProjectBackupType type)
        {
            // Backup types other than OnOpen and OnClose are written whatever the settings say.
            // Any failure below is swallowed, so callers cannot tell whether a backup was written.
            if (type == ProjectBackupType.OnOpen && !Properties.Settings.Default.AutoBackupOnOpen) return;
            if (type == ProjectBackupType.OnClose && !Properties.Settings.Default.AutoBackupOnClose) return;

            try
            {
                // Cleanup runs first and removes earlier backups recorded under this project's
                // path, so normally only the newest backup per path remains; because it shares
                // this try block, an exception there also skips writing this backup.
                ClearOlderProjectBackups(project);

                var backupPath = Path.Combine(ApplicationPaths.Instance.TempPath, "Backups");
                if (!Directory.Exists(backupPath)) Directory.CreateDirectory(backupPath);

                // The "N" format gives 32 hex digits without hyphens; the .info and .simp files
                // share this stem, and the lookups turn an .info name back into its .simp by
                // swapping the extension.
                var exportId = Guid.NewGuid().ToString("N");
                var exportFile = Path.Combine(backupPath, exportId + ".simp");

                var exportFilePath = new GarreTixPath(PathKind.LocalComputer, exportFile);

                var infoFile = Path.Combine(backupPath, exportId + ".info");
                // The info file is written before the project data and records the backup id, the
                // original path, the project Uid and the backup type.
                using (var infoWriter = new XmlTextWriter(infoFile, System.Text.Encoding.UTF8))
                {
                    infoWriter.Formatting = Formatting.Indented;
                    infoWriter.WriteStartDocument();
                    infoWriter.WriteStartElement("Backup");

                    infoWriter.WriteElementString("BackupFileId", exportId);
                    // Unsaved projects store an empty path. Lookups compare this text to the file
                    // name, so its format must match GarreTixPath.ToString().
                    infoWriter.WriteElementString("OriginalPath", project.Filename?.ToString() ?? "");
                    infoWriter.WriteElementString("OriginalProjectOd", project.Uid.ToString());
                    infoWriter.WriteElementString("Type", type.ToString());

                    infoWriter.WriteEndElement();
                    infoWriter.WriteEndDocument();
                }

                // Image type, embedded custom diagrams and open-window saving come from user
                // settings; SaveToMultipleFiles is forced off so the backup is the single .simp
                // the lookups expect, and ProjectDirectory points at the Backups folder.
                var writer = new Core.ProjectXml.SimXmlWriter(project, Properties.Settings.Default.ImageSaveType);

                writer.EmbedCustomDiagrams = Properties.Settings.Default.EmbedCustomDiagrams;

                writer.SaveToMultipleFiles = false;
                writer.ProjectDirectory = GarreTixPath.GetDirectoryName(exportFilePath);
                writer.OpenWindowsSaveType = Properties.Settings.Default.SaveLastOpenWindows;
                writer.Save(exportFilePath);
            }
            catch
            {
                //Silently ignore
            }
        }

        /// <summary>
        /// An .info entry is deleted when it was created more than 30 days ago, or when its
        /// recorded path equals the project's Filename text. Example: an entry created 31 days ago
        /// for another project is deleted; one created yesterday with the same path is deleted; one
        /// created yesterday for another path is kept.
        /// </summary>
        private static void ClearOlderProjectBackups(Project project)
        {
            var backupPath = Path.Combine(ApplicationPaths.Instance.TempPath, "Backups");
            if (!Directory.Exists(backupPath)) return;

            var files = Directory.GetFiles(backupPath, "*.info");
            foreach (var file in files)
            {
                var delete = false;

                var fileInfo = new FileInfo(file);
                if (DateTime.Now.Subtract(fileInfo.CreationTime).TotalDays > 30)
                {
                    //File is older then 30 days
                    delete = true;
                }
                else
                {
                    //File is of this project
                    string contents = File.ReadAllText(file);
                    contents = contents.Replace("\0", ""); //service removing invalid characters from the xml
                    // A malformed .info file throws here, and nothing in this loop catches it, so
                    // the remaining files go unchecked on this call.
                    var xDoc = XDocument.Parse(contents);
                    var element = xDoc.Element("Backup");

                    var originalPath = XmlUtils.GetValue(element.Element("OriginalPath"));

                    // The comparison is exact string equality against GarreTixPath.ToString(); an
                    // unsaved project compares against null.
                    if (originalPath == project.Filename?.ToString())
                    {
                        delete = true;
                    }
                }

                if (delete)
                {
                    try
                    {
                        // The backup stem is rebuilt from the .info path, for example
                        // Backups\ab12.info gives Backups\ab12, from which the .simp and
                        // .simp.user names follow.
                        var exportId = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file));

                        //File exists?
                        var zipPath = exportId + ".simp";
                        if (File.Exists(zipPath))
                        {
                            File.Delete(zipPath);
                        }

                        //User preferences?
                        var userPath = exportId + ".simp.user";
                        if (File.Exists(userPath)) File.Delete(userPath);

                        // The .info is deleted last; if deleting the .simp fails, the catch leaves
                        // the .info in place and the pair is tried again on the next cleanup.
                        File.Delete(file);
                    }
                    catch
                    {
                        //Shit happens
                    }
                }
            }
        }

        /// <summary>
        /// Finds and returns the newest backup for given filename
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>Null if there is no bakcup for this file</returns>
        public static string GetNewerBackupFor(string filename)
        {
            // Any exception, such as an unreadable .info file, ends the search and yields null.
            try
            {
                var modified = new FileInfo(filename).LastWriteTimeUtc;

                var backupPath = Path.Combine(ApplicationPaths.Instance.TempPath, "Backups");
                // Without a Backups folder, only the .bak file beside the project is considered:
                // it is returned when its last access time is later than the project's last write
                // time.
                if (!Directory.Exists(backupPath))
                {
                    if (File.Exists(filename + ".bak") && modified < new FileInfo(filename + ".bak").LastAccessTimeUtc)
                    {
                        return filename + ".bak";
                    }
                    return null;
                }

                var files = Directory.GetFiles(backupPath, "*.info");
                foreach (var file in files)
                {
                    // The .info file's last write time serves as the moment the backup was made.
                    var backupCreated = new FileInfo(file).LastWriteTimeUtc;

                    string contents = File.ReadAllText(file);
                    contents = contents.Replace("\0", ""); //service removing invalid characters from the xml
                    var xDoc = XDocument.Parse(contents);
                    var element = xDoc.Element("Backup");

                    var backupType = Parsers.ParseEnum<ProjectBackupType>(XmlUtils.GetValue(element.Element("Type")), ProjectBackupType.Other);

                    var originalPath = XmlUtils.GetValue(element.Element("OriginalPath"));

                    // Example: a project last written at 10:00 and an OnClose entry whose .info
                    // was written at 10:05 with the same path qualify. OnOpen entries never
                    // qualify. The first qualifying entry in Directory.GetFiles order is returned,
                    // without comparing it to later entries.
                    if ((originalPath == filename) && (backupCreated > modified) && backupType != ProjectBackupType.OnOpen)
                    {
                        //File should contain backup id
                        var exportId = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file));

                        var zipPath = exportId + ".simp";

                        // Even with a qualifying backup, the .bak file is preferred when its last
                        // access time is later than the backup's; the .simp path is returned
                        // without checking that it exists.
                        if (File.Exists(filename + ".bak") && backupCreated < new FileInfo(filename + ".bak").LastAccessTimeUtc)
                        {
                            return filename + ".bak";
                        }

                        return zipPath;
                    }
                }


                // When no entry qualifies, the same .bak test as above is applied against the
                // project's own write time.
                if (File.Exists(filename + ".bak") && modified < new FileInfo(filename + ".bak").LastAccessTimeUtc)
                {
                    return filename + ".bak";
                }
            }
            catch
            {
                //We don't care about ecxeptions in this method
            }

            return null;
        }

        public static string GetBackupFor(Project project, ProjectBackupType backupType = ProjectBackupType.Other)
        {
            // Unlike GetNewerBackupFor, this matches on backup type as well as path and ignores
            // timestamps; parsing errors propagate to the caller. With the default type Other,
            // OnOpen and OnClose backups are found only when asked for by type. The first match is
            // returned without checking that the .simp exists.
            if (project == null || project.Filename == null) return null;

            var backupPath = Path.Combine(ApplicationPaths.Instance.TempPath, "Backups");
            if (!Directory.Exists(backupPath)) return null;

            var files = Directory.GetFiles(backupPath, "*.info");
            foreach (var file in files)
            {
                string contents = File.ReadAllText(file);
                contents = contents.Replace("\0", ""); //service removing invalid characters from the xml
                var xDoc = XDocument.Parse(contents);
                var element = xDoc.Element("Backup");

                var type = Parsers.ParseEnum<ProjectBackupType>(XmlUtils.GetValue(element.Element("Type")), ProjectBackupType.Other);
                if (type != backupType) continue;

                var originalPath = XmlUtils.GetValue(element.Element("OriginalPath"));

                if (originalPath == project.Filename.ToString())
                {
                    //File should contain backup id
                    var exportId = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file));
                    var zipPath = exportId + ".simp";
                    return zipPath;
                }
            }

            return null;
        }

        /// <summary>
        /// Dispatches on path kind. Local files go through OpenLocalProject, which may swap
        /// mainForm for a new window through ref. Server paths need the shared repository client
        /// and an item that is a ListedProject; otherwise project stays null. Any other kind is
        /// treated as a repository browser source. The result is the project, or null.
        /// </summary>
        public static async Task<Project> OpenProjectAsync(MainForm mainForm, GarreTixPath filename, string localCopyFileName = null)
        {
            if (filename == null) return null;

            Project project = null;
            if (filename.Kind == PathKind.LocalComputer)
            {
                project = OpenLocalProject(ref mainForm, filename.FullName);
            }
            else if (filename.Kind == PathKind.ServerRepository)
            {
                var client = ApplicationProfile.Default.ServerCommonDataRepository?.Client;
                if (client != null)
                {
                    var projectDef = await client.GetRepositoryItemInfo(filename.FullName) as ListedProject;
                    if (projectDef != null)
                    {
                        project = await OpenServerProjectAsync(mainForm, projectDef, filename, false, false);
                    }
                }
            }
            else
            {
                // A given local copy is loaded instead of downloading. Passing the repository path
                // marks the project as repository-backed, so the inner load adds no local history
                // entry and the repository path is recorded here instead.
                if (localCopyFileName != null)
                {
                    project = LoadProject(localCopyFileName, filename.ToString());
                    ShowProjectMainForm(project, mainForm);

                    // Filename is assigned the repository path after the window is shown,
                    // replacing the temp or copy path the loader was given.
                    project.Filename = filename;

                    await RecentProjectManager.Default.AddToHistory(project.Name, filename);
                }
                else
                {
                    var browser = ApplicationProfile.Default.GetRepositoryBrowser(filename.Kind);
                    if (browser != null)
                    {
                        // The browser's stream is copied into a uniquely named temp .simp, with
                        // the temp folder created if needed, because loading reads from a local
                        // file path.
                        var dataStream = browser.Load(browser.GetPath(filename.FullName));
                        string tempFile = Path.Combine(ApplicationPaths.Instance.TempPath, Guid.NewGuid().ToString("N", System.Globalization.CultureInfo.InvariantCulture) + ".simp");

                        if (!Directory.Exists(ApplicationPaths.Instance.TempPath)) Directory.CreateDirectory(ApplicationPaths.Instance.TempPath);

                        using (var fileStream = File.Create(tempFile))
                        {
                            dataStream.CopyTo(fileStream);
                        }

                        project = LoadProject(tempFile, filename.ToString());
                        ShowProjectMainForm(project, mainForm);

                        project.Filename = filename;

                        await RecentProjectManager.Default.AddToHistory(project.Name, filename);
                    }
                }
            }

            if (project != null)
            {
                // After any branch, a project whose external project references could not be
                // loaded triggers a message and a references form on mainForm; for local opens,
                // that is the window ShowProjectMainForm chose.
                if (project.HasUnloadedExternalProjects)
                {
                    Localizer.Instance.ShowLocalizedMessageBox("MissingExternalProjects", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    var referencesForm = new ExternalProjectReferencesForm(mainForm);
                    referencesForm.Show();
                    mainForm.ActivateMdiChildWithoutBlink(referencesForm);
                }
            }

            return project;
        }

        /// <summary>
        /// Online mode uses a client tied to the window: it opens the project session to get the
        /// version and reads the data from that client. Offline mode uses the shared repository
        /// client to lock optionally and to download data and version. Either way the data goes to
        /// a fresh temp .simp and is loaded with the repository path. The project then gets the
        /// server id as Uid, the offline flag and the repository version before its window is
        /// shown.
        /// </summary>
        public static async Task<Project> OpenServerProjectAsync(
            MainForm mainForm, ListedProject projectDef,
            GarreTixPath projectPath, bool openOffline, bool lockForMe)
        {
            GarreTixClient simClient = null;

            // Offline opening never creates a client, so the catch blocks that use simClient can
            // only run their calls safely after an online attempt. The window's client hands it the
            // messages and login notices that the server sends to its user.
            if (!openOffline) simClient = await ClientBuilder.GetClient(mainForm, true, true, true);

            try
            {
                var projectVersion = Guid.Empty;

                if (!openOffline) projectVersion = await simClient.OpenProject(projectDef.Id);

                byte[] projectData = null;
                if (openOffline)
                {
                    if (lockForMe)
                        await ApplicationProfile.Default.ServerCommonDataRepository.Client.LockProject(projectDef.Id);
                    var result = await ApplicationProfile.Default.ServerCommonDataRepository.Client.DownloadProjectData(projectDef.Id);

                    projectData = result.Data;
                    // A missing version in the download result gives Guid.Empty, the same value
                    // online opens start from.
                    projectVersion = result.Version ?? Guid.Empty;
                }
                else
                {
                    if (lockForMe)
                        await simClient.LockProject(projectDef.Id);
                    projectData = simClient.ProjectData;
                }

                if (projectData != null)
                {
                    if (!Directory.Exists(ApplicationPaths.Instance.TempPath)) Directory.CreateDirectory(ApplicationPaths.Instance.TempPath);

                    string fileName = Path.Combine(ApplicationPaths.Instance.TempPath, Guid.NewGuid().ToString("N", System.Globalization.CultureInfo.InvariantCulture) + ".simp");
                    fileName = IOUtils.GetFreeFileName(fileName);

                    File.WriteAllBytes(fileName, projectData);

                    var loadedProject = LoadProject(fileName, projectPath.FullName);
                    loadedProject.Uid = projectDef.Id;
                    loadedProject.IsOffline = openOffline;
                    loadedProject.RepositoryVersion = projectVersion;

                    // mainForm becomes the window that actually shows the project, which may be
                    // new; only online opens hand a client to that window.
                    mainForm = ShowProjectMainForm(loadedProject, mainForm, simClient);

                    // The client learns its project only after the window has been set up with it.
                    if (!openOffline)
                        simClient.Project = loadedProject;

                    // History records the repository path rather than the temp file name.
                    await RecentProjectManager.Default.AddToHistory(loadedProject.Name, projectPath);

                    return loadedProject;
                }
                else
                {
                    //Something wrong - we got no data
                    Localizer.Instance.ShowLocalizedMessageBox("NoDataProblemWhenLoadingServerProject", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return null;
                }
            }
            // a client that no window takes ends its session, so that its feeds reach the opener no more
            catch (ProjectAlreadyOpenByThisUserException)
            {
                // Answering Yes closes the user's existing session, disposes this client and
                // retries with the same arguments; the retry shows its own window, while this call
                // returns null. Answering No disposes the client and returns null.
                if (Localizer.Instance.ShowLocalizedMessageBox("ProjectIsAlreadyOpenByThisUser", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    await simClient.CloseUserProjectSession();
                    simClient.Dispose();
                    await OpenServerProjectAsync(mainForm, projectDef, projectPath, openOffline, lockForMe);
                    return null;
                }
                simClient.Dispose();
                return null;
            }
            catch (ProjectIsLockedException ex)
            {
                // Offline opens have no simClient, so the locking user's name is resolved through
                // the shared repository client instead.
                Localizer.Instance.ShowLocalizedMessageBox(
                    "ProjectIsLockedByAnotherUser", (simClient ?? ApplicationProfile.Default.ServerCommonDataRepository.Client).GetUserName(ex.UserId), MessageBoxButtons.OK,
                                                      MessageBoxIcon.Information);
                simClient?.Dispose();
                return null;
            }
            catch (InsufficientRightsException ex)
            {
                Localizer.Instance.ShowLocalizedMessageBox(
                    "InsufficientRightsToOpenThisProject", simClient.GetUserName(ex.UserId),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                simClient.Dispose();
                return null;
            }
        }

        public static async Task<Project> LoadAnyProjectAsync(GarreTixPath filename, bool showReadOnlyWarning = true)
        {
            // Loads without showing a window or writing an on-open backup. Local files still go
            // through the backup, version and diagram prompts of the public LoadProject. Server
            // projects load through LoadServerProject as offline copies, and null or other path
            // kinds return null.
            if (filename == null) return null;

            if (filename.Kind == PathKind.LocalComputer)
            {
                Project project = LoadProject(filename.FullName, null, showReadOnlyWarning);
                return project;
            }
            else if (filename.Kind == PathKind.ServerRepository)
            {
                var projectDef = await ApplicationProfile.Default.ServerCommonDataRepository?.Client?.GetRepositoryItemInfo(filename.FullName) as ListedProject;
                if (projectDef != null)
                {
                    return await LoadServerProject(projectDef, filename);
                }
            }

            return null;
        }

        private static async Task<Project> LoadServerProject(ListedProject projectDef, GarreTixPath projectPath)
        {
            // The download always goes through the shared repository client, and the result is
            // marked offline; the client built here serves only to resolve the locking user's name
            // in the catch. No history entry is added, since the inner load receives a repository
            // path.
            var simClient = await ClientBuilder.GetClient(null, true, true, true);
            try
            {
                var result = await ApplicationProfile.Default.ServerCommonDataRepository.Client.DownloadProjectData(projectDef.Id);
                var projectVersion = result.Version ?? Guid.Empty;
                var projectData = result.Data;
                
                if (projectData != null)
                {
                    if (!Directory.Exists(ApplicationPaths.Instance.TempPath)) Directory.CreateDirectory(ApplicationPaths.Instance.TempPath);

                    string fileName = Path.Combine(ApplicationPaths.Instance.TempPath, Guid.NewGuid().ToString("N", System.Globalization.CultureInfo.InvariantCulture) + ".simp");
                    fileName = IOUtils.GetFreeFileName(fileName);

                    // The temp file is written on the thread pool, and loading resumes once the
                    // write completes.
                    await Task.Run(() => File.WriteAllBytes(fileName, projectData));

                    var loadedProject = LoadProject(fileName, projectPath.FullName);
                    loadedProject.Uid = projectDef.Id;
                    loadedProject.IsOffline = true;
                    loadedProject.RepositoryVersion = projectVersion;
                    return loadedProject;
                }
                else
                {
                    //Something wrong - we got no data
                    Localizer.Instance.ShowLocalizedMessageBox(
                        "NoDataProblemWhenLoadingServerProject",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
            }
            catch (ProjectIsLockedException ex)
            {
                Localizer.Instance.ShowLocalizedMessageBox(
                    "ProjectIsLockedByAnotherUser", simClient.GetUserName(ex.UserId), MessageBoxButtons.OK,
                                                      MessageBoxIcon.Information);
                return null;
            }
        }

        private static Project OpenLocalProject(ref MainForm mainForm, string filename)
        {
            // mainForm is passed by ref so the caller sees the window ShowProjectMainForm picked,
            // which is a new one when the given window already holds a non-empty project.
            var project = LoadProject(filename, null);
            mainForm = ShowProjectMainForm(project, mainForm);

            return project;
        }

        private static Project LoadProject(string filename, string repositoryPath, bool showReadOnlyWarning = true)
        {
            Project project = null;
            try
            {
                // Version and custom-diagram checks and error messages are on, and history is
                // added only when repositoryPath is blank. A missing file shows a not-found
                // message and any other exception shows the corrupted-file dialog; both return
                // null because project was never assigned.
                project = LoadProject(filename, showReadOnlyWarning, true, true, true, string.IsNullOrWhiteSpace(repositoryPath));
                if (project == null) return null;

                project.RepositoryPath = repositoryPath;
            }
            catch (FileNotFoundException)
            {
                Localizer.Instance.ShowLocalizedMessageBox("ProjectFileNotFound", filename.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                using (var corruptedFileForm = new CorruptedFileForm(ex))
                {
                    corruptedFileForm.ShowDialog();
                }
            }
            return project;
        }

        private static MainForm ShowProjectMainForm(Project project, MainForm activeMainForm, GarreTixClient client = null)
        {
            var mainForm = activeMainForm;
            // A null project leaves everything unchanged and returns the given window; otherwise
            // an on-open backup is written first, subject to the AutoBackupOnOpen setting.
            if (project != null)
            {
                SaveProjectBackUp(project, ProjectBackupType.OnOpen);

                // A window is reused when it has no project or an empty one; otherwise a new
                // window takes the project and becomes the returned window.
                if (mainForm != null && (mainForm.Project == null || mainForm.Project.IsEmpty()))
                {
                    mainForm.SetProject(project, client);
                }
                else
                {
                    var newMdiForm = new MainForm();
                    newMdiForm.SetProject(project, client);
                    newMdiForm.Show();
                    // Pending messages are processed so the newly shown window handles its show
                    // events before Activate brings it forward.
                    Application.DoEvents();
                    newMdiForm.Activate();
                    mainForm = newMdiForm;
                }

            }

            return mainForm;
        }

        public static string ShowPasswordDialog()
        {
            using (var passwordForm = new PasswordForm())
            {
                if (passwordForm.ShowDialog() == DialogResult.OK)
                {
                    return passwordForm.Password;
                }

                // Closing the dialog without OK yields null.
                return null;
            }
        }

        /// <summary>
        /// Steps in order: offer a newer backup, read either that backup or the file, warn about
        /// read-only files, check the file version, offer new embedded custom diagrams, then add a
        /// history entry in the background. Only InvalidFileFormatException is caught here; other
        /// exceptions reach the caller.
        /// </summary>
        public static Project LoadProject(string localFileName, bool showReadOnlyWarning, bool checkFileVersion, bool processCustomDiagrams, bool showErrorMessages = true, bool addToHistory = true)
        {
            Project project;
            try
            {
                SimXmlReader reader = null;

                project = null;

                var backupFile = GetNewerBackupFor(localFileName);
                if (backupFile != null)
                {
                    //Ask user if we should restore the projcet version
                    if (Localizer.Instance.ShowLocalizedMessageBox("RestoreProjectBackup", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        reader = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, backupFile));
                        reader.PasswordRequested += Reader_PasswordRequested;
                        project = reader.Load();
                        // When restoring, the backup is read but Filename is set to the original
                        // file, so the project carries the original's path rather than the
                        // backup's.
                        project.Filename = new GarreTixPath(PathKind.LocalComputer, localFileName);
                    }
                    else
                    {
                        //User said no, so let's just touch the file for the next time
                        try
                        {
                            // Declining stamps the original with the current time as its last
                            // write time, which makes it newer than existing backups, so
                            // GetNewerBackupFor stops offering them; a failure here is ignored.
                            File.SetLastWriteTime(localFileName, DateTime.Now);
                        }
                        catch
                        {

                        }
                    }
                }

                // reader is still null when no backup was found or the user declined, so the file
                // itself is read.
                if (reader == null)
                {
                    reader = new SimXmlReader(new GarreTixPath(PathKind.LocalComputer, localFileName));
                    reader.PasswordRequested += Reader_PasswordRequested;
                    project = reader.Load();
                }

                if (project != null)
                {
                    if (showReadOnlyWarning && project.IsReadOnlyFile)
                    {
                        Localizer.Instance.ShowLocalizedMessageBox("FileOpenAsReadOnly", localFileName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // FileVersion is parsed with the invariant culture and becomes 1 when it
                    // cannot be parsed, which stays under the threshold. For example, "15.3" gives
                    // 15.3 and triggers the prompt, while "15.21" does not. The check applies to
                    // whichever file was read, including a backup.
                    if (checkFileVersion && Parsers.ParseDecimalInvariant(reader.FileVersion, 1m) > 15.21m)
                    {
                        if (Localizer.Instance.ShowLocalizedMessageBox("NewerVersionWarning", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                        {
                            // Declining disposes the loaded project and returns null.
                            project.Dispose();
                            return null;
                        }
                    }

                    if (processCustomDiagrams && reader.NewEmbeddedCustomDiagramDefinitions.Count > 0)
                    {
                        // Only embedded definitions whose Id CustomDiagramManager does not already
                        // know are offered; if all are known, no prompt appears.
                        var toInstall = reader.NewEmbeddedCustomDiagramDefinitions
                          .Where(x => CustomDiagramManager.Instance.GetDiagramDefinitionByID(x.Id) == null).ToList();

                        if (toInstall.Count > 0)
                        {
                            if (Localizer.Instance.ShowLocalizedMessageBox("InstallNewCustomDiagrams", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                            {
                                CustomDiagramManager.Instance.InstallNewDefinitions(project, toInstall);
                            }
                        }
                    }

                    // History is added on the thread pool without awaiting, so this method returns
                    // before it completes and failures there do not reach the caller; the local
                    // file path is what gets recorded.
                    if (addToHistory)
                        Task.Run(
                            () => RecentProjectManager.Default.AddToHistory(project.Name,
                                new GarreTixPath(PathKind.LocalComputer, localFileName)));
                }
            }
            catch (InvalidFileFormatException)
            {
                // With showErrorMessages off, an invalid format yields null without any message.
                if (showErrorMessages)
                    Localizer.Instance.ShowLocalizedMessageBox("InvalidSimProjectFileFormat", localFileName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                project = null;
            }

            return project;
        }

        private static void Reader_PasswordRequested(object sender, PasswordEventArgs e)
        {
            // A null password from a cancelled dialog is passed to the reader as is.
            e.Password = ShowPasswordDialog();
        }
        public static Folder AddDefaultFolder(Project project)
        {
            // The folder is added through project.Execute with an AddFolderCommand rather than
            // inserted directly, and the created folder is returned.
            var folder = new Folder(project);
            project.Execute(new AddFolderCommand(project, folder));
            return folder;
        }
    }
}
