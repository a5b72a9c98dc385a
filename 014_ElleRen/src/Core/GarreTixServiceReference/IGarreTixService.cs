namespace ElleRen.Core.GarreTixServiceReference
{
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="GarreTixServiceReference.IGarreTixService", CallbackContract=typeof(IGarreTixServiceCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IGarreTixService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetVersion", ReplyAction="http://tempuri.org/IGarreTixService/GetVersionResponse")]
        string GetVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetVersion", ReplyAction="http://tempuri.org/IGarreTixService/GetVersionResponse")]
        Task<string> GetVersionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetLicense", ReplyAction="http://tempuri.org/IGarreTixService/SetLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SetLicenseNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool SetLicense(string licenseKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetLicense", ReplyAction="http://tempuri.org/IGarreTixService/SetLicenseResponse")]
        System.Threading.Tasks.Task<bool> SetLicenseAsync(string licenseKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetMainServerLicense", ReplyAction="http://tempuri.org/IGarreTixService/SetMainServerLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SetMainServerLicenseNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool SetMainServerLicense(string licenseKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetMainServerLicense", ReplyAction="http://tempuri.org/IGarreTixService/SetMainServerLicenseResponse")]
        System.Threading.Tasks.Task<bool> SetMainServerLicenseAsync(string licenseKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetServerLicensedTo", ReplyAction="http://tempuri.org/IGarreTixService/GetServerLicensedToResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetServerLicensedToNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        string GetServerLicensedTo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetServerLicensedTo", ReplyAction="http://tempuri.org/IGarreTixService/GetServerLicensedToResponse")]
        System.Threading.Tasks.Task<string> GetServerLicensedToAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetServerInfo", ReplyAction="http://tempuri.org/IGarreTixService/GetServerInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetServerInfoNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        string GetServerInfo(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetServerInfo", ReplyAction="http://tempuri.org/IGarreTixService/GetServerInfoResponse")]
        System.Threading.Tasks.Task<string> GetServerInfoAsync(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/RemoveLicense", ReplyAction="http://tempuri.org/IGarreTixService/RemoveLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/RemoveLicenseNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool RemoveLicense(string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/RemoveLicense", ReplyAction="http://tempuri.org/IGarreTixService/RemoveLicenseResponse")]
        System.Threading.Tasks.Task<bool> RemoveLicenseAsync(string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetLicenseFiles", ReplyAction="http://tempuri.org/IGarreTixService/GetLicenseFilesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetLicenseFilesNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        LicenseFileInfo[] GetLicenseFiles();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetLicenseFiles", ReplyAction="http://tempuri.org/IGarreTixService/GetLicenseFilesResponse")]
        System.Threading.Tasks.Task<LicenseFileInfo[]> GetLicenseFilesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/InitializeServer", ReplyAction="http://tempuri.org/IGarreTixService/InitializeServerResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/InitializeServerNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool InitializeServer();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/InitializeServer", ReplyAction="http://tempuri.org/IGarreTixService/InitializeServerResponse")]
        System.Threading.Tasks.Task<bool> InitializeServerAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ResetServerToDefaults", ReplyAction="http://tempuri.org/IGarreTixService/ResetServerToDefaultsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/ResetServerToDefaultsNotAllowedActionFaultF" +
            "ault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool ResetServerToDefaults();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ResetServerToDefaults", ReplyAction="http://tempuri.org/IGarreTixService/ResetServerToDefaultsResponse")]
        System.Threading.Tasks.Task<bool> ResetServerToDefaultsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetFreeLicenses", ReplyAction="http://tempuri.org/IGarreTixService/GetFreeLicensesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetFreeLicensesNotAllowedActionFaultFault" +
            "", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        string[] GetFreeLicenses();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetFreeLicenses", ReplyAction="http://tempuri.org/IGarreTixService/GetFreeLicensesResponse")]
        System.Threading.Tasks.Task<string[]> GetFreeLicensesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetLicenseInfo", ReplyAction="http://tempuri.org/IGarreTixService/GetLicenseInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetLicenseInfoNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        UserLicenseInfo GetLicenseInfo(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetLicenseInfo", ReplyAction="http://tempuri.org/IGarreTixService/GetLicenseInfoResponse")]
        System.Threading.Tasks.Task<UserLicenseInfo> GetLicenseInfoAsync(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetUserSettings", ReplyAction="http://tempuri.org/IGarreTixService/GetUserSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetUserSettingsNotAllowedActionFaultFa" +
            "ult", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        UserSettings GetUserSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetUserSettings", ReplyAction="http://tempuri.org/IGarreTixService/GetUserSettingsResponse")]
        System.Threading.Tasks.Task<UserSettings> GetUserSettingsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserSettings", ReplyAction="http://tempuri.org/IGarreTixService/SetUserSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SetUserSettingsNotAllowedActionFaultFau" +
            "lt", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        void SetUserSettings(UserSettings settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserSettings", ReplyAction="http://tempuri.org/IGarreTixService/SetUserSettingsResponse")]
        System.Threading.Tasks.Task SetUserSettingsAsync(UserSettings settings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/Login", ReplyAction="http://tempuri.org/IGarreTixService/LoginResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/LoginNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        string Login([System.ServiceModel.MessageParameterAttribute(Name="login")] string login1, string passwordHash, bool allowAdmin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/Login", ReplyAction="http://tempuri.org/IGarreTixService/LoginResponse")]
        System.Threading.Tasks.Task<string> LoginAsync(string login, string passwordHash, bool allowAdmin);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/RestoreSession", ReplyAction="http://tempuri.org/IGarreTixService/RestoreSessionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/RestoreSessionNotAllowedActionFaultFa" +
            "ult", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool RestoreSession(string userName, string sessionToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/RestoreSession", ReplyAction="http://tempuri.org/IGarreTixService/RestoreSessionResponse")]
        System.Threading.Tasks.Task<bool> RestoreSessionAsync(string userName, string sessionToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetTimeStamp", ReplyAction="http://tempuri.org/IGarreTixService/GetTimeStampResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetTimeStampNotAllowedActionFaultF" +
            "ault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        long GetTimeStamp(string sessionToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetTimeStamp", ReplyAction="http://tempuri.org/IGarreTixService/GetTimeStampResponse")]
        System.Threading.Tasks.Task<long> GetTimeStampAsync(string sessionToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetTimeStamps", ReplyAction="http://tempuri.org/IGarreTixService/GetTimeStampsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetTimeStampsNotAllowedActionFaultF" +
            "ault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        long GetTimeStamps(string sessionToken, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetTimeStamps", ReplyAction="http://tempuri.org/IGarreTixService/GetTimeStampsResponse")]
        System.Threading.Tasks.Task<long> GetTimeStampsAsync(string sessionToken, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetUserName", ReplyAction="http://tempuri.org/IGarreTixService/GetUserNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetUserNameNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        string GetUserName(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetUserName", ReplyAction="http://tempuri.org/IGarreTixService/GetUserNameResponse")]
        System.Threading.Tasks.Task<string> GetUserNameAsync(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetUserId", ReplyAction="http://tempuri.org/IGarreTixService/GetUserIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetUserIdNotAllowedActionFaultFault" +
            "", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        string GetUserId(string login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetUserId", ReplyAction="http://tempuri.org/IGarreTixService/GetUserIdResponse")]
        System.Threading.Tasks.Task<string> GetUserIdAsync(string login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetExistingUserId", ReplyAction="http://tempuri.org/IGarreTixService/GetExistingUserIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetExistingUserIdNotAllowedActionFaultFau" +
            "lt", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        string GetExistingUserId(string login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetExistingUserId", ReplyAction="http://tempuri.org/IGarreTixService/GetExistingUserIdResponse")]
        System.Threading.Tasks.Task<string> GetExistingUserIdAsync(string login);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/IsActionAllowed", ReplyAction="http://tempuri.org/IGarreTixService/IsActionAllowedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/IsActionAllowedNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool IsActionAllowed(ActionType actionType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/IsActionAllowed", ReplyAction="http://tempuri.org/IGarreTixService/IsActionAllowedResponse")]
        System.Threading.Tasks.Task<bool> IsActionAllowedAsync(ActionType actionType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetUsers", ReplyAction="http://tempuri.org/IGarreTixService/GetUsersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetUsersNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        UserDefinition[] GetUsers(bool includingDeleted);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetUsers", ReplyAction="http://tempuri.org/IGarreTixService/GetUsersResponse")]
        System.Threading.Tasks.Task<UserDefinition[]> GetUsersAsync(bool includingDeleted);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetUserInfo", ReplyAction="http://tempuri.org/IGarreTixService/GetUserInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetUserInfoNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        UserDefinition GetUserInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetUserInfo", ReplyAction="http://tempuri.org/IGarreTixService/GetUserInfoResponse")]
        System.Threading.Tasks.Task<UserDefinition> GetUserInfoAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetUserGroups", ReplyAction="http://tempuri.org/IGarreTixService/GetUserGroupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetUserGroupsNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        UserGroupDefinition[] GetUserGroups();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetUserGroups", ReplyAction="http://tempuri.org/IGarreTixService/GetUserGroupsResponse")]
        System.Threading.Tasks.Task<UserGroupDefinition[]> GetUserGroupsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserInfo", ReplyAction="http://tempuri.org/IGarreTixService/SetUserInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SetUserInfoNotAllowedActionFaultFa" +
            "ult", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool SetUserInfo(string userId, string licenseId, string userName, string description, string login, string password, ActionType[] allowedActions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserInfo", ReplyAction="http://tempuri.org/IGarreTixService/SetUserInfoResponse")]
        System.Threading.Tasks.Task<bool> SetUserInfoAsync(string userId, string licenseId, string userName, string description, string login, string password, ActionType[] allowedActions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetPassword", ReplyAction="http://tempuri.org/IGarreTixService/SetPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SetPasswordNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool SetPassword(string userId, string oldPassword, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetPassword", ReplyAction="http://tempuri.org/IGarreTixService/SetPasswordResponse")]
        System.Threading.Tasks.Task<bool> SetPasswordAsync(string userId, string oldPassword, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/LockUser", ReplyAction="http://tempuri.org/IGarreTixService/LockUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/LockUserNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool LockUser(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/LockUser", ReplyAction="http://tempuri.org/IGarreTixService/LockUserResponse")]
        System.Threading.Tasks.Task<bool> LockUserAsync(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/UnlockUser", ReplyAction="http://tempuri.org/IGarreTixService/UnlockUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/UnlockUserNotAllowedActionFaultF" +
            "ault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool UnlockUser(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/UnlockUser", ReplyAction="http://tempuri.org/IGarreTixService/UnlockUserResponse")]
        System.Threading.Tasks.Task<bool> UnlockUserAsync(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DeleteUser", ReplyAction="http://tempuri.org/IGarreTixService/DeleteUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/DeleteUserNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool DeleteUser(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DeleteUser", ReplyAction="http://tempuri.org/IGarreTixService/DeleteUserResponse")]
        System.Threading.Tasks.Task<bool> DeleteUserAsync(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/RestoreUser", ReplyAction="http://tempuri.org/IGarreTixService/RestoreUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/RestoreUserNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool RestoreUser(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/RestoreUser", ReplyAction="http://tempuri.org/IGarreTixService/RestoreUserResponse")]
        System.Threading.Tasks.Task<bool> RestoreUserAsync(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CreateNewProject", ReplyAction="http://tempuri.org/IGarreTixService/CreateNewProjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/CreateNewProjectNotAllowedActionFaultFault" +
            "", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        string CreateNewProject(string name, string path, string uid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CreateNewProject", ReplyAction="http://tempuri.org/IGarreTixService/CreateNewProjectResponse")]
        System.Threading.Tasks.Task<string> CreateNewProjectAsync(string name, string path, string uid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DeleteProject", ReplyAction="http://tempuri.org/IGarreTixService/DeleteProjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/DeleteProjectNotAllowedActionFaultFault" +
            "", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool DeleteProject(string folderPath, string id, bool irreversibleDelete);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DeleteProject", ReplyAction="http://tempuri.org/IGarreTixService/DeleteProjectResponse")]
        System.Threading.Tasks.Task<bool> DeleteProjectAsync(string folderPath, string id, bool irreversibleDelete);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/OpenProject", ReplyAction="http://tempuri.org/IGarreTixService/OpenProjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/OpenProjectNotAllowedActionFaultFa" +
            "ult", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProjectAlreadyOpenByThisUserFault), Action="http://tempuri.org/IGarreTixService/OpenProjectProjectAlreadyOpenByThisUse" +
            "rFaultFault", Name="ProjectAlreadyOpenByThisUserFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProjectIsLockedFault), Action="http://tempuri.org/IGarreTixService/OpenProjectProjectIsLockedFaultFault", Name="ProjectIsLockedFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(InsufficientRightsFault), Action="http://tempuri.org/IGarreTixService/OpenProjectInsufficientRightsFaultFault" +
            "", Name="InsufficientRightsFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidStateFault), Action="http://tempuri.org/IGarreTixService/OpenProjectInvalidStateFaultFault", Name="InvalidStateFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        System.Nullable<System.Guid> OpenProject(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/OpenProject", ReplyAction="http://tempuri.org/IGarreTixService/OpenProjectResponse")]
        System.Threading.Tasks.Task<System.Nullable<System.Guid>> OpenProjectAsync(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetCurrentProjectVersion", ReplyAction="http://tempuri.org/IGarreTixService/GetCurrentProjectVersionResponse")]
        System.Guid GetCurrentProjectVersion(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetCurrentProjectVersion", ReplyAction="http://tempuri.org/IGarreTixService/GetCurrentProjectVersionResponse")]
        System.Threading.Tasks.Task<System.Guid> GetCurrentProjectVersionAsync(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DownloadProjectData", ReplyAction="http://tempuri.org/IGarreTixService/DownloadProjectDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/DownloadProjectDataNotAllowedActionFaultFau" +
            "lt", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(FileLockedDuringUploadingFault), Action="http://tempuri.org/IGarreTixService/DownloadProjectDataFileLockedDuring" +
            "UploadingFaultFault", Name="FileLockedDuringUploadingFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        ObjectChuckData DownloadProjectData(string projectId, int chunkIndex, int chunkSize, string downloadingSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DownloadProjectData", ReplyAction="http://tempuri.org/IGarreTixService/DownloadProjectDataResponse")]
        System.Threading.Tasks.Task<ObjectChuckData> DownloadProjectDataAsync(string projectId, int chunkIndex, int chunkSize, string downloadingSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CloseProject", ReplyAction="http://tempuri.org/IGarreTixService/CloseProjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/CloseProjectNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        void CloseProject(string projectId, bool preserveProjectSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CloseProject", ReplyAction="http://tempuri.org/IGarreTixService/CloseProjectResponse")]
        System.Threading.Tasks.Task CloseProjectAsync(string projectId, bool preserveProjectSession);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CloseUserProjectSession", ReplyAction="http://tempuri.org/IGarreTixService/CloseUserProjectSessionResponse")]
        void CloseUserProjectSession(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CloseUserProjectSession", ReplyAction="http://tempuri.org/IGarreTixService/CloseUserProjectSessionResponse")]
        System.Threading.Tasks.Task CloseUserProjectSessionAsync(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CloseSession", ReplyAction="http://tempuri.org/IGarreTixService/CloseSessionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/CloseSessionNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        void CloseSession();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CloseSession", ReplyAction="http://tempuri.org/IGarreTixService/CloseSessionResponse")]
        System.Threading.Tasks.Task CloseSessionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetOpenProjects", ReplyAction="http://tempuri.org/IGarreTixService/GetOpenProjectsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetOpenProjectsNotAllowedActionFaultFa" +
            "ult", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        ProjectDefinition[] GetOpenProjects();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetOpenProjects", ReplyAction="http://tempuri.org/IGarreTixService/GetOpenProjectsResponse")]
        System.Threading.Tasks.Task<ProjectDefinition[]> GetOpenProjectsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/AddSolution", ReplyAction="http://tempuri.org/IGarreTixService/AddSolutionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/AddSolutionNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool AddSolution(string name, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/AddSolution", ReplyAction="http://tempuri.org/IGarreTixService/AddSolutionResponse")]
        System.Threading.Tasks.Task<bool> AddSolutionAsync(string name, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetSolutionInfo", ReplyAction="http://tempuri.org/IGarreTixService/SetSolutionInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SetSolutionInfoNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool SetSolutionInfo(string id, string name, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetSolutionInfo", ReplyAction="http://tempuri.org/IGarreTixService/SetSolutionInfoResponse")]
        System.Threading.Tasks.Task<bool> SetSolutionInfoAsync(string id, string name, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/AddFolder", ReplyAction="http://tempuri.org/IGarreTixService/AddFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/AddFolderNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool AddFolder(string folderPath, string name, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/AddFolder", ReplyAction="http://tempuri.org/IGarreTixService/AddFolderResponse")]
        System.Threading.Tasks.Task<bool> AddFolderAsync(string folderPath, string name, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/RemoveFolder", ReplyAction="http://tempuri.org/IGarreTixService/RemoveFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/RemoveFolderNotAllowedActionFaultFault" +
            "", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool RemoveFolder(string folderPath, string id, bool irreversibleDelete);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/RemoveFolder", ReplyAction="http://tempuri.org/IGarreTixService/RemoveFolderResponse")]
        System.Threading.Tasks.Task<bool> RemoveFolderAsync(string folderPath, string id, bool irreversibleDelete);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DeleteSolution", ReplyAction="http://tempuri.org/IGarreTixService/DeleteSolutionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/DeleteSolutionNotAllowedActionFaultFault" +
            "", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool DeleteSolution(string id, bool irreversibleDelete);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DeleteSolution", ReplyAction="http://tempuri.org/IGarreTixService/DeleteSolutionResponse")]
        System.Threading.Tasks.Task<bool> DeleteSolutionAsync(string id, bool irreversibleDelete);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/RestoreDeletedSolution", ReplyAction="http://tempuri.org/IGarreTixService/RestoreDeletedSolutionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/RestoreDeletedSolutionNotAllowedActio" +
            "nFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool RestoreDeletedSolution(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/RestoreDeletedSolution", ReplyAction="http://tempuri.org/IGarreTixService/RestoreDeletedSolutionResponse")]
        System.Threading.Tasks.Task<bool> RestoreDeletedSolutionAsync(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/RestoreDeletedItem", ReplyAction="http://tempuri.org/IGarreTixService/RestoreDeletedItemResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/RestoreDeletedItemNotAllowedActionFaultFa" +
            "ult", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool RestoreDeletedItem(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/RestoreDeletedItem", ReplyAction="http://tempuri.org/IGarreTixService/RestoreDeletedItemResponse")]
        System.Threading.Tasks.Task<bool> RestoreDeletedItemAsync(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ListFolders", ReplyAction="http://tempuri.org/IGarreTixService/ListFoldersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/ListFoldersNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        FolderDefinition[] ListFolders(string folderPath, string pattern);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ListFolders", ReplyAction="http://tempuri.org/IGarreTixService/ListFoldersResponse")]
        System.Threading.Tasks.Task<FolderDefinition[]> ListFoldersAsync(string folderPath, string pattern);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ListFiles", ReplyAction="http://tempuri.org/IGarreTixService/ListFilesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/ListFilesNotAllowedActionFaultFault" +
            "", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        FileDefinition[] ListFiles(string folderPath, string pattern, bool allSubFolders);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ListFiles", ReplyAction="http://tempuri.org/IGarreTixService/ListFilesResponse")]
        System.Threading.Tasks.Task<FileDefinition[]> ListFilesAsync(string folderPath, string pattern, bool allSubFolders);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ListProjects", ReplyAction="http://tempuri.org/IGarreTixService/ListProjectsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/ListProjectsNotAllowedActionFaultFa" +
            "ult", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        ProjectDefinition[] ListProjects(string folderPath, string pattern);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ListProjects", ReplyAction="http://tempuri.org/IGarreTixService/ListProjectsResponse")]
        System.Threading.Tasks.Task<ProjectDefinition[]> ListProjectsAsync(string folderPath, string pattern);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ListSolutions", ReplyAction="http://tempuri.org/IGarreTixService/ListSolutionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/ListSolutionsNotAllowedActionFaultF" +
            "ault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        SolutionDefinition[] ListSolutions();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ListSolutions", ReplyAction="http://tempuri.org/IGarreTixService/ListSolutionsResponse")]
        System.Threading.Tasks.Task<SolutionDefinition[]> ListSolutionsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ListDeletedItems", ReplyAction="http://tempuri.org/IGarreTixService/ListDeletedItemsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/ListDeletedItemsNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        RepositoryItemDefinition[] ListDeletedItems();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ListDeletedItems", ReplyAction="http://tempuri.org/IGarreTixService/ListDeletedItemsResponse")]
        System.Threading.Tasks.Task<RepositoryItemDefinition[]> ListDeletedItemsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserRightForFolder", ReplyAction="http://tempuri.org/IGarreTixService/SetUserRightForFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SetUserRightForFolderNotAllowedActio" +
            "nFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool SetUserRightForFolder(string[] userIds, string[] folderId, Right[] rights, bool allow, bool recursively);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserRightForFolder", ReplyAction="http://tempuri.org/IGarreTixService/SetUserRightForFolderResponse")]
        System.Threading.Tasks.Task<bool> SetUserRightForFolderAsync(string[] userIds, string[] folderId, Right[] rights, bool allow, bool recursively);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserGroupRightForFolder", ReplyAction="http://tempuri.org/IGarreTixService/SetUserGroupRightForFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SetUserGroupRightForFolderNotAllow" +
            "edActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool SetUserGroupRightForFolder(string[] userGroupIds, string[] folderId, Right[] rights, bool allow, bool recursively);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserGroupRightForFolder", ReplyAction="http://tempuri.org/IGarreTixService/SetUserGroupRightForFolderResponse")]
        System.Threading.Tasks.Task<bool> SetUserGroupRightForFolderAsync(string[] userGroupIds, string[] folderId, Right[] rights, bool allow, bool recursively);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserRightForSolution", ReplyAction="http://tempuri.org/IGarreTixService/SetUserRightForSolutionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SetUserRightForSolutionNotAllowedAct" +
            "ionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool SetUserRightForSolution(string[] userIds, string[] solutionId, Right[] rights, bool allow);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserRightForSolution", ReplyAction="http://tempuri.org/IGarreTixService/SetUserRightForSolutionResponse")]
        System.Threading.Tasks.Task<bool> SetUserRightForSolutionAsync(string[] userIds, string[] solutionId, Right[] rights, bool allow);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserGroupRightForSolution", ReplyAction="http://tempuri.org/IGarreTixService/SetUserGroupRightForSolutionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SetUserGroupRightForSolutionNotAll" +
            "owedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool SetUserGroupRightForSolution(string[] userGroupIds, string[] solutionId, Right[] rights, bool allow);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserGroupRightForSolution", ReplyAction="http://tempuri.org/IGarreTixService/SetUserGroupRightForSolutionResponse")]
        System.Threading.Tasks.Task<bool> SetUserGroupRightForSolutionAsync(string[] userGroupIds, string[] solutionId, Right[] rights, bool allow);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserRightForItem", ReplyAction="http://tempuri.org/IGarreTixService/SetUserRightForItemResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SetUserRightForItemNotAllowedActionF" +
            "aultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool SetUserRightForItem(string[] userIds, string[] itemId, Right[] rights, bool allow);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserRightForItem", ReplyAction="http://tempuri.org/IGarreTixService/SetUserRightForItemResponse")]
        System.Threading.Tasks.Task<bool> SetUserRightForItemAsync(string[] userIds, string[] itemId, Right[] rights, bool allow);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserGroupRightForItem", ReplyAction="http://tempuri.org/IGarreTixService/SetUserGroupRightForItemResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SetUserGroupRightForItemNotAllowe" +
            "dActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool SetUserGroupRightForItem(string[] userGroupIds, string[] itemId, Right[] rights, bool allow);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetUserGroupRightForItem", ReplyAction="http://tempuri.org/IGarreTixService/SetUserGroupRightForItemResponse")]
        System.Threading.Tasks.Task<bool> SetUserGroupRightForItemAsync(string[] userGroupIds, string[] itemId, Right[] rights, bool allow);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IGarreTixService/SetChange")]
        void SetChange(DataRequest data);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IGarreTixService/SetChange")]
        System.Threading.Tasks.Task SetChangeAsync(DataRequest data);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IGarreTixService/SetChanges")]
        void SetChanges(DataRequest[] data);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IGarreTixService/SetChanges")]
        System.Threading.Tasks.Task SetChangesAsync(DataRequest[] data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetObjects", ReplyAction="http://tempuri.org/IGarreTixService/GetObjectsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetObjectsNotAllowedActionFaultFault" +
            "", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        ObjectChuckData GetObjects(string projectId, string[] objectIds, long timestamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetObjects", ReplyAction="http://tempuri.org/IGarreTixService/GetObjectsResponse")]
        System.Threading.Tasks.Task<ObjectChuckData> GetObjectsAsync(string projectId, string[] objectIds, long timestamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetObject", ReplyAction="http://tempuri.org/IGarreTixService/GetObjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetObjectNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        ObjectChuckData GetObject(string projectId, string objectId, long timestamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetObject", ReplyAction="http://tempuri.org/IGarreTixService/GetObjectResponse")]
        System.Threading.Tasks.Task<ObjectChuckData> GetObjectAsync(string projectId, string objectId, long timestamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetObjectNextChunk", ReplyAction="http://tempuri.org/IGarreTixService/GetObjectNextChunkResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetObjectNextChunkNotAllowedActionFau" +
            "ltFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        ObjectChuckData GetObjectNextChunk(string objectId, string downloadingSessionId, int chunkOffset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetObjectNextChunk", ReplyAction="http://tempuri.org/IGarreTixService/GetObjectNextChunkResponse")]
        System.Threading.Tasks.Task<ObjectChuckData> GetObjectNextChunkAsync(string objectId, string downloadingSessionId, int chunkOffset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ResendRequestAfter", ReplyAction="http://tempuri.org/IGarreTixService/ResendRequestAfterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/ResendRequestAfterNotAllowedActionF" +
            "aultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        DataRequests ResendRequestAfter(long requestTimestamp, string projectId, string clientToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ResendRequestAfter", ReplyAction="http://tempuri.org/IGarreTixService/ResendRequestAfterResponse")]
        System.Threading.Tasks.Task<DataRequests> ResendRequestAfterAsync(long requestTimestamp, string projectId, string clientToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetLastSaveTimestamp", ReplyAction="http://tempuri.org/IGarreTixService/GetLastSaveTimestampResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetLastSaveTimestampNotAllowedAction" +
            "FaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        long GetLastSaveTimestamp(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetLastSaveTimestamp", ReplyAction="http://tempuri.org/IGarreTixService/GetLastSaveTimestampResponse")]
        System.Threading.Tasks.Task<long> GetLastSaveTimestampAsync(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetNameMap", ReplyAction="http://tempuri.org/IGarreTixService/GetNameMapResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetNameMapNotAllowedActionFaultF" +
            "ault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        NameMap[] GetNameMap();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetNameMap", ReplyAction="http://tempuri.org/IGarreTixService/GetNameMapResponse")]
        System.Threading.Tasks.Task<NameMap[]> GetNameMapAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/UploadProject", ReplyAction="http://tempuri.org/IGarreTixService/UploadProjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/UploadProjectNotAllowedActionFaultFault" +
            "", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool UploadProject(ObjectChuckData request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/UploadProject", ReplyAction="http://tempuri.org/IGarreTixService/UploadProjectResponse")]
        System.Threading.Tasks.Task<bool> UploadProjectAsync(ObjectChuckData request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetLogs", ReplyAction="http://tempuri.org/IGarreTixService/GetLogsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetLogsNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        LogItemDefinition[] GetLogs(System.DateTime fromDate, System.DateTime toDate, string projectId, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetLogs", ReplyAction="http://tempuri.org/IGarreTixService/GetLogsResponse")]
        System.Threading.Tasks.Task<LogItemDefinition[]> GetLogsAsync(System.DateTime fromDate, System.DateTime toDate, string projectId, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetLastLogs", ReplyAction="http://tempuri.org/IGarreTixService/GetLastLogsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetLastLogsNotAllowedActionFaultF" +
            "ault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        LogItemDefinition[] GetLastLogs(string projectId, System.Nullable<System.DateTime> toDate, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetLastLogs", ReplyAction="http://tempuri.org/IGarreTixService/GetLastLogsResponse")]
        System.Threading.Tasks.Task<LogItemDefinition[]> GetLastLogsAsync(string projectId, System.Nullable<System.DateTime> toDate, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/LockModelElements", ReplyAction="http://tempuri.org/IGarreTixService/LockModelElementsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/LockModelElementsNotAllowedActionFaultFau" +
            "lt", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        int LockModelElements(string projectId, string[] elementIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/LockModelElements", ReplyAction="http://tempuri.org/IGarreTixService/LockModelElementsResponse")]
        System.Threading.Tasks.Task<int> LockModelElementsAsync(string projectId, string[] elementIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/UnlockModelElements", ReplyAction="http://tempuri.org/IGarreTixService/UnlockModelElementsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/UnlockModelElementsNotAllowedActionF" +
            "aultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        int UnlockModelElements(string projectId, string[] elementIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/UnlockModelElements", ReplyAction="http://tempuri.org/IGarreTixService/UnlockModelElementsResponse")]
        System.Threading.Tasks.Task<int> UnlockModelElementsAsync(string projectId, string[] elementIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/LockDiagrams", ReplyAction="http://tempuri.org/IGarreTixService/LockDiagramsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/LockDiagramsNotAllowedActionFaultF" +
            "ault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        int LockDiagrams(string projectId, string[] diagramIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/LockDiagrams", ReplyAction="http://tempuri.org/IGarreTixService/LockDiagramsResponse")]
        System.Threading.Tasks.Task<int> LockDiagramsAsync(string projectId, string[] diagramIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/UnlockDiagrams", ReplyAction="http://tempuri.org/IGarreTixService/UnlockDiagramsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/UnlockDiagramsNotAllowedActionFaultFau" +
            "lt", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        int UnlockDiagrams(string projectId, string[] diagramIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/UnlockDiagrams", ReplyAction="http://tempuri.org/IGarreTixService/UnlockDiagramsResponse")]
        System.Threading.Tasks.Task<int> UnlockDiagramsAsync(string projectId, string[] diagramIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/LockFolders", ReplyAction="http://tempuri.org/IGarreTixService/LockFoldersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/LockFoldersNotAllowedActionFaultFault" +
            "", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        int LockFolders(string projectId, string[] folderIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/LockFolders", ReplyAction="http://tempuri.org/IGarreTixService/LockFoldersResponse")]
        System.Threading.Tasks.Task<int> LockFoldersAsync(string projectId, string[] folderIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/UnlockFolders", ReplyAction="http://tempuri.org/IGarreTixService/UnlockFoldersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/UnlockFoldersNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        int UnlockFolders(string projectId, string[] folderIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/UnlockFolders", ReplyAction="http://tempuri.org/IGarreTixService/UnlockFoldersResponse")]
        System.Threading.Tasks.Task<int> UnlockFoldersAsync(string projectId, string[] folderIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/LockProject", ReplyAction="http://tempuri.org/IGarreTixService/LockProjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/LockProjectNotAllowedActionFaultF" +
            "ault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProjectCannotBeLockedFault), Action="http://tempuri.org/IGarreTixService/LockProjectProjectCannotBeLockedFault" +
            "Fault", Name="ProjectCannotBeLockedFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool LockProject(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/LockProject", ReplyAction="http://tempuri.org/IGarreTixService/LockProjectResponse")]
        System.Threading.Tasks.Task<bool> LockProjectAsync(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/UnlockProject", ReplyAction="http://tempuri.org/IGarreTixService/UnlockProjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/UnlockProjectNotAllowedActionFaultF" +
            "ault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(ProjectCannotBeUnlockedFault), Action="http://tempuri.org/IGarreTixService/UnlockProjectProjectCannotBeUnlockedFau" +
            "ltFault", Name="ProjectCannotBeUnlockedFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool UnlockProject(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/UnlockProject", ReplyAction="http://tempuri.org/IGarreTixService/UnlockProjectResponse")]
        System.Threading.Tasks.Task<bool> UnlockProjectAsync(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetLocks", ReplyAction="http://tempuri.org/IGarreTixService/GetLocksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetLocksNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        LockDefinition[] GetLocks(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetLocks", ReplyAction="http://tempuri.org/IGarreTixService/GetLocksResponse")]
        System.Threading.Tasks.Task<LockDefinition[]> GetLocksAsync(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetActiveUsers", ReplyAction="http://tempuri.org/IGarreTixService/GetActiveUsersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetActiveUsersNotAllowedActionFaultFau" +
            "lt", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        UserDefinition[] GetActiveUsers(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetActiveUsers", ReplyAction="http://tempuri.org/IGarreTixService/GetActiveUsersResponse")]
        System.Threading.Tasks.Task<UserDefinition[]> GetActiveUsersAsync(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetAllActiveUsers", ReplyAction="http://tempuri.org/IGarreTixService/GetAllActiveUsersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetAllActiveUsersNotAllowedActionF" +
            "aultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        UserDefinition[] GetAllActiveUsers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetAllActiveUsers", ReplyAction="http://tempuri.org/IGarreTixService/GetAllActiveUsersResponse")]
        System.Threading.Tasks.Task<UserDefinition[]> GetAllActiveUsersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetNextTaskId", ReplyAction="http://tempuri.org/IGarreTixService/GetNextTaskIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetNextTaskIdNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        int GetNextTaskId(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetNextTaskId", ReplyAction="http://tempuri.org/IGarreTixService/GetNextTaskIdResponse")]
        System.Threading.Tasks.Task<int> GetNextTaskIdAsync(string projectId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CreateNewTaskProject", ReplyAction="http://tempuri.org/IGarreTixService/CreateNewTaskProjectResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/CreateNewTaskProjectNotAllowedAct" +
            "ionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        string CreateNewTaskProject(string name, string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CreateNewTaskProject", ReplyAction="http://tempuri.org/IGarreTixService/CreateNewTaskProjectResponse")]
        System.Threading.Tasks.Task<string> CreateNewTaskProjectAsync(string name, string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/OpenTaskRepository", ReplyAction="http://tempuri.org/IGarreTixService/OpenTaskRepositoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/OpenTaskRepositoryNotAllowedActio" +
            "nFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        void OpenTaskRepository(string taskRepositoryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/OpenTaskRepository", ReplyAction="http://tempuri.org/IGarreTixService/OpenTaskRepositoryResponse")]
        System.Threading.Tasks.Task OpenTaskRepositoryAsync(string taskRepositoryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetTaskProjects", ReplyAction="http://tempuri.org/IGarreTixService/GetTaskProjectsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetTaskProjectsNotAllowedActionFau" +
            "ltFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        ProjectDefinition[] GetTaskProjects(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetTaskProjects", ReplyAction="http://tempuri.org/IGarreTixService/GetTaskProjectsResponse")]
        System.Threading.Tasks.Task<ProjectDefinition[]> GetTaskProjectsAsync(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/LoadTasks", ReplyAction="http://tempuri.org/IGarreTixService/LoadTasksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/LoadTasksNotAllowedActionFaultFau" +
            "lt", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        TaskDefinition[] LoadTasks(string projectId, string[] assigneesIds, System.Nullable<System.DateTime> fromDate, System.Nullable<System.DateTime> toDate, string text, string[] sprints, string[] projects, string[] modules, string[] versions, string[] statuses, string[] taskTypes, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/LoadTasks", ReplyAction="http://tempuri.org/IGarreTixService/LoadTasksResponse")]
        System.Threading.Tasks.Task<TaskDefinition[]> LoadTasksAsync(string projectId, string[] assigneesIds, System.Nullable<System.DateTime> fromDate, System.Nullable<System.DateTime> toDate, string text, string[] sprints, string[] projects, string[] modules, string[] versions, string[] statuses, string[] taskTypes, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SendMessage", ReplyAction="http://tempuri.org/IGarreTixService/SendMessageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SendMessageNotAllowedActionFaultFault" +
            "", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        void SendMessage(string text, string projectId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SendMessage", ReplyAction="http://tempuri.org/IGarreTixService/SendMessageResponse")]
        System.Threading.Tasks.Task SendMessageAsync(string text, string projectId, string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetMessages", ReplyAction="http://tempuri.org/IGarreTixService/GetMessagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetMessagesNotAllowedActionFaultFa" +
            "ult", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        UserMessage[] GetMessages(string recipientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetMessages", ReplyAction="http://tempuri.org/IGarreTixService/GetMessagesResponse")]
        System.Threading.Tasks.Task<UserMessage[]> GetMessagesAsync(string recipientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetMessageInfos", ReplyAction="http://tempuri.org/IGarreTixService/GetMessageInfosResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetMessageInfosNotAllowedActionFaultFau" +
            "lt", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        UserMessageInfo[] GetMessageInfos();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetMessageInfos", ReplyAction="http://tempuri.org/IGarreTixService/GetMessageInfosResponse")]
        System.Threading.Tasks.Task<UserMessageInfo[]> GetMessageInfosAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DeleteMessages", ReplyAction="http://tempuri.org/IGarreTixService/DeleteMessagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/DeleteMessagesNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool DeleteMessages(System.DateTime toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DeleteMessages", ReplyAction="http://tempuri.org/IGarreTixService/DeleteMessagesResponse")]
        System.Threading.Tasks.Task<bool> DeleteMessagesAsync(System.DateTime toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CreateCommonDataRepository", ReplyAction="http://tempuri.org/IGarreTixService/CreateCommonDataRepositoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/CreateCommonDataRepositoryNotAllowe" +
            "dActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        string CreateCommonDataRepository(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CreateCommonDataRepository", ReplyAction="http://tempuri.org/IGarreTixService/CreateCommonDataRepositoryResponse")]
        System.Threading.Tasks.Task<string> CreateCommonDataRepositoryAsync(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/OpenCommonDataRepository", ReplyAction="http://tempuri.org/IGarreTixService/OpenCommonDataRepositoryResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/OpenCommonDataRepositoryNotAllowedA" +
            "ctionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        string OpenCommonDataRepository(string path, bool createIfNotExists);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/OpenCommonDataRepository", ReplyAction="http://tempuri.org/IGarreTixService/OpenCommonDataRepositoryResponse")]
        System.Threading.Tasks.Task<string> OpenCommonDataRepositoryAsync(string path, bool createIfNotExists);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DownloadFile", ReplyAction="http://tempuri.org/IGarreTixService/DownloadFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/DownloadFileNotAllowedActionFault" +
            "Fault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(TooBigChunkFault), Action="http://tempuri.org/IGarreTixService/DownloadFileTooBigChunkFaultFault", Name="TooBigChunkFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(FileLockedDuringUploadingFault), Action="http://tempuri.org/IGarreTixService/DownloadFileFileLockedDuringUpload" +
            "ingFaultFault", Name="FileLockedDuringUploadingFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        ObjectChuckData DownloadFile(string path, int chunkIndex, int chunkSize, string downloadingSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DownloadFile", ReplyAction="http://tempuri.org/IGarreTixService/DownloadFileResponse")]
        System.Threading.Tasks.Task<ObjectChuckData> DownloadFileAsync(string path, int chunkIndex, int chunkSize, string downloadingSessionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CreateNewFile", ReplyAction="http://tempuri.org/IGarreTixService/CreateNewFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/CreateNewFileNotAllowedActionFaultFault" +
            "", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        string CreateNewFile(string fileName, string uid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CreateNewFile", ReplyAction="http://tempuri.org/IGarreTixService/CreateNewFileResponse")]
        System.Threading.Tasks.Task<string> CreateNewFileAsync(string fileName, string uid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/UploadFile", ReplyAction="http://tempuri.org/IGarreTixService/UploadFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/UploadFileNotAllowedActionFaultF" +
            "ault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(FileLockedDuringUploadingFault), Action="http://tempuri.org/IGarreTixService/UploadFileFileLockedDuringUploadin" +
            "gFaultFault", Name="FileLockedDuringUploadingFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool UploadFile(ObjectChuckData request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/UploadFile", ReplyAction="http://tempuri.org/IGarreTixService/UploadFileResponse")]
        System.Threading.Tasks.Task<bool> UploadFileAsync(ObjectChuckData request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DeleteFileById", ReplyAction="http://tempuri.org/IGarreTixService/DeleteFileByIdResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/DeleteFileByIdNotAllowedActionFa" +
            "ultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(FileLockedDuringUploadingFault), Action="http://tempuri.org/IGarreTixService/DeleteFileByIdFileLockedDuringUpl" +
            "oadingFaultFault", Name="FileLockedDuringUploadingFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool DeleteFileById(string folderPath, string id, bool irreversibleDelete);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DeleteFileById", ReplyAction="http://tempuri.org/IGarreTixService/DeleteFileByIdResponse")]
        System.Threading.Tasks.Task<bool> DeleteFileByIdAsync(string folderPath, string id, bool irreversibleDelete);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DeleteFile", ReplyAction="http://tempuri.org/IGarreTixService/DeleteFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/DeleteFileNotAllowedActionFaultF" +
            "ault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        [System.ServiceModel.FaultContractAttribute(typeof(FileLockedDuringUploadingFault), Action="http://tempuri.org/IGarreTixService/DeleteFileFileLockedDuringUploadin" +
            "gFaultFault", Name="FileLockedDuringUploadingFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool DeleteFile(string filename, bool irreversibleDelete);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DeleteFile", ReplyAction="http://tempuri.org/IGarreTixService/DeleteFileResponse")]
        System.Threading.Tasks.Task<bool> DeleteFileAsync(string filename, bool irreversibleDelete);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetRepositoryItemLastChange", ReplyAction="http://tempuri.org/IGarreTixService/GetRepositoryItemLastChangeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetRepositoryItemLastChangeNotAll" +
            "owedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        System.DateTime GetRepositoryItemLastChange(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetRepositoryItemLastChange", ReplyAction="http://tempuri.org/IGarreTixService/GetRepositoryItemLastChangeResponse")]
        System.Threading.Tasks.Task<System.DateTime> GetRepositoryItemLastChangeAsync(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetRepositoryItemLastChanges", ReplyAction="http://tempuri.org/IGarreTixService/GetRepositoryItemLastChangesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetRepositoryItemLastChangesNotA" +
            "llowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        System.Collections.Generic.Dictionary<string, System.Nullable<System.DateTime>> GetRepositoryItemLastChanges(string[] paths);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetRepositoryItemLastChanges", ReplyAction="http://tempuri.org/IGarreTixService/GetRepositoryItemLastChangesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, System.Nullable<System.DateTime>>> GetRepositoryItemLastChangesAsync(string[] paths);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetRepositoryItemInfo", ReplyAction="http://tempuri.org/IGarreTixService/GetRepositoryItemInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/GetRepositoryItemInfoNotAllowedA" +
            "ctionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        RepositoryItemDefinition GetRepositoryItemInfo(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/GetRepositoryItemInfo", ReplyAction="http://tempuri.org/IGarreTixService/GetRepositoryItemInfoResponse")]
        System.Threading.Tasks.Task<RepositoryItemDefinition> GetRepositoryItemInfoAsync(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/RepositoryItemExists", ReplyAction="http://tempuri.org/IGarreTixService/RepositoryItemExistsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/RepositoryItemExistsNotAllowe" +
            "dActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool RepositoryItemExists(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/RepositoryItemExists", ReplyAction="http://tempuri.org/IGarreTixService/RepositoryItemExistsResponse")]
        System.Threading.Tasks.Task<bool> RepositoryItemExistsAsync(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/FolderExists", ReplyAction="http://tempuri.org/IGarreTixService/FolderExistsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/FolderExistsNotAllowedActionFaultF" +
            "ault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool FolderExists(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/FolderExists", ReplyAction="http://tempuri.org/IGarreTixService/FolderExistsResponse")]
        System.Threading.Tasks.Task<bool> FolderExistsAsync(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/FileExists", ReplyAction="http://tempuri.org/IGarreTixService/FileExistsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/FileExistsNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        bool FileExists(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/FileExists", ReplyAction="http://tempuri.org/IGarreTixService/FileExistsResponse")]
        System.Threading.Tasks.Task<bool> FileExistsAsync(string path);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetFileInfo", ReplyAction="http://tempuri.org/IGarreTixService/SetFileInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SetFileInfoNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        void SetFileInfo(string id, string name, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetFileInfo", ReplyAction="http://tempuri.org/IGarreTixService/SetFileInfoResponse")]
        System.Threading.Tasks.Task SetFileInfoAsync(string id, string name, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetFileUserRights", ReplyAction="http://tempuri.org/IGarreTixService/SetFileUserRightsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SetFileUserRightsNotAllowedActio" +
            "nFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        void SetFileUserRights(string id, UserRightDefinition[] userRights);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetFileUserRights", ReplyAction="http://tempuri.org/IGarreTixService/SetFileUserRightsResponse")]
        System.Threading.Tasks.Task SetFileUserRightsAsync(string id, UserRightDefinition[] userRights);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CopyFolder", ReplyAction="http://tempuri.org/IGarreTixService/CopyFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/CopyFolderNotAllowedActionFaultFault" +
            "", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        void CopyFolder(string sourcePath, string destinationPath, bool overwrite);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CopyFolder", ReplyAction="http://tempuri.org/IGarreTixService/CopyFolderResponse")]
        System.Threading.Tasks.Task CopyFolderAsync(string sourcePath, string destinationPath, bool overwrite);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CopyFile", ReplyAction="http://tempuri.org/IGarreTixService/CopyFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/CopyFileNotAllowedActionFaultFault" +
            "", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        void CopyFile(string sourcePath, string destinationPath, bool overwrite);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CopyFile", ReplyAction="http://tempuri.org/IGarreTixService/CopyFileResponse")]
        System.Threading.Tasks.Task CopyFileAsync(string sourcePath, string destinationPath, bool overwrite);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CreateFolders", ReplyAction="http://tempuri.org/IGarreTixService/CreateFoldersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/CreateFoldersNotAllowedActionFaultF" +
            "ault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        void CreateFolders(string folderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/CreateFolders", ReplyAction="http://tempuri.org/IGarreTixService/CreateFoldersResponse")]
        System.Threading.Tasks.Task CreateFoldersAsync(string folderPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DeleteFolder", ReplyAction="http://tempuri.org/IGarreTixService/DeleteFolderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/DeleteFolderNotAllowedActionFaultFaul" +
            "t", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        void DeleteFolder(string folderPath, bool recursive);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/DeleteFolder", ReplyAction="http://tempuri.org/IGarreTixService/DeleteFolderResponse")]
        System.Threading.Tasks.Task DeleteFolderAsync(string folderPath, bool recursive);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/Move", ReplyAction="http://tempuri.org/IGarreTixService/MoveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/MoveNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        void Move(string sourcePath, string destinationPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/Move", ReplyAction="http://tempuri.org/IGarreTixService/MoveResponse")]
        System.Threading.Tasks.Task MoveAsync(string sourcePath, string destinationPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ShutDown", ReplyAction="http://tempuri.org/IGarreTixService/ShutDownResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/ShutDownNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        void ShutDown();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ShutDown", ReplyAction="http://tempuri.org/IGarreTixService/ShutDownResponse")]
        System.Threading.Tasks.Task ShutDownAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/Restart", ReplyAction="http://tempuri.org/IGarreTixService/RestartResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/RestartNotAllowedActionFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        void Restart();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/Restart", ReplyAction="http://tempuri.org/IGarreTixService/RestartResponse")]
        System.Threading.Tasks.Task RestartAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ConfirmProcessedRequest", ReplyAction="http://tempuri.org/IGarreTixService/ConfirmProcessedRequestResponse")]
        void ConfirmProcessedRequest(long timestamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/ConfirmProcessedRequest", ReplyAction="http://tempuri.org/IGarreTixService/ConfirmProcessedRequestResponse")]
        System.Threading.Tasks.Task ConfirmProcessedRequestAsync(long timestamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetSystemLogging", ReplyAction="http://tempuri.org/IGarreTixService/SetSystemLoggingResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedActionFault), Action="http://tempuri.org/IGarreTixService/SetSystemLoggingNotAllowedActio" +
            "nFaultFault", Name="NotAllowedActionFault", Namespace="http://schemas.datacontract.org/2004/07/EvnoRio.Faults")]
        void SetSystemLogging(bool enabled);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGarreTixService/SetSystemLogging", ReplyAction="http://tempuri.org/IGarreTixService/SetSystemLoggingResponse")]
        System.Threading.Tasks.Task SetSystemLoggingAsync(bool enabled);
    }
}
