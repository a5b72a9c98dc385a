/*
 * Server action kinds covering console login and the administration of users, licenses, logs,
 * locks, solutions, messages and the server, with consecutive explicit values 0 to 37.
 */
namespace ElleRen.Core.Client.Enums
{
    public enum ActionType
    {
        None = 0,
        /// <summary>
        /// All (1) is an ordinary member, not a mask of the others. The values are consecutive, so
        /// OR-ing them yields other actions, e.g. AddUser | EditUser = 3 | 4 = 7, which is
        /// LockUser.
        /// </summary>
        All = 1,
        LoginToServerConsole = 2,
        AddUser = 3,
        EditUser = 4,
        DeleteUser = 5,
        RestoreUser = 6,
        LockUser = 7,
        UnlockUser = 8,
        ListActiveUsers = 9,
        ListUsers = 10,
        ListUserGroups = 11,
        InsertLicense = 12,
        RemoveLicense = 13,
        InsertMainServerLicense = 14,
        ListLicenseKeys = 15,
        AssignLicenseToUser = 16,
        ViewLicenses = 17,
        ListLogs = 18,
        ListLocks = 19,
        InitializeServer = 20,
        ResetServerToDefaults = 21,
        ShutDownServer = 22,
        SendMessage = 23,
        GlobalTasks = 24,
        GlobalTasksNewProject = 25,
        ListSolutions = 26,
        AddSolution = 27,
        SetSolutionInfo = 28,
        DeleteSolution = 29,
        RestoreSolution = 30,
        ViewMessages = 31,
        ListAllActiveUsers = 32,
        ViewMessageInfos = 33,
        DeleteMessages = 34,
        LockFile = 35,
        SetSystemLogging = 36,
        ChangeServerRepositoryPath = 37
    }
}
