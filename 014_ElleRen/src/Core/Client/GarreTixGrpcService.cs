/*
 * Declares how a client reaches one gRPC service: a service name, a marshaller for each protobuf
 * message type, and a Method descriptor for each call that pairs a path with a request and a reply
 * marshaller. Every member is a static readonly field, so each is built once, in text order, when
 * the class is first touched: first the name, then all marshallers, then all Method descriptors.
 * When a call runs, Grpc.Core uses its Method to form the path, encode the one request and decode
 * every reply. Most calls are unary, and five are server-streaming feeds that all take a
 * SubscribeRequest. Encoding and decoding go through two shared helpers that every marshaller
 * names.
 */
using Grpc.Core;

namespace ElleRen.Core.Client;

public static partial class GarreTixGrpcService
{
    /// <summary>
    /// Every Method below joins this name with its own as "/" + service + "/" + method, for example
    /// "/GarreTixServices.GarreTixGrpcService/GetVersion". The server matches that path exactly and
    /// case-sensitively, so changing one character here makes every call fail as an unimplemented
    /// method. It is declared first because static initializers run in text order; a Method field
    /// placed above it would read null.
    /// </summary>
    static readonly string __ServiceName = "GarreTixServices.GarreTixGrpcService";

    /// <summary>
    /// One marshaller per message type, for both requests and replies. Encoding goes through
    /// __Helper_SerializeMessage. Decoding passes the type's own Parser to
    /// __Helper_DeserializeMessage. The lambda reads Parser only when a message is decoded, not
    /// when this class is initialised. All marshallers must stay above the Method fields: static
    /// fields initialise in text order, and a Method built before its marshaller would be handed
    /// null. The global:: prefix starts type lookup at the root namespace, so a namespace called
    /// System inside ElleRen cannot capture the attribute name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetVersionRequest> __Marshaller_GarreTixServices_GetVersionRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetVersionRequest.Parser));
    /// <summary>
    /// Reply half of the GetVersion pair: decodes each GetVersionResponse with its own Parser; only
    /// __Method_GetVersion refers to it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetVersionResponse> __Marshaller_GarreTixServices_GetVersionResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetVersionResponse.Parser));
    /// <summary>
    /// Encodes the SetLicenseRequest sent on the SetLicense call; __Method_SetLicense is its only
    /// user.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetLicenseRequest> __Marshaller_GarreTixServices_SetLicenseRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetLicenseRequest.Parser));
    /// <summary>
    /// Decodes the SetLicenseResponse bytes the server returns for SetLicense; wired into
    /// __Method_SetLicense as the reply marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetLicenseResponse> __Marshaller_GarreTixServices_SetLicenseResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetLicenseResponse.Parser));
    /// <summary>
    /// Request side of SetMainServerLicense; the SetMainServerLicenseRequest goes through the
    /// shared serialise helper like every other message here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetMainServerLicenseRequest> __Marshaller_GarreTixServices_SetMainServerLicenseRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetMainServerLicenseRequest.Parser));
    /// <summary>
    /// Turns SetMainServerLicense reply bytes back into a SetMainServerLicenseResponse via that
    /// type's Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetMainServerLicenseResponse> __Marshaller_GarreTixServices_SetMainServerLicenseResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetMainServerLicenseResponse.Parser));
    /// <summary>
    /// Encodes GetServerLicensedToRequest for the GetServerLicensedTo call and for nothing else.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetServerLicensedToRequest> __Marshaller_GarreTixServices_GetServerLicensedToRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetServerLicensedToRequest.Parser));
    /// <summary>
    /// Decodes GetServerLicensedToResponse; used only as the reply marshaller of
    /// __Method_GetServerLicensedTo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetServerLicensedToResponse> __Marshaller_GarreTixServices_GetServerLicensedToResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetServerLicensedToResponse.Parser));
    /// <summary>
    /// Request marshaller for GetServerInfo; its generic argument must match the first type
    /// argument of __Method_GetServerInfo or that field will not compile.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetServerInfoRequest> __Marshaller_GarreTixServices_GetServerInfoRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetServerInfoRequest.Parser));
    /// <summary>
    /// Reply marshaller for GetServerInfo, decoding with GetServerInfoResponse.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetServerInfoResponse> __Marshaller_GarreTixServices_GetServerInfoResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetServerInfoResponse.Parser));
    /// <summary>
    /// Encodes RemoveLicenseRequest; referenced only by __Method_RemoveLicense.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RemoveLicenseRequest> __Marshaller_GarreTixServices_RemoveLicenseRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RemoveLicenseRequest.Parser));
    /// <summary>
    /// Decodes RemoveLicenseResponse for the RemoveLicense call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RemoveLicenseResponse> __Marshaller_GarreTixServices_RemoveLicenseResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RemoveLicenseResponse.Parser));
    /// <summary>
    /// Request side of GetLicenseFiles, built from the same shared helper pair as all other
    /// marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetLicenseFilesRequest> __Marshaller_GarreTixServices_GetLicenseFilesRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetLicenseFilesRequest.Parser));
    /// <summary>
    /// Decodes GetLicenseFilesResponse; the Parser is read inside the lambda, so only the first
    /// decoded reply touches it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetLicenseFilesResponse> __Marshaller_GarreTixServices_GetLicenseFilesResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetLicenseFilesResponse.Parser));
    /// <summary>
    /// Encodes InitializeServerRequest for the InitializeServer call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<InitializeServerRequest> __Marshaller_GarreTixServices_InitializeServerRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, InitializeServerRequest.Parser));
    /// <summary>
    /// Decodes InitializeServerResponse; only __Method_InitializeServer uses it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<InitializeServerResponse> __Marshaller_GarreTixServices_InitializeServerResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, InitializeServerResponse.Parser));
    /// <summary>
    /// Request marshaller for ResetServerToDefaults.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ResetServerToDefaultsRequest> __Marshaller_GarreTixServices_ResetServerToDefaultsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ResetServerToDefaultsRequest.Parser));
    /// <summary>
    /// Reply marshaller for ResetServerToDefaults, decoding through
    /// ResetServerToDefaultsResponse.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ResetServerToDefaultsResponse> __Marshaller_GarreTixServices_ResetServerToDefaultsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ResetServerToDefaultsResponse.Parser));
    /// <summary>
    /// Encodes GetFreeLicensesRequest; used by __Method_GetFreeLicenses alone.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetFreeLicensesRequest> __Marshaller_GarreTixServices_GetFreeLicensesRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetFreeLicensesRequest.Parser));
    /// <summary>
    /// Decodes GetFreeLicensesResponse replies.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetFreeLicensesResponse> __Marshaller_GarreTixServices_GetFreeLicensesResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetFreeLicensesResponse.Parser));
    /// <summary>
    /// Request side of GetLicenseInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetLicenseInfoRequest> __Marshaller_GarreTixServices_GetLicenseInfoRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetLicenseInfoRequest.Parser));
    /// <summary>
    /// Decodes GetLicenseInfoResponse; swapping in another marshaller here would break the type
    /// match with __Method_GetLicenseInfo at compile time.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetLicenseInfoResponse> __Marshaller_GarreTixServices_GetLicenseInfoResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetLicenseInfoResponse.Parser));
    /// <summary>
    /// Encodes GetUserSettingsRequest for the GetUserSettings call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetUserSettingsRequest> __Marshaller_GarreTixServices_GetUserSettingsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetUserSettingsRequest.Parser));
    /// <summary>
    /// Decodes GetUserSettingsResponse; the reply half of the GetUserSettings pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetUserSettingsResponse> __Marshaller_GarreTixServices_GetUserSettingsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetUserSettingsResponse.Parser));
    /// <summary>
    /// Encodes SetUserSettingsRequest; paired with the Get marshallers just above only by name, not
    /// by code.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserSettingsRequest> __Marshaller_GarreTixServices_SetUserSettingsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserSettingsRequest.Parser));
    /// <summary>
    /// Decodes SetUserSettingsResponse for SetUserSettings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserSettingsResponse> __Marshaller_GarreTixServices_SetUserSettingsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserSettingsResponse.Parser));
    /// <summary>
    /// Encodes LoginRequest for the Login call; the helper serialises whatever the message holds,
    /// with no filtering here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<LoginRequest> __Marshaller_GarreTixServices_LoginRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LoginRequest.Parser));
    /// <summary>
    /// Decodes LoginResponse via LoginResponse.Parser; sole user is __Method_Login.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<LoginResponse> __Marshaller_GarreTixServices_LoginResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LoginResponse.Parser));
    /// <summary>
    /// Request marshaller for RestoreSession.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RestoreSessionRequest> __Marshaller_GarreTixServices_RestoreSessionRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RestoreSessionRequest.Parser));
    /// <summary>
    /// Reply marshaller for RestoreSession, decoding RestoreSessionResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RestoreSessionResponse> __Marshaller_GarreTixServices_RestoreSessionResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RestoreSessionResponse.Parser));
    /// <summary>
    /// Encodes GetTimeStampRequest; distinct from the plural GetTimeStampsRequest marshaller two
    /// fields below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetTimeStampRequest> __Marshaller_GarreTixServices_GetTimeStampRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTimeStampRequest.Parser));
    /// <summary>
    /// Decodes GetTimeStampResponse for the singular GetTimeStamp call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetTimeStampResponse> __Marshaller_GarreTixServices_GetTimeStampResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTimeStampResponse.Parser));
    /// <summary>
    /// Encodes GetTimeStampsRequest; the trailing "s" is the only difference in name from the
    /// singular one above, but the types differ, so the compiler catches a mix-up.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetTimeStampsRequest> __Marshaller_GarreTixServices_GetTimeStampsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTimeStampsRequest.Parser));
    /// <summary>
    /// Decodes GetTimeStampsResponse for GetTimeStamps.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetTimeStampsResponse> __Marshaller_GarreTixServices_GetTimeStampsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTimeStampsResponse.Parser));
    /// <summary>
    /// Request side of GetUserName.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetUserNameRequest> __Marshaller_GarreTixServices_GetUserNameRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetUserNameRequest.Parser));
    /// <summary>
    /// Decodes GetUserNameResponse; only __Method_GetUserName refers to it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetUserNameResponse> __Marshaller_GarreTixServices_GetUserNameResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetUserNameResponse.Parser));
    /// <summary>
    /// Encodes GetUserIdRequest for GetUserId.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetUserIdRequest> __Marshaller_GarreTixServices_GetUserIdRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetUserIdRequest.Parser));
    /// <summary>
    /// Decodes GetUserIdResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetUserIdResponse> __Marshaller_GarreTixServices_GetUserIdResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetUserIdResponse.Parser));
    /// <summary>
    /// Encodes GetExistingUserIdRequest, a separate message type from GetUserIdRequest even though
    /// the names overlap.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetExistingUserIdRequest> __Marshaller_GarreTixServices_GetExistingUserIdRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetExistingUserIdRequest.Parser));
    /// <summary>
    /// Decodes GetExistingUserIdResponse for GetExistingUserId.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetExistingUserIdResponse> __Marshaller_GarreTixServices_GetExistingUserIdResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetExistingUserIdResponse.Parser));
    /// <summary>
    /// Request marshaller for IsActionAllowed.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<IsActionAllowedRequest> __Marshaller_GarreTixServices_IsActionAllowedRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, IsActionAllowedRequest.Parser));
    /// <summary>
    /// Decodes IsActionAllowedResponse replies via its Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<IsActionAllowedResponse> __Marshaller_GarreTixServices_IsActionAllowedResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, IsActionAllowedResponse.Parser));
    /// <summary>
    /// Encodes GetUsersRequest for the GetUsers call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetUsersRequest> __Marshaller_GarreTixServices_GetUsersRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetUsersRequest.Parser));
    /// <summary>
    /// Decodes GetUsersResponse; reply half of the GetUsers pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetUsersResponse> __Marshaller_GarreTixServices_GetUsersResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetUsersResponse.Parser));
    /// <summary>
    /// Encodes GetUserInfoRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetUserInfoRequest> __Marshaller_GarreTixServices_GetUserInfoRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetUserInfoRequest.Parser));
    /// <summary>
    /// Decodes GetUserInfoResponse for GetUserInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetUserInfoResponse> __Marshaller_GarreTixServices_GetUserInfoResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetUserInfoResponse.Parser));
    /// <summary>
    /// Request side of GetUserGroups.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetUserGroupsRequest> __Marshaller_GarreTixServices_GetUserGroupsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetUserGroupsRequest.Parser));
    /// <summary>
    /// Decodes GetUserGroupsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetUserGroupsResponse> __Marshaller_GarreTixServices_GetUserGroupsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetUserGroupsResponse.Parser));
    /// <summary>
    /// Encodes SetUserInfoRequest for SetUserInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserInfoRequest> __Marshaller_GarreTixServices_SetUserInfoRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserInfoRequest.Parser));
    /// <summary>
    /// Decodes SetUserInfoResponse; only __Method_SetUserInfo uses it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserInfoResponse> __Marshaller_GarreTixServices_SetUserInfoResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserInfoResponse.Parser));
    /// <summary>
    /// Encodes SetPasswordRequest; the shared helper writes the message as given, so any transport
    /// protection comes from the channel, not from here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetPasswordRequest> __Marshaller_GarreTixServices_SetPasswordRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetPasswordRequest.Parser));
    /// <summary>
    /// Decodes SetPasswordResponse for SetPassword.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetPasswordResponse> __Marshaller_GarreTixServices_SetPasswordResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetPasswordResponse.Parser));
    /// <summary>
    /// Request marshaller for LockUser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<LockUserRequest> __Marshaller_GarreTixServices_LockUserRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LockUserRequest.Parser));
    /// <summary>
    /// Reply marshaller for LockUser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<LockUserResponse> __Marshaller_GarreTixServices_LockUserResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LockUserResponse.Parser));
    /// <summary>
    /// Encodes UnlockUserRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<UnlockUserRequest> __Marshaller_GarreTixServices_UnlockUserRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, UnlockUserRequest.Parser));
    /// <summary>
    /// Decodes UnlockUserResponse; reply half of the UnlockUser pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<UnlockUserResponse> __Marshaller_GarreTixServices_UnlockUserResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, UnlockUserResponse.Parser));
    /// <summary>
    /// Encodes DeleteUserRequest for DeleteUser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DeleteUserRequest> __Marshaller_GarreTixServices_DeleteUserRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DeleteUserRequest.Parser));
    /// <summary>
    /// Decodes DeleteUserResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DeleteUserResponse> __Marshaller_GarreTixServices_DeleteUserResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DeleteUserResponse.Parser));
    /// <summary>
    /// Encodes RestoreUserRequest for RestoreUser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RestoreUserRequest> __Marshaller_GarreTixServices_RestoreUserRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RestoreUserRequest.Parser));
    /// <summary>
    /// Decodes RestoreUserResponse via RestoreUserResponse.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RestoreUserResponse> __Marshaller_GarreTixServices_RestoreUserResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RestoreUserResponse.Parser));
    /// <summary>
    /// Request side of CreateNewProject.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CreateNewProjectRequest> __Marshaller_GarreTixServices_CreateNewProjectRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CreateNewProjectRequest.Parser));
    /// <summary>
    /// Decodes CreateNewProjectResponse; sole user is __Method_CreateNewProject.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CreateNewProjectResponse> __Marshaller_GarreTixServices_CreateNewProjectResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CreateNewProjectResponse.Parser));
    /// <summary>
    /// Encodes DeleteProjectRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DeleteProjectRequest> __Marshaller_GarreTixServices_DeleteProjectRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DeleteProjectRequest.Parser));
    /// <summary>
    /// Decodes DeleteProjectResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DeleteProjectResponse> __Marshaller_GarreTixServices_DeleteProjectResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DeleteProjectResponse.Parser));
    /// <summary>
    /// Encodes OpenProjectRequest for OpenProject.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<OpenProjectRequest> __Marshaller_GarreTixServices_OpenProjectRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, OpenProjectRequest.Parser));
    /// <summary>
    /// Decodes OpenProjectResponse replies.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<OpenProjectResponse> __Marshaller_GarreTixServices_OpenProjectResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, OpenProjectResponse.Parser));
    /// <summary>
    /// Request marshaller for GetCurrentProjectVersion, unrelated in type to the GetVersion pair at
    /// the top despite the similar name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetCurrentProjectVersionRequest> __Marshaller_GarreTixServices_GetCurrentProjectVersionRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetCurrentProjectVersionRequest.Parser));
    /// <summary>
    /// Decodes GetCurrentProjectVersionResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetCurrentProjectVersionResponse> __Marshaller_GarreTixServices_GetCurrentProjectVersionResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetCurrentProjectVersionResponse.Parser));
    /// <summary>
    /// Encodes DownloadProjectDataRequest for DownloadProjectData.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DownloadProjectDataRequest> __Marshaller_GarreTixServices_DownloadProjectDataRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DownloadProjectDataRequest.Parser));
    /// <summary>
    /// Decodes DownloadProjectDataResponse; the whole reply is one unary message, decoded in a
    /// single call to the helper.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DownloadProjectDataResponse> __Marshaller_GarreTixServices_DownloadProjectDataResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DownloadProjectDataResponse.Parser));
    /// <summary>
    /// Encodes CloseProjectRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CloseProjectRequest> __Marshaller_GarreTixServices_CloseProjectRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CloseProjectRequest.Parser));
    /// <summary>
    /// Decodes CloseProjectResponse for CloseProject.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CloseProjectResponse> __Marshaller_GarreTixServices_CloseProjectResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CloseProjectResponse.Parser));
    /// <summary>
    /// Encodes CloseUserProjectSessionRequest, a different type from both CloseProjectRequest and
    /// CloseSessionRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CloseUserProjectSessionRequest> __Marshaller_GarreTixServices_CloseUserProjectSessionRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CloseUserProjectSessionRequest.Parser));
    /// <summary>
    /// Decodes CloseUserProjectSessionResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CloseUserProjectSessionResponse> __Marshaller_GarreTixServices_CloseUserProjectSessionResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CloseUserProjectSessionResponse.Parser));
    /// <summary>
    /// Request side of CloseSession.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CloseSessionRequest> __Marshaller_GarreTixServices_CloseSessionRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CloseSessionRequest.Parser));
    /// <summary>
    /// Decodes CloseSessionResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CloseSessionResponse> __Marshaller_GarreTixServices_CloseSessionResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CloseSessionResponse.Parser));
    /// <summary>
    /// Encodes GetOpenProjectsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetOpenProjectsRequest> __Marshaller_GarreTixServices_GetOpenProjectsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetOpenProjectsRequest.Parser));
    /// <summary>
    /// Decodes GetOpenProjectsResponse for GetOpenProjects.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetOpenProjectsResponse> __Marshaller_GarreTixServices_GetOpenProjectsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetOpenProjectsResponse.Parser));
    /// <summary>
    /// Encodes AddSolutionRequest for AddSolution.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<AddSolutionRequest> __Marshaller_GarreTixServices_AddSolutionRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, AddSolutionRequest.Parser));
    /// <summary>
    /// Decodes AddSolutionResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<AddSolutionResponse> __Marshaller_GarreTixServices_AddSolutionResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, AddSolutionResponse.Parser));
    /// <summary>
    /// Request marshaller for SetSolutionInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetSolutionInfoRequest> __Marshaller_GarreTixServices_SetSolutionInfoRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetSolutionInfoRequest.Parser));
    /// <summary>
    /// Decodes SetSolutionInfoResponse; only __Method_SetSolutionInfo uses it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetSolutionInfoResponse> __Marshaller_GarreTixServices_SetSolutionInfoResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetSolutionInfoResponse.Parser));
    /// <summary>
    /// Encodes AddFolderRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<AddFolderRequest> __Marshaller_GarreTixServices_AddFolderRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, AddFolderRequest.Parser));
    /// <summary>
    /// Decodes AddFolderResponse for AddFolder.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<AddFolderResponse> __Marshaller_GarreTixServices_AddFolderResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, AddFolderResponse.Parser));
    /// <summary>
    /// Encodes RemoveFolderRequest; RemoveFolder and DeleteFolder use separate message types and
    /// separate marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RemoveFolderRequest> __Marshaller_GarreTixServices_RemoveFolderRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RemoveFolderRequest.Parser));
    /// <summary>
    /// Decodes RemoveFolderResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RemoveFolderResponse> __Marshaller_GarreTixServices_RemoveFolderResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RemoveFolderResponse.Parser));
    /// <summary>
    /// Encodes DeleteSolutionRequest for DeleteSolution.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DeleteSolutionRequest> __Marshaller_GarreTixServices_DeleteSolutionRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DeleteSolutionRequest.Parser));
    /// <summary>
    /// Decodes DeleteSolutionResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DeleteSolutionResponse> __Marshaller_GarreTixServices_DeleteSolutionResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DeleteSolutionResponse.Parser));
    /// <summary>
    /// Request side of RestoreDeletedSolution.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RestoreDeletedSolutionRequest> __Marshaller_GarreTixServices_RestoreDeletedSolutionRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RestoreDeletedSolutionRequest.Parser));
    /// <summary>
    /// Decodes RestoreDeletedSolutionResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RestoreDeletedSolutionResponse> __Marshaller_GarreTixServices_RestoreDeletedSolutionResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RestoreDeletedSolutionResponse.Parser));
    /// <summary>
    /// Encodes RestoreDeletedItemRequest for RestoreDeletedItem.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RestoreDeletedItemRequest> __Marshaller_GarreTixServices_RestoreDeletedItemRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RestoreDeletedItemRequest.Parser));
    /// <summary>
    /// Decodes RestoreDeletedItemResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RestoreDeletedItemResponse> __Marshaller_GarreTixServices_RestoreDeletedItemResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RestoreDeletedItemResponse.Parser));
    /// <summary>
    /// Encodes ListFoldersRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ListFoldersRequest> __Marshaller_GarreTixServices_ListFoldersRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ListFoldersRequest.Parser));
    /// <summary>
    /// Decodes ListFoldersResponse for ListFolders.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ListFoldersResponse> __Marshaller_GarreTixServices_ListFoldersResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ListFoldersResponse.Parser));
    /// <summary>
    /// Encodes ListFilesRequest for ListFiles.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ListFilesRequest> __Marshaller_GarreTixServices_ListFilesRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ListFilesRequest.Parser));
    /// <summary>
    /// Decodes ListFilesResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ListFilesResponse> __Marshaller_GarreTixServices_ListFilesResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ListFilesResponse.Parser));
    /// <summary>
    /// Request marshaller for ListProjects.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ListProjectsRequest> __Marshaller_GarreTixServices_ListProjectsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ListProjectsRequest.Parser));
    /// <summary>
    /// Decodes ListProjectsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ListProjectsResponse> __Marshaller_GarreTixServices_ListProjectsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ListProjectsResponse.Parser));
    /// <summary>
    /// Encodes ListSolutionsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ListSolutionsRequest> __Marshaller_GarreTixServices_ListSolutionsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ListSolutionsRequest.Parser));
    /// <summary>
    /// Decodes ListSolutionsResponse for ListSolutions.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ListSolutionsResponse> __Marshaller_GarreTixServices_ListSolutionsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ListSolutionsResponse.Parser));
    /// <summary>
    /// Encodes ListDeletedItemsRequest for ListDeletedItems.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ListDeletedItemsRequest> __Marshaller_GarreTixServices_ListDeletedItemsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ListDeletedItemsRequest.Parser));
    /// <summary>
    /// Decodes ListDeletedItemsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ListDeletedItemsResponse> __Marshaller_GarreTixServices_ListDeletedItemsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ListDeletedItemsResponse.Parser));
    /// <summary>
    /// Encodes SetUserRightForFolderRequest; the user and user-group variants below each have their
    /// own message types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserRightForFolderRequest> __Marshaller_GarreTixServices_SetUserRightForFolderRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserRightForFolderRequest.Parser));
    /// <summary>
    /// Decodes SetUserRightForFolderResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserRightForFolderResponse> __Marshaller_GarreTixServices_SetUserRightForFolderResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserRightForFolderResponse.Parser));
    /// <summary>
    /// Encodes SetUserGroupRightForFolderRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserGroupRightForFolderRequest> __Marshaller_GarreTixServices_SetUserGroupRightForFolderRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserGroupRightForFolderRequest.Parser));
    /// <summary>
    /// Decodes SetUserGroupRightForFolderResponse for SetUserGroupRightForFolder.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserGroupRightForFolderResponse> __Marshaller_GarreTixServices_SetUserGroupRightForFolderResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserGroupRightForFolderResponse.Parser));
    /// <summary>
    /// Request side of SetUserRightForSolution.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserRightForSolutionRequest> __Marshaller_GarreTixServices_SetUserRightForSolutionRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserRightForSolutionRequest.Parser));
    /// <summary>
    /// Decodes SetUserRightForSolutionResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserRightForSolutionResponse> __Marshaller_GarreTixServices_SetUserRightForSolutionResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserRightForSolutionResponse.Parser));
    /// <summary>
    /// Encodes SetUserGroupRightForSolutionRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserGroupRightForSolutionRequest> __Marshaller_GarreTixServices_SetUserGroupRightForSolutionRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserGroupRightForSolutionRequest.Parser));
    /// <summary>
    /// Decodes SetUserGroupRightForSolutionResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserGroupRightForSolutionResponse> __Marshaller_GarreTixServices_SetUserGroupRightForSolutionResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserGroupRightForSolutionResponse.Parser));
    /// <summary>
    /// Encodes SetUserRightForItemRequest for SetUserRightForItem.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserRightForItemRequest> __Marshaller_GarreTixServices_SetUserRightForItemRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserRightForItemRequest.Parser));
    /// <summary>
    /// Decodes SetUserRightForItemResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserRightForItemResponse> __Marshaller_GarreTixServices_SetUserRightForItemResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserRightForItemResponse.Parser));
    /// <summary>
    /// Encodes SetUserGroupRightForItemRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserGroupRightForItemRequest> __Marshaller_GarreTixServices_SetUserGroupRightForItemRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserGroupRightForItemRequest.Parser));
    /// <summary>
    /// Decodes SetUserGroupRightForItemResponse; last of the six rights pairs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetUserGroupRightForItemResponse> __Marshaller_GarreTixServices_SetUserGroupRightForItemResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetUserGroupRightForItemResponse.Parser));
    /// <summary>
    /// Encodes SetChangeRequest for the singular SetChange call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetChangeRequest> __Marshaller_GarreTixServices_SetChangeRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetChangeRequest.Parser));
    /// <summary>
    /// Decodes SetChangeResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetChangeResponse> __Marshaller_GarreTixServices_SetChangeResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetChangeResponse.Parser));
    /// <summary>
    /// Encodes SetChangesRequest; plural counterpart of the marshaller above, with its own type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetChangesRequest> __Marshaller_GarreTixServices_SetChangesRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetChangesRequest.Parser));
    /// <summary>
    /// Decodes SetChangesResponse for SetChanges.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetChangesResponse> __Marshaller_GarreTixServices_SetChangesResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetChangesResponse.Parser));
    /// <summary>
    /// Encodes GetObjectsRequest for GetObjects.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetObjectsRequest> __Marshaller_GarreTixServices_GetObjectsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetObjectsRequest.Parser));
    /// <summary>
    /// Decodes GetObjectsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetObjectsResponse> __Marshaller_GarreTixServices_GetObjectsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetObjectsResponse.Parser));
    /// <summary>
    /// Encodes GetObjectRequest for the singular GetObject call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetObjectRequest> __Marshaller_GarreTixServices_GetObjectRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetObjectRequest.Parser));
    /// <summary>
    /// Decodes GetObjectResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetObjectResponse> __Marshaller_GarreTixServices_GetObjectResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetObjectResponse.Parser));
    /// <summary>
    /// Encodes GetObjectNextChunkRequest; each call through it is its own unary request, not a
    /// stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetObjectNextChunkRequest> __Marshaller_GarreTixServices_GetObjectNextChunkRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetObjectNextChunkRequest.Parser));
    /// <summary>
    /// Decodes GetObjectNextChunkResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetObjectNextChunkResponse> __Marshaller_GarreTixServices_GetObjectNextChunkResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetObjectNextChunkResponse.Parser));
    /// <summary>
    /// Encodes ResendRequestAfterRequest; the type name is the call name "ResendRequestAfter" plus
    /// the usual "Request" suffix.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ResendRequestAfterRequest> __Marshaller_GarreTixServices_ResendRequestAfterRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ResendRequestAfterRequest.Parser));
    /// <summary>
    /// Decodes ResendRequestAfterResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ResendRequestAfterResponse> __Marshaller_GarreTixServices_ResendRequestAfterResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ResendRequestAfterResponse.Parser));
    /// <summary>
    /// Encodes GetLastSaveTimestampRequest for GetLastSaveTimestamp.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetLastSaveTimestampRequest> __Marshaller_GarreTixServices_GetLastSaveTimestampRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetLastSaveTimestampRequest.Parser));
    /// <summary>
    /// Decodes GetLastSaveTimestampResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetLastSaveTimestampResponse> __Marshaller_GarreTixServices_GetLastSaveTimestampResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetLastSaveTimestampResponse.Parser));
    /// <summary>
    /// Request side of GetNameMap.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetNameMapRequest> __Marshaller_GarreTixServices_GetNameMapRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetNameMapRequest.Parser));
    /// <summary>
    /// Decodes GetNameMapResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetNameMapResponse> __Marshaller_GarreTixServices_GetNameMapResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetNameMapResponse.Parser));
    /// <summary>
    /// Encodes UploadProjectRequest for UploadProject; the whole upload is one message because the
    /// call is unary.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<UploadProjectRequest> __Marshaller_GarreTixServices_UploadProjectRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, UploadProjectRequest.Parser));
    /// <summary>
    /// Decodes UploadProjectResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<UploadProjectResponse> __Marshaller_GarreTixServices_UploadProjectResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, UploadProjectResponse.Parser));
    /// <summary>
    /// Encodes GetLogsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetLogsRequest> __Marshaller_GarreTixServices_GetLogsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetLogsRequest.Parser));
    /// <summary>
    /// Decodes GetLogsResponse for GetLogs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetLogsResponse> __Marshaller_GarreTixServices_GetLogsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetLogsResponse.Parser));
    /// <summary>
    /// Encodes GetLastLogsRequest, a separate type from GetLogsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetLastLogsRequest> __Marshaller_GarreTixServices_GetLastLogsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetLastLogsRequest.Parser));
    /// <summary>
    /// Decodes GetLastLogsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetLastLogsResponse> __Marshaller_GarreTixServices_GetLastLogsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetLastLogsResponse.Parser));
    /// <summary>
    /// Encodes LockModelElementsRequest for LockModelElements.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<LockModelElementsRequest> __Marshaller_GarreTixServices_LockModelElementsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LockModelElementsRequest.Parser));
    /// <summary>
    /// Decodes LockModelElementsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<LockModelElementsResponse> __Marshaller_GarreTixServices_LockModelElementsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LockModelElementsResponse.Parser));
    /// <summary>
    /// Encodes UnlockModelElementsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<UnlockModelElementsRequest> __Marshaller_GarreTixServices_UnlockModelElementsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, UnlockModelElementsRequest.Parser));
    /// <summary>
    /// Decodes UnlockModelElementsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<UnlockModelElementsResponse> __Marshaller_GarreTixServices_UnlockModelElementsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, UnlockModelElementsResponse.Parser));
    /// <summary>
    /// Request side of LockDiagrams.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<LockDiagramsRequest> __Marshaller_GarreTixServices_LockDiagramsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LockDiagramsRequest.Parser));
    /// <summary>
    /// Decodes LockDiagramsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<LockDiagramsResponse> __Marshaller_GarreTixServices_LockDiagramsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LockDiagramsResponse.Parser));
    /// <summary>
    /// Encodes UnlockDiagramsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<UnlockDiagramsRequest> __Marshaller_GarreTixServices_UnlockDiagramsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, UnlockDiagramsRequest.Parser));
    /// <summary>
    /// Decodes UnlockDiagramsResponse for UnlockDiagrams.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<UnlockDiagramsResponse> __Marshaller_GarreTixServices_UnlockDiagramsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, UnlockDiagramsResponse.Parser));
    /// <summary>
    /// Encodes LockFoldersRequest for LockFolders.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<LockFoldersRequest> __Marshaller_GarreTixServices_LockFoldersRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LockFoldersRequest.Parser));
    /// <summary>
    /// Decodes LockFoldersResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<LockFoldersResponse> __Marshaller_GarreTixServices_LockFoldersResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LockFoldersResponse.Parser));
    /// <summary>
    /// Encodes UnlockFoldersRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<UnlockFoldersRequest> __Marshaller_GarreTixServices_UnlockFoldersRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, UnlockFoldersRequest.Parser));
    /// <summary>
    /// Decodes UnlockFoldersResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<UnlockFoldersResponse> __Marshaller_GarreTixServices_UnlockFoldersResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, UnlockFoldersResponse.Parser));
    /// <summary>
    /// Encodes LockProjectRequest for LockProject.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<LockProjectRequest> __Marshaller_GarreTixServices_LockProjectRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LockProjectRequest.Parser));
    /// <summary>
    /// Decodes LockProjectResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<LockProjectResponse> __Marshaller_GarreTixServices_LockProjectResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LockProjectResponse.Parser));
    /// <summary>
    /// Encodes UnlockProjectRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<UnlockProjectRequest> __Marshaller_GarreTixServices_UnlockProjectRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, UnlockProjectRequest.Parser));
    /// <summary>
    /// Decodes UnlockProjectResponse; closes the run of lock and unlock pairs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<UnlockProjectResponse> __Marshaller_GarreTixServices_UnlockProjectResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, UnlockProjectResponse.Parser));
    /// <summary>
    /// Encodes GetLocksRequest for GetLocks.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetLocksRequest> __Marshaller_GarreTixServices_GetLocksRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetLocksRequest.Parser));
    /// <summary>
    /// Decodes GetLocksResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetLocksResponse> __Marshaller_GarreTixServices_GetLocksResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetLocksResponse.Parser));
    /// <summary>
    /// Encodes GetActiveUsersRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetActiveUsersRequest> __Marshaller_GarreTixServices_GetActiveUsersRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetActiveUsersRequest.Parser));
    /// <summary>
    /// Decodes GetActiveUsersResponse for GetActiveUsers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetActiveUsersResponse> __Marshaller_GarreTixServices_GetActiveUsersResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetActiveUsersResponse.Parser));
    /// <summary>
    /// Encodes GetAllActiveUsersRequest; a distinct type from GetActiveUsersRequest, so the two
    /// calls cannot share marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetAllActiveUsersRequest> __Marshaller_GarreTixServices_GetAllActiveUsersRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAllActiveUsersRequest.Parser));
    /// <summary>
    /// Decodes GetAllActiveUsersResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetAllActiveUsersResponse> __Marshaller_GarreTixServices_GetAllActiveUsersResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAllActiveUsersResponse.Parser));
    /// <summary>
    /// Request side of GetNextTaskId.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetNextTaskIdRequest> __Marshaller_GarreTixServices_GetNextTaskIdRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetNextTaskIdRequest.Parser));
    /// <summary>
    /// Decodes GetNextTaskIdResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetNextTaskIdResponse> __Marshaller_GarreTixServices_GetNextTaskIdResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetNextTaskIdResponse.Parser));
    /// <summary>
    /// Encodes CreateNewTaskProjectRequest, separate from CreateNewProjectRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CreateNewTaskProjectRequest> __Marshaller_GarreTixServices_CreateNewTaskProjectRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CreateNewTaskProjectRequest.Parser));
    /// <summary>
    /// Decodes CreateNewTaskProjectResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CreateNewTaskProjectResponse> __Marshaller_GarreTixServices_CreateNewTaskProjectResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CreateNewTaskProjectResponse.Parser));
    /// <summary>
    /// Encodes OpenTaskRepositoryRequest for OpenTaskRepository.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<OpenTaskRepositoryRequest> __Marshaller_GarreTixServices_OpenTaskRepositoryRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, OpenTaskRepositoryRequest.Parser));
    /// <summary>
    /// Decodes OpenTaskRepositoryResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<OpenTaskRepositoryResponse> __Marshaller_GarreTixServices_OpenTaskRepositoryResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, OpenTaskRepositoryResponse.Parser));
    /// <summary>
    /// Encodes GetTaskProjectsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetTaskProjectsRequest> __Marshaller_GarreTixServices_GetTaskProjectsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTaskProjectsRequest.Parser));
    /// <summary>
    /// Decodes GetTaskProjectsResponse for GetTaskProjects.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetTaskProjectsResponse> __Marshaller_GarreTixServices_GetTaskProjectsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetTaskProjectsResponse.Parser));
    /// <summary>
    /// Encodes LoadTasksRequest for LoadTasks.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<LoadTasksRequest> __Marshaller_GarreTixServices_LoadTasksRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LoadTasksRequest.Parser));
    /// <summary>
    /// Decodes LoadTasksResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<LoadTasksResponse> __Marshaller_GarreTixServices_LoadTasksResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, LoadTasksResponse.Parser));
    /// <summary>
    /// Encodes SendMessageRequest for the unary SendMessage call; the MessageSent stream uses a
    /// different reply type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SendMessageRequest> __Marshaller_GarreTixServices_SendMessageRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SendMessageRequest.Parser));
    /// <summary>
    /// Decodes SendMessageResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SendMessageResponse> __Marshaller_GarreTixServices_SendMessageResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SendMessageResponse.Parser));
    /// <summary>
    /// Encodes GetMessagesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetMessagesRequest> __Marshaller_GarreTixServices_GetMessagesRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetMessagesRequest.Parser));
    /// <summary>
    /// Decodes GetMessagesResponse for GetMessages.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetMessagesResponse> __Marshaller_GarreTixServices_GetMessagesResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetMessagesResponse.Parser));
    /// <summary>
    /// Encodes GetMessageInfosRequest for GetMessageInfos.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetMessageInfosRequest> __Marshaller_GarreTixServices_GetMessageInfosRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetMessageInfosRequest.Parser));
    /// <summary>
    /// Decodes GetMessageInfosResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetMessageInfosResponse> __Marshaller_GarreTixServices_GetMessageInfosResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetMessageInfosResponse.Parser));
    /// <summary>
    /// Request side of DeleteMessages.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DeleteMessagesRequest> __Marshaller_GarreTixServices_DeleteMessagesRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DeleteMessagesRequest.Parser));
    /// <summary>
    /// Decodes DeleteMessagesResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DeleteMessagesResponse> __Marshaller_GarreTixServices_DeleteMessagesResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DeleteMessagesResponse.Parser));
    /// <summary>
    /// Encodes CreateCommonDataRepositoryRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CreateCommonDataRepositoryRequest> __Marshaller_GarreTixServices_CreateCommonDataRepositoryRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CreateCommonDataRepositoryRequest.Parser));
    /// <summary>
    /// Decodes CreateCommonDataRepositoryResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CreateCommonDataRepositoryResponse> __Marshaller_GarreTixServices_CreateCommonDataRepositoryResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CreateCommonDataRepositoryResponse.Parser));
    /// <summary>
    /// Encodes OpenCommonDataRepositoryRequest for OpenCommonDataRepository.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<OpenCommonDataRepositoryRequest> __Marshaller_GarreTixServices_OpenCommonDataRepositoryRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, OpenCommonDataRepositoryRequest.Parser));
    /// <summary>
    /// Decodes OpenCommonDataRepositoryResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<OpenCommonDataRepositoryResponse> __Marshaller_GarreTixServices_OpenCommonDataRepositoryResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, OpenCommonDataRepositoryResponse.Parser));
    /// <summary>
    /// Encodes DownloadFileRequest for DownloadFile.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DownloadFileRequest> __Marshaller_GarreTixServices_DownloadFileRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DownloadFileRequest.Parser));
    /// <summary>
    /// Decodes DownloadFileResponse; one whole message per reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DownloadFileResponse> __Marshaller_GarreTixServices_DownloadFileResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DownloadFileResponse.Parser));
    /// <summary>
    /// Encodes CreateNewFileRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CreateNewFileRequest> __Marshaller_GarreTixServices_CreateNewFileRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CreateNewFileRequest.Parser));
    /// <summary>
    /// Decodes CreateNewFileResponse for CreateNewFile.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CreateNewFileResponse> __Marshaller_GarreTixServices_CreateNewFileResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CreateNewFileResponse.Parser));
    /// <summary>
    /// Encodes UploadFileRequest for UploadFile.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<UploadFileRequest> __Marshaller_GarreTixServices_UploadFileRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, UploadFileRequest.Parser));
    /// <summary>
    /// Decodes UploadFileResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<UploadFileResponse> __Marshaller_GarreTixServices_UploadFileResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, UploadFileResponse.Parser));
    /// <summary>
    /// Encodes DeleteFileByIdRequest; DeleteFileById and DeleteFile are two calls with two request
    /// types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DeleteFileByIdRequest> __Marshaller_GarreTixServices_DeleteFileByIdRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DeleteFileByIdRequest.Parser));
    /// <summary>
    /// Decodes DeleteFileByIdResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DeleteFileByIdResponse> __Marshaller_GarreTixServices_DeleteFileByIdResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DeleteFileByIdResponse.Parser));
    /// <summary>
    /// Encodes DeleteFileRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DeleteFileRequest> __Marshaller_GarreTixServices_DeleteFileRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DeleteFileRequest.Parser));
    /// <summary>
    /// Decodes DeleteFileResponse for DeleteFile.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DeleteFileResponse> __Marshaller_GarreTixServices_DeleteFileResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DeleteFileResponse.Parser));
    /// <summary>
    /// Encodes GetRepositoryItemLastChangeRequest for the singular call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetRepositoryItemLastChangeRequest> __Marshaller_GarreTixServices_GetRepositoryItemLastChangeRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetRepositoryItemLastChangeRequest.Parser));
    /// <summary>
    /// Decodes GetRepositoryItemLastChangeResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetRepositoryItemLastChangeResponse> __Marshaller_GarreTixServices_GetRepositoryItemLastChangeResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetRepositoryItemLastChangeResponse.Parser));
    /// <summary>
    /// Encodes GetRepositoryItemLastChangesRequest, the plural variant with its own type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetRepositoryItemLastChangesRequest> __Marshaller_GarreTixServices_GetRepositoryItemLastChangesRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetRepositoryItemLastChangesRequest.Parser));
    /// <summary>
    /// Decodes GetRepositoryItemLastChangesResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetRepositoryItemLastChangesResponse> __Marshaller_GarreTixServices_GetRepositoryItemLastChangesResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetRepositoryItemLastChangesResponse.Parser));
    /// <summary>
    /// Request side of GetRepositoryItemInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetRepositoryItemInfoRequest> __Marshaller_GarreTixServices_GetRepositoryItemInfoRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetRepositoryItemInfoRequest.Parser));
    /// <summary>
    /// Decodes GetRepositoryItemInfoResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetRepositoryItemInfoResponse> __Marshaller_GarreTixServices_GetRepositoryItemInfoResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetRepositoryItemInfoResponse.Parser));
    /// <summary>
    /// Encodes RepositoryItemExistsRequest for RepositoryItemExists.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RepositoryItemExistsRequest> __Marshaller_GarreTixServices_RepositoryItemExistsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RepositoryItemExistsRequest.Parser));
    /// <summary>
    /// Decodes RepositoryItemExistsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RepositoryItemExistsResponse> __Marshaller_GarreTixServices_RepositoryItemExistsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RepositoryItemExistsResponse.Parser));
    /// <summary>
    /// Encodes FolderExistsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<FolderExistsRequest> __Marshaller_GarreTixServices_FolderExistsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, FolderExistsRequest.Parser));
    /// <summary>
    /// Decodes FolderExistsResponse for FolderExists.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<FolderExistsResponse> __Marshaller_GarreTixServices_FolderExistsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, FolderExistsResponse.Parser));
    /// <summary>
    /// Encodes FileExistsRequest for FileExists.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<FileExistsRequest> __Marshaller_GarreTixServices_FileExistsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, FileExistsRequest.Parser));
    /// <summary>
    /// Decodes FileExistsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<FileExistsResponse> __Marshaller_GarreTixServices_FileExistsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, FileExistsResponse.Parser));
    /// <summary>
    /// Encodes SetFileInfoRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetFileInfoRequest> __Marshaller_GarreTixServices_SetFileInfoRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetFileInfoRequest.Parser));
    /// <summary>
    /// Decodes SetFileInfoResponse for SetFileInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetFileInfoResponse> __Marshaller_GarreTixServices_SetFileInfoResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetFileInfoResponse.Parser));
    /// <summary>
    /// Encodes SetFileUserRightsRequest for SetFileUserRights.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetFileUserRightsRequest> __Marshaller_GarreTixServices_SetFileUserRightsRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetFileUserRightsRequest.Parser));
    /// <summary>
    /// Decodes SetFileUserRightsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetFileUserRightsResponse> __Marshaller_GarreTixServices_SetFileUserRightsResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetFileUserRightsResponse.Parser));
    /// <summary>
    /// Request side of CopyFolder.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CopyFolderRequest> __Marshaller_GarreTixServices_CopyFolderRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CopyFolderRequest.Parser));
    /// <summary>
    /// Decodes CopyFolderResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CopyFolderResponse> __Marshaller_GarreTixServices_CopyFolderResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CopyFolderResponse.Parser));
    /// <summary>
    /// Encodes CopyFileRequest for CopyFile.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CopyFileRequest> __Marshaller_GarreTixServices_CopyFileRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CopyFileRequest.Parser));
    /// <summary>
    /// Decodes CopyFileResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CopyFileResponse> __Marshaller_GarreTixServices_CopyFileResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CopyFileResponse.Parser));
    /// <summary>
    /// Encodes CreateFoldersRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CreateFoldersRequest> __Marshaller_GarreTixServices_CreateFoldersRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CreateFoldersRequest.Parser));
    /// <summary>
    /// Decodes CreateFoldersResponse for CreateFolders.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<CreateFoldersResponse> __Marshaller_GarreTixServices_CreateFoldersResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, CreateFoldersResponse.Parser));
    /// <summary>
    /// Encodes DeleteFolderRequest for DeleteFolder.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DeleteFolderRequest> __Marshaller_GarreTixServices_DeleteFolderRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DeleteFolderRequest.Parser));
    /// <summary>
    /// Decodes DeleteFolderResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<DeleteFolderResponse> __Marshaller_GarreTixServices_DeleteFolderResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, DeleteFolderResponse.Parser));
    /// <summary>
    /// Encodes MoveRequest for the Move call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<MoveRequest> __Marshaller_GarreTixServices_MoveRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, MoveRequest.Parser));
    /// <summary>
    /// Decodes MoveResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<MoveResponse> __Marshaller_GarreTixServices_MoveResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, MoveResponse.Parser));
    /// <summary>
    /// Encodes ShutDownRequest for ShutDown.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ShutDownRequest> __Marshaller_GarreTixServices_ShutDownRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ShutDownRequest.Parser));
    /// <summary>
    /// Decodes ShutDownResponse; if the server stops before replying, the call fails in Grpc.Core
    /// rather than in this marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ShutDownResponse> __Marshaller_GarreTixServices_ShutDownResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ShutDownResponse.Parser));
    /// <summary>
    /// Encodes RestartRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RestartRequest> __Marshaller_GarreTixServices_RestartRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RestartRequest.Parser));
    /// <summary>
    /// Decodes RestartResponse for Restart.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<RestartResponse> __Marshaller_GarreTixServices_RestartResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, RestartResponse.Parser));
    /// <summary>
    /// Encodes ConfirmProcessedRequestRequest; the doubled "Request" comes from the call name
    /// "ConfirmProcessedRequest" plus the suffix, so it is not a typo to correct.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ConfirmProcessedRequestRequest> __Marshaller_GarreTixServices_ConfirmProcessedRequestRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ConfirmProcessedRequestRequest.Parser));
    /// <summary>
    /// Decodes ConfirmProcessedRequestResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ConfirmProcessedRequestResponse> __Marshaller_GarreTixServices_ConfirmProcessedRequestResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ConfirmProcessedRequestResponse.Parser));
    /// <summary>
    /// Encodes SetSystemLoggingRequest for SetSystemLogging.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetSystemLoggingRequest> __Marshaller_GarreTixServices_SetSystemLoggingRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetSystemLoggingRequest.Parser));
    /// <summary>
    /// Decodes SetSystemLoggingResponse; last reply marshaller before the streaming feeds.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SetSystemLoggingResponse> __Marshaller_GarreTixServices_SetSystemLoggingResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SetSystemLoggingResponse.Parser));
    /// <summary>
    /// One request marshaller shared by all five server-streaming Method fields; changing its type
    /// changes what every feed subscription sends.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<SubscribeRequest> __Marshaller_GarreTixServices_SubscribeRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, SubscribeRequest.Parser));
    /// <summary>
    /// Decodes each ObjectsChangedUpdate pushed on the ObjectsChanged stream; it runs once per
    /// streamed message, not once per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ObjectsChangedUpdate> __Marshaller_GarreTixServices_ObjectsChangedUpdate = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ObjectsChangedUpdate.Parser));
    /// <summary>
    /// Decodes ObjectLockedUpdate messages; its type name ends "Locked" while the stream it serves
    /// is named "ObjectLockChanged".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ObjectLockedUpdate> __Marshaller_GarreTixServices_ObjectLockedUpdate = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ObjectLockedUpdate.Parser));
    /// <summary>
    /// Decodes MessageSentUpdate messages streamed by MessageSent; unrelated in type to
    /// SendMessageResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<MessageSentUpdate> __Marshaller_GarreTixServices_MessageSentUpdate = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, MessageSentUpdate.Parser));
    /// <summary>
    /// Decodes UserLoggedStatusUpdate messages for the UserLoggedStatusChanged stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<UserLoggedStatusUpdate> __Marshaller_GarreTixServices_UserLoggedStatusUpdate = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, UserLoggedStatusUpdate.Parser));
    /// <summary>
    /// Decodes ProjectSessionCancelledUpdate messages; last of the five stream reply marshallers,
    /// none of which has a "Response" suffix.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ProjectSessionCancelledUpdate> __Marshaller_GarreTixServices_ProjectSessionCancelledUpdate = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ProjectSessionCancelledUpdate.Parser));
    /// <summary>
    /// Encodes AcquireLicenseRequest; the licence calls after the streams are unary again.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<AcquireLicenseRequest> __Marshaller_GarreTixServices_AcquireLicenseRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, AcquireLicenseRequest.Parser));
    /// <summary>
    /// Decodes AcquireLicenseResponse for AcquireLicense.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<AcquireLicenseResponse> __Marshaller_GarreTixServices_AcquireLicenseResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, AcquireLicenseResponse.Parser));
    /// <summary>
    /// Encodes ReleaseLicenseRequest for ReleaseLicense.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ReleaseLicenseRequest> __Marshaller_GarreTixServices_ReleaseLicenseRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ReleaseLicenseRequest.Parser));
    /// <summary>
    /// Decodes ReleaseLicenseResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<ReleaseLicenseResponse> __Marshaller_GarreTixServices_ReleaseLicenseResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, ReleaseLicenseResponse.Parser));
    /// <summary>
    /// Encodes GetAvailableFloatingLicensesRequest, separate from GetFreeLicensesRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetAvailableFloatingLicensesRequest> __Marshaller_GarreTixServices_GetAvailableFloatingLicensesRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAvailableFloatingLicensesRequest.Parser));
    /// <summary>
    /// Decodes GetAvailableFloatingLicensesResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetAvailableFloatingLicensesResponse> __Marshaller_GarreTixServices_GetAvailableFloatingLicensesResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetAvailableFloatingLicensesResponse.Parser));
    /// <summary>
    /// Request side of GetActiveLicense.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetActiveLicenseRequest> __Marshaller_GarreTixServices_GetActiveLicenseRequest = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetActiveLicenseRequest.Parser));
    /// <summary>
    /// Decodes GetActiveLicenseResponse; this is the last marshaller, and every Method field below
    /// depends on all of them being initialised first.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Marshaller<GetActiveLicenseResponse> __Marshaller_GarreTixServices_GetActiveLicenseResponse = Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, GetActiveLicenseResponse.Parser));

