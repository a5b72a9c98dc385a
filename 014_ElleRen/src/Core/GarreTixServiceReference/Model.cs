using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using ElleRen.Core.Client;

namespace ElleRen.Core.GarreTixServiceReference
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface IGarreTixServiceCallback
    {
        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IGarreTixService/ObjectChanged")]
        void ObjectChanged(DataRequest request);

        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IGarreTixService/ObjectsChanged")]
        void ObjectsChanged(DataRequests requests);

        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IGarreTixService/ObjectLocked")]
        void ObjectLocked(LockDefinition[] ids);

        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IGarreTixService/ObjectUnlocked")]
        void ObjectUnlocked(LockDefinition[] ids);

        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IGarreTixService/MessageSent")]
        void MessageSent(UserMessage message);

        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IGarreTixService/UserLoggedIn")]
        void UserLoggedIn(UserDefinition user);

        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IGarreTixService/UserLoggedOut")]
        void UserLoggedOut(UserDefinition user);

        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IGarreTixService/ProjectSessionCancelled")]
        void ProjectSessionCancelled(string projectId, string sessionId, string info);
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "LogItemType", Namespace = "http://schemas.datacontract.org/2004/07/EvnoRio.Model")]
    public enum LogItemType : int
    {
        [EnumMember]
        AddFolder = 8,
        [EnumMember]
        AddSolution = 10,
        [EnumMember]
        AddUser = 91,
        [EnumMember]
        ChangeServerRepositoryPath = 100,
        [EnumMember]
        CloseProject = 14,
        [EnumMember]
        CloseUserProjectSession = 97,
        [EnumMember]
        CommonDataRepositoryLoaded = 24,
        [EnumMember]
        CopyFile = 33,
        [EnumMember]
        CopyFolder = 28,
        [EnumMember]
        CreateCommonDataRepository = 79,
        [EnumMember]
        CreateFolders = 27,
        [EnumMember]
        CreateNewProject = 49,
        [EnumMember]
        CreateNewTaskProject = 76,
        [EnumMember]
        CreateProjectSession = 108,
        [EnumMember]
        DeleteFile = 26,
        [EnumMember]
        DeleteFolder = 29,
        [EnumMember]
        DeleteMessages = 96,
        [EnumMember]
        DeleteProject = 18,
        [EnumMember]
        DeleteSolution = 19,
        [EnumMember]
        DeleteUser = 89,
        [EnumMember]
        Error = 2,
        [EnumMember]
        FileExists = 83,
        [EnumMember]
        FolderExists = 82,
        [EnumMember]
        GetActiveUserIds = 67,
        [EnumMember]
        GetActiveUsers = 66,
        [EnumMember]
        GetAllActiveUsers = 94,
        [EnumMember]
        GetFreeLicenses = 53,
        [EnumMember]
        GetLicenseInfo = 56,
        [EnumMember]
        GetLocks = 65,
        [EnumMember]
        GetMessageInfos = 95,
        [EnumMember]
        GetMessages = 93,
        [EnumMember]
        GetNextTaskId = 78,
        [EnumMember]
        GetObject = 15,
        [EnumMember]
        GetObjects = 32,
        [EnumMember]
        GetRepositoryItemInfo = 84,
        [EnumMember]
        GetRepositoryItemLastChange = 80,
        [EnumMember]
        GetUserGroups = 55,
        [EnumMember]
        GetUserInfo = 98,
        [EnumMember]
        GetUsers = 54,
        [EnumMember]
        InitializeServer = 85,
        [EnumMember]
        Info = 0,
        [EnumMember]
        ListAdd = 5,
        [EnumMember]
        ListChange = 7,
        [EnumMember]
        ListDeletedItems = 45,
        [EnumMember]
        ListFiles = 44,
        [EnumMember]
        ListFolders = 42,
        [EnumMember]
        ListProjects = 43,
        [EnumMember]
        ListRemove = 6,
        [EnumMember]
        ListSolutions = 41,
        [EnumMember]
        LoadingCommonDataRepistory = 25,
        [EnumMember]
        LoadingMessages = 105,
        [EnumMember]
        LoadingProject = 12,
        [EnumMember]
        LoadingRepository = 106,
        [EnumMember]
        LoadingTaskProject = 17,
        [EnumMember]
        LoadTasks = 77,
        [EnumMember]
        LockDiagrams = 59,
        [EnumMember]
        LockFolder = 61,
        [EnumMember]
        LockModelElements = 57,
        [EnumMember]
        LockProject = 63,
        [EnumMember]
        LockUser = 68,
        [EnumMember]
        Login = 34,
        [EnumMember]
        Message = 3,
        [EnumMember]
        MainServerSetFailed = 104,
        [EnumMember]
        MainServerSuccessfullySet = 103,
        [EnumMember]
        MoveFolder = 30,
        [EnumMember]
        Move = 31,
        [EnumMember]
        NotSufficientRights = 107,
        [EnumMember]
        OpenCommonDataRepository = 22,
        [EnumMember]
        OpenTaskRepository = 16,
        [EnumMember]
        OpenProject = 11,
        [EnumMember]
        ProcessRequest = 109,
        [EnumMember]
        ProjectLoaded = 13,
        [EnumMember]
        ProjectSaved = 48,
        [EnumMember]
        PropertyChange = 4,
        [EnumMember]
        RemoveFolder = 9,
        [EnumMember]
        RemoveLicense = 101,
        [EnumMember]
        RestoreDeletedItem = 20,
        [EnumMember]
        RestoreDeletedSolution = 21,
        [EnumMember]
        RestoreSession = 35,
        [EnumMember]
        RestoreUser = 90,
        [EnumMember]
        ResetServerToDefaults = 86,
        [EnumMember]
        RepositoryItemExists = 81,
        [EnumMember]
        SessionRestored = 36,
        [EnumMember]
        SetAdminPassword = 52,
        [EnumMember]
        SetChange = 47,
        [EnumMember]
        SetChanges = 46,
        [EnumMember]
        SetFileInfo = 87,
        [EnumMember]
        SetFileUserRights = 88,
        [EnumMember]
        SetLicense = 37,
        [EnumMember]
        SetMainServerLicense = 102,
        [EnumMember]
        SetPassword = 51,
        [EnumMember]
        SetSolutionInfo = 92,
        [EnumMember]
        SetSystemLogging = 99,
        [EnumMember]
        SetUserGroupRightsForFolder = 72,
        [EnumMember]
        SetUserGroupRightsForItem = 75,
        [EnumMember]
        SetUserGroupRightsForSolution = 73,
        [EnumMember]
        SetUserInfo = 50,
        [EnumMember]
        SetUserRightsForFolder = 70,
        [EnumMember]
        SetUserRightsForItem = 74,
        [EnumMember]
        SetUserRightsForSolution = 71,
        [EnumMember]
        SetUserSettings = 110,
        [EnumMember]
        TaskProjectLoaded = 23,
        [EnumMember]
        UnlockProject = 64,
        [EnumMember]
        UnlockUser = 69,
        [EnumMember]
        UploadProject = 40,
        [EnumMember]
        Warning = 1,
        [EnumMember]
        UnlockModelElements = 58,
        [EnumMember]
        UnlockDiagrams = 60,
        [EnumMember]
        UnlockFolder = 62,
        [EnumMember]
        LicenseSetFailed = 39,
        [EnumMember]
        LicenseSuccessfullySet = 38
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "Right", Namespace = "http://schemas.datacontract.org/2004/07/EvnoRio.Repository")]
    public enum Right : int
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Write = 1,
        [EnumMember]
        Read = 2,
        [EnumMember]
        Edit = 3,
        [EnumMember]
        List = 4
    }
}
