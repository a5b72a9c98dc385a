/*
 * Defines the kinds of log entries as one enumeration whose members carry fixed integer codes.
 * Because nearly every code is written out, reordering or inserting members does not shift the
 * existing values.
 */
namespace EvnoRio.Model
{
    public enum LogItemType
    {
        /// <summary>
        /// The leading zeros are plain decimal literals in C#, not octal, so 08 and 09 are valid
        /// and equal 8 and 9. The codes run from 0 to 112 with no gaps and no duplicates.
        /// </summary>
        Info = 00, Warning = 01, Error = 02, Message = 03, PropertyChange = 04,
        ListAdd = 05, ListRemove = 06, ListChange = 07, AddFolder = 08, RemoveFolder = 09,
        AddSolution = 10,
        OpenProject = 11, LoadingProject = 12, ProjectLoaded = 13, CloseProject = 14,
        GetObject = 15, OpenTaskRepository = 16, LoadingTaskProject = 17, 
        DeleteProject = 18, DeleteSolution = 19, RestoreDeletedItem = 20, 
        RestoreDeletedSolution = 21, OpenCommonDataRepository = 22, TaskProjectLoaded = 23,
        CommonDataRepositoryLoaded = 24, LoadingCommonDataRepistory = 25, DeleteFile = 26,
        CreateFolders = 27, CopyFolder = 28, DeleteFolder = 29, MoveFolder = 30, Move = 31,
        GetObjects = 32, CopyFile = 33, Login = 34, RestoreSession = 35, SessionRestored = 36,
        SetLicense = 37, LicenseSuccessfullySet = 38, LicenseSetFailed = 39, UploadProject = 40,
        ListSolutions = 41, ListFolders = 42, ListProjects = 43, ListFiles = 44, ListDeletedItems = 45,
        SetChanges = 46, SetChange = 47, ProjectSaved = 48, CreateNewProject = 49, SetUserInfo = 50,
        SetPassword = 51, SetAdminPassword = 52, GetFreeLicenses = 53, GetUsers = 54, GetUserGroups = 55,
        GetLicenseInfo = 56, LockModelElements = 57, UnlockModelElements = 58, LockDiagrams = 59, UnlockDiagrams = 60,
        LockFolder = 61, UnlockFolder = 62, LockProject = 63, UnlockProject = 64, GetLocks = 65, GetActiveUsers = 66,
        GetActiveUserIds = 67, LockUser = 68, UnlockUser = 69, SetUserRightsForFolder = 70, SetUserRightsForSolution = 71,
        SetUserGroupRightsForFolder = 72, SetUserGroupRightsForSolution = 73, SetUserRightsForItem = 74, SetUserGroupRightsForItem = 75,
        CreateNewTaskProject = 76, LoadTasks = 77, GetNextTaskId = 78, CreateCommonDataRepository = 79,
        GetRepositoryItemLastChange = 80, RepositoryItemExists = 81, FolderExists = 82, FileExists = 83,
                                                            GetRepositoryItemInfo = 84, InitializeServer = 85, ResetServerToDefaults = 86, SetFileInfo = 87, SetFileUserRights = 88,
        DeleteUser = 89, RestoreUser = 90, AddUser = 91, SetSolutionInfo = 92, GetMessages = 93, GetAllActiveUsers = 94,
        GetMessageInfos = 95, DeleteMessages = 96, CloseUserProjectSession = 97, GetUserInfo = 98, SetSystemLogging = 99, ChangeServerRepositoryPath = 100,
        RemoveLicense = 101, SetMainServerLicense = 102, MainServerSuccessfullySet = 103, MainServerSetFailed = 104, LoadingMessages = 105, LoadingRepository =106, 
        /// <summary>
        /// CreateProjectSession has no explicit value, so it takes the previous member's value plus
        /// one: NotSufficientRights = 107 gives it 108, which fills the gap before ProcessRequest =
        /// 109. Moving it to another place in the list would change its code, and a new member
        /// should take 113 or higher to stay unique.
        /// </summary>
        NotSufficientRights = 107, CreateProjectSession, ProcessRequest = 109, SetUserSettings = 110, AcquireFloatingLicense = 111, ReleaseFloatingLicense = 112
    }
}
