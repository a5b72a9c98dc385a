#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace EvnoRio.Service.ServiceGRpc {
  /// <summary>GarreTixGrpcService</summary>
  public static partial class GarreTixGrpcService
  {
    /// <summary>
    /// Makes one AddMethod call per route, returns nothing, and leaves the binder to keep what it
    /// receives. ServiceBinderBase's AddMethod overloads throw NotImplementedException unless a
    /// derived binder overrides them. Because both unary and server-streaming handlers are passed
    /// below, any binder given to this method must override both overloads. The null test on
    /// serviceImpl is repeated in every call rather than made once, so each registration stands on
    /// its own: with null, every descriptor is still added, just with a null handler.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, GarreTixGrpcService.GarreTixGrpcServiceBase? serviceImpl)
    {
      // Shows the pattern each following call repeats. With serviceImpl null, the conditional
      // yields a null UnaryServerMethod and only __Method_GetVersion reaches the binder. Otherwise
      // the method group serviceImpl.GetVersion becomes a delegate taking a GetVersionRequest and
      // a ServerCallContext and returning Task<GetVersionResponse>. That delegate holds a
      // reference to serviceImpl, so every GetVersion call routed through this binding runs on the
      // same instance, and any state it keeps must cope with concurrent calls.
      serviceBinder.AddMethod(__Method_GetVersion, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetVersionRequest, global::EvnoRio.Service.ServiceGRpc.GetVersionResponse>(serviceImpl.GetVersion));
      // The type arguments here must match both the generic types of __Method_SetLicense and the
      // signature of SetLicense on GarreTixGrpcServiceBase. If either one changes, the
      // method-group conversion stops compiling, which keeps descriptor and handler in step.
      serviceBinder.AddMethod(__Method_SetLicense, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetLicenseRequest, global::EvnoRio.Service.ServiceGRpc.SetLicenseResponse>(serviceImpl.SetLicense));
      serviceBinder.AddMethod(__Method_SetMainServerLicense, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetMainServerLicenseRequest, global::EvnoRio.Service.ServiceGRpc.SetMainServerLicenseResponse>(serviceImpl.SetMainServerLicense));
      // Each descriptor carries the service and method name that identifies its route, so the
      // order of these calls decides nothing about routing. A new call can go anywhere in the
      // sequence.
      serviceBinder.AddMethod(__Method_GetServerLicensedTo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetServerLicensedToRequest, global::EvnoRio.Service.ServiceGRpc.GetServerLicensedToResponse>(serviceImpl.GetServerLicensedTo));
      serviceBinder.AddMethod(__Method_GetServerInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetServerInfoRequest, global::EvnoRio.Service.ServiceGRpc.GetServerInfoResponse>(serviceImpl.GetServerInfo));
      serviceBinder.AddMethod(__Method_RemoveLicense, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.RemoveLicenseRequest, global::EvnoRio.Service.ServiceGRpc.RemoveLicenseResponse>(serviceImpl.RemoveLicense));
      // Adding an RPC takes three matching pieces: a __Method_ descriptor field, an overridable
      // method on GarreTixGrpcServiceBase, and an AddMethod call here. If the call is left out, a
      // binder that learns routes only from BindService never exposes the method, and a client
      // calling it gets an Unimplemented status.
      serviceBinder.AddMethod(__Method_GetLicenseFiles, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetLicenseFilesRequest, global::EvnoRio.Service.ServiceGRpc.GetLicenseFilesResponse>(serviceImpl.GetLicenseFiles));
      // InitializeServer and ResetServerToDefaults are bound exactly like the read-only routes
      // around them. Nothing in this binding treats them differently, so any check on who may call
      // them has to happen in the implementation or in the hosting pipeline.
      serviceBinder.AddMethod(__Method_InitializeServer, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.InitializeServerRequest, global::EvnoRio.Service.ServiceGRpc.InitializeServerResponse>(serviceImpl.InitializeServer));
      serviceBinder.AddMethod(__Method_ResetServerToDefaults, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.ResetServerToDefaultsRequest, global::EvnoRio.Service.ServiceGRpc.ResetServerToDefaultsResponse>(serviceImpl.ResetServerToDefaults));
      serviceBinder.AddMethod(__Method_GetFreeLicenses, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetFreeLicensesRequest, global::EvnoRio.Service.ServiceGRpc.GetFreeLicensesResponse>(serviceImpl.GetFreeLicenses));
      // GetFreeLicenses and GetLicenseInfo each have their own request and response message pair.
      // Like every route here, they share no message types with neighbouring routes, so a field
      // added to one of these messages affects only that route.
      serviceBinder.AddMethod(__Method_GetLicenseInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetLicenseInfoRequest, global::EvnoRio.Service.ServiceGRpc.GetLicenseInfoResponse>(serviceImpl.GetLicenseInfo));
      // GetUserSettings and SetUserSettings are two independent unary routes. The binding gives
      // them no shared state beyond the serviceImpl instance both delegates point at.
      serviceBinder.AddMethod(__Method_GetUserSettings, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetUserSettingsRequest, global::EvnoRio.Service.ServiceGRpc.GetUserSettingsResponse>(serviceImpl.GetUserSettings));
      serviceBinder.AddMethod(__Method_SetUserSettings, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetUserSettingsRequest, global::EvnoRio.Service.ServiceGRpc.SetUserSettingsResponse>(serviceImpl.SetUserSettings));
      // Like every unary handler, Login receives a ServerCallContext as its second argument, which
      // carries call metadata, the deadline and the cancellation token. The binding passes nothing
      // else, so whatever ties Login to RestoreSession or CloseSession must live in the
      // implementation or in the messages themselves.
      serviceBinder.AddMethod(__Method_Login, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.LoginRequest, global::EvnoRio.Service.ServiceGRpc.LoginResponse>(serviceImpl.Login));
      serviceBinder.AddMethod(__Method_RestoreSession, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.RestoreSessionRequest, global::EvnoRio.Service.ServiceGRpc.RestoreSessionResponse>(serviceImpl.RestoreSession));
      serviceBinder.AddMethod(__Method_GetTimeStamp, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetTimeStampRequest, global::EvnoRio.Service.ServiceGRpc.GetTimeStampResponse>(serviceImpl.GetTimeStamp));
      // GetTimeStamp and GetTimeStamps are separate routes with separate message types. Changing
      // the singular form's messages does not change the plural form's contract, and the reverse
      // holds too.
      serviceBinder.AddMethod(__Method_GetTimeStamps, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetTimeStampsRequest, global::EvnoRio.Service.ServiceGRpc.GetTimeStampsResponse>(serviceImpl.GetTimeStamps));
      serviceBinder.AddMethod(__Method_GetUserName, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetUserNameRequest, global::EvnoRio.Service.ServiceGRpc.GetUserNameResponse>(serviceImpl.GetUserName));
      serviceBinder.AddMethod(__Method_GetUserId, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetUserIdRequest, global::EvnoRio.Service.ServiceGRpc.GetUserIdResponse>(serviceImpl.GetUserId));
      // GetUserId and GetExistingUserId are registered as distinct unary methods. A client selects
      // between them only by method name, which the descriptor supplies.
      serviceBinder.AddMethod(__Method_GetExistingUserId, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetExistingUserIdRequest, global::EvnoRio.Service.ServiceGRpc.GetExistingUserIdResponse>(serviceImpl.GetExistingUserId));
      serviceBinder.AddMethod(__Method_IsActionAllowed, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.IsActionAllowedRequest, global::EvnoRio.Service.ServiceGRpc.IsActionAllowedResponse>(serviceImpl.IsActionAllowed));
      // GetUsers returns its entire answer in one GetUsersResponse, because the route is unary.
      // Every result set must therefore fit within the server's configured maximum send message
      // size.
      serviceBinder.AddMethod(__Method_GetUsers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetUsersRequest, global::EvnoRio.Service.ServiceGRpc.GetUsersResponse>(serviceImpl.GetUsers));
      serviceBinder.AddMethod(__Method_GetUserInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetUserInfoRequest, global::EvnoRio.Service.ServiceGRpc.GetUserInfoResponse>(serviceImpl.GetUserInfo));
      serviceBinder.AddMethod(__Method_GetUserGroups, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetUserGroupsRequest, global::EvnoRio.Service.ServiceGRpc.GetUserGroupsResponse>(serviceImpl.GetUserGroups));
      serviceBinder.AddMethod(__Method_SetUserInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetUserInfoRequest, global::EvnoRio.Service.ServiceGRpc.SetUserInfoResponse>(serviceImpl.SetUserInfo));
      // SetPassword's request travels as an ordinary protobuf message through this unary binding.
      // The binding adds no handling of its own, so protection of the value depends on the
      // transport and on the implementation.
      serviceBinder.AddMethod(__Method_SetPassword, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetPasswordRequest, global::EvnoRio.Service.ServiceGRpc.SetPasswordResponse>(serviceImpl.SetPassword));
      serviceBinder.AddMethod(__Method_LockUser, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.LockUserRequest, global::EvnoRio.Service.ServiceGRpc.LockUserResponse>(serviceImpl.LockUser));
      serviceBinder.AddMethod(__Method_UnlockUser, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.UnlockUserRequest, global::EvnoRio.Service.ServiceGRpc.UnlockUserResponse>(serviceImpl.UnlockUser));
      // DeleteUser and RestoreUser are bound as two separate unary routes. Any pairing between
      // them exists only in the implementation behind serviceImpl.
      serviceBinder.AddMethod(__Method_DeleteUser, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.DeleteUserRequest, global::EvnoRio.Service.ServiceGRpc.DeleteUserResponse>(serviceImpl.DeleteUser));
      serviceBinder.AddMethod(__Method_RestoreUser, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.RestoreUserRequest, global::EvnoRio.Service.ServiceGRpc.RestoreUserResponse>(serviceImpl.RestoreUser));
      // The project routes from here through GetOpenProjects follow the same unary pattern. Each
      // gets a fresh request object per call, and the handler's Task completes the call with its
      // single response.
      serviceBinder.AddMethod(__Method_CreateNewProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.CreateNewProjectRequest, global::EvnoRio.Service.ServiceGRpc.CreateNewProjectResponse>(serviceImpl.CreateNewProject));
      serviceBinder.AddMethod(__Method_DeleteProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.DeleteProjectRequest, global::EvnoRio.Service.ServiceGRpc.DeleteProjectResponse>(serviceImpl.DeleteProject));
      serviceBinder.AddMethod(__Method_OpenProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.OpenProjectRequest, global::EvnoRio.Service.ServiceGRpc.OpenProjectResponse>(serviceImpl.OpenProject));
      serviceBinder.AddMethod(__Method_GetCurrentProjectVersion, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetCurrentProjectVersionRequest, global::EvnoRio.Service.ServiceGRpc.GetCurrentProjectVersionResponse>(serviceImpl.GetCurrentProjectVersion));
      // DownloadProjectData is unary, so the whole response is built and sent as one message
      // rather than streamed. Its size is bounded by the server's maximum send message size and
      // the client's maximum receive size.
      serviceBinder.AddMethod(__Method_DownloadProjectData, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.DownloadProjectDataRequest, global::EvnoRio.Service.ServiceGRpc.DownloadProjectDataResponse>(serviceImpl.DownloadProjectData));
      serviceBinder.AddMethod(__Method_CloseProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.CloseProjectRequest, global::EvnoRio.Service.ServiceGRpc.CloseProjectResponse>(serviceImpl.CloseProject));
      serviceBinder.AddMethod(__Method_CloseUserProjectSession, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.CloseUserProjectSessionRequest, global::EvnoRio.Service.ServiceGRpc.CloseUserProjectSessionResponse>(serviceImpl.CloseUserProjectSession));
      // CloseUserProjectSession and CloseSession are distinct routes. Each is reached only by its
      // own descriptor name, so a client calling one never reaches the other through this binding.
      serviceBinder.AddMethod(__Method_CloseSession, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.CloseSessionRequest, global::EvnoRio.Service.ServiceGRpc.CloseSessionResponse>(serviceImpl.CloseSession));
      serviceBinder.AddMethod(__Method_GetOpenProjects, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetOpenProjectsRequest, global::EvnoRio.Service.ServiceGRpc.GetOpenProjectsResponse>(serviceImpl.GetOpenProjects));
      // The solution and folder routes from here to ListDeletedItems are all plain
      // request-response bindings. None of them is streamed, even the List routes, so each List
      // response arrives as one complete message.
      serviceBinder.AddMethod(__Method_AddSolution, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.AddSolutionRequest, global::EvnoRio.Service.ServiceGRpc.AddSolutionResponse>(serviceImpl.AddSolution));
      serviceBinder.AddMethod(__Method_SetSolutionInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetSolutionInfoRequest, global::EvnoRio.Service.ServiceGRpc.SetSolutionInfoResponse>(serviceImpl.SetSolutionInfo));
      serviceBinder.AddMethod(__Method_AddFolder, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.AddFolderRequest, global::EvnoRio.Service.ServiceGRpc.AddFolderResponse>(serviceImpl.AddFolder));
      serviceBinder.AddMethod(__Method_RemoveFolder, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.RemoveFolderRequest, global::EvnoRio.Service.ServiceGRpc.RemoveFolderResponse>(serviceImpl.RemoveFolder));
      serviceBinder.AddMethod(__Method_DeleteSolution, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.DeleteSolutionRequest, global::EvnoRio.Service.ServiceGRpc.DeleteSolutionResponse>(serviceImpl.DeleteSolution));
      serviceBinder.AddMethod(__Method_RestoreDeletedSolution, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.RestoreDeletedSolutionRequest, global::EvnoRio.Service.ServiceGRpc.RestoreDeletedSolutionResponse>(serviceImpl.RestoreDeletedSolution));
      // RestoreDeletedItem is registered separately from RestoreDeletedSolution, with its own
      // message pair. The two can evolve independently.
      serviceBinder.AddMethod(__Method_RestoreDeletedItem, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.RestoreDeletedItemRequest, global::EvnoRio.Service.ServiceGRpc.RestoreDeletedItemResponse>(serviceImpl.RestoreDeletedItem));
      serviceBinder.AddMethod(__Method_ListFolders, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.ListFoldersRequest, global::EvnoRio.Service.ServiceGRpc.ListFoldersResponse>(serviceImpl.ListFolders));
      serviceBinder.AddMethod(__Method_ListFiles, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.ListFilesRequest, global::EvnoRio.Service.ServiceGRpc.ListFilesResponse>(serviceImpl.ListFiles));
      serviceBinder.AddMethod(__Method_ListProjects, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.ListProjectsRequest, global::EvnoRio.Service.ServiceGRpc.ListProjectsResponse>(serviceImpl.ListProjects));
      serviceBinder.AddMethod(__Method_ListSolutions, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.ListSolutionsRequest, global::EvnoRio.Service.ServiceGRpc.ListSolutionsResponse>(serviceImpl.ListSolutions));
      serviceBinder.AddMethod(__Method_ListDeletedItems, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.ListDeletedItemsRequest, global::EvnoRio.Service.ServiceGRpc.ListDeletedItemsResponse>(serviceImpl.ListDeletedItems));
      // The six rights-setting routes from here to SetUserGroupRightForItem are registered with no
      // shared request type. Each one's request message must carry everything its handler needs.
      serviceBinder.AddMethod(__Method_SetUserRightForFolder, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetUserRightForFolderRequest, global::EvnoRio.Service.ServiceGRpc.SetUserRightForFolderResponse>(serviceImpl.SetUserRightForFolder));
      serviceBinder.AddMethod(__Method_SetUserGroupRightForFolder, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetUserGroupRightForFolderRequest, global::EvnoRio.Service.ServiceGRpc.SetUserGroupRightForFolderResponse>(serviceImpl.SetUserGroupRightForFolder));
      serviceBinder.AddMethod(__Method_SetUserRightForSolution, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetUserRightForSolutionRequest, global::EvnoRio.Service.ServiceGRpc.SetUserRightForSolutionResponse>(serviceImpl.SetUserRightForSolution));
      serviceBinder.AddMethod(__Method_SetUserGroupRightForSolution, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetUserGroupRightForSolutionRequest, global::EvnoRio.Service.ServiceGRpc.SetUserGroupRightForSolutionResponse>(serviceImpl.SetUserGroupRightForSolution));
      serviceBinder.AddMethod(__Method_SetUserRightForItem, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetUserRightForItemRequest, global::EvnoRio.Service.ServiceGRpc.SetUserRightForItemResponse>(serviceImpl.SetUserRightForItem));
      serviceBinder.AddMethod(__Method_SetUserGroupRightForItem, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetUserGroupRightForItemRequest, global::EvnoRio.Service.ServiceGRpc.SetUserGroupRightForItemResponse>(serviceImpl.SetUserGroupRightForItem));
      // SetChange and SetChanges are separate unary routes with different request types. A client
      // sending several changes through SetChanges makes one round trip, while each SetChange is
      // its own call with its own deadline.
      serviceBinder.AddMethod(__Method_SetChange, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetChangeRequest, global::EvnoRio.Service.ServiceGRpc.SetChangeResponse>(serviceImpl.SetChange));
      serviceBinder.AddMethod(__Method_SetChanges, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetChangesRequest, global::EvnoRio.Service.ServiceGRpc.SetChangesResponse>(serviceImpl.SetChanges));
      // GetObjects, GetObject and GetObjectNextChunk are three independent unary calls. No stream
      // or call state links them in this binding, so any continuation between GetObject and
      // GetObjectNextChunk has to be carried in the messages or kept by serviceImpl.
      serviceBinder.AddMethod(__Method_GetObjects, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetObjectsRequest, global::EvnoRio.Service.ServiceGRpc.GetObjectsResponse>(serviceImpl.GetObjects));
      serviceBinder.AddMethod(__Method_GetObject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetObjectRequest, global::EvnoRio.Service.ServiceGRpc.GetObjectResponse>(serviceImpl.GetObject));
      serviceBinder.AddMethod(__Method_GetObjectNextChunk, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetObjectNextChunkRequest, global::EvnoRio.Service.ServiceGRpc.GetObjectNextChunkResponse>(serviceImpl.GetObjectNextChunk));
      // ResendRequestAfter is bound like any other unary route. Timing or retry behaviour
      // suggested by its messages is decided entirely by the implementation and the client, not by
      // the binder.
      serviceBinder.AddMethod(__Method_ResendRequestAfter, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.ResendRequestAfterRequest, global::EvnoRio.Service.ServiceGRpc.ResendRequestAfterResponse>(serviceImpl.ResendRequestAfter));
      serviceBinder.AddMethod(__Method_GetLastSaveTimestamp, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetLastSaveTimestampRequest, global::EvnoRio.Service.ServiceGRpc.GetLastSaveTimestampResponse>(serviceImpl.GetLastSaveTimestamp));
      serviceBinder.AddMethod(__Method_GetNameMap, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetNameMapRequest, global::EvnoRio.Service.ServiceGRpc.GetNameMapResponse>(serviceImpl.GetNameMap));
      // UploadProject is unary, so the client sends the entire upload in a single
      // UploadProjectRequest. That message must fit within the server's maximum receive message
      // size.
      serviceBinder.AddMethod(__Method_UploadProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.UploadProjectRequest, global::EvnoRio.Service.ServiceGRpc.UploadProjectResponse>(serviceImpl.UploadProject));
      // GetLogs and GetLastLogs each return one complete response message. How many entries that
      // message holds is up to the handler.
      serviceBinder.AddMethod(__Method_GetLogs, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetLogsRequest, global::EvnoRio.Service.ServiceGRpc.GetLogsResponse>(serviceImpl.GetLogs));
      serviceBinder.AddMethod(__Method_GetLastLogs, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetLastLogsRequest, global::EvnoRio.Service.ServiceGRpc.GetLastLogsResponse>(serviceImpl.GetLastLogs));
      // The lock and unlock routes from here through GetLocks come in separately registered pairs.
      // Any consistency between a Lock call and its matching Unlock call is kept by serviceImpl,
      // not by the binder.
      serviceBinder.AddMethod(__Method_LockModelElements, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.LockModelElementsRequest, global::EvnoRio.Service.ServiceGRpc.LockModelElementsResponse>(serviceImpl.LockModelElements));
      serviceBinder.AddMethod(__Method_UnlockModelElements, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.UnlockModelElementsRequest, global::EvnoRio.Service.ServiceGRpc.UnlockModelElementsResponse>(serviceImpl.UnlockModelElements));
      serviceBinder.AddMethod(__Method_LockDiagrams, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.LockDiagramsRequest, global::EvnoRio.Service.ServiceGRpc.LockDiagramsResponse>(serviceImpl.LockDiagrams));
      serviceBinder.AddMethod(__Method_UnlockDiagrams, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.UnlockDiagramsRequest, global::EvnoRio.Service.ServiceGRpc.UnlockDiagramsResponse>(serviceImpl.UnlockDiagrams));
      serviceBinder.AddMethod(__Method_LockFolders, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.LockFoldersRequest, global::EvnoRio.Service.ServiceGRpc.LockFoldersResponse>(serviceImpl.LockFolders));
      serviceBinder.AddMethod(__Method_UnlockFolders, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.UnlockFoldersRequest, global::EvnoRio.Service.ServiceGRpc.UnlockFoldersResponse>(serviceImpl.UnlockFolders));
      serviceBinder.AddMethod(__Method_LockProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.LockProjectRequest, global::EvnoRio.Service.ServiceGRpc.LockProjectResponse>(serviceImpl.LockProject));
      serviceBinder.AddMethod(__Method_UnlockProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.UnlockProjectRequest, global::EvnoRio.Service.ServiceGRpc.UnlockProjectResponse>(serviceImpl.UnlockProject));
      serviceBinder.AddMethod(__Method_GetLocks, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetLocksRequest, global::EvnoRio.Service.ServiceGRpc.GetLocksResponse>(serviceImpl.GetLocks));
      // GetActiveUsers and GetAllActiveUsers are distinct unary routes over the same shared
      // serviceImpl instance.
      serviceBinder.AddMethod(__Method_GetActiveUsers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetActiveUsersRequest, global::EvnoRio.Service.ServiceGRpc.GetActiveUsersResponse>(serviceImpl.GetActiveUsers));
      serviceBinder.AddMethod(__Method_GetAllActiveUsers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetAllActiveUsersRequest, global::EvnoRio.Service.ServiceGRpc.GetAllActiveUsersResponse>(serviceImpl.GetAllActiveUsers));
      // The task-related routes from GetNextTaskId through LoadTasks follow the unary pattern.
      // Each completes when its handler's Task completes.
      serviceBinder.AddMethod(__Method_GetNextTaskId, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetNextTaskIdRequest, global::EvnoRio.Service.ServiceGRpc.GetNextTaskIdResponse>(serviceImpl.GetNextTaskId));
      serviceBinder.AddMethod(__Method_CreateNewTaskProject, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.CreateNewTaskProjectRequest, global::EvnoRio.Service.ServiceGRpc.CreateNewTaskProjectResponse>(serviceImpl.CreateNewTaskProject));
      serviceBinder.AddMethod(__Method_OpenTaskRepository, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.OpenTaskRepositoryRequest, global::EvnoRio.Service.ServiceGRpc.OpenTaskRepositoryResponse>(serviceImpl.OpenTaskRepository));
      serviceBinder.AddMethod(__Method_GetTaskProjects, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetTaskProjectsRequest, global::EvnoRio.Service.ServiceGRpc.GetTaskProjectsResponse>(serviceImpl.GetTaskProjects));
      serviceBinder.AddMethod(__Method_LoadTasks, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.LoadTasksRequest, global::EvnoRio.Service.ServiceGRpc.LoadTasksResponse>(serviceImpl.LoadTasks));
      // SendMessage is a unary call. Delivery to other clients as it happens would go through the
      // MessageSent stream registered further down, which is a separate route with its own
      // handler.
      serviceBinder.AddMethod(__Method_SendMessage, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SendMessageRequest, global::EvnoRio.Service.ServiceGRpc.SendMessageResponse>(serviceImpl.SendMessage));
      serviceBinder.AddMethod(__Method_GetMessages, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetMessagesRequest, global::EvnoRio.Service.ServiceGRpc.GetMessagesResponse>(serviceImpl.GetMessages));
      serviceBinder.AddMethod(__Method_GetMessageInfos, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetMessageInfosRequest, global::EvnoRio.Service.ServiceGRpc.GetMessageInfosResponse>(serviceImpl.GetMessageInfos));
      serviceBinder.AddMethod(__Method_DeleteMessages, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.DeleteMessagesRequest, global::EvnoRio.Service.ServiceGRpc.DeleteMessagesResponse>(serviceImpl.DeleteMessages));
      // CreateCommonDataRepository and OpenCommonDataRepository are separate unary routes with
      // separate message types.
      serviceBinder.AddMethod(__Method_CreateCommonDataRepository, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.CreateCommonDataRepositoryRequest, global::EvnoRio.Service.ServiceGRpc.CreateCommonDataRepositoryResponse>(serviceImpl.CreateCommonDataRepository));
      serviceBinder.AddMethod(__Method_OpenCommonDataRepository, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.OpenCommonDataRepositoryRequest, global::EvnoRio.Service.ServiceGRpc.OpenCommonDataRepositoryResponse>(serviceImpl.OpenCommonDataRepository));
      // DownloadFile, CreateNewFile and UploadFile are unary, so file content in either direction
      // travels as one message per call, limited by the configured message size caps.
      serviceBinder.AddMethod(__Method_DownloadFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.DownloadFileRequest, global::EvnoRio.Service.ServiceGRpc.DownloadFileResponse>(serviceImpl.DownloadFile));
      serviceBinder.AddMethod(__Method_CreateNewFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.CreateNewFileRequest, global::EvnoRio.Service.ServiceGRpc.CreateNewFileResponse>(serviceImpl.CreateNewFile));
      serviceBinder.AddMethod(__Method_UploadFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.UploadFileRequest, global::EvnoRio.Service.ServiceGRpc.UploadFileResponse>(serviceImpl.UploadFile));
      // DeleteFileById and DeleteFile are two routes with different request types. A client picks
      // one by name, and the binding never falls back from one to the other.
      serviceBinder.AddMethod(__Method_DeleteFileById, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.DeleteFileByIdRequest, global::EvnoRio.Service.ServiceGRpc.DeleteFileByIdResponse>(serviceImpl.DeleteFileById));
      serviceBinder.AddMethod(__Method_DeleteFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.DeleteFileRequest, global::EvnoRio.Service.ServiceGRpc.DeleteFileResponse>(serviceImpl.DeleteFile));
      // The repository query routes from here through FileExists are registered as independent
      // unary methods. Each answers from a single request with a single response.
      serviceBinder.AddMethod(__Method_GetRepositoryItemLastChange, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetRepositoryItemLastChangeRequest, global::EvnoRio.Service.ServiceGRpc.GetRepositoryItemLastChangeResponse>(serviceImpl.GetRepositoryItemLastChange));
      serviceBinder.AddMethod(__Method_GetRepositoryItemLastChanges, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetRepositoryItemLastChangesRequest, global::EvnoRio.Service.ServiceGRpc.GetRepositoryItemLastChangesResponse>(serviceImpl.GetRepositoryItemLastChanges));
      serviceBinder.AddMethod(__Method_GetRepositoryItemInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetRepositoryItemInfoRequest, global::EvnoRio.Service.ServiceGRpc.GetRepositoryItemInfoResponse>(serviceImpl.GetRepositoryItemInfo));
      serviceBinder.AddMethod(__Method_RepositoryItemExists, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.RepositoryItemExistsRequest, global::EvnoRio.Service.ServiceGRpc.RepositoryItemExistsResponse>(serviceImpl.RepositoryItemExists));
      serviceBinder.AddMethod(__Method_FolderExists, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.FolderExistsRequest, global::EvnoRio.Service.ServiceGRpc.FolderExistsResponse>(serviceImpl.FolderExists));
      serviceBinder.AddMethod(__Method_FileExists, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.FileExistsRequest, global::EvnoRio.Service.ServiceGRpc.FileExistsResponse>(serviceImpl.FileExists));
      serviceBinder.AddMethod(__Method_SetFileInfo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetFileInfoRequest, global::EvnoRio.Service.ServiceGRpc.SetFileInfoResponse>(serviceImpl.SetFileInfo));
      serviceBinder.AddMethod(__Method_SetFileUserRights, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetFileUserRightsRequest, global::EvnoRio.Service.ServiceGRpc.SetFileUserRightsResponse>(serviceImpl.SetFileUserRights));
      // CopyFolder, CopyFile, CreateFolders, DeleteFolder and Move are bound the same way. A
      // long-running handler holds its call open until its Task completes or the call's deadline
      // or cancellation ends it.
      serviceBinder.AddMethod(__Method_CopyFolder, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.CopyFolderRequest, global::EvnoRio.Service.ServiceGRpc.CopyFolderResponse>(serviceImpl.CopyFolder));
      serviceBinder.AddMethod(__Method_CopyFile, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.CopyFileRequest, global::EvnoRio.Service.ServiceGRpc.CopyFileResponse>(serviceImpl.CopyFile));
      serviceBinder.AddMethod(__Method_CreateFolders, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.CreateFoldersRequest, global::EvnoRio.Service.ServiceGRpc.CreateFoldersResponse>(serviceImpl.CreateFolders));
      serviceBinder.AddMethod(__Method_DeleteFolder, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.DeleteFolderRequest, global::EvnoRio.Service.ServiceGRpc.DeleteFolderResponse>(serviceImpl.DeleteFolder));
      serviceBinder.AddMethod(__Method_Move, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.MoveRequest, global::EvnoRio.Service.ServiceGRpc.MoveResponse>(serviceImpl.Move));
      // ShutDown and Restart are ordinary unary bindings. The response is produced by the
      // handler's Task, so whatever the handler does to the host must still let that Task complete
      // if the client is to receive a reply.
      serviceBinder.AddMethod(__Method_ShutDown, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.ShutDownRequest, global::EvnoRio.Service.ServiceGRpc.ShutDownResponse>(serviceImpl.ShutDown));
      serviceBinder.AddMethod(__Method_Restart, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.RestartRequest, global::EvnoRio.Service.ServiceGRpc.RestartResponse>(serviceImpl.Restart));
      // ConfirmProcessedRequest and SetSystemLogging are the last unary registrations before the
      // streaming group.
      serviceBinder.AddMethod(__Method_ConfirmProcessedRequest, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.ConfirmProcessedRequestRequest, global::EvnoRio.Service.ServiceGRpc.ConfirmProcessedRequestResponse>(serviceImpl.ConfirmProcessedRequest));
      serviceBinder.AddMethod(__Method_SetSystemLogging, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.SetSystemLoggingRequest, global::EvnoRio.Service.ServiceGRpc.SetSystemLoggingResponse>(serviceImpl.SetSystemLogging));
      // From here the handler type changes to ServerStreamingServerMethod. The bound method takes
      // a SubscribeRequest, an IServerStreamWriter<ObjectsChangedUpdate> and a ServerCallContext,
      // and returns a plain Task. The response stream stays open until that Task completes or the
      // call is cancelled. Updates are written through the writer, which accepts only one pending
      // write at a time, so a handler feeding it from several sources must serialize its writes.
      serviceBinder.AddMethod(__Method_ObjectsChanged, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::EvnoRio.Service.ServiceGRpc.SubscribeRequest, global::EvnoRio.Service.ServiceGRpc.ObjectsChangedUpdate>(serviceImpl.ObjectsChanged));
      // ObjectLockChanged uses the same SubscribeRequest input as ObjectsChanged but streams
      // ObjectLockedUpdate messages. Each subscription is still a separate call with its own
      // writer and its own cancellation token.
      serviceBinder.AddMethod(__Method_ObjectLockChanged, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::EvnoRio.Service.ServiceGRpc.SubscribeRequest, global::EvnoRio.Service.ServiceGRpc.ObjectLockedUpdate>(serviceImpl.ObjectLockChanged));
      // MessageSent, UserLoggedStatusChanged and ProjectSessionCancelled complete the five
      // streaming routes. All five share SubscribeRequest as input and differ only in the update
      // type they stream.
      serviceBinder.AddMethod(__Method_MessageSent, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::EvnoRio.Service.ServiceGRpc.SubscribeRequest, global::EvnoRio.Service.ServiceGRpc.MessageSentUpdate>(serviceImpl.MessageSent));
      serviceBinder.AddMethod(__Method_UserLoggedStatusChanged, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::EvnoRio.Service.ServiceGRpc.SubscribeRequest, global::EvnoRio.Service.ServiceGRpc.UserLoggedStatusUpdate>(serviceImpl.UserLoggedStatusChanged));
      // A client that wants all five kinds of update opens five separate calls. The binding offers
      // no combined stream, and each open stream ties up its handler's Task until it ends.
      serviceBinder.AddMethod(__Method_ProjectSessionCancelled, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::EvnoRio.Service.ServiceGRpc.SubscribeRequest, global::EvnoRio.Service.ServiceGRpc.ProjectSessionCancelledUpdate>(serviceImpl.ProjectSessionCancelled));
      // The unary pattern resumes here. Where these calls sit in the sequence has no effect,
      // because the compiler picks the AddMethod overload from the delegate type, not from
      // position.
      serviceBinder.AddMethod(__Method_AcquireLicense, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.AcquireLicenseRequest, global::EvnoRio.Service.ServiceGRpc.AcquireLicenseResponse>(serviceImpl.AcquireLicense));
      serviceBinder.AddMethod(__Method_ReleaseLicense, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.ReleaseLicenseRequest, global::EvnoRio.Service.ServiceGRpc.ReleaseLicenseResponse>(serviceImpl.ReleaseLicense));
      serviceBinder.AddMethod(__Method_GetAvailableFloatingLicenses, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetAvailableFloatingLicensesRequest, global::EvnoRio.Service.ServiceGRpc.GetAvailableFloatingLicensesResponse>(serviceImpl.GetAvailableFloatingLicenses));
      // This is the final registration. After it the binder holds all 121 descriptors, each with a
      // handler or each with null, and BindService returns without keeping any reference to the
      // binder or to serviceImpl itself.
      serviceBinder.AddMethod(__Method_GetActiveLicense, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::EvnoRio.Service.ServiceGRpc.GetActiveLicenseRequest, global::EvnoRio.Service.ServiceGRpc.GetActiveLicenseResponse>(serviceImpl.GetActiveLicense));
    }

  }
}
#endregion
