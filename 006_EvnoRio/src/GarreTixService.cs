/*
 * Runs a singleton server service that manages user sessions, licenses, a project repository and a
 * background worker for queued requests. The constructor copies settings from the executable's
 * config file and resolves the log, profile and data paths. It then makes sure the repository
 * folder exists, loads license files, wires the worker, and loads type mappings, the server
 * repository, the license repository and stored messages, in that order. Public calls resolve the
 * caller from the gRPC call context, usually log the activity, and hand the work to
 * ServerRepository.Default or ServerLicenseRepository.Default. Project uploads arrive in chunks
 * that are written to a side file, which replaces the project file when the last chunk arrives.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using Google.Protobuf;
using Grpc.Core;
using GarreTix.Common.Utils;
using ElleRen.Core;
using ElleRen.Core.Licensing;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Synchro.Commits;
using ElleRen.Synchro.Difference;
using ElleRen.Synchro.MergeHelpers;
using ElleRen.Synchro.Serialization;
using ElleRen.Synchro.Util;
using EvnoRio.Extensions;
using EvnoRio.Model;
using EvnoRio.Repository;
using EvnoRio.Requests;
using EvnoRio.Service;
using EvnoRio.Service.FloatingLicenses;
using EvnoRio.Service.ServiceGrpc.Subscribers;

namespace EvnoRio;

/// <summary>
/// GarreTix gRPC based server service.
/// </summary>
public partial class GarreTixService : IGarreTixService
{
    private readonly object syncLock = new();
    /// <summary>
    /// Used by SystemLog to serialize appends to the system log file, so concurrent calls do not
    /// interleave their writes.
    /// </summary>
    private readonly object createRepositoryLock = new();
    /// <summary>
    /// Replaced with a new, fully populated instance by InitializeTypeMappingCodes.
    /// </summary>
    private TypeMapping typeMappings = new();
    /// <summary>
    /// Maps a session token to its UserSession. Entries are created or refreshed by
    /// RegisterCallback and removed by UnregisterCallback. Callers check ContainsKey before Add,
    /// because Add through IDictionary throws on a duplicate key.
    /// </summary>
    private IDictionary<string, UserSession> sessions = new ConcurrentDictionary<string, UserSession>();
    /// <summary>
    /// Set by LoadLicenses whatever number of files it loaded. GetServerLicensedTo reloads the
    /// files only while this is false.
    /// </summary>
    private bool licensesLoaded;
    private bool systemFileLogEnabled;
    private bool systemConsoleLogEnabled;
    /// <summary>
    /// Only a default. The constructor always replaces it with the resolved log path.
    /// </summary>
    private string? systemLogFileName = "Server.log";
    /// <summary>
    /// Counter handed out by GetTimeStamp and GetTimeStamps. It starts at 0, so the first stamp
    /// issued is 1.
    /// </summary>
    private long timestamp;
    private long awaitingRequest = 1;
    private long lastCallbackRequest;
    private HashSet<long> removedRequests = [];
    private DateTime lastProcessingTime;
    private DateTime? lastNotSuccessProcessingTime;
    private DateTime lastCleaningDateTime = DateTime.Now;
    private Dictionary<string, ProjectSession> projectSessions = [];
    private readonly List<LogItemDefinition> log = [];
    private int logLimit = 1000;
    private readonly List<UserMessage> messages = [];
    private List<NormalizedRequest> requests = [];
    private readonly List<NormalizedRequest> unconfirmedRequests = [];
    private int lastSavedMessages;
    private DateTime messagesLastSaveDate;
    private string? messagesFileName;
    /// <summary>
    /// Runs ProcessRequests off the calling thread. Worker_RunWorkerCompleted starts it again while
    /// requests are still queued.
    /// </summary>
    private readonly BackgroundWorker worker = new();
    private readonly Dictionary<string, List<IPendingLoader>> pendingLoaders = [];
    private int maximumChunkSize = 500000;
    /// <summary>
    /// Seconds during which an upload started by one session blocks uploads to the same project
    /// from other sessions.
    /// </summary>
    private int uploadingTimeout = 300;
    private ConcurrentDictionary<ISubscriber, bool> subscribers = [];

    /// <summary>
    /// Lazy defers construction until Instance is first read and, in its default thread-safe mode,
    /// runs the constructor once. If the constructor throws, Lazy caches the exception and every
    /// later read of Instance rethrows it.
    /// </summary>
    private static readonly Lazy<GarreTixService> lazy = new(() => new GarreTixService());

    public static GarreTixService Instance => lazy.Value;

    public ConcurrentDictionary<ISubscriber, bool> Subscribers
    {
        get => subscribers;
        set => subscribers = value;
    }

    public GarreTixService()
    {
        // Runs first so that the LogPath, ProfilePath, DataPath and RepositoryPath settings read
        // below and in the Initialize methods reflect the config file.
        LoadSettings();

        ApplicationProfile.Default.CommonDataMode = CommonDataMode.Persistent;

        // Resolves the log file in three cases. An empty setting gives Server.log in an EvnoRio
        // folder under the user profile, creating that folder if needed. An existing directory,
        // such as D:\logs, gives D:\logs\Server.log. Any other value is used as the file path
        // itself.
        var logPath = Service.Properties.Settings.Default.LogPath;
        if (string.IsNullOrWhiteSpace(logPath))
        {
            var profilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "EvnoRio");
            if (!Directory.Exists(profilePath))
            {
                Directory.CreateDirectory(profilePath);
            }
            logPath = Path.Combine(profilePath, "Server.log");
        }
        else if (!File.Exists(logPath) && Directory.Exists(logPath))
        {
            logPath = Path.Combine(logPath, "Server.log");
        }

        systemLogFileName = logPath;

        // The profile and data overrides are applied before InitializeDerivedPath is called, and
        // are skipped when blank.
        var pathToProfile = Service.Properties.Settings.Default.ProfilePath;
        if (!string.IsNullOrWhiteSpace(pathToProfile))
        {
            ApplicationPaths.Instance.ProfilePath = pathToProfile;
        }

        var pathToData = Service.Properties.Settings.Default.DataPath;
        if (!string.IsNullOrWhiteSpace(pathToData))
        {
            ApplicationPaths.Instance.DataPath = pathToData;
        }

        ApplicationPaths.Instance.InitializeDerivedPath();
        ApplicationProfile.Default.CreateUserProfile(false);
        // the projects' files, messages and user settings go to the repository folder, which a new profile lacks
        Directory.CreateDirectory(ApplicationPaths.Instance.ServerRepositoryRootPath);

        // Reads the license files here. The Licenses.xml license repository is loaded separately
        // by InitializeLicenseRepository below.
        LoadLicenses();

        // The handlers are attached before anything can call RunWorkerAsync.
        worker.DoWork += Worker_DoWork;
        worker.RunWorkerCompleted += Worker_RunWorkerCompleted;

        // Every initializer after the type mapping logs and rethrows, so a missing or broken
        // repository, license or messages file aborts construction.
        InitializeTypeMappingCodes();
        InitializeRepository();
        InitializeLicenseRepository();
        InitializeMessages();
    }
    
    /// <summary>
    /// Try to load settings from EvnoRio.exe.config in case 
    /// it is not done automatically because file has no write permission
    /// (because it was installed in Program Files or some other place where it requires
    /// admin privilages to do this).
    /// </summary>
    private void LoadSettings()
    {
        // Looks for the config file next to the assembly, whatever the current working directory
        // is.
        var configFile = Path.Combine(Path.GetDirectoryName(typeof(GarreTixService).Assembly.Location)!, "EvnoRio.exe.config");
        try
        {
            // Get the current configuration file.
            System.Configuration.Configuration config =
                System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(
                    new System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = configFile },
                    System.Configuration.ConfigurationUserLevel.None);

            // Get the application configuration section.        
            var applicationSectionGroup = config.GetSectionGroup("applicationSettings");
            // Only the first section of the applicationSettings group is copied. Each value is
            // stored as the raw inner text of its XML value.
            if (applicationSectionGroup != null)
            {
                foreach (System.Configuration.SettingElement setting in ((System.Configuration.ClientSettingsSection)(applicationSectionGroup.Sections[0])).Settings)
                {
                    var value = setting.Value.ValueXml.InnerText;

                    try
                    {
                        // A setting that cannot be assigned, such as an unknown name or a value of
                        // the wrong type, is skipped without stopping the loop. A failure to open
                        // the file is logged below and not rethrown.
                        EvnoRio.Service.Properties.Settings.Default[setting.Name] = value;
                    }
                    catch
                    {
                        // Ignore if cannot save it.
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LogActivity(LogItemType.Error, ex.ToString());
        }
    }

    private void InitializeMessages()
    {
        try
        {
            // Messages always live in the repository root, unlike Repository.xml and Licenses.xml,
            // which honour the RepositoryPath setting.
            messagesFileName = Path.Combine(ApplicationPaths.Instance.ServerRepositoryRootPath!, "Messages.xml");
            LoadMessages(messagesFileName);
        }
        catch (Exception ex)
        {
            LogActivity(LogItemType.LoadingMessages, ex.ToString());
            throw ex;
        }
    }

    private void InitializeRepository()
    {
        try
        {
            // A blank RepositoryPath falls back to the repository root that the constructor
            // creates.
            var path = Service.Properties.Settings.Default.RepositoryPath;
            if (string.IsNullOrWhiteSpace(path))
            {
                path = ApplicationPaths.Instance.ServerRepositoryRootPath;
            }

            var fileName = Path.Combine(path!, "Repository.xml");

            ServerRepository.Default.Load(fileName);
        }
        catch (Exception ex)
        {
            LogActivity(LogItemType.LoadingRepository, ex.ToString());
            throw ex;
        }
    }

    private void InitializeLicenseRepository()
    {
        try
        {
            // Uses the same path resolution as InitializeRepository, so Licenses.xml sits beside
            // Repository.xml.
            var path = Service.Properties.Settings.Default.RepositoryPath;
            if (string.IsNullOrWhiteSpace(path))
            {
                path = ApplicationPaths.Instance.ServerRepositoryRootPath;
            }

            var fileName = Path.Combine(path!, "Licenses.xml");

            ServerLicenseRepository.Default.Load(fileName);
        }
        catch (Exception ex)
        {
            LogActivity(LogItemType.LoadingRepository, ex.ToString());
            throw ex;
        }
    }

    private void InitializeTypeMappingCodes()
    {
        // Starts from a fresh instance, so calling this again does not register a type twice.
        typeMappings = new TypeMapping();

        // Built-in and System.Drawing types are registered by FullName. Types from the assembly
        // that defines Project are registered by AssemblyQualifiedName further down.
        typeMappings.AddType(typeof(short).FullName!);
        typeMappings.AddType(typeof(int).FullName!);
        typeMappings.AddType(typeof(long).FullName!);
        typeMappings.AddType(typeof(nint).FullName!);
        typeMappings.AddType(typeof(ushort).FullName!);
        typeMappings.AddType(typeof(uint).FullName!);
        typeMappings.AddType(typeof(ulong).FullName!);
        typeMappings.AddType(typeof(nuint).FullName!);
        typeMappings.AddType(typeof(bool).FullName!);
        typeMappings.AddType(typeof(string).FullName!);
        typeMappings.AddType(typeof(decimal).FullName!);
        typeMappings.AddType(typeof(float).FullName!);
        typeMappings.AddType(typeof(double).FullName!);
        typeMappings.AddType(typeof(DateTime).FullName!);
        typeMappings.AddType(typeof(TimeSpan).FullName!);
        typeMappings.AddType(typeof(byte).FullName!);
        typeMappings.AddType(typeof(sbyte).FullName!);
        typeMappings.AddType(typeof(char).FullName!);
        typeMappings.AddType(typeof(Point).FullName!);
        typeMappings.AddType(typeof(PointF).FullName!);
        typeMappings.AddType(typeof(Rectangle).FullName!);
        typeMappings.AddType(typeof(RectangleF).FullName!);
        typeMappings.AddType(typeof(Size).FullName!);
        typeMappings.AddType(typeof(SizeF).FullName!);

        // Registers every type in the assembly that defines Project, not only the serializable
        // ones.
        foreach (var type in typeof(Project).Assembly.GetTypes())
        {
            typeMappings.AddType(type.AssemblyQualifiedName!);
        }
    }

    private void Worker_RunWorkerCompleted(object? sender, RunWorkerCompletedEventArgs e)
    {
        try
        {
            // Restarts the worker while requests remain queued, so the queue keeps draining
            // without a new trigger. The IsBusy check avoids the exception RunWorkerAsync throws
            // on a busy worker, and any other exception is swallowed.
            if (requests.Count > 0 && !worker.IsBusy)
                worker.RunWorkerAsync();
        }
        catch { }
    }

    private void Worker_DoWork(object? sender, DoWorkEventArgs e)
    {
        // Runs on a thread-pool thread supplied by BackgroundWorker.
        ProcessRequests();
    }

    public string? Login(string login, string password, bool allowAdmin, ServerCallContext context)
    {
        // The login "admin" skips the main-license check. Every failure returns an empty string,
        // so a caller cannot tell a license problem from a bad user or password.
        if (login != "admin" && !CheckLicense())
        {
            return "";
        }

        LogActivity(LogItemType.Login, login);

        var loginUser = ServerRepository.Default.GetUserByLogin(login);
        if (loginUser == null)
            return "";

        // An admin account can log in only when the client asks for admin access.
        if (loginUser.IsAdmin && !allowAdmin)
        {
            return "";
        }

        if (CryptoUtils.ComparePasswordWithHash(loginUser.PasswordHash, password))
        {
            loginUser.LastLoginDate = DateTime.Now;
            // If the caller already has a session, its token is kept and only its user is
            // replaced. Otherwise a new token is issued and registered.
            var session = GetCurrentSession(context);
            string? token;
            if (session != null)
            {
                session.User = loginUser;
                token = session.Token;
            }
            else
            {
                token = CreateNewSession(login);
            }

            CallbackUserLoggedIn(new UserDefinition(loginUser));
            return token;
        }

        return "";
    }

    private bool CheckLicense()
    {
        return ServerLicenseRepository.Default.IsMainLicenseValid();
    }

    private string CreateNewSession(string login)
    {
        // The "N" format gives 32 hex digits with no dashes. ToLower keeps tokens lowercase.
        var sessionToken = Guid.NewGuid().ToString("N", System.Globalization.CultureInfo.InvariantCulture).ToLower();
        RegisterCallback(login, sessionToken);
        return sessionToken;
    }

    public bool RestoreSession(string login, string? sessionToken)
    {
        // Succeeds only when the token is still in sessions and belongs to the same login.
        // RegisterCallback then reloads the user record for that session.
        if (sessionToken == null)
            return false;

        LogActivity(LogItemType.RestoreSession, login);

        if (!sessions.ContainsKey(sessionToken))
            return false;

        if (sessions[sessionToken].Login != login)
            return false;

        RegisterCallback(login, sessionToken);

        LogActivity(LogItemType.SessionRestored, login);

        return true;
    }

    public bool SetMainServerLicense(string licenseKey, ServerCallContext context)
    {
        var user = GetCurrentUser(context);
        CheckActionRightsFor(user!, ActionType.InsertMainServerLicense);
        LogActivity(LogItemType.SetMainServerLicense, param3: user!.Id);

        // A null result means the key could not be parsed. Each failure path waits before
        // returning: 500 ms here and 3000 ms in SetLicense.
        var licenseFile = LicenseFile.LoadFromString(licenseKey);
        if (licenseFile != null)
        {
            var path = Path.Combine(ApplicationPaths.Instance.ServerRepositoryRootPath!, "Licenses");
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            // The key is written to the fixed ServerLicense.key before SetMainServerLicenseInfo is
            // checked. It replaces any previous main key, and it stays on disk even when that call
            // returns false.
            File.WriteAllText(Path.Combine(path, "ServerLicense" + ".key"), licenseKey, Encoding.UTF8);

            if (!SetMainServerLicenseInfo(licenseFile))
            {
                Thread.Sleep(500);
                LogActivity(LogItemType.MainServerSetFailed, param3: user!.Id);
                return false;
            }
            {
                LogActivity(LogItemType.MainServerSuccessfullySet, param3: user!.Id);
                return true;
            }
        }
        else
        {
            Thread.Sleep(500);
            LogActivity(LogItemType.MainServerSetFailed, param3: user!.Id);
        }

        return false;
    }

    public bool SetLicense(string licenseKey, ServerCallContext context)
    {
        var user = GetCurrentUser(context);
        CheckActionRightsFor(user!, ActionType.InsertLicense);
        LogActivity(LogItemType.SetLicense, param3: user!.Id);

        var licenseFile = LicenseFile.LoadFromString(licenseKey);
        if (licenseFile != null)
        {
            var path = Path.Combine(ApplicationPaths.Instance.ServerRepositoryRootPath!, "Licenses");
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            // The name is Lic, the current date as yyyyMMdd and .key. It is passed through
            // IOUtils.GetFreeFileName before the key is written.
            var name = IOUtils.GetFreeFileName(Path.Combine(path, "Lic" + DateTime.Now.ToString("yyyyMMdd") + ".key"));

            File.WriteAllText(name, licenseKey, Encoding.UTF8);

            SetLicenseInfo(name, licenseFile);

            LogActivity(LogItemType.LicenseSuccessfullySet, param3: user!.Id);
            return true;
        }
        else
        {
            Thread.Sleep(3000);
            LogActivity(LogItemType.LicenseSetFailed, param3: user!.Id);
            return false;
        }
    }

    public bool RemoveLicense(string name, ServerCallContext context)
    {
        var user = GetCurrentUser(context);
        CheckActionRightsFor(user!, ActionType.RemoveLicense);
        LogActivity(LogItemType.RemoveLicense, name, param3: user!.Id);

        // Returns the repository's result directly. No file is touched here.
        return ServerLicenseRepository.Default.RemoveLicense(name);
    }

    private void SetLicenseInfo(string fileName, LicenseFile licenseFile)
    {
        ServerLicenseRepository.Default.AddLicense(fileName, licenseFile);
    }

    private bool SetMainServerLicenseInfo(LicenseFile licenseFile)
    {
        return ServerLicenseRepository.Default.SetMainServerLicense(licenseFile);
    }

    public string GetServerInfo(string key)
    {
        // Only the keys RepositoryPath and LogPath are recognised. Any other key returns an empty
        // string.
        switch (key)
        {
            case "RepositoryPath":
                return ServerRepository.Default.DataFileName!;
            case "LogPath":
                return systemLogFileName!;
        }

        return "";
    }

    public string GetServerLicensedTo()
    {
        // Loads license files on first use if the constructor's load has not marked them loaded.
        if (!licensesLoaded)
        {
            LoadLicenses();
        }

        var licenseFile = ServerLicenseRepository.Default.ServerMainLicense;
        if (licenseFile == null)
        {
            return "";
        }
        // Formats the result as Name (Email). Without a main license it returns an empty string.
        return licenseFile.Name + " (" + licenseFile.Email + ")";
    }

    private int LoadLicenses()
    {
        // This local shadows the field and holds the count that LoadLicenseFiles reports. The
        // field is set afterwards, even when the count is zero.
        var licensesLoaded = ServerLicenseRepository.Default.LoadLicenseFiles();

        this.licensesLoaded = true;

        return licensesLoaded;
    }

    public List<Service.Model.LicenseFileInfo> GetLicenseFiles()
    {
        var rep = ServerLicenseRepository.Default;
        var licenseFolder = rep.GetLicenseFolder();

        // Builds one entry per user license keyed by file name. InsertedDate is the creation time
        // of that name plus .key in the license folder.
        return rep.UserLicenses.Select(x => new Service.Model.LicenseFileInfo()
        {
            FileName = x.Key,
            LicenseCount = x.Value.LicenseCount,
            InsertedDate = File.GetCreationTime(Path.Combine(licenseFolder, x.Key + ".key")),
            ValidFrom = x.Value.FromDate,
            ValidTo = x.Value.ToDate
        }).ToList();
    }

    public long GetLastSaveTimestamp(string projectId)
    {
        var projectSession = GetProjectSession(projectId);
        return projectSession.LastSaveTimestamp;
    }

    public long GetTimeStamp(string sessionToken)
    {
        // Every call advances the shared counter by one. Five calls in a row return 1 to 5. An
        // unknown token returns -1 and leaves the counter unchanged.
        if (sessions.ContainsKey(sessionToken))
        {
            timestamp++;
            SystemLog("GET TIMESTAMP " + timestamp);
            return timestamp;
        }
        return -1;
    }

    public long GetTimeStamps(string sessionToken, int count)
    {
        // Reserves a block of stamps. With the counter at 10 and count 3, the counter becomes 13
        // and the call returns 11, so the caller owns 11, 12 and 13. A count of 0 or less returns
        // -1.
        if (count > 0 && sessions.ContainsKey(sessionToken))
        {
            timestamp = timestamp + count;
            SystemLog("GET TIMESTAMPS " + timestamp + " (" + count + ")");
            return timestamp - count + 1;
        }
        return -1;
    }

    private void SystemLog(string message, bool toFile = true)
    {
        if (message == null)
            return;

        // Console output depends only on systemConsoleLogEnabled, whatever the value of toFile.
        if (systemConsoleLogEnabled)
        {
            Console.WriteLine(message);
        }

        if (toFile)
        {
            lock (createRepositoryLock)
            {
                if (!systemFileLogEnabled)
                {
                    File.AppendAllText(systemLogFileName!, message + Environment.NewLine);
                }
            }
        }
    }

    public string? CreateNewProject(string name, string path, ServerCallContext context, string? uid = null)
    {
        var user = GetCurrentUser(context);
        uid = Guid.NewGuid().ToString();

        LogActivity(LogItemType.CreateNewProject, uid, param3: user!.Id);

        // The project is built in memory and serialized with embedded images and its unique
        // instance id. When the folder path does not resolve, nothing is written, but the Uid is
        // still returned.
        var project = new Project(name, ApplicationProfile.Default.DefaultCommonDataRepository);
        if (uid != null)
            project.Uid = uid;

        var xmlWriter = new SimXmlWriter(project, ImageSaveType.EmbedImage);
        xmlWriter.SaveUniqueInstanceId = true;

        var folder = ServerRepository.Default.GetFolder(user, path);
        if (folder != null)
        {
            var projectRef = new ProjectReference(project);
            // The reference is added to the folder first, because its Id is what
            // GetObjectPhysicalFileName maps to a file. The repository index is saved after the
            // project file.
            folder.AddItem(projectRef, user);

            var fileName = ServerRepository.Default.GetObjectPhysicalFileName(projectRef.Id);

            xmlWriter.Save(fileName!);

            ServerRepository.Default.Save();
        }

        // Uid stays readable after Dispose, which is why it is returned afterwards.
        project.Dispose();

        return project.Uid;
    }

    public Guid GetCurrentProjectVersion(string projectId, ServerCallContext context)
    {
        var user = GetCurrentUser(context);
        var projectRef = ServerRepository.Default.GetProjectReference(user, projectId);
        if (projectRef != null)
        {
            return projectRef.Version;
        }

        // Guid.Empty covers both a missing project and one that this user cannot see.
        return Guid.Empty; // not existing
    }

    public bool UploadProject(ObjectChuckData request, ServerCallContext context)
    {
        var user = GetCurrentUser(context);
        LogActivity(LogItemType.UploadProject, param3: user!.Id);
        var sessionToken = GetSessionToken(context);

        var projectRef = ServerRepository.Default.GetProjectReference(user, request.ObjectId);
        if (projectRef == null)
        {
            return false;
        }

        // A recent upload from another session blocks this one. With the 300-second timeout, an
        // upload that started 100 s ago in another session is rejected with a fault, while one
        // that started 400 s ago is taken over. The same session can always continue.
        if (projectRef.UploadingStartDate != null)
        {
            if (projectRef.UploadingStartDate > DateTime.Now.AddSeconds(-uploadingTimeout) 
                && projectRef.UploadingSession != sessionToken)
            {
                throw new FaultException<Faults.FileLockedDuringUploadingFault>(new Faults.FileLockedDuringUploadingFault(), new FaultReason("Project cannot be uploaded because it is already uploading."));
            }
        }

        // Set project into uploading context
        projectRef.UploadingStartDate = DateTime.Now;
        // Each chunk refreshes the start time, so the lock window counts from the latest chunk.
        // Each chunk also assigns a new Version, which GetCurrentProjectVersion then reports.
        projectRef.UploadingSession = sessionToken;
        projectRef.Version = Guid.NewGuid();

        var fileName = ServerRepository.Default.GetObjectPhysicalFileName(request.ObjectId)!;
        // Chunks go to a side file, so the live project file stays intact until the last chunk
        // arrives.
        var uploadName = fileName + ".upload";
        if (!ServerRepository.CheckRights(projectRef, user, Right.Write))
        {
            LogActivity(LogItemType.NotSufficientRights, Right.Write.ToString(), projectRef.Id, user!.Id);
            return false;
        }

        if (request.ChunkData != null)
        {
            // OpenOrCreate keeps earlier chunks. Seeking to ChunkOffset puts, for example, a
            // second chunk at offset 500000 right after a first chunk of that size.
            using (Stream myStream = new FileStream(uploadName, FileMode.OpenOrCreate))
            {
                var offset = request.ChunkOffset;
                myStream.Seek(offset, SeekOrigin.Begin);
                myStream.Write(request.ChunkData, 0, request.ChunkSize);
                myStream.Flush();
            }
        }

        // The finished upload replaces the project file. File.Delete does nothing if the file is
        // missing. Clearing UploadingStartDate releases the lock for other sessions.
        if (request.IsLast)
        {
            File.Delete(fileName);
            File.Move(uploadName, fileName);
            projectRef.UploadingStartDate = null;
        }

        return true;
    }

    private string? GetSessionToken(ServerCallContext context)
    {
        // Reads the "token" request header. Without that header, FirstOrDefault yields null, so
        // the method returns null.
        var tokenEntry = context.RequestHeaders.FirstOrDefault(x => x.Key == "token");
        return tokenEntry?.Value;
    }

    private void RegisterCallback(string login, string sessionToken)
    {
        // The session is created on first use. Login, user and admin flag are then overwritten on
        // every call, so RestoreSession picks up changes to the user record.
        var user = ServerRepository.Default.GetUserByLogin(login);
        if (!sessions.ContainsKey(sessionToken))
            sessions.Add(sessionToken, new UserSession(sessionToken));
        var currentSession = sessions[sessionToken];
        currentSession.Login = login;
        currentSession.User = user;
        // The login "admin" counts as admin even when no user record exists for it.
        currentSession.IsAdmin = (currentSession.User?.IsAdmin ?? false) || login == "admin";
    }

    private void UnregisterCallback(string sessionToken)
    {
        if (sessions.ContainsKey(sessionToken))
        {
            sessions.Remove(sessionToken);
        }
    }

    public List<SolutionDefinition> ListSolutions(ServerCallContext context)
    {
        var user = GetCurrentUser(context);
        CheckActionRightsFor(user!, ActionType.ListSolutions);
        LogActivity(LogItemType.ListSolutions, param3: user!.Id);

        var solutions = ServerRepository.Default.Solutions;

        List<SolutionDefinition> result = [];

        // Solutions marked as deleted are left out.
        foreach (var solution in solutions.Where(x => !x.IsDeleted))
        {
            result.Add(new SolutionDefinition(solution));
        }

        return result;
    }

    public List<FolderDefinition> ListFolders(string folderPath, string pattern, ServerCallContext context)
    {
        var user = GetCurrentUser(context);
        LogActivity(LogItemType.ListFolders, folderPath, param3: user!.Id);

        var repository = ServerRepository.Default;
        var items = repository.GetFolderItems(user, folderPath, pattern);

        List<FolderDefinition> result = [];

        foreach (var folder in items)
        {
            // Items that do not resolve to a folder for this user come back null and are skipped.
            var folderObject = folder.TryGetFolder(user, repository);

            if (folderObject != null)
            {
                var folderDefinition = new FolderDefinition(folderObject!);
                result.Add(folderDefinition);
            }
        }

        return result;
    }

    public List<ProjectDefinition> ListProjects(string folderPath, string pattern, ServerCallContext context)
    {
        var user = GetCurrentUser(context);
        LogActivity(LogItemType.ListProjects, folderPath, param3: user!.Id);

        var repository = ServerRepository.Default;
        var items = repository.GetFolderItems(user, folderPath, pattern);

        List<ProjectDefinition> result = [];
        // The rights check runs once for the whole listing, not once per project.
        var allowToReadActiveUsers = IsActionAllowedFor(user!, ActionType.ListActiveUsers);

        foreach (var projectFile in items)
        {
            // Only project references are listed. Other folder items are skipped.
            if (projectFile is ProjectReference projectRef)
            {
                if (projectRef is not null)
                {
                    var projectDefinition = new ProjectDefinition(projectRef);
                    if (allowToReadActiveUsers)
                        projectDefinition.ActiveUsers = GetActiveUserIds(projectRef.Id, context);
                    result.Add(projectDefinition);
                }
            }
        }

        return result;
    }

    public List<FileDefinition> ListFiles(string folderPath, string pattern, bool allSubFolders, ServerCallContext context)
    {
        var user = GetCurrentUser(context);
        LogActivity(LogItemType.ListFiles, folderPath, param3: user!.Id);

        var repository = ServerRepository.Default;
        // Only this listing can search subfolders, when allSubFolders is true.
        var items = repository.GetFolderItems(user, folderPath, pattern, allSubFolders);

        List<FileDefinition> result = [];

        foreach (var file in items)
        {
            if (file is FileReference)
            {
                if (file is FileReference fileRef)
                {
                    var fd = new FileDefinition(fileRef);
                    result.Add(fd);
                }
            }
        }

        return result;
    }

    public bool AddSolution(string name, string description, ServerCallContext context)
    {
        var user = GetCurrentUser(context);
        CheckActionRightsFor(user!, ActionType.AddSolution);

        LogActivity(LogItemType.AddSolution, name, param3: user!.Id);

        var repository = ServerRepository.Default;
        var solution = new Solution(name, description);
        // The repository is saved whether or not AddSolution succeeded, and its result is returned
        // unchanged.
        var retval = repository.AddSolution(solution, user);
        repository.Save();
        return retval;
    }
}
