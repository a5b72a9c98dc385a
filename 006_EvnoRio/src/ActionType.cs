/*
 * Lists the actions whose user rights the server checks; NotAllowedActionFault carries one of them
 * to name the refused action. Members have no explicit values, so each number follows its
 * position, and inserting a member anywhere but the end shifts the number of every later member.
 */
namespace EvnoRio
{
    /// <summary>
    /// Contains actions for which user rights should be checked
    /// </summary>
    public enum ActionType
    {
        None,
        All,
        LoginToServerConsole,
        AddUser,
        EditUser,
        DeleteUser,
        RestoreUser,
        LockUser,
        UnlockUser,
        ListActiveUsers,
        ListUsers,
        ListUserGroups,
        InsertLicense,
        RemoveLicense,
        InsertMainServerLicense,
        ListLicenseKeys,
        AssignLicenseToUser,
        ViewLicenses,
        ListLogs,
        ListLocks,
        InitializeServer,
        ResetServerToDefaults,
        ShutDownServer,
        SendMessage,
        GlobalTasks,
        GlobalTasksNewProject,
        ListSolutions,
        AddSolution,
        SetSolutionInfo,
        DeleteSolution,
        RestoreSolution,
        ViewMessages,
        ListAllActiveUsers,
        ViewMessageInfos,
        DeleteMessages,
        LockFile,
        SetSystemLogging,
        ChangeServerRepositoryPath
    }
}