    /// <summary>
    /// First Method descriptor: a unary call at path
    /// "/GarreTixServices.GarreTixGrpcService/GetVersion" that sends one GetVersionRequest and
    /// receives one GetVersionResponse. The generic arguments bind it to exactly those two
    /// marshallers, so passing any other marshaller fails to compile, while the "GetVersion"
    /// literal is not checked at all.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetVersionRequest, GetVersionResponse> __Method_GetVersion = new Method<GetVersionRequest, GetVersionResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetVersion",
        __Marshaller_GarreTixServices_GetVersionRequest,
        __Marshaller_GarreTixServices_GetVersionResponse);

    /// <summary>
    /// Path "/GarreTixServices.GarreTixGrpcService/SetLicense". One SetLicenseRequest in, one
    /// SetLicenseResponse out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetLicenseRequest, SetLicenseResponse> __Method_SetLicense = new Method<SetLicenseRequest, SetLicenseResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetLicense",
        __Marshaller_GarreTixServices_SetLicenseRequest,
        __Marshaller_GarreTixServices_SetLicenseResponse);

    /// <summary>
    /// Unary call at "/GarreTixServices.GarreTixGrpcService/SetMainServerLicense"; the path comes
    /// from the string literal, not from the field name, so renaming the field leaves the wire path
    /// unchanged.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetMainServerLicenseRequest, SetMainServerLicenseResponse> __Method_SetMainServerLicense = new Method<SetMainServerLicenseRequest, SetMainServerLicenseResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetMainServerLicense",
        __Marshaller_GarreTixServices_SetMainServerLicenseRequest,
        __Marshaller_GarreTixServices_SetMainServerLicenseResponse);

    /// <summary>
    /// Unary call "GetServerLicensedTo": one GetServerLicensedToRequest out, one
    /// GetServerLicensedToResponse back.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetServerLicensedToRequest, GetServerLicensedToResponse> __Method_GetServerLicensedTo = new Method<GetServerLicensedToRequest, GetServerLicensedToResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetServerLicensedTo",
        __Marshaller_GarreTixServices_GetServerLicensedToRequest,
        __Marshaller_GarreTixServices_GetServerLicensedToResponse);

    /// <summary>
    /// Unary call "GetServerInfo", wired to the GetServerInfo request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetServerInfoRequest, GetServerInfoResponse> __Method_GetServerInfo = new Method<GetServerInfoRequest, GetServerInfoResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetServerInfo",
        __Marshaller_GarreTixServices_GetServerInfoRequest,
        __Marshaller_GarreTixServices_GetServerInfoResponse);

    /// <summary>
    /// Unary call "RemoveLicense"; a typo in this literal would still compile and would only show
    /// up at run time as an unknown method.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<RemoveLicenseRequest, RemoveLicenseResponse> __Method_RemoveLicense = new Method<RemoveLicenseRequest, RemoveLicenseResponse>(
        MethodType.Unary,
        __ServiceName,
        "RemoveLicense",
        __Marshaller_GarreTixServices_RemoveLicenseRequest,
        __Marshaller_GarreTixServices_RemoveLicenseResponse);

    /// <summary>
    /// Unary call "GetLicenseFiles": one request message, one reply message, both handled through
    /// the shared helpers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetLicenseFilesRequest, GetLicenseFilesResponse> __Method_GetLicenseFiles = new Method<GetLicenseFilesRequest, GetLicenseFilesResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetLicenseFiles",
        __Marshaller_GarreTixServices_GetLicenseFilesRequest,
        __Marshaller_GarreTixServices_GetLicenseFilesResponse);

    /// <summary>
    /// Unary call "InitializeServer", giving the path
    /// "/GarreTixServices.GarreTixGrpcService/InitializeServer".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<InitializeServerRequest, InitializeServerResponse> __Method_InitializeServer = new Method<InitializeServerRequest, InitializeServerResponse>(
        MethodType.Unary,
        __ServiceName,
        "InitializeServer",
        __Marshaller_GarreTixServices_InitializeServerRequest,
        __Marshaller_GarreTixServices_InitializeServerResponse);

    /// <summary>
    /// Unary call "ResetServerToDefaults", pairing ResetServerToDefaultsRequest with
    /// ResetServerToDefaultsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<ResetServerToDefaultsRequest, ResetServerToDefaultsResponse> __Method_ResetServerToDefaults = new Method<ResetServerToDefaultsRequest, ResetServerToDefaultsResponse>(
        MethodType.Unary,
        __ServiceName,
        "ResetServerToDefaults",
        __Marshaller_GarreTixServices_ResetServerToDefaultsRequest,
        __Marshaller_GarreTixServices_ResetServerToDefaultsResponse);

    /// <summary>
    /// Unary call "GetFreeLicenses"; a different path and types from GetAvailableFloatingLicenses
    /// near the end.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetFreeLicensesRequest, GetFreeLicensesResponse> __Method_GetFreeLicenses = new Method<GetFreeLicensesRequest, GetFreeLicensesResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetFreeLicenses",
        __Marshaller_GarreTixServices_GetFreeLicensesRequest,
        __Marshaller_GarreTixServices_GetFreeLicensesResponse);

    /// <summary>
    /// Unary call "GetLicenseInfo".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetLicenseInfoRequest, GetLicenseInfoResponse> __Method_GetLicenseInfo = new Method<GetLicenseInfoRequest, GetLicenseInfoResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetLicenseInfo",
        __Marshaller_GarreTixServices_GetLicenseInfoRequest,
        __Marshaller_GarreTixServices_GetLicenseInfoResponse);

    /// <summary>
    /// Unary call "GetUserSettings", the read half of the settings pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetUserSettingsRequest, GetUserSettingsResponse> __Method_GetUserSettings = new Method<GetUserSettingsRequest, GetUserSettingsResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetUserSettings",
        __Marshaller_GarreTixServices_GetUserSettingsRequest,
        __Marshaller_GarreTixServices_GetUserSettingsResponse);

    /// <summary>
    /// Unary call "SetUserSettings", which sends a SetUserSettingsRequest and expects a
    /// SetUserSettingsResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetUserSettingsRequest, SetUserSettingsResponse> __Method_SetUserSettings = new Method<SetUserSettingsRequest, SetUserSettingsResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetUserSettings",
        __Marshaller_GarreTixServices_SetUserSettingsRequest,
        __Marshaller_GarreTixServices_SetUserSettingsResponse);

    /// <summary>
    /// Unary call "Login": path "/GarreTixServices.GarreTixGrpcService/Login", with one
    /// LoginRequest encoded and one LoginResponse decoded per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<LoginRequest, LoginResponse> __Method_Login = new Method<LoginRequest, LoginResponse>(
        MethodType.Unary,
        __ServiceName,
        "Login",
        __Marshaller_GarreTixServices_LoginRequest,
        __Marshaller_GarreTixServices_LoginResponse);

    /// <summary>
    /// Unary call "RestoreSession", using its own request and reply types rather than the Login
    /// ones.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<RestoreSessionRequest, RestoreSessionResponse> __Method_RestoreSession = new Method<RestoreSessionRequest, RestoreSessionResponse>(
        MethodType.Unary,
        __ServiceName,
        "RestoreSession",
        __Marshaller_GarreTixServices_RestoreSessionRequest,
        __Marshaller_GarreTixServices_RestoreSessionResponse);

    /// <summary>
    /// Unary call "GetTimeStamp"; its capital S differs from the lowercase s in
    /// "GetLastSaveTimestamp" further down, and each literal has to match the server spelling
    /// exactly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetTimeStampRequest, GetTimeStampResponse> __Method_GetTimeStamp = new Method<GetTimeStampRequest, GetTimeStampResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetTimeStamp",
        __Marshaller_GarreTixServices_GetTimeStampRequest,
        __Marshaller_GarreTixServices_GetTimeStampResponse);

    /// <summary>
    /// Unary call "GetTimeStamps", the plural path; both this and the singular call use
    /// MethodType.Unary.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetTimeStampsRequest, GetTimeStampsResponse> __Method_GetTimeStamps = new Method<GetTimeStampsRequest, GetTimeStampsResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetTimeStamps",
        __Marshaller_GarreTixServices_GetTimeStampsRequest,
        __Marshaller_GarreTixServices_GetTimeStampsResponse);

    /// <summary>
    /// Unary call "GetUserName".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetUserNameRequest, GetUserNameResponse> __Method_GetUserName = new Method<GetUserNameRequest, GetUserNameResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetUserName",
        __Marshaller_GarreTixServices_GetUserNameRequest,
        __Marshaller_GarreTixServices_GetUserNameResponse);

    /// <summary>
    /// Unary call "GetUserId", wired to GetUserIdRequest and GetUserIdResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetUserIdRequest, GetUserIdResponse> __Method_GetUserId = new Method<GetUserIdRequest, GetUserIdResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetUserId",
        __Marshaller_GarreTixServices_GetUserIdRequest,
        __Marshaller_GarreTixServices_GetUserIdResponse);

    /// <summary>
    /// Unary call "GetExistingUserId", a separate path and separate types from GetUserId.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetExistingUserIdRequest, GetExistingUserIdResponse> __Method_GetExistingUserId = new Method<GetExistingUserIdRequest, GetExistingUserIdResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetExistingUserId",
        __Marshaller_GarreTixServices_GetExistingUserIdRequest,
        __Marshaller_GarreTixServices_GetExistingUserIdResponse);

    /// <summary>
    /// Unary call "IsActionAllowed": one IsActionAllowedRequest in, one IsActionAllowedResponse
    /// out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<IsActionAllowedRequest, IsActionAllowedResponse> __Method_IsActionAllowed = new Method<IsActionAllowedRequest, IsActionAllowedResponse>(
        MethodType.Unary,
        __ServiceName,
        "IsActionAllowed",
        __Marshaller_GarreTixServices_IsActionAllowedRequest,
        __Marshaller_GarreTixServices_IsActionAllowedResponse);

    /// <summary>
    /// Unary call "GetUsers".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetUsersRequest, GetUsersResponse> __Method_GetUsers = new Method<GetUsersRequest, GetUsersResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetUsers",
        __Marshaller_GarreTixServices_GetUsersRequest,
        __Marshaller_GarreTixServices_GetUsersResponse);

    /// <summary>
    /// Unary call "GetUserInfo", the read counterpart of SetUserInfo below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetUserInfoRequest, GetUserInfoResponse> __Method_GetUserInfo = new Method<GetUserInfoRequest, GetUserInfoResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetUserInfo",
        __Marshaller_GarreTixServices_GetUserInfoRequest,
        __Marshaller_GarreTixServices_GetUserInfoResponse);

    /// <summary>
    /// Unary call "GetUserGroups".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetUserGroupsRequest, GetUserGroupsResponse> __Method_GetUserGroups = new Method<GetUserGroupsRequest, GetUserGroupsResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetUserGroups",
        __Marshaller_GarreTixServices_GetUserGroupsRequest,
        __Marshaller_GarreTixServices_GetUserGroupsResponse);

    /// <summary>
    /// Unary call "SetUserInfo", sending SetUserInfoRequest and decoding SetUserInfoResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetUserInfoRequest, SetUserInfoResponse> __Method_SetUserInfo = new Method<SetUserInfoRequest, SetUserInfoResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetUserInfo",
        __Marshaller_GarreTixServices_SetUserInfoRequest,
        __Marshaller_GarreTixServices_SetUserInfoResponse);

    /// <summary>
    /// Unary call "SetPassword" at "/GarreTixServices.GarreTixGrpcService/SetPassword".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetPasswordRequest, SetPasswordResponse> __Method_SetPassword = new Method<SetPasswordRequest, SetPasswordResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetPassword",
        __Marshaller_GarreTixServices_SetPasswordRequest,
        __Marshaller_GarreTixServices_SetPasswordResponse);

    /// <summary>
    /// Unary call "LockUser".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<LockUserRequest, LockUserResponse> __Method_LockUser = new Method<LockUserRequest, LockUserResponse>(
        MethodType.Unary,
        __ServiceName,
        "LockUser",
        __Marshaller_GarreTixServices_LockUserRequest,
        __Marshaller_GarreTixServices_LockUserResponse);

    /// <summary>
    /// Unary call "UnlockUser", with request and reply types separate from LockUser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<UnlockUserRequest, UnlockUserResponse> __Method_UnlockUser = new Method<UnlockUserRequest, UnlockUserResponse>(
        MethodType.Unary,
        __ServiceName,
        "UnlockUser",
        __Marshaller_GarreTixServices_UnlockUserRequest,
        __Marshaller_GarreTixServices_UnlockUserResponse);

    /// <summary>
    /// Unary call "DeleteUser".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<DeleteUserRequest, DeleteUserResponse> __Method_DeleteUser = new Method<DeleteUserRequest, DeleteUserResponse>(
        MethodType.Unary,
        __ServiceName,
        "DeleteUser",
        __Marshaller_GarreTixServices_DeleteUserRequest,
        __Marshaller_GarreTixServices_DeleteUserResponse);

    /// <summary>
    /// Unary call "RestoreUser", wired to the RestoreUser marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<RestoreUserRequest, RestoreUserResponse> __Method_RestoreUser = new Method<RestoreUserRequest, RestoreUserResponse>(
        MethodType.Unary,
        __ServiceName,
        "RestoreUser",
        __Marshaller_GarreTixServices_RestoreUserRequest,
        __Marshaller_GarreTixServices_RestoreUserResponse);

    /// <summary>
    /// Unary call "CreateNewProject": one CreateNewProjectRequest, one CreateNewProjectResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<CreateNewProjectRequest, CreateNewProjectResponse> __Method_CreateNewProject = new Method<CreateNewProjectRequest, CreateNewProjectResponse>(
        MethodType.Unary,
        __ServiceName,
        "CreateNewProject",
        __Marshaller_GarreTixServices_CreateNewProjectRequest,
        __Marshaller_GarreTixServices_CreateNewProjectResponse);

    /// <summary>
    /// Unary call "DeleteProject".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<DeleteProjectRequest, DeleteProjectResponse> __Method_DeleteProject = new Method<DeleteProjectRequest, DeleteProjectResponse>(
        MethodType.Unary,
        __ServiceName,
        "DeleteProject",
        __Marshaller_GarreTixServices_DeleteProjectRequest,
        __Marshaller_GarreTixServices_DeleteProjectResponse);

    /// <summary>
    /// Unary call "OpenProject".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<OpenProjectRequest, OpenProjectResponse> __Method_OpenProject = new Method<OpenProjectRequest, OpenProjectResponse>(
        MethodType.Unary,
        __ServiceName,
        "OpenProject",
        __Marshaller_GarreTixServices_OpenProjectRequest,
        __Marshaller_GarreTixServices_OpenProjectResponse);

    /// <summary>
    /// Unary call "GetCurrentProjectVersion", a different path from "GetVersion" even though both
    /// names end in Version.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetCurrentProjectVersionRequest, GetCurrentProjectVersionResponse> __Method_GetCurrentProjectVersion = new Method<GetCurrentProjectVersionRequest, GetCurrentProjectVersionResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetCurrentProjectVersion",
        __Marshaller_GarreTixServices_GetCurrentProjectVersionRequest,
        __Marshaller_GarreTixServices_GetCurrentProjectVersionResponse);

    /// <summary>
    /// Unary call "DownloadProjectData"; because it is unary, the whole reply arrives as one
    /// DownloadProjectDataResponse rather than as a stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<DownloadProjectDataRequest, DownloadProjectDataResponse> __Method_DownloadProjectData = new Method<DownloadProjectDataRequest, DownloadProjectDataResponse>(
        MethodType.Unary,
        __ServiceName,
        "DownloadProjectData",
        __Marshaller_GarreTixServices_DownloadProjectDataRequest,
        __Marshaller_GarreTixServices_DownloadProjectDataResponse);

    /// <summary>
    /// Unary call "CloseProject".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<CloseProjectRequest, CloseProjectResponse> __Method_CloseProject = new Method<CloseProjectRequest, CloseProjectResponse>(
        MethodType.Unary,
        __ServiceName,
        "CloseProject",
        __Marshaller_GarreTixServices_CloseProjectRequest,
        __Marshaller_GarreTixServices_CloseProjectResponse);

    /// <summary>
    /// Unary call "CloseUserProjectSession", distinct in path and types from both CloseProject and
    /// CloseSession.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<CloseUserProjectSessionRequest, CloseUserProjectSessionResponse> __Method_CloseUserProjectSession = new Method<CloseUserProjectSessionRequest, CloseUserProjectSessionResponse>(
        MethodType.Unary,
        __ServiceName,
        "CloseUserProjectSession",
        __Marshaller_GarreTixServices_CloseUserProjectSessionRequest,
        __Marshaller_GarreTixServices_CloseUserProjectSessionResponse);

    /// <summary>
    /// Unary call "CloseSession".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<CloseSessionRequest, CloseSessionResponse> __Method_CloseSession = new Method<CloseSessionRequest, CloseSessionResponse>(
        MethodType.Unary,
        __ServiceName,
        "CloseSession",
        __Marshaller_GarreTixServices_CloseSessionRequest,
        __Marshaller_GarreTixServices_CloseSessionResponse);

    /// <summary>
    /// Unary call "GetOpenProjects", returning one GetOpenProjectsResponse per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetOpenProjectsRequest, GetOpenProjectsResponse> __Method_GetOpenProjects = new Method<GetOpenProjectsRequest, GetOpenProjectsResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetOpenProjects",
        __Marshaller_GarreTixServices_GetOpenProjectsRequest,
        __Marshaller_GarreTixServices_GetOpenProjectsResponse);

    /// <summary>
    /// Unary call "AddSolution".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<AddSolutionRequest, AddSolutionResponse> __Method_AddSolution = new Method<AddSolutionRequest, AddSolutionResponse>(
        MethodType.Unary,
        __ServiceName,
        "AddSolution",
        __Marshaller_GarreTixServices_AddSolutionRequest,
        __Marshaller_GarreTixServices_AddSolutionResponse);

    /// <summary>
    /// Unary call "SetSolutionInfo".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetSolutionInfoRequest, SetSolutionInfoResponse> __Method_SetSolutionInfo = new Method<SetSolutionInfoRequest, SetSolutionInfoResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetSolutionInfo",
        __Marshaller_GarreTixServices_SetSolutionInfoRequest,
        __Marshaller_GarreTixServices_SetSolutionInfoResponse);

    /// <summary>
    /// Unary call "AddFolder", wired to the AddFolder request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<AddFolderRequest, AddFolderResponse> __Method_AddFolder = new Method<AddFolderRequest, AddFolderResponse>(
        MethodType.Unary,
        __ServiceName,
        "AddFolder",
        __Marshaller_GarreTixServices_AddFolderRequest,
        __Marshaller_GarreTixServices_AddFolderResponse);

    /// <summary>
    /// Unary call "RemoveFolder"; a separate path from "DeleteFolder" further down.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<RemoveFolderRequest, RemoveFolderResponse> __Method_RemoveFolder = new Method<RemoveFolderRequest, RemoveFolderResponse>(
        MethodType.Unary,
        __ServiceName,
        "RemoveFolder",
        __Marshaller_GarreTixServices_RemoveFolderRequest,
        __Marshaller_GarreTixServices_RemoveFolderResponse);

    /// <summary>
    /// Unary call "DeleteSolution".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<DeleteSolutionRequest, DeleteSolutionResponse> __Method_DeleteSolution = new Method<DeleteSolutionRequest, DeleteSolutionResponse>(
        MethodType.Unary,
        __ServiceName,
        "DeleteSolution",
        __Marshaller_GarreTixServices_DeleteSolutionRequest,
        __Marshaller_GarreTixServices_DeleteSolutionResponse);

    /// <summary>
    /// Unary call "RestoreDeletedSolution".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<RestoreDeletedSolutionRequest, RestoreDeletedSolutionResponse> __Method_RestoreDeletedSolution = new Method<RestoreDeletedSolutionRequest, RestoreDeletedSolutionResponse>(
        MethodType.Unary,
        __ServiceName,
        "RestoreDeletedSolution",
        __Marshaller_GarreTixServices_RestoreDeletedSolutionRequest,
        __Marshaller_GarreTixServices_RestoreDeletedSolutionResponse);

    /// <summary>
    /// Unary call "RestoreDeletedItem", with its own request type rather than the solution one.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<RestoreDeletedItemRequest, RestoreDeletedItemResponse> __Method_RestoreDeletedItem = new Method<RestoreDeletedItemRequest, RestoreDeletedItemResponse>(
        MethodType.Unary,
        __ServiceName,
        "RestoreDeletedItem",
        __Marshaller_GarreTixServices_RestoreDeletedItemRequest,
        __Marshaller_GarreTixServices_RestoreDeletedItemResponse);

    /// <summary>
    /// Unary call "ListFolders".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<ListFoldersRequest, ListFoldersResponse> __Method_ListFolders = new Method<ListFoldersRequest, ListFoldersResponse>(
        MethodType.Unary,
        __ServiceName,
        "ListFolders",
        __Marshaller_GarreTixServices_ListFoldersRequest,
        __Marshaller_GarreTixServices_ListFoldersResponse);

    /// <summary>
    /// Unary call "ListFiles".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<ListFilesRequest, ListFilesResponse> __Method_ListFiles = new Method<ListFilesRequest, ListFilesResponse>(
        MethodType.Unary,
        __ServiceName,
        "ListFiles",
        __Marshaller_GarreTixServices_ListFilesRequest,
        __Marshaller_GarreTixServices_ListFilesResponse);

    /// <summary>
    /// Unary call "ListProjects".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<ListProjectsRequest, ListProjectsResponse> __Method_ListProjects = new Method<ListProjectsRequest, ListProjectsResponse>(
        MethodType.Unary,
        __ServiceName,
        "ListProjects",
        __Marshaller_GarreTixServices_ListProjectsRequest,
        __Marshaller_GarreTixServices_ListProjectsResponse);

    /// <summary>
    /// Unary call "ListSolutions".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<ListSolutionsRequest, ListSolutionsResponse> __Method_ListSolutions = new Method<ListSolutionsRequest, ListSolutionsResponse>(
        MethodType.Unary,
        __ServiceName,
        "ListSolutions",
        __Marshaller_GarreTixServices_ListSolutionsRequest,
        __Marshaller_GarreTixServices_ListSolutionsResponse);

    /// <summary>
    /// Unary call "ListDeletedItems", one ListDeletedItemsResponse per request.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<ListDeletedItemsRequest, ListDeletedItemsResponse> __Method_ListDeletedItems = new Method<ListDeletedItemsRequest, ListDeletedItemsResponse>(
        MethodType.Unary,
        __ServiceName,
        "ListDeletedItems",
        __Marshaller_GarreTixServices_ListDeletedItemsRequest,
        __Marshaller_GarreTixServices_ListDeletedItemsResponse);

    /// <summary>
    /// Unary call "SetUserRightForFolder", the user variant of the folder rights pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetUserRightForFolderRequest, SetUserRightForFolderResponse> __Method_SetUserRightForFolder = new Method<SetUserRightForFolderRequest, SetUserRightForFolderResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetUserRightForFolder",
        __Marshaller_GarreTixServices_SetUserRightForFolderRequest,
        __Marshaller_GarreTixServices_SetUserRightForFolderResponse);

    /// <summary>
    /// Unary call "SetUserGroupRightForFolder", the user-group variant with separate message types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetUserGroupRightForFolderRequest, SetUserGroupRightForFolderResponse> __Method_SetUserGroupRightForFolder = new Method<SetUserGroupRightForFolderRequest, SetUserGroupRightForFolderResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetUserGroupRightForFolder",
        __Marshaller_GarreTixServices_SetUserGroupRightForFolderRequest,
        __Marshaller_GarreTixServices_SetUserGroupRightForFolderResponse);

    /// <summary>
    /// Unary call "SetUserRightForSolution".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetUserRightForSolutionRequest, SetUserRightForSolutionResponse> __Method_SetUserRightForSolution = new Method<SetUserRightForSolutionRequest, SetUserRightForSolutionResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetUserRightForSolution",
        __Marshaller_GarreTixServices_SetUserRightForSolutionRequest,
        __Marshaller_GarreTixServices_SetUserRightForSolutionResponse);

    /// <summary>
    /// Unary call "SetUserGroupRightForSolution".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetUserGroupRightForSolutionRequest, SetUserGroupRightForSolutionResponse> __Method_SetUserGroupRightForSolution = new Method<SetUserGroupRightForSolutionRequest, SetUserGroupRightForSolutionResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetUserGroupRightForSolution",
        __Marshaller_GarreTixServices_SetUserGroupRightForSolutionRequest,
        __Marshaller_GarreTixServices_SetUserGroupRightForSolutionResponse);

    /// <summary>
    /// Unary call "SetUserRightForItem".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetUserRightForItemRequest, SetUserRightForItemResponse> __Method_SetUserRightForItem = new Method<SetUserRightForItemRequest, SetUserRightForItemResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetUserRightForItem",
        __Marshaller_GarreTixServices_SetUserRightForItemRequest,
        __Marshaller_GarreTixServices_SetUserRightForItemResponse);

    /// <summary>
    /// Unary call "SetUserGroupRightForItem", the last of the six rights calls, each with its own
    /// request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetUserGroupRightForItemRequest, SetUserGroupRightForItemResponse> __Method_SetUserGroupRightForItem = new Method<SetUserGroupRightForItemRequest, SetUserGroupRightForItemResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetUserGroupRightForItem",
        __Marshaller_GarreTixServices_SetUserGroupRightForItemRequest,
        __Marshaller_GarreTixServices_SetUserGroupRightForItemResponse);

    /// <summary>
    /// Unary call "SetChange", the singular path; its SetChangeRequest type keeps it from being
    /// wired to the SetChanges marshallers by mistake.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetChangeRequest, SetChangeResponse> __Method_SetChange = new Method<SetChangeRequest, SetChangeResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetChange",
        __Marshaller_GarreTixServices_SetChangeRequest,
        __Marshaller_GarreTixServices_SetChangeResponse);

    /// <summary>
    /// Unary call "SetChanges", where a single request carries whatever the SetChangesRequest holds
    /// and gets one reply back.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetChangesRequest, SetChangesResponse> __Method_SetChanges = new Method<SetChangesRequest, SetChangesResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetChanges",
        __Marshaller_GarreTixServices_SetChangesRequest,
        __Marshaller_GarreTixServices_SetChangesResponse);

    /// <summary>
    /// Unary call "GetObjects".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetObjectsRequest, GetObjectsResponse> __Method_GetObjects = new Method<GetObjectsRequest, GetObjectsResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetObjects",
        __Marshaller_GarreTixServices_GetObjectsRequest,
        __Marshaller_GarreTixServices_GetObjectsResponse);

    /// <summary>
    /// Unary call "GetObject", the singular path next to "GetObjects".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetObjectRequest, GetObjectResponse> __Method_GetObject = new Method<GetObjectRequest, GetObjectResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetObject",
        __Marshaller_GarreTixServices_GetObjectRequest,
        __Marshaller_GarreTixServices_GetObjectResponse);

    /// <summary>
    /// Unary call "GetObjectNextChunk"; every request is a separate unary call with its own reply,
    /// not part of a server stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetObjectNextChunkRequest, GetObjectNextChunkResponse> __Method_GetObjectNextChunk = new Method<GetObjectNextChunkRequest, GetObjectNextChunkResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetObjectNextChunk",
        __Marshaller_GarreTixServices_GetObjectNextChunkRequest,
        __Marshaller_GarreTixServices_GetObjectNextChunkResponse);

    /// <summary>
    /// Unary call "ResendRequestAfter", using ResendRequestAfterRequest and
    /// ResendRequestAfterResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<ResendRequestAfterRequest, ResendRequestAfterResponse> __Method_ResendRequestAfter = new Method<ResendRequestAfterRequest, ResendRequestAfterResponse>(
        MethodType.Unary,
        __ServiceName,
        "ResendRequestAfter",
        __Marshaller_GarreTixServices_ResendRequestAfterRequest,
        __Marshaller_GarreTixServices_ResendRequestAfterResponse);

    /// <summary>
    /// Unary call "GetLastSaveTimestamp"; the lowercase "stamp" is part of the literal, and writing
    /// "TimeStamp" here would produce a path the server does not recognise.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetLastSaveTimestampRequest, GetLastSaveTimestampResponse> __Method_GetLastSaveTimestamp = new Method<GetLastSaveTimestampRequest, GetLastSaveTimestampResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetLastSaveTimestamp",
        __Marshaller_GarreTixServices_GetLastSaveTimestampRequest,
        __Marshaller_GarreTixServices_GetLastSaveTimestampResponse);

    /// <summary>
    /// Unary call "GetNameMap".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetNameMapRequest, GetNameMapResponse> __Method_GetNameMap = new Method<GetNameMapRequest, GetNameMapResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetNameMap",
        __Marshaller_GarreTixServices_GetNameMapRequest,
        __Marshaller_GarreTixServices_GetNameMapResponse);

    /// <summary>
    /// Unary call "UploadProject"; the whole UploadProjectRequest is encoded as one message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<UploadProjectRequest, UploadProjectResponse> __Method_UploadProject = new Method<UploadProjectRequest, UploadProjectResponse>(
        MethodType.Unary,
        __ServiceName,
        "UploadProject",
        __Marshaller_GarreTixServices_UploadProjectRequest,
        __Marshaller_GarreTixServices_UploadProjectResponse);

    /// <summary>
    /// Unary call "GetLogs".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetLogsRequest, GetLogsResponse> __Method_GetLogs = new Method<GetLogsRequest, GetLogsResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetLogs",
        __Marshaller_GarreTixServices_GetLogsRequest,
        __Marshaller_GarreTixServices_GetLogsResponse);

    /// <summary>
    /// Unary call "GetLastLogs", on a separate path and with separate types from GetLogs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetLastLogsRequest, GetLastLogsResponse> __Method_GetLastLogs = new Method<GetLastLogsRequest, GetLastLogsResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetLastLogs",
        __Marshaller_GarreTixServices_GetLastLogsRequest,
        __Marshaller_GarreTixServices_GetLastLogsResponse);

    /// <summary>
    /// Unary call "LockModelElements".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<LockModelElementsRequest, LockModelElementsResponse> __Method_LockModelElements = new Method<LockModelElementsRequest, LockModelElementsResponse>(
        MethodType.Unary,
        __ServiceName,
        "LockModelElements",
        __Marshaller_GarreTixServices_LockModelElementsRequest,
        __Marshaller_GarreTixServices_LockModelElementsResponse);

    /// <summary>
    /// Unary call "UnlockModelElements".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<UnlockModelElementsRequest, UnlockModelElementsResponse> __Method_UnlockModelElements = new Method<UnlockModelElementsRequest, UnlockModelElementsResponse>(
        MethodType.Unary,
        __ServiceName,
        "UnlockModelElements",
        __Marshaller_GarreTixServices_UnlockModelElementsRequest,
        __Marshaller_GarreTixServices_UnlockModelElementsResponse);

    /// <summary>
    /// Unary call "LockDiagrams".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<LockDiagramsRequest, LockDiagramsResponse> __Method_LockDiagrams = new Method<LockDiagramsRequest, LockDiagramsResponse>(
        MethodType.Unary,
        __ServiceName,
        "LockDiagrams",
        __Marshaller_GarreTixServices_LockDiagramsRequest,
        __Marshaller_GarreTixServices_LockDiagramsResponse);

    /// <summary>
    /// Unary call "UnlockDiagrams".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<UnlockDiagramsRequest, UnlockDiagramsResponse> __Method_UnlockDiagrams = new Method<UnlockDiagramsRequest, UnlockDiagramsResponse>(
        MethodType.Unary,
        __ServiceName,
        "UnlockDiagrams",
        __Marshaller_GarreTixServices_UnlockDiagramsRequest,
        __Marshaller_GarreTixServices_UnlockDiagramsResponse);

    /// <summary>
    /// Unary call "LockFolders".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<LockFoldersRequest, LockFoldersResponse> __Method_LockFolders = new Method<LockFoldersRequest, LockFoldersResponse>(
        MethodType.Unary,
        __ServiceName,
        "LockFolders",
        __Marshaller_GarreTixServices_LockFoldersRequest,
        __Marshaller_GarreTixServices_LockFoldersResponse);

    /// <summary>
    /// Unary call "UnlockFolders".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<UnlockFoldersRequest, UnlockFoldersResponse> __Method_UnlockFolders = new Method<UnlockFoldersRequest, UnlockFoldersResponse>(
        MethodType.Unary,
        __ServiceName,
        "UnlockFolders",
        __Marshaller_GarreTixServices_UnlockFoldersRequest,
        __Marshaller_GarreTixServices_UnlockFoldersResponse);

    /// <summary>
    /// Unary call "LockProject".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<LockProjectRequest, LockProjectResponse> __Method_LockProject = new Method<LockProjectRequest, LockProjectResponse>(
        MethodType.Unary,
        __ServiceName,
        "LockProject",
        __Marshaller_GarreTixServices_LockProjectRequest,
        __Marshaller_GarreTixServices_LockProjectResponse);

    /// <summary>
    /// Unary call "UnlockProject", ending the run of lock and unlock paths.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<UnlockProjectRequest, UnlockProjectResponse> __Method_UnlockProject = new Method<UnlockProjectRequest, UnlockProjectResponse>(
        MethodType.Unary,
        __ServiceName,
        "UnlockProject",
        __Marshaller_GarreTixServices_UnlockProjectRequest,
        __Marshaller_GarreTixServices_UnlockProjectResponse);

    /// <summary>
    /// Unary call "GetLocks", which returns one GetLocksResponse per request.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetLocksRequest, GetLocksResponse> __Method_GetLocks = new Method<GetLocksRequest, GetLocksResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetLocks",
        __Marshaller_GarreTixServices_GetLocksRequest,
        __Marshaller_GarreTixServices_GetLocksResponse);

    /// <summary>
    /// Unary call "GetActiveUsers".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetActiveUsersRequest, GetActiveUsersResponse> __Method_GetActiveUsers = new Method<GetActiveUsersRequest, GetActiveUsersResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetActiveUsers",
        __Marshaller_GarreTixServices_GetActiveUsersRequest,
        __Marshaller_GarreTixServices_GetActiveUsersResponse);

    /// <summary>
    /// Unary call "GetAllActiveUsers", on a distinct path from GetActiveUsers and with its own
    /// message types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetAllActiveUsersRequest, GetAllActiveUsersResponse> __Method_GetAllActiveUsers = new Method<GetAllActiveUsersRequest, GetAllActiveUsersResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetAllActiveUsers",
        __Marshaller_GarreTixServices_GetAllActiveUsersRequest,
        __Marshaller_GarreTixServices_GetAllActiveUsersResponse);

    /// <summary>
    /// Unary call "GetNextTaskId".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetNextTaskIdRequest, GetNextTaskIdResponse> __Method_GetNextTaskId = new Method<GetNextTaskIdRequest, GetNextTaskIdResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetNextTaskId",
        __Marshaller_GarreTixServices_GetNextTaskIdRequest,
        __Marshaller_GarreTixServices_GetNextTaskIdResponse);

    /// <summary>
    /// Unary call "CreateNewTaskProject", on a different path from "CreateNewProject".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<CreateNewTaskProjectRequest, CreateNewTaskProjectResponse> __Method_CreateNewTaskProject = new Method<CreateNewTaskProjectRequest, CreateNewTaskProjectResponse>(
        MethodType.Unary,
        __ServiceName,
        "CreateNewTaskProject",
        __Marshaller_GarreTixServices_CreateNewTaskProjectRequest,
        __Marshaller_GarreTixServices_CreateNewTaskProjectResponse);

    /// <summary>
    /// Unary call "OpenTaskRepository".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<OpenTaskRepositoryRequest, OpenTaskRepositoryResponse> __Method_OpenTaskRepository = new Method<OpenTaskRepositoryRequest, OpenTaskRepositoryResponse>(
        MethodType.Unary,
        __ServiceName,
        "OpenTaskRepository",
        __Marshaller_GarreTixServices_OpenTaskRepositoryRequest,
        __Marshaller_GarreTixServices_OpenTaskRepositoryResponse);

    /// <summary>
    /// Unary call "GetTaskProjects".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetTaskProjectsRequest, GetTaskProjectsResponse> __Method_GetTaskProjects = new Method<GetTaskProjectsRequest, GetTaskProjectsResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetTaskProjects",
        __Marshaller_GarreTixServices_GetTaskProjectsRequest,
        __Marshaller_GarreTixServices_GetTaskProjectsResponse);

    /// <summary>
    /// Unary call "LoadTasks".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<LoadTasksRequest, LoadTasksResponse> __Method_LoadTasks = new Method<LoadTasksRequest, LoadTasksResponse>(
        MethodType.Unary,
        __ServiceName,
        "LoadTasks",
        __Marshaller_GarreTixServices_LoadTasksRequest,
        __Marshaller_GarreTixServices_LoadTasksResponse);

    /// <summary>
    /// Unary call "SendMessage"; a reply here is one SendMessageResponse, while pushed notices
    /// travel over the separate MessageSent stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SendMessageRequest, SendMessageResponse> __Method_SendMessage = new Method<SendMessageRequest, SendMessageResponse>(
        MethodType.Unary,
        __ServiceName,
        "SendMessage",
        __Marshaller_GarreTixServices_SendMessageRequest,
        __Marshaller_GarreTixServices_SendMessageResponse);

    /// <summary>
    /// Unary call "GetMessages".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetMessagesRequest, GetMessagesResponse> __Method_GetMessages = new Method<GetMessagesRequest, GetMessagesResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetMessages",
        __Marshaller_GarreTixServices_GetMessagesRequest,
        __Marshaller_GarreTixServices_GetMessagesResponse);

    /// <summary>
    /// Unary call "GetMessageInfos".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetMessageInfosRequest, GetMessageInfosResponse> __Method_GetMessageInfos = new Method<GetMessageInfosRequest, GetMessageInfosResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetMessageInfos",
        __Marshaller_GarreTixServices_GetMessageInfosRequest,
        __Marshaller_GarreTixServices_GetMessageInfosResponse);

    /// <summary>
    /// Unary call "DeleteMessages".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<DeleteMessagesRequest, DeleteMessagesResponse> __Method_DeleteMessages = new Method<DeleteMessagesRequest, DeleteMessagesResponse>(
        MethodType.Unary,
        __ServiceName,
        "DeleteMessages",
        __Marshaller_GarreTixServices_DeleteMessagesRequest,
        __Marshaller_GarreTixServices_DeleteMessagesResponse);

    /// <summary>
    /// Unary call "CreateCommonDataRepository".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<CreateCommonDataRepositoryRequest, CreateCommonDataRepositoryResponse> __Method_CreateCommonDataRepository = new Method<CreateCommonDataRepositoryRequest, CreateCommonDataRepositoryResponse>(
        MethodType.Unary,
        __ServiceName,
        "CreateCommonDataRepository",
        __Marshaller_GarreTixServices_CreateCommonDataRepositoryRequest,
        __Marshaller_GarreTixServices_CreateCommonDataRepositoryResponse);

    /// <summary>
    /// Unary call "OpenCommonDataRepository".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<OpenCommonDataRepositoryRequest, OpenCommonDataRepositoryResponse> __Method_OpenCommonDataRepository = new Method<OpenCommonDataRepositoryRequest, OpenCommonDataRepositoryResponse>(
        MethodType.Unary,
        __ServiceName,
        "OpenCommonDataRepository",
        __Marshaller_GarreTixServices_OpenCommonDataRepositoryRequest,
        __Marshaller_GarreTixServices_OpenCommonDataRepositoryResponse);

    /// <summary>
    /// Unary call "DownloadFile", decoding the whole reply as one DownloadFileResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<DownloadFileRequest, DownloadFileResponse> __Method_DownloadFile = new Method<DownloadFileRequest, DownloadFileResponse>(
        MethodType.Unary,
        __ServiceName,
        "DownloadFile",
        __Marshaller_GarreTixServices_DownloadFileRequest,
        __Marshaller_GarreTixServices_DownloadFileResponse);

    /// <summary>
    /// Unary call "CreateNewFile".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<CreateNewFileRequest, CreateNewFileResponse> __Method_CreateNewFile = new Method<CreateNewFileRequest, CreateNewFileResponse>(
        MethodType.Unary,
        __ServiceName,
        "CreateNewFile",
        __Marshaller_GarreTixServices_CreateNewFileRequest,
        __Marshaller_GarreTixServices_CreateNewFileResponse);

    /// <summary>
    /// Unary call "UploadFile", encoding the whole request as one UploadFileRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<UploadFileRequest, UploadFileResponse> __Method_UploadFile = new Method<UploadFileRequest, UploadFileResponse>(
        MethodType.Unary,
        __ServiceName,
        "UploadFile",
        __Marshaller_GarreTixServices_UploadFileRequest,
        __Marshaller_GarreTixServices_UploadFileResponse);

    /// <summary>
    /// Unary call "DeleteFileById"; its path and types are separate from those of "DeleteFile" just
    /// below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<DeleteFileByIdRequest, DeleteFileByIdResponse> __Method_DeleteFileById = new Method<DeleteFileByIdRequest, DeleteFileByIdResponse>(
        MethodType.Unary,
        __ServiceName,
        "DeleteFileById",
        __Marshaller_GarreTixServices_DeleteFileByIdRequest,
        __Marshaller_GarreTixServices_DeleteFileByIdResponse);

    /// <summary>
    /// Unary call "DeleteFile".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<DeleteFileRequest, DeleteFileResponse> __Method_DeleteFile = new Method<DeleteFileRequest, DeleteFileResponse>(
        MethodType.Unary,
        __ServiceName,
        "DeleteFile",
        __Marshaller_GarreTixServices_DeleteFileRequest,
        __Marshaller_GarreTixServices_DeleteFileResponse);

    /// <summary>
    /// Unary call "GetRepositoryItemLastChange", the singular path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetRepositoryItemLastChangeRequest, GetRepositoryItemLastChangeResponse> __Method_GetRepositoryItemLastChange = new Method<GetRepositoryItemLastChangeRequest, GetRepositoryItemLastChangeResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetRepositoryItemLastChange",
        __Marshaller_GarreTixServices_GetRepositoryItemLastChangeRequest,
        __Marshaller_GarreTixServices_GetRepositoryItemLastChangeResponse);

    /// <summary>
    /// Unary call "GetRepositoryItemLastChanges", the plural path with its own message types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetRepositoryItemLastChangesRequest, GetRepositoryItemLastChangesResponse> __Method_GetRepositoryItemLastChanges = new Method<GetRepositoryItemLastChangesRequest, GetRepositoryItemLastChangesResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetRepositoryItemLastChanges",
        __Marshaller_GarreTixServices_GetRepositoryItemLastChangesRequest,
        __Marshaller_GarreTixServices_GetRepositoryItemLastChangesResponse);

    /// <summary>
    /// Unary call "GetRepositoryItemInfo".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetRepositoryItemInfoRequest, GetRepositoryItemInfoResponse> __Method_GetRepositoryItemInfo = new Method<GetRepositoryItemInfoRequest, GetRepositoryItemInfoResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetRepositoryItemInfo",
        __Marshaller_GarreTixServices_GetRepositoryItemInfoRequest,
        __Marshaller_GarreTixServices_GetRepositoryItemInfoResponse);

    /// <summary>
    /// Unary call "RepositoryItemExists".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<RepositoryItemExistsRequest, RepositoryItemExistsResponse> __Method_RepositoryItemExists = new Method<RepositoryItemExistsRequest, RepositoryItemExistsResponse>(
        MethodType.Unary,
        __ServiceName,
        "RepositoryItemExists",
        __Marshaller_GarreTixServices_RepositoryItemExistsRequest,
        __Marshaller_GarreTixServices_RepositoryItemExistsResponse);

    /// <summary>
    /// Unary call "FolderExists".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<FolderExistsRequest, FolderExistsResponse> __Method_FolderExists = new Method<FolderExistsRequest, FolderExistsResponse>(
        MethodType.Unary,
        __ServiceName,
        "FolderExists",
        __Marshaller_GarreTixServices_FolderExistsRequest,
        __Marshaller_GarreTixServices_FolderExistsResponse);

    /// <summary>
    /// Unary call "FileExists".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<FileExistsRequest, FileExistsResponse> __Method_FileExists = new Method<FileExistsRequest, FileExistsResponse>(
        MethodType.Unary,
        __ServiceName,
        "FileExists",
        __Marshaller_GarreTixServices_FileExistsRequest,
        __Marshaller_GarreTixServices_FileExistsResponse);

    /// <summary>
    /// Unary call "SetFileInfo".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetFileInfoRequest, SetFileInfoResponse> __Method_SetFileInfo = new Method<SetFileInfoRequest, SetFileInfoResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetFileInfo",
        __Marshaller_GarreTixServices_SetFileInfoRequest,
        __Marshaller_GarreTixServices_SetFileInfoResponse);

    /// <summary>
    /// Unary call "SetFileUserRights".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetFileUserRightsRequest, SetFileUserRightsResponse> __Method_SetFileUserRights = new Method<SetFileUserRightsRequest, SetFileUserRightsResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetFileUserRights",
        __Marshaller_GarreTixServices_SetFileUserRightsRequest,
        __Marshaller_GarreTixServices_SetFileUserRightsResponse);

    /// <summary>
    /// Unary call "CopyFolder".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<CopyFolderRequest, CopyFolderResponse> __Method_CopyFolder = new Method<CopyFolderRequest, CopyFolderResponse>(
        MethodType.Unary,
        __ServiceName,
        "CopyFolder",
        __Marshaller_GarreTixServices_CopyFolderRequest,
        __Marshaller_GarreTixServices_CopyFolderResponse);

    /// <summary>
    /// Unary call "CopyFile".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<CopyFileRequest, CopyFileResponse> __Method_CopyFile = new Method<CopyFileRequest, CopyFileResponse>(
        MethodType.Unary,
        __ServiceName,
        "CopyFile",
        __Marshaller_GarreTixServices_CopyFileRequest,
        __Marshaller_GarreTixServices_CopyFileResponse);

    /// <summary>
    /// Unary call "CreateFolders".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<CreateFoldersRequest, CreateFoldersResponse> __Method_CreateFolders = new Method<CreateFoldersRequest, CreateFoldersResponse>(
        MethodType.Unary,
        __ServiceName,
        "CreateFolders",
        __Marshaller_GarreTixServices_CreateFoldersRequest,
        __Marshaller_GarreTixServices_CreateFoldersResponse);

    /// <summary>
    /// Unary call "DeleteFolder", on a separate path from "RemoveFolder".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<DeleteFolderRequest, DeleteFolderResponse> __Method_DeleteFolder = new Method<DeleteFolderRequest, DeleteFolderResponse>(
        MethodType.Unary,
        __ServiceName,
        "DeleteFolder",
        __Marshaller_GarreTixServices_DeleteFolderRequest,
        __Marshaller_GarreTixServices_DeleteFolderResponse);

    /// <summary>
    /// Unary call "Move", at "/GarreTixServices.GarreTixGrpcService/Move".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<MoveRequest, MoveResponse> __Method_Move = new Method<MoveRequest, MoveResponse>(
        MethodType.Unary,
        __ServiceName,
        "Move",
        __Marshaller_GarreTixServices_MoveRequest,
        __Marshaller_GarreTixServices_MoveResponse);

    /// <summary>
    /// Unary call "ShutDown"; like every unary call, it waits for exactly one ShutDownResponse or a
    /// failed status.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<ShutDownRequest, ShutDownResponse> __Method_ShutDown = new Method<ShutDownRequest, ShutDownResponse>(
        MethodType.Unary,
        __ServiceName,
        "ShutDown",
        __Marshaller_GarreTixServices_ShutDownRequest,
        __Marshaller_GarreTixServices_ShutDownResponse);

    /// <summary>
    /// Unary call "Restart".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<RestartRequest, RestartResponse> __Method_Restart = new Method<RestartRequest, RestartResponse>(
        MethodType.Unary,
        __ServiceName,
        "Restart",
        __Marshaller_GarreTixServices_RestartRequest,
        __Marshaller_GarreTixServices_RestartResponse);

    /// <summary>
    /// Unary call "ConfirmProcessedRequest"; the path literal has no doubled "Request", even though
    /// both of its message type names do.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<ConfirmProcessedRequestRequest, ConfirmProcessedRequestResponse> __Method_ConfirmProcessedRequest = new Method<ConfirmProcessedRequestRequest, ConfirmProcessedRequestResponse>(
        MethodType.Unary,
        __ServiceName,
        "ConfirmProcessedRequest",
        __Marshaller_GarreTixServices_ConfirmProcessedRequestRequest,
        __Marshaller_GarreTixServices_ConfirmProcessedRequestResponse);

    /// <summary>
    /// Unary call "SetSystemLogging", the last unary descriptor before the streaming feeds.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SetSystemLoggingRequest, SetSystemLoggingResponse> __Method_SetSystemLogging = new Method<SetSystemLoggingRequest, SetSystemLoggingResponse>(
        MethodType.Unary,
        __ServiceName,
        "SetSystemLogging",
        __Marshaller_GarreTixServices_SetSystemLoggingRequest,
        __Marshaller_GarreTixServices_SetSystemLoggingResponse);

    /// <summary>
    /// Server-streaming feed. One SubscribeRequest opens a call that stays open while the server
    /// sends ObjectsChangedUpdate messages, each decoded on its own by the reply marshaller. Path
    /// "/GarreTixServices.GarreTixGrpcService/ObjectsChanged". Each feed is a separate long-lived
    /// call, so subscribing to all five feeds opens five streams. The client ends a feed by
    /// cancelling or disposing its call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SubscribeRequest, ObjectsChangedUpdate> __Method_ObjectsChanged = new Method<SubscribeRequest, ObjectsChangedUpdate>(
        MethodType.ServerStreaming,
        __ServiceName,
        "ObjectsChanged",
        __Marshaller_GarreTixServices_SubscribeRequest,
        __Marshaller_GarreTixServices_ObjectsChangedUpdate);

    /// <summary>
    /// Server-streaming call "ObjectLockChanged": one SubscribeRequest opens it, and each pushed
    /// ObjectLockedUpdate is decoded on its own. The path literal differs from the type name's
    /// "Locked", so neither can be worked out from the other.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SubscribeRequest, ObjectLockedUpdate> __Method_ObjectLockChanged = new Method<SubscribeRequest, ObjectLockedUpdate>(
        MethodType.ServerStreaming,
        __ServiceName,
        "ObjectLockChanged",
        __Marshaller_GarreTixServices_SubscribeRequest,
        __Marshaller_GarreTixServices_ObjectLockedUpdate);

    /// <summary>
    /// Server-streaming call "MessageSent": it takes the same SubscribeRequest marshaller as the
    /// other feeds and streams MessageSentUpdate messages.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SubscribeRequest, MessageSentUpdate> __Method_MessageSent = new Method<SubscribeRequest, MessageSentUpdate>(
        MethodType.ServerStreaming,
        __ServiceName,
        "MessageSent",
        __Marshaller_GarreTixServices_SubscribeRequest,
        __Marshaller_GarreTixServices_MessageSentUpdate);

    /// <summary>
    /// Server-streaming call "UserLoggedStatusChanged", streaming UserLoggedStatusUpdate messages;
    /// the path ends in "Changed" while the type ends in "Update".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SubscribeRequest, UserLoggedStatusUpdate> __Method_UserLoggedStatusChanged = new Method<SubscribeRequest, UserLoggedStatusUpdate>(
        MethodType.ServerStreaming,
        __ServiceName,
        "UserLoggedStatusChanged",
        __Marshaller_GarreTixServices_SubscribeRequest,
        __Marshaller_GarreTixServices_UserLoggedStatusUpdate);

    /// <summary>
    /// Server-streaming call "ProjectSessionCancelled", the fifth and last feed that shares the
    /// SubscribeRequest marshaller; each ProjectSessionCancelledUpdate arrives as a separate
    /// message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<SubscribeRequest, ProjectSessionCancelledUpdate> __Method_ProjectSessionCancelled = new Method<SubscribeRequest, ProjectSessionCancelledUpdate>(
        MethodType.ServerStreaming,
        __ServiceName,
        "ProjectSessionCancelled",
        __Marshaller_GarreTixServices_SubscribeRequest,
        __Marshaller_GarreTixServices_ProjectSessionCancelledUpdate);
    /// <summary>
    /// Unary call "AcquireLicense"; after the streams, the MethodType goes back to Unary, one
    /// request and one reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<AcquireLicenseRequest, AcquireLicenseResponse> __Method_AcquireLicense = new Method<AcquireLicenseRequest, AcquireLicenseResponse>(
        MethodType.Unary,
        __ServiceName,
        "AcquireLicense",
        __Marshaller_GarreTixServices_AcquireLicenseRequest,
        __Marshaller_GarreTixServices_AcquireLicenseResponse);

    /// <summary>
    /// Unary call "ReleaseLicense", the counterpart path to AcquireLicense with its own types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<ReleaseLicenseRequest, ReleaseLicenseResponse> __Method_ReleaseLicense = new Method<ReleaseLicenseRequest, ReleaseLicenseResponse>(
        MethodType.Unary,
        __ServiceName,
        "ReleaseLicense",
        __Marshaller_GarreTixServices_ReleaseLicenseRequest,
        __Marshaller_GarreTixServices_ReleaseLicenseResponse);

    /// <summary>
    /// Unary call "GetAvailableFloatingLicenses", separate in path and types from
    /// "GetFreeLicenses".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetAvailableFloatingLicensesRequest, GetAvailableFloatingLicensesResponse> __Method_GetAvailableFloatingLicenses = new Method<GetAvailableFloatingLicensesRequest, GetAvailableFloatingLicensesResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetAvailableFloatingLicenses",
        __Marshaller_GarreTixServices_GetAvailableFloatingLicensesRequest,
        __Marshaller_GarreTixServices_GetAvailableFloatingLicensesResponse);

    /// <summary>
    /// Unary call "GetActiveLicense", the last descriptor; like every Method here, it relies on
    /// __ServiceName and its two marshallers being initialised above it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly Method<GetActiveLicenseRequest, GetActiveLicenseResponse> __Method_GetActiveLicense = new Method<GetActiveLicenseRequest, GetActiveLicenseResponse>(
        MethodType.Unary,
        __ServiceName,
        "GetActiveLicense",
        __Marshaller_GarreTixServices_GetActiveLicenseRequest,
        __Marshaller_GarreTixServices_GetActiveLicenseResponse);

}
