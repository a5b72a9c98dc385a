/*
 * Exposes the server's operations as a gRPC service. Each unary override reads its request
 * message, hands the fields to the shared GarreTixService.Instance, and wraps the answer in the
 * matching response with Task.FromResult, so the work runs on the calling thread before any Task
 * exists. Between the two sides, a family of Convert overloads, picked by parameter type,
 * translates model objects to wire messages and back: nulls become empty strings, server DateTimes
 * become UTC Timestamps, enums become ints and Guids become 32-digit text. The five streaming
 * overrides register a subscriber with the same service object, write each event through a
 * per-call semaphore so writes never overlap, stay open until the call's cancellation token fires,
 * and then unregister. The class holds no fields; all state lives behind GarreTixService.Instance
 * and, for streams, in the locals of each call.
 */
using Grpc.Core;
using Google.Protobuf.WellKnownTypes;
using EvnoRio.Service.Model;
using System.Linq;
using System;
using EvnoRio.Repository;
using EvnoRio.Requests;
using EvnoRio.Service.ServiceGrpc.Subscribers;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using GarreTix.Common.Utils;

namespace EvnoRio.Service.ServiceGRpc
{
    /// <summary>
    /// Derives from the generated GarreTixGrpcServiceBase, so any RPC not overridden here answers
    /// with the base class's default, an Unimplemented status. The handlers are not async, so an
    /// exception thrown by the service leaves the method directly rather than as a faulted Task,
    /// and the gRPC runtime reports it to the client as an error status.
    /// </summary>
    public class GarreTixGrpcServiceImplementation : GarreTixGrpcService.GarreTixGrpcServiceBase
    {
        #region Authentication

        /// <summary>
        /// The password field arrives as a hash and is forwarded unchanged together with
        /// AllowAdmin. The call context goes along as it does for most handlers here, giving the
        /// service the caller's headers and peer data.
        /// </summary>
        public override Task<LoginResponse> Login(LoginRequest request, ServerCallContext context)
        {
            // Task.FromResult only wraps a value that is already computed; the service call inside
            // the initializer has finished by the time the Task is created.
            return
                 Task.FromResult(new LoginResponse()
                 {
                     ResponseData = GarreTixService.Instance.Login(request.Login, request.PasswordHash, request.AllowAdmin, context)
                 });
        }
        /// <summary>
        /// Unlike Login, this takes no context: only the user name and session token from the
        /// message reach the service.
        /// </summary>
        public override Task<RestoreSessionResponse> RestoreSession(RestoreSessionRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new RestoreSessionResponse()
                {
                    ResponseData = GarreTixService.Instance.RestoreSession(request.UserName, request.SessionToken)
                });
        }
        /// <summary>
        /// Takes the same LicenseKey field as SetLicense below but calls a different service
        /// method, so the two handlers are not interchangeable.
        /// </summary>
        public override Task<SetMainServerLicenseResponse> SetMainServerLicense(SetMainServerLicenseRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new SetMainServerLicenseResponse()
                {
                    ResponseData = GarreTixService.Instance.SetMainServerLicense(request.LicenseKey, context)
                });
        }
        /// <summary>
        /// The key is forwarded as sent; an unset field reaches the service as an empty string, not
        /// null.
        /// </summary>
        public override Task<SetLicenseResponse> SetLicense(SetLicenseRequest request, ServerCallContext context)
        {
            return 
                Task.FromResult(new SetLicenseResponse()
                {
                    ResponseData = GarreTixService.Instance.SetLicense(request.LicenseKey, context)
                });
        }
        /// <summary>
        /// Licenses are removed by their Name field, not by key.
        /// </summary>
        public override Task<RemoveLicenseResponse> RemoveLicense(RemoveLicenseRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new RemoveLicenseResponse()
                {
                    ResponseData = GarreTixService.Instance.RemoveLicense(request.Name, context)
                });
        }
        /// <summary>
        /// Request.Key is passed through untouched, and no context is handed to the service for
        /// this call.
        /// </summary>
        public override Task<GetServerInfoResponse> GetServerInfo(GetServerInfoRequest request, ServerCallContext context)
        {
            return
                 Task.FromResult(new GetServerInfoResponse()
                 {
                     ResponseData = GarreTixService.Instance.GetServerInfo(request.Key)
                 });
        }
        /// <summary>
        /// Reads no request field and passes no context; the service answers from its own state.
        /// </summary>
        public override Task<GetServerLicensedToResponse> GetServerLicensedTo(GetServerLicensedToRequest request, ServerCallContext context)
        {
            return
                 Task.FromResult(new GetServerLicensedToResponse()
                 {
                     ResponseData = GarreTixService.Instance.GetServerLicensedTo()
                 });
        }
        /// <summary>
        /// Built with a loop instead of one expression because each model entry has three DateTime
        /// values that need converting to Timestamps.
        /// </summary>
        public override Task<GetLicenseFilesResponse> GetLicenseFiles(GetLicenseFilesRequest request, ServerCallContext context)
        {
            GetLicenseFilesResponse result = new GetLicenseFilesResponse();

            // The loop variable carries its full model namespace to tell it apart from the
            // generated LicenseFileInfo message created in the loop body.
            foreach (EvnoRio.Service.Model.LicenseFileInfo info in GarreTixService.Instance.GetLicenseFiles())
            {
                // Timestamp.FromDateTime throws unless the DateTime's Kind is Utc, so each date
                // goes through ToUniversalTime first. A Local or Unspecified value is read as
                // server-local time; for example, 10:00 on a server at UTC+2 is sent as 08:00Z.
                result.ResponseData.Add(new LicenseFileInfo()
                {
                    FileName = info.FileName,
                    ValidFrom = Timestamp.FromDateTime(info.ValidFrom.ToUniversalTime()),
                    ValidTo = Timestamp.FromDateTime(info.ValidTo.ToUniversalTime()),
                    InsertedDate = Timestamp.FromDateTime(info.InsertedDate.ToUniversalTime()),
                    LicenseCount = info.LicenseCount
                });
            }
            // An empty license list yields a response with an empty repeated field, not an error.
            return Task.FromResult(result);
        }
        #endregion

        #region Basic methods
        /// <summary>
        /// Keyed by the project id alone; no context is passed.
        /// </summary>
        public override Task<GetLastSaveTimestampResponse> GetLastSaveTimestamp(GetLastSaveTimestampRequest request, ServerCallContext context)
        {
            return 
                Task.FromResult(new GetLastSaveTimestampResponse()
                {
                    ResponseData = GarreTixService.Instance.GetLastSaveTimestamp(request.ProjectId)
                });
        }

        /// <summary>
        /// The caller is identified by the session token in the message, not by the call context.
        /// </summary>
        public override Task<GetTimeStampResponse> GetTimeStamp(GetTimeStampRequest request, ServerCallContext context)
        {
            return 
                Task.FromResult(new GetTimeStampResponse()
                {
                    ResponseData = GarreTixService.Instance.GetTimeStamp(request.SessionToken)
                });
        }

        /// <summary>
        /// Count is forwarded without any range check in this layer.
        /// </summary>
        public override Task<GetTimeStampsResponse> GetTimeStamps(GetTimeStampsRequest request, ServerCallContext context)
        {
            return 
                Task.FromResult(new GetTimeStampsResponse()
                {
                    ResponseData = GarreTixService.Instance.GetTimeStamps(request.SessionToken, request.Count)
                });
        }

        #endregion

        #region Repository

        /// <summary>
        /// An unset uid arrives as an empty string in proto3, so NullIfEmpty turns it into null
        /// before the service sees it. A client that sends "abc" passes "abc"; one that sends
        /// nothing passes null. The context sits third and the uid last in the service's argument
        /// order.
        /// </summary>
        public override Task<CreateNewProjectResponse> CreateNewProject(CreateNewProjectRequest request, ServerCallContext context)
        {
            return 
                Task.FromResult(new CreateNewProjectResponse()
                {
                    ResponseData = GarreTixService.Instance.CreateNewProject(request.Name, request.Path, context, NullIfEmpty(request.Uid))
                });
        }
        
        /// <summary>
        /// The Guid goes out in "N" format: 32 hex digits with no hyphens or braces. The inbound
        /// chunk Convert parses the same text back with new Guid.
        /// </summary>
        public override Task<GetCurrentProjectVersionResponse> GetCurrentProjectVersion(GetCurrentProjectVersionRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new GetCurrentProjectVersionResponse()
                {
                    ResponseData = GarreTixService.Instance.GetCurrentProjectVersion(request.ProjectId, context).ToString("N")
                });
        }

        /// <summary>
        /// The chunk message is first copied into the request model by the static Convert below, so
        /// the service never handles protobuf types.
        /// </summary>
        public override Task<UploadProjectResponse> UploadProject(UploadProjectRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new UploadProjectResponse()
                {
                    ResponseData = GarreTixService.Instance.UploadProject(Convert(request.Request), context)
                });
        }

        /// <summary>
        /// Copies one uploaded chunk from wire to model. An empty Version means none and becomes
        /// null. Any other text must parse as a Guid, or the constructor throws FormatException and
        /// the whole upload call fails. ChunkData.ToArray copies the bytes into a new array owned
        /// by the model.
        /// </summary>
        public static EvnoRio.Requests.ObjectChuckData Convert(ObjectChuckData input)
        {
            EvnoRio.Requests.ObjectChuckData item = new EvnoRio.Requests.ObjectChuckData()
            {
                ObjectId = input.ObjectId,
                DownloadingSessionId = input.DownloadingSessionId,
                Version = string.IsNullOrEmpty(input.Version) ? null : new Guid(input.Version),
                ChunkOffset = input.ChunkOffset,
                ChunkSize = input.ChunkSize,
                TotalChunks = input.TotalChunks,
                ChunkData = input.ChunkData.ToArray(),
                IsLast = input.IsLast
            };
            return item;
        }
        /// <summary>
        /// FolderPath and Pattern go to the service unchanged. Each returned project becomes a
        /// RepositoryItemDefinition through the ProjectDefinition overload of Convert.
        /// </summary>
        public override Task<ListProjectsResponse> ListProjects(ListProjectsRequest request, ServerCallContext context)
        {
            ListProjectsResponse result = new ListProjectsResponse();

            foreach (var item in GarreTixService.Instance.ListProjects(request.FolderPath, request.Pattern, context))
            {
               result.ResponseData.Add(Convert(item));
            }
            return 
                Task.FromResult(result);
        }

        /// <summary>
        /// Project entries share the generic RepositoryItemDefinition message with solutions,
        /// folders and files; the Type field tells the client which kind it holds. String fields
        /// fall back to empty text because protobuf string setters throw ArgumentNullException on
        /// null.
        /// </summary>
        private RepositoryItemDefinition Convert(EvnoRio.Model.ProjectDefinition input)
        {
            RepositoryItemDefinition result = new RepositoryItemDefinition()
            {
                Type = RepositoryItemDefinition.Types.RepositoryItemDefinitionType.ProjectDefinition,
                CreationUser = input.CreationUser ?? "",
                ChangeUser = input.ChangeUser ?? "",
                CreationDate = Timestamp.FromDateTime(input.CreationDate.ToUniversalTime()),
                ChangeDate = Timestamp.FromDateTime(input.ChangeDate.ToUniversalTime()),
                FileName = input.FileName ?? "",
                Id = input.Id ?? "",
                Name = input.Name ?? ""
            };
            // ActiveUsers and Rights may both be null here; a null list simply leaves the repeated
            // field empty.
            if (input.ActiveUsers != null)
            {
                foreach (string activeUser in input.ActiveUsers)
                {
                    result.ActiveUsers.Add(activeUser);
                }
            }
            if (input.Rights != null)
            {
                foreach (var item in input.Rights)
                {
                    result.Rights.Add(Convert(item));
                }
            }
            return result;
        }

        /// <summary>
        /// Flattens one access entry for the wire. Each Right enum value is sent as its underlying
        /// int, so both sides must agree on the enum's numbering. The wire-to-model Convert in the
        /// file repository region casts the ints back.
        /// </summary>
        private UserRightDefinition Convert(EvnoRio.Model.UserRightDefinition input)
        {
            UserRightDefinition result = new UserRightDefinition();
            result.GroupId = input.GroupId ?? "";
            result.UserId = input.UserId ?? "";
            result.GroupName = input.GroupName ?? "";
            result.UserName = input.UserName ?? "";

            // UserRights is iterated without a null check, so every right definition passed in
            // must carry a list, even an empty one.
            foreach (Repository.Right right in input.UserRights)
            {
                result.UserRights.Add((int)right);
            }
            return result;
        }

        /// <summary>
        /// Unlike the folder and file listings, this takes no path or pattern; the service receives
        /// only the context.
        /// </summary>
        public override Task<ListSolutionsResponse> ListSolutions(ListSolutionsRequest request, ServerCallContext context)
        {
            ListSolutionsResponse result = new ListSolutionsResponse();

            foreach (var item in GarreTixService.Instance.ListSolutions(context))
            {
                result.ResponseData.Add(Convert(item));
            }
            return
                Task.FromResult(result);
        }

        /// <summary>
        /// Solution entries add a description plus the id and name of their root folder. They carry
        /// no file name, path or active users, so those arrive as empty values on the client.
        /// </summary>
        private RepositoryItemDefinition Convert(EvnoRio.Model.SolutionDefinition input)
        {
            RepositoryItemDefinition result = new RepositoryItemDefinition()
            {
                Type = RepositoryItemDefinition.Types.RepositoryItemDefinitionType.SolutionDefinition,
                Id = input.Id ?? "",
                Name = input.Name ?? "",
                Description = input.Description ?? "",
                CreationUser = input.CreationUser ?? "",
                CreationDate = Timestamp.FromDateTime(input.CreationDate.ToUniversalTime()),
                ChangeUser = input.ChangeUser ?? "",
                ChangeDate = Timestamp.FromDateTime(input.ChangeDate.ToUniversalTime()),
                RootFolderId = input.RootFolderId ?? "",
                RootFolderName = input.RootFolderName ?? ""
            };
            
            foreach (var item in input.Rights)
            {
                result.Rights.Add(Convert(item));
            }
            return result;
        }

        /// <summary>
        /// Each returned folder goes through the FolderDefinition overload of Convert; an empty
        /// result gives an empty list.
        /// </summary>
        public override Task<ListFoldersResponse> ListFolders(ListFoldersRequest request, ServerCallContext context)
        {
            ListFoldersResponse result = new ListFoldersResponse();

            foreach (var item in GarreTixService.Instance.ListFolders(request.FolderPath, request.Pattern, context))
            {
                result.ResponseData.Add(Convert(item));
            }
            return
                Task.FromResult(result);
        }

        /// <summary>
        /// Folders carry only the common fields and their rights. Root folder, path and file name
        /// are never set, so the client sees proto3 empty strings for them.
        /// </summary>
        private RepositoryItemDefinition Convert(EvnoRio.Model.FolderDefinition input)
        {
            RepositoryItemDefinition result = new RepositoryItemDefinition()
            {
                Type = RepositoryItemDefinition.Types.RepositoryItemDefinitionType.FolderDefinition,
                Id = input.Id ?? "",
                Name = input.Name ?? "",
                Description = input.Description ?? "",
                CreationUser = input.CreationUser ?? "",
                CreationDate = Timestamp.FromDateTime(input.CreationDate.ToUniversalTime()),
                ChangeUser = input.ChangeUser ?? "",
                ChangeDate = Timestamp.FromDateTime(input.ChangeDate.ToUniversalTime())
            };

            foreach (var item in input.Rights)
            {
                result.Rights.Add(Convert(item));
            }
            return result;
        }

        /// <summary>
        /// AllSubFolders is forwarded unchanged with FolderPath and Pattern; the listing itself is
        /// produced by the service.
        /// </summary>
        public override Task<ListFilesResponse> ListFiles(ListFilesRequest request, ServerCallContext context)
        {
            ListFilesResponse result = new ListFilesResponse();

            foreach (var item in GarreTixService.Instance.ListFiles(request.FolderPath, request.Pattern, request.AllSubFolders, context))
            {
                result.ResponseData.Add(Convert(item));
            }
            return
                Task.FromResult(result);
        }

        /// <summary>
        /// Among the four kind-specific overloads, this is the only one that fills Path as well as
        /// FileName.
        /// </summary>
        private RepositoryItemDefinition Convert(EvnoRio.Model.FileDefinition input)
        {
            RepositoryItemDefinition result = new RepositoryItemDefinition()
            {
                Type = RepositoryItemDefinition.Types.RepositoryItemDefinitionType.FileDefinition,
                Id = input.Id ?? "",
                Name = input.Name ?? "",
                FileName = input.FileName ?? "",
                Path = input.Path ?? "",
                Description = input.Description ?? "",
                CreationUser = input.CreationUser ?? "",
                CreationDate = Timestamp.FromDateTime(input.CreationDate.ToUniversalTime()),
                ChangeUser = input.ChangeUser ?? "",
                ChangeDate = Timestamp.FromDateTime(input.ChangeDate.ToUniversalTime())
            };

            foreach (var item in input.Rights)
            {
                result.Rights.Add(Convert(item));
            }
            return result;
        }

        /// <summary>
        /// The service's answer for the new solution is wrapped unchanged; Name and Description are
        /// forwarded as sent.
        /// </summary>
        public override Task<AddSolutionResponse> AddSolution(AddSolutionRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new AddSolutionResponse()
                {
                    ResponseData = GarreTixService.Instance.AddSolution(request.Name, request.Description, context)
                });
        }

        /// <summary>
        /// Id selects the solution. Name and Description get no NullIfEmpty step, so an unset field
        /// arrives as an empty string rather than null.
        /// </summary>
        public override Task<SetSolutionInfoResponse> SetSolutionInfo(SetSolutionInfoRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new SetSolutionInfoResponse()
                {
                    ResponseData = GarreTixService.Instance.SetSolutionInfo(request.Id, request.Name, request.Description, context)
                });
        }

        /// <summary>
        /// FolderPath, Name and Description are forwarded in that order; as with the other string
        /// fields here, empty text is passed on, not null.
        /// </summary>
        public override Task<AddFolderResponse> AddFolder(AddFolderRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new AddFolderResponse()
                {
                    ResponseData = GarreTixService.Instance.AddFolder(request.FolderPath, request.Name, request.Description, context)
                });
        }

        /// <summary>
        /// The service call's outcome does not reach the response: success is an empty
        /// MoveResponse, and a failure surfaces only as an exception thrown before the return.
        /// </summary>
        public override Task<MoveResponse> Move(MoveRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.Move(request.SourcePath, request.DestinationPath, context);
            return
                Task.FromResult(new MoveResponse()
                {
                });
        }

        /// <summary>
        /// Overwrite is forwarded with both paths; the empty response carries no result of the
        /// copy.
        /// </summary>
        public override Task<CopyFileResponse> CopyFile(CopyFileRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.CopyFile(request.SourcePath, request.DestinationPath, request.Overwrite, context);
           return
                Task.FromResult(new CopyFileResponse()
                {
                });
        }

        /// <summary>
        /// Same shape as CopyFile, but the paths and Overwrite flag go to the folder-copy method of
        /// the service.
        /// </summary>
        public override Task<CopyFolderResponse> CopyFolder(CopyFolderRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.CopyFolder(request.SourcePath, request.DestinationPath, request.Overwrite, context);
           return
                Task.FromResult(new CopyFolderResponse()
                {
                });
        }

        /// <summary>
        /// Only the path and context are passed; the reply is empty.
        /// </summary>
        public override Task<CreateFoldersResponse> CreateFolders(CreateFoldersRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.CreateFolders(request.FolderPath, context);
            return
                Task.FromResult(new CreateFoldersResponse()
                {
                });
        }

        /// <summary>
        /// Recursive is forwarded as sent. Unlike RemoveFolder below, this variant takes no id and
        /// returns nothing to the client.
        /// </summary>
        public override Task<DeleteFolderResponse> DeleteFolder(DeleteFolderRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.DeleteFolder(request.FolderPath, request.Recursive, context);
            return
                Task.FromResult(new DeleteFolderResponse()
                {
                });
        }
        
        /// <summary>
        /// Takes the folder id and an IrreversibleDelete flag besides the path, and returns the
        /// service's answer, unlike DeleteFolder above.
        /// </summary>
        public override Task<RemoveFolderResponse> RemoveFolder(RemoveFolderRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new RemoveFolderResponse()
                {
                    ResponseData = GarreTixService.Instance.RemoveFolder(request.FolderPath, request.Id, request.IrreversibleDelete, context)
                });
        }

        /// <summary>
        /// Same argument order as RemoveFolder: path, id, IrreversibleDelete, then context.
        /// </summary>
        public override Task<DeleteProjectResponse> DeleteProject(DeleteProjectRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new DeleteProjectResponse()
                {
                    ResponseData = GarreTixService.Instance.DeleteProject(request.FolderPath, request.Id, request.IrreversibleDelete, context)
                });
        }

        /// <summary>
        /// Only the item's id is needed; whatever the service returns is wrapped unchanged.
        /// </summary>
        public override Task<RestoreDeletedItemResponse> RestoreDeletedItem(RestoreDeletedItemRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new RestoreDeletedItemResponse()
                {
                    ResponseData = GarreTixService.Instance.RestoreDeletedItem(request.Id, context)
                });
        }
        
        /// <summary>
        /// The deleted list can mix item kinds, so each entry goes through the base-type Convert
        /// that tests the runtime type.
        /// </summary>
        public override Task<ListDeletedItemsResponse> ListDeletedItems(ListDeletedItemsRequest request, ServerCallContext context)
        {
            ListDeletedItemsResponse result = new ListDeletedItemsResponse();

            foreach (var item in GarreTixService.Instance.ListDeletedItems(context))
            {
                result.ResponseData.Add(Convert(item));
            }
            return
                Task.FromResult(result);
        }

        /// <summary>
        /// Dispatches on the runtime type of a mixed repository item and fills the fields of that
        /// kind. The type tests run in order and the first match wins. An item of none of the four
        /// types comes back with every field at its proto3 default, including Type's zero value.
        /// </summary>
        private RepositoryItemDefinition Convert(EvnoRio.Model.RepositoryItemDefinition item)
        {
            RepositoryItemDefinition result = new RepositoryItemDefinition();
            if (item is EvnoRio.Model.FileDefinition)
            {
                // Files send Path as well as FileName, matching the kind-specific file overload.
                var fileDefinition = (EvnoRio.Model.FileDefinition)item;
                result.Type = RepositoryItemDefinition.Types.RepositoryItemDefinitionType.FileDefinition;
                result.ChangeUser = fileDefinition.ChangeUser ?? "";
                result.ChangeDate = Timestamp.FromDateTime(fileDefinition.ChangeDate.ToUniversalTime());
                result.CreationUser = fileDefinition.CreationUser ?? "";
                result.CreationDate = Timestamp.FromDateTime(fileDefinition.CreationDate.ToUniversalTime());
                result.Description = fileDefinition.Description ?? "";
                result.FileName = fileDefinition.FileName ?? "";
                result.Id = fileDefinition.Id ?? "";
                result.Name = fileDefinition.Name ?? "";
                result.Path = fileDefinition.Path ?? "";
                foreach (var right in fileDefinition.Rights)
                {
                    result.Rights.Add(Convert(right));
                }
            }
            else if (item is EvnoRio.Model.FolderDefinition)
            {
                // A folder carries no file name or path, so those remain empty.
                var fileDefinition = (EvnoRio.Model.FolderDefinition)item;
                result.Type = RepositoryItemDefinition.Types.RepositoryItemDefinitionType.FolderDefinition;
                result.ChangeUser = fileDefinition.ChangeUser ?? "";
                result.ChangeDate = Timestamp.FromDateTime(fileDefinition.ChangeDate.ToUniversalTime());
                result.CreationUser = fileDefinition.CreationUser ?? "";
                result.CreationDate = Timestamp.FromDateTime(fileDefinition.CreationDate.ToUniversalTime());
                result.Description = fileDefinition.Description ?? "";
                result.Id = fileDefinition.Id;
                result.Name = fileDefinition.Name ?? "";
                foreach (var right in fileDefinition.Rights)
                {
                    result.Rights.Add(Convert(right));
                }
            }
            else if (item is EvnoRio.Model.ProjectDefinition)
            {
                // Projects here also send Description and Path, which the kind-specific project
                // overload leaves unset, and they send ActiveUsers only when the list exists.
                var fileDefinition = (EvnoRio.Model.ProjectDefinition)item;
                result.Type = RepositoryItemDefinition.Types.RepositoryItemDefinitionType.ProjectDefinition;
                result.ChangeUser = fileDefinition.ChangeUser;
                result.ChangeDate = Timestamp.FromDateTime(fileDefinition.ChangeDate.ToUniversalTime());
                result.CreationUser = fileDefinition.CreationUser;
                result.CreationDate = Timestamp.FromDateTime(fileDefinition.CreationDate.ToUniversalTime());
                result.Description = fileDefinition.Description ?? "";
                result.FileName = fileDefinition.FileName ?? "";
                result.Id = fileDefinition.Id;
                result.Name = fileDefinition.Name;
                result.Path = fileDefinition.Path ?? "";
                foreach (var right in fileDefinition.Rights)
                {
                    result.Rights.Add(Convert(right));
                }
                if (fileDefinition.ActiveUsers != null)
                {
                    foreach (string activeUser in fileDefinition.ActiveUsers)
                    {
                        result.ActiveUsers.Add(activeUser);
                    }
                }
            }
            else if (item is EvnoRio.Model.SolutionDefinition)
            {
                // Solutions add their root folder name and id on top of the common fields.
                var fileDefinition = (EvnoRio.Model.SolutionDefinition)item;
                result.Type = RepositoryItemDefinition.Types.RepositoryItemDefinitionType.SolutionDefinition;
                result.ChangeUser = fileDefinition.ChangeUser ?? "";
                result.ChangeDate = Timestamp.FromDateTime(fileDefinition.ChangeDate.ToUniversalTime());
                result.CreationUser = fileDefinition.CreationUser ?? "";
                result.CreationDate = Timestamp.FromDateTime(fileDefinition.CreationDate.ToUniversalTime());
                result.Description = fileDefinition.Description ?? "";
                result.Id = fileDefinition.Id;
                result.Name = fileDefinition.Name ?? "";
                result.RootFolderName = fileDefinition.RootFolderName ?? "";
                result.RootFolderId = fileDefinition.RootFolderId ?? "";
                foreach (var right in fileDefinition.Rights)
                {
                    result.Rights.Add(Convert(right));
                }
            }
            return result;
        }
        
        /// <summary>
        /// IrreversibleDelete is forwarded as sent; RestoreDeletedSolution below takes the same id.
        /// </summary>
        public override Task<DeleteSolutionResponse> DeleteSolution(DeleteSolutionRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new DeleteSolutionResponse()
                {
                    ResponseData = GarreTixService.Instance.DeleteSolution(request.Id, request.IrreversibleDelete, context)
                });
        }

        /// <summary>
        /// The solution id and context go to the service, and its answer is wrapped unchanged.
        /// </summary>
        public override Task<RestoreDeletedSolutionResponse> RestoreDeletedSolution(RestoreDeletedSolutionRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new RestoreDeletedSolutionResponse()
                {
                    ResponseData = GarreTixService.Instance.RestoreDeletedSolution(request.Id, context)
                });
        }

        /// <summary>
        /// The service returns a nullable Guid rather than a string, so the response is filled in a
        /// separate step.
        /// </summary>
        public override Task<OpenProjectResponse> OpenProject(OpenProjectRequest request, ServerCallContext context)
        {
            OpenProjectResponse result = new OpenProjectResponse();

            Guid? guid = GarreTixService.Instance.OpenProject(request.ProjectId, context);

            // When the service returns a Guid, it is sent as 32 hex digits in "N" format, the same
            // text GetCurrentProjectVersion uses.
            result.ResponseData = guid == null ? null : guid.Value.ToString("N");

            return Task.FromResult(result);
        }

        /// <summary>
        /// ChunkIndex, ChunkSize and DownloadingSessionId are forwarded as sent. The returned chunk
        /// is turned into a message by the private model-to-wire Convert, which maps null to null.
        /// </summary>
        public override Task<DownloadProjectDataResponse> DownloadProjectData(DownloadProjectDataRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new DownloadProjectDataResponse()
                {
                    ResponseData = Convert(GarreTixService.Instance.DownloadProjectData(request.ProjectId, request.ChunkIndex, request.ChunkSize, request.DownloadingSessionId, context))
                });
        }

        /// <summary>
        /// Mirror of the static inbound chunk Convert. A null chunk gives null, a missing Version
        /// becomes empty text rather than null, and ChunkData is copied into a new ByteString, so
        /// the message does not share the model's array.
        /// </summary>
        private ObjectChuckData Convert(EvnoRio.Requests.ObjectChuckData input)
        {
            if (input == null)
            {
                return null;
            }
            ObjectChuckData result = new ObjectChuckData()
            {
                ObjectId = input.ObjectId,
                DownloadingSessionId = input.DownloadingSessionId ?? "",
                Version = input.Version == null ? "" : input.Version.Value.ToString("N"),
                TotalChunks = input.TotalChunks,
                ChunkOffset = input.ChunkOffset,
                ChunkSize = input.ChunkSize,
                IsLast = input.IsLast,
                ChunkData = Google.Protobuf.ByteString.CopyFrom(input.ChunkData)
            };
            return result;
        }
        
        /// <summary>
        /// Forwards the project id with the context and replies with an empty message.
        /// </summary>
        public override Task<CloseUserProjectSessionResponse> CloseUserProjectSession(
            CloseUserProjectSessionRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.CloseUserProjectSession(request.ProjectId, context);
            return Task.FromResult(new CloseUserProjectSessionResponse());
        }

        /// <summary>
        /// PreserveProjectSession is forwarded alongside the project id; the response is empty.
        /// </summary>
        public override Task<CloseProjectResponse> CloseProject(CloseProjectRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.CloseProject(request.ProjectId, request.PreserveProjectSession, context);
            return Task.FromResult(new CloseProjectResponse());
        }

        /// <summary>
        /// No request field is read; the service receives the context alone.
        /// </summary>
        public override Task<CloseSessionResponse> CloseSession(CloseSessionRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.CloseSession(context);
            return Task.FromResult(new CloseSessionResponse());
        }

        /// <summary>
        /// ObjectIds is copied into an array and Timestamp is forwarded unchanged. The reply goes
        /// through the Convert overload that matches the service's return type.
        /// </summary>
        public override Task<GetObjectsResponse> GetObjects(GetObjectsRequest request, ServerCallContext context)
        {
            return 
                Task.FromResult(new GetObjectsResponse()
                {
                    ResponseData = Convert(GarreTixService.Instance.GetObjects(request.ProjectId, request.ObjectIds.ToArray(), request.Timestamp, context))
                });
        }

        /// <summary>
        /// Single-object form of GetObjects: one ObjectId instead of a list, with the same
        /// Timestamp and context.
        /// </summary>
        public override Task<GetObjectResponse> GetObject(GetObjectRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new GetObjectResponse()
                {
                    ResponseData = Convert(GarreTixService.Instance.GetObject(request.ProjectId, request.ObjectId, request.Timestamp, context))
                });
        }

        /// <summary>
        /// Called without the context; the object id, downloading session id and ChunkOffset are
        /// all the service receives.
        /// </summary>
        public override Task<GetObjectNextChunkResponse> GetObjectNextChunk(GetObjectNextChunkRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new GetObjectNextChunkResponse()
                {
                    ResponseData = Convert(GarreTixService.Instance.GetObjectNextChunk(request.ObjectId, request.DownloadingSessionId, request.ChunkOffset))
                });
        }

        /// <summary>
        /// A single change record is turned into its model subclass by the static DataRequest
        /// Convert before it reaches the service.
        /// </summary>
        public override Task<SetChangeResponse> SetChange(SetChangeRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.SetChange(Convert(request.Data), context);
            return Task.FromResult(new SetChangeResponse());
        }

        /// <summary>
        /// The batch goes through the RepeatedField overload, which keeps the client's order.
        /// </summary>
        public override Task<SetChangesResponse> SetChanges(SetChangesRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.SetChanges(Convert(request.Data), context);
            return Task.FromResult(new SetChangesResponse());
        }

        /// <summary>
        /// Converts each record in sequence into a list and returns it as an array. An empty field
        /// gives an empty array, and one record of unknown type throws and fails the whole batch.
        /// </summary>
        private EvnoRio.Requests.DataRequest[] Convert(Google.Protobuf.Collections.RepeatedField<DataRequest> data)
        {
            List<EvnoRio.Requests.DataRequest> items = new List<EvnoRio.Requests.DataRequest>();

            foreach (var item in data)
            {
                items.Add(Convert(item));
            }
            return items.ToArray();
        }

        /// <summary>
        /// Model-to-wire form of one change record. One flat DataRequest message stands for every
        /// subclass: Type names the kind and the payload reuses shared slots. An IntDataRequest's
        /// value goes in IX, a ListDataRequest's index also goes in IX, and a
        /// RectangleDataRequest's four ints go in IX, IY, IWidth and IHeight. Any other subclass
        /// throws NotSupportedException with its type name.
        /// </summary>
        public static DataRequest Convert(EvnoRio.Requests.DataRequest item)
        {
            DataRequest request;
            if (item is IntDataRequest)
            {
                request = new DataRequest()
                {
                    Type = DataRequest.Types.DataType.IntType,
                    IX = ((IntDataRequest)item).Data
                };
            }
            else if (item is StringDataRequest)
            {
                request = new DataRequest()
                {
                    Type = DataRequest.Types.DataType.StringType,
                    Key = ((StringDataRequest)item).Data
                };
            }
            else if (item is ListDataRequest)
            {
                // For list changes, IX holds the position and Data holds the payload bytes, copied
                // into a ByteString.
                request = new DataRequest()
                {
                    Type = DataRequest.Types.DataType.ListType,
                    ListChangeType = ((ListDataRequest)item).ListChangeType,
                    IX = ((ListDataRequest)item).Index,
                    Data = Google.Protobuf.ByteString.CopyFrom(((ListDataRequest)item).Data)
                };
            }
            else if (item is EmptyDataRequest)
            {
                request = new DataRequest()
                {
                    Type = DataRequest.Types.DataType.EmptyType
                };
            }
            else if (item is DictionaryDataRequest)
            {
                // Byte-keyed dictionaries put their key in KeyData. The string-keyed kind further
                // down puts its key in Key, the same slot StringDataRequest uses for its value.
                request = new DataRequest()
                {
                    Type = DataRequest.Types.DataType.DictionaryType,
                    ListChangeType = ((DictionaryDataRequest)item).ListChangeType,
                    KeyData = Google.Protobuf.ByteString.CopyFrom(((DictionaryDataRequest)item).Key),
                    Data = Google.Protobuf.ByteString.CopyFrom(((DictionaryDataRequest)item).Data)
                };
            }
            else if (item is ObjectDataRequest)
            {
                request = new DataRequest()
                {
                    Type = DataRequest.Types.DataType.ObjectType,
                    Data = Google.Protobuf.ByteString.CopyFrom(((ObjectDataRequest)item).Data)
                };
            }
            else if (item is PointFDataRequest)
            {
                // Float points and rectangles use X, Y, Width and Height, while the int rectangle
                // uses the I-prefixed slots, so the two rectangle kinds never share a field.
                request = new DataRequest()
                {
                    Type = DataRequest.Types.DataType.PointFtype,
                    X = ((PointFDataRequest)item).X,
                    Y = ((PointFDataRequest)item).Y
                };
            }
            else if (item is RectangleFDataRequest)
            {
                request = new DataRequest()
                {
                    Type = DataRequest.Types.DataType.RectangleFtype,
                    X = ((RectangleFDataRequest)item).X,
                    Y = ((RectangleFDataRequest)item).Y,
                    Width = ((RectangleFDataRequest)item).Width,
                    Height = ((RectangleFDataRequest)item).Height
                };
            }
            else if (item is RectangleDataRequest)
            {
                request = new DataRequest()
                {
                    Type = DataRequest.Types.DataType.RectangleType,
                    IX = ((RectangleDataRequest)item).X,
                    IY = ((RectangleDataRequest)item).Y,
                    IWidth = ((RectangleDataRequest)item).Width,
                    IHeight = ((RectangleDataRequest)item).Height
                };
            }
            else if (item is StringKeyDictionaryDataRequest)
            {
                request = new DataRequest()
                {
                    Type = DataRequest.Types.DataType.StringKeyDictionaryType,
                    ListChangeType = ((StringKeyDictionaryDataRequest)item).ListChangeType,
                    Key = ((StringKeyDictionaryDataRequest)item).Key,
                    Data = Google.Protobuf.ByteString.CopyFrom(((StringKeyDictionaryDataRequest)item).Data)
                };
            }
            else 
            {
                // Reached for any subclass without a branch above; the message carries only the
                // type name.
                throw new NotSupportedException(item.GetType().Name);
            }
            // The header fields are copied after the branch so every kind carries them the same
            // way; each is passed through unchanged.
            request.OrderIndex = item.OrderIndex;
            request.Timestamp = item.Timestamp;
            request.Sender = item.Sender;
            request.PreviousTimestamp = item.PreviousTimestamp;
            request.ProjectId = item.ProjectId;
            request.ObjectId = item.ObjectId;
            request.PropertyName = item.PropertyName;
            request.CommitAfter = item.CommitAfter;
            return request;
        }

        /// <summary>
        /// Wire-to-model inverse of the overload above. It switches on Type and rebuilds the
        /// matching subclass from the same slots, so a record converted one way and back keeps its
        /// kind and values. A Type number this code has no branch for throws NotSupportedException
        /// naming it.
        /// </summary>
        public static EvnoRio.Requests.DataRequest Convert(DataRequest item)
        {
            EvnoRio.Requests.DataRequest request;
            if (item.Type == DataRequest.Types.DataType.IntType)
            {
                request = new IntDataRequest { Data = item.IX };
            }
            else if (item.Type == DataRequest.Types.DataType.StringType)
            {
                request = new StringDataRequest { Data = item.Key };
            }
            else if (item.Type == DataRequest.Types.DataType.ListType)
            {
                // ToArray copies the ByteString's bytes into a fresh array owned by the model
                // record.
                request = new ListDataRequest { ListChangeType = item.ListChangeType, Index = item.IX, Data = item.Data.ToArray() };
            }
            else if (item.Type == DataRequest.Types.DataType.EmptyType)
            {
                request = new EmptyDataRequest();
            }
            else if (item.Type == DataRequest.Types.DataType.DictionaryType)
            {
                // KeyData is read back as the byte key, matching where the outbound conversion put
                // it.
                request = new DictionaryDataRequest { ListChangeType = item.ListChangeType, Key = item.KeyData.ToArray(), Data = item.Data.ToArray() };
            }
            else if (item.Type == DataRequest.Types.DataType.ObjectType)
            {
                request = new ObjectDataRequest { Data = item.Data.ToArray() };
            }
            else if (item.Type == DataRequest.Types.DataType.PointFtype)
            {
                request = new PointFDataRequest { X = item.X, Y = item.Y };
            }
            else if (item.Type == DataRequest.Types.DataType.RectangleType)
            {
                // The int rectangle is read from IX, IY, IWidth and IHeight, never from the float
                // slots.
                request = new RectangleDataRequest { X = item.IX, Y = item.IY, Width = item.IWidth, Height = item.IHeight };
            }

            else if (item.Type == DataRequest.Types.DataType.RectangleFtype)
            {
                request = new RectangleFDataRequest { X = item.X, Y = item.Y, Width = item.Width, Height = item.Height };

            }
            else if (item.Type == DataRequest.Types.DataType.StringKeyDictionaryType)
            {
                request = new StringKeyDictionaryDataRequest { ListChangeType = item.ListChangeType, Key = item.Key, Data = item.Data.ToArray() };
            }
            else
            {
                throw new NotSupportedException(item.Type.ToString());
            }

            // Header fields are restored after the subclass is built, in the same order as the
            // outbound copy.
            request.OrderIndex = item.OrderIndex;
            request.Timestamp = item.Timestamp;
            request.Sender = item.Sender;
            request.PreviousTimestamp = item.PreviousTimestamp;
            request.ProjectId = item.ProjectId;
            request.ObjectId = item.ObjectId;
            request.PropertyName = item.PropertyName;
            request.CommitAfter = item.CommitAfter;
            return request;
        }

        /// <summary>
        /// RequestTimestamp, ProjectId and ClientToken are forwarded without the context. The
        /// returned batch is converted by the static DataRequests overload, so a null batch leaves
        /// ResponseData unset.
        /// </summary>
        public override Task<ResendRequestAfterResponse> ResendRequestAfter(ResendRequestAfterRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new ResendRequestAfterResponse()
                {
                    ResponseData = Convert(GarreTixService.Instance.ResendRequestAfter(request.RequestTimestamp, request.ProjectId, request.ClientToken))
                });
        }

        /// <summary>
        /// A null batch maps to null; otherwise each record is converted in order into the new
        /// message.
        /// </summary>
        public static DataRequests Convert(Requests.DataRequests dataRequests)
        {
            if (dataRequests == null)
            {
                return null;
            }
            DataRequests result = new DataRequests();
            foreach (var item in dataRequests.Requests)
            {
                result.Requests.Add(Convert(item));
            }
            return result;
        }

        /// <summary>
        /// Inbound batch: each wire record becomes a model record through the static per-record
        /// Convert, in order, and one unsupported Type throws for the whole batch.
        /// </summary>
        public static Requests.DataRequests Convert(DataRequests dataRequests)
        {
            Requests.DataRequests result = new Requests.DataRequests();
            foreach (var item in dataRequests.Requests)
            {
                result.Requests.Add(Convert(item));
            }
            return result;
        }
        #endregion

        #region Logical locks

        /// <summary>
        /// The whole response is built by the array overload of Convert instead of being assigned
        /// to ResponseData here.
        /// </summary>
        public override Task<GetNameMapResponse> GetNameMap(GetNameMapRequest request, ServerCallContext context)
        {
            return 
                Task.FromResult(Convert(GarreTixService.Instance.GetNameMap()));
        }

        /// <summary>
        /// An empty array gives a response with no entries.
        /// </summary>
        private GetNameMapResponse Convert(EvnoRio.NameMap[] nameMaps)
        {
            GetNameMapResponse result = new GetNameMapResponse();
            foreach (var item in nameMaps)
            {
                result.ResponseData.Add(Convert(item));
            }
            return result;
        }

        /// <summary>
        /// Each entry is a Name and Code pair copied as is.
        /// </summary>
        private NameMap Convert(EvnoRio.NameMap item)
        {
            return new NameMap()
            {
                Name = item.Name,
                Code = item.Code
            };
        }
        #endregion

        #region User manager

        /// <summary>
        /// The user id and context go to the service; its answer is wrapped unchanged.
        /// </summary>
        public override Task<DeleteUserResponse> DeleteUser(DeleteUserRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new DeleteUserResponse()
                {
                    ResponseData = GarreTixService.Instance.DeleteUser(request.UserId, context)
                });
        }

        /// <summary>
        /// Counterpart of DeleteUser, taking the same user id.
        /// </summary>
        public override Task<RestoreUserResponse> RestoreUser(RestoreUserRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new RestoreUserResponse()
                {
                    ResponseData = GarreTixService.Instance.RestoreUser(request.UserId, context)
                });
        }

        /// <summary>
        /// Counterpart of UnlockUser below; both pass only the user id and context.
        /// </summary>
        public override Task<LockUserResponse> LockUser(LockUserRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new LockUserResponse()
                {
                    ResponseData = GarreTixService.Instance.LockUser(request.UserId, context)
                });
        }

        /// <summary>
        /// The user id and context go to the service; its answer is wrapped unchanged.
        /// </summary>
        public override Task<UnlockUserResponse> UnlockUser(UnlockUserRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new UnlockUserResponse()
                {
                    ResponseData = GarreTixService.Instance.UnlockUser(request.UserId, context)
                });
        }

        /// <summary>
        /// Password is forwarded as sent in the request, alongside LicenseId and the other profile
        /// fields. AllowedActions becomes a list of ActionType through the private int-list
        /// Convert.
        /// </summary>
        public override Task<SetUserInfoResponse> SetUserInfo(SetUserInfoRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new SetUserInfoResponse()
                {
                    ResponseData = GarreTixService.Instance.SetUserInfo(request.UserId, request.LicenseId, request.UserName, request.Description, request.Login, request.Password, Convert(request.AllowedActions), context)
                });
        }

        /// <summary>
        /// Casting an int to ActionType never throws; a number without a matching member becomes an
        /// unnamed ActionType value, so this step performs no range check.
        /// </summary>
        private List<ActionType> Convert(Google.Protobuf.Collections.RepeatedField<int> allowedActions)
        {
            return allowedActions.Select(x => (ActionType)x).ToList();
        }

        /// <summary>
        /// Arguments go in the order the service takes them: user id, old password, new password,
        /// context.
        /// </summary>
        public override Task<SetPasswordResponse> SetPassword(SetPasswordRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new SetPasswordResponse()
                {
                    ResponseData = GarreTixService.Instance.SetPassword(request.UserId, request.OldPassword, request.Password, context)
                });
        }

        /// <summary>
        /// AddRange takes the service's items directly, so they must already be of the response's
        /// element type; no Convert is involved.
        /// </summary>
        public override Task<GetFreeLicensesResponse> GetFreeLicenses(GetFreeLicensesRequest request, ServerCallContext context)
        {
            GetFreeLicensesResponse result = new GetFreeLicensesResponse();
            result.ResponseData.AddRange(GarreTixService.Instance.GetFreeLicenses(context));
            return 
                Task.FromResult(result);
        }

        /// <summary>
        /// IncludingDeleted is forwarded, and each user goes through the static model-to-wire user
        /// Convert.
        /// </summary>
        public override Task<GetUsersResponse> GetUsers(GetUsersRequest request, ServerCallContext context)
        {
            GetUsersResponse result = new GetUsersResponse();
            result.ResponseData.AddRange(GarreTixService.Instance.GetUsers(request.IncludingDeleted, context).Select(x => Convert(x)));
            return
                Task.FromResult(result);
        }

        /// <summary>
        /// Model-to-wire user copy. Optional strings fall back to empty text, and the three dates
        /// are converted to UTC Timestamps. AllowedActions are sent as ints, and only when the list
        /// exists.
        /// </summary>
        public static UserDefinition Convert(EvnoRio.Model.UserDefinition user)
        {
            UserDefinition result = new UserDefinition()
            {
                Id = user.Id,
                LicenseId = user.LicenseId ?? "",
                Name = user.Name,
                Description = user.Description ?? "",
                Login = user.Login,
                PasswordHash = user.PasswordHash,
                IsLockedOut = user.IsLockedOut,
                CreationUserId = user.CreationUserId ?? "",
                CreationDate = Timestamp.FromDateTime(user.CreationDate.ToUniversalTime()),
                ChangeUserId = user.ChangeUserId ?? "",
                ChangeDate = Timestamp.FromDateTime(user.ChangeDate.ToUniversalTime()),
                LastLoginDate = Timestamp.FromDateTime(user.LastLoginDate.ToUniversalTime())
            };
            if (user.AllowedActions != null)
            {
                result.AllowedActions.AddRange(user.AllowedActions.Select(x => (int)x));
            }
            return result;
        }

        /// <summary>
        /// Wire-to-model user copy, the reverse of the overload above. Timestamp.ToDateTime yields
        /// DateTimes of Kind Utc, so dates come back in UTC rather than in the server-local time
        /// the outbound side read them as. AllowedActions is filled with AddRange, so the model
        /// must create that list itself.
        /// </summary>
        public static EvnoRio.Model.UserDefinition Convert(UserDefinition user)
        {
            EvnoRio.Model.UserDefinition result = new EvnoRio.Model.UserDefinition()
            {
                Id = user.Id,
                LicenseId = user.LicenseId,
                Name = user.Name,
                Description = user.Description,
                Login = user.Login,
                PasswordHash = user.PasswordHash,
                IsLockedOut = user.IsLockedOut,
                CreationUserId = user.CreationUserId,
                CreationDate = user.CreationDate.ToDateTime(),
                ChangeUserId = user.ChangeUserId,
                ChangeDate = user.ChangeDate.ToDateTime(),
                LastLoginDate = user.LastLoginDate.ToDateTime()
            };
            result.AllowedActions.AddRange(user.AllowedActions.Select(x => (ActionType)x));
            return result;
        }

        /// <summary>
        /// No request field is read; the service gets the context alone, and the result goes
        /// through the static user Convert.
        /// </summary>
        public override Task<GetUserInfoResponse> GetUserInfo(GetUserInfoRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new GetUserInfoResponse()
                {
                    ResponseData = Convert(GarreTixService.Instance.GetUserInfo(context))
                });
        }

        /// <summary>
        /// Looks up by the id in the message, without the context.
        /// </summary>
        public override Task<GetUserNameResponse> GetUserName(GetUserNameRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new GetUserNameResponse()
                {
                    ResponseData = GarreTixService.Instance.GetUserName(request.Id)
                });
        }

        /// <summary>
        /// Looks up by login, without the context.
        /// </summary>
        public override Task<GetUserIdResponse> GetUserId(GetUserIdRequest request, ServerCallContext context)
        {
            return 
                Task.FromResult(new GetUserIdResponse()
                {
                    ResponseData = GarreTixService.Instance.GetUserId(request.Login)
                });
        }

        /// <summary>
        /// Takes the same login field as GetUserId but goes through a separate service method.
        /// </summary>
        public override Task<GetExistingUserIdResponse> GetExistingUserId(GetExistingUserIdRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new GetExistingUserIdResponse()
                {
                    ResponseData = GarreTixService.Instance.GetExistingUserId(request.Login)
                });
        }

        /// <summary>
        /// Each group is converted by the UserGroupDefinition overload; an empty result gives an
        /// empty list.
        /// </summary>
        public override Task<GetUserGroupsResponse> GetUserGroups(GetUserGroupsRequest request, ServerCallContext context)
        {
            GetUserGroupsResponse result = new GetUserGroupsResponse();

            result.ResponseData.AddRange(GarreTixService.Instance.GetUserGroups(context).Select(x => Convert(x)));

            return
                Task.FromResult(result);
        }

        /// <summary>
        /// Groups go out with only their audit fields, name and id; no member or rights list is
        /// part of this message.
        /// </summary>
        private UserGroupDefinition Convert(EvnoRio.Model.UserGroupDefinition input)
        {
            return new UserGroupDefinition()
            {
                ChangeDate = Timestamp.FromDateTime(input.ChangeDate.ToUniversalTime()),
                CreationDate = Timestamp.FromDateTime(input.CreationDate.ToUniversalTime()),
                CreationUserId = input.CreationUserId ?? "",
                ChangeUserId = input.ChangeUserId ?? "",
                Description = input.Description ?? "",
                Name = input.Name,
                Id = input.Id ?? ""
            };
        }

        /// <summary>
        /// Looks up by UserName together with the context.
        /// </summary>
        public override Task<GetLicenseInfoResponse> GetLicenseInfo(GetLicenseInfoRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new GetLicenseInfoResponse()
                {
                      ResponseData = Convert(GarreTixService.Instance.GetLicenseInfo(request.UserName, context))
                });
        }

        /// <summary>
        /// Edition, LicenseFile and LicenseKey are copied straight across.
        /// </summary>
        private UserLicenseInfo Convert(EvnoRio.Model.UserLicenseInfo input)
        {
            return new UserLicenseInfo()
            {
                Edition = input.Edition,
                LicenseFile = input.LicenseFile,
                LicenseKey = input.LicenseKey
            };
        }

        /// <summary>
        /// ElementIds is copied into an array, and the service's answer is wrapped unchanged. The
        /// five lock and unlock calls below follow the same shape for elements, diagrams and
        /// folders.
        /// </summary>
        public override Task<LockModelElementsResponse> LockModelElements(LockModelElementsRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new LockModelElementsResponse()
                {
                    ResponseData = GarreTixService.Instance.LockModelElements(request.ProjectId, request.ElementIds.ToArray(), context)
                });
        }

        /// <summary>
        /// Inverse of LockModelElements, with the same project id and id array.
        /// </summary>
        public override Task<UnlockModelElementsResponse> UnlockModelElements(UnlockModelElementsRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new UnlockModelElementsResponse()
                {
                    ResponseData = GarreTixService.Instance.UnlockModelElements(request.ProjectId, request.ElementIds.ToArray(), context)
                });
        }

        /// <summary>
        /// Same shape as LockModelElements, applied to diagram ids.
        /// </summary>
        public override Task<LockDiagramsResponse> LockDiagrams(LockDiagramsRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new LockDiagramsResponse()
                {
                    ResponseData = GarreTixService.Instance.LockDiagrams(request.ProjectId, request.DiagramIds.ToArray(), context)
                });
        }

        /// <summary>
        /// Inverse of LockDiagrams, with the same arguments.
        /// </summary>
        public override Task<UnlockDiagramsResponse> UnlockDiagrams(UnlockDiagramsRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new UnlockDiagramsResponse()
                {
                    ResponseData = GarreTixService.Instance.UnlockDiagrams(request.ProjectId, request.DiagramIds.ToArray(), context)
                });
        }

        /// <summary>
        /// Same shape again, applied to folder ids.
        /// </summary>
        public override Task<LockFoldersResponse> LockFolders(LockFoldersRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new LockFoldersResponse()
                {
                    ResponseData = GarreTixService.Instance.LockFolders(request.ProjectId, request.FolderIds.ToArray(), context)
                });
        }

        /// <summary>
        /// Inverse of LockFolders, with the same arguments.
        /// </summary>
        public override Task<UnlockFoldersResponse> UnlockFolders(UnlockFoldersRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new UnlockFoldersResponse()
                {
                    ResponseData = GarreTixService.Instance.UnlockFolders(request.ProjectId, request.FolderIds.ToArray(), context)
                });
        }

        /// <summary>
        /// This is the only unary handler that translates a service exception itself. The try
        /// covers the service call because the method is not async, so the call runs inside the try
        /// before Task.FromResult is reached. ActiveSessions is formatted with the invariant
        /// culture so the trailer value does not depend on the server's locale.
        /// </summary>
        public override Task<LockProjectResponse> LockProject(LockProjectRequest request, ServerCallContext context)
        {
            try
            {
                return
                    Task.FromResult(new LockProjectResponse()
                    {
                        ResponseData = GarreTixService.Instance.LockProject(request.ProjectId, context)
                    });
            }
            catch (System.ServiceModel.FaultException<EvnoRio.Faults.ProjectCannotBeLockedFault> ex)
            {
                // the refusal reaches the client as the service's other faults do: its type and values in the trailers
                throw new RpcException(new Status(StatusCode.Cancelled, ex.Reason.ToString()), new Metadata
                {
                    { "type", nameof(EvnoRio.Faults.ProjectCannotBeLockedFault) },
                    { "projectId", ex.Detail.ProjectId ?? "" },
                    { "userId", ex.Detail.UserId ?? "" },
                    { "activeSessions", ex.Detail.ActiveSessions.ToString(CultureInfo.InvariantCulture) }
                });
            }
        }

        /// <summary>
        /// No fault translation here; any exception from the service passes to the runtime as in
        /// the other handlers.
        /// </summary>
        public override Task<UnlockProjectResponse> UnlockProject(UnlockProjectRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new UnlockProjectResponse()
                {
                    ResponseData = GarreTixService.Instance.UnlockProject(request.ProjectId, context)
                });
        }

        /// <summary>
        /// Each lock goes through the static LockDefinition Convert.
        /// </summary>
        public override Task<GetLocksResponse> GetLocks(GetLocksRequest request, ServerCallContext context)
        {
            GetLocksResponse result = new GetLocksResponse();

            result.ResponseData.AddRange(GarreTixService.Instance.GetLocks(request.ProjectId, context).Select(x => Convert(x)));

            return
                Task.FromResult(result);
        }

        /// <summary>
        /// Converts one lock. CreationDate goes to a UTC Timestamp, while ValidToTimestamp is
        /// copied unchanged, not converted like CreationDate.
        /// </summary>
        public static LockDefinition Convert(EvnoRio.Model.LockDefinition input)
        {
            return new LockDefinition()
            {
                OwnerUserId = input.OwnerUserId,
                ObjectId = input.ObjectId,
                CreationDate = Timestamp.FromDateTime(input.CreationDate.ToUniversalTime()),
                ValidToTimestamp = input.ValidToTimestamp
            };
        }
        #endregion

        #region Messaging
        /// <summary>
        /// RecipientId and the context go to the service; each message is converted by the static
        /// UserMessage Convert.
        /// </summary>
        public override Task<GetMessagesResponse> GetMessages(GetMessagesRequest request, ServerCallContext context)
        {
            GetMessagesResponse result = new GetMessagesResponse();

            result.ResponseData.AddRange(GarreTixService.Instance.GetMessages(request.RecipientId, context).Select(x => Convert(x)));

            return
                Task.FromResult(result);
        }

        /// <summary>
        /// Every string falls back to empty text. RecipientUserId is the field that MessageSent's
        /// handler compares with the subscriber's user id.
        /// </summary>
        public static UserMessage Convert(EvnoRio.Model.UserMessage input)
        {
            return new UserMessage()
            { 
                Text = input.Text ?? "",
                Title = input.Title ?? "",
                CreationDate = Timestamp.FromDateTime(input.CreationDate.ToUniversalTime()),
                CreationUser = input.CreationUser ?? "",
                CreationUserId = input.CreationUserId ?? "",
                RecipientUserId = input.RecipientUserId ?? ""
            };
        }

        /// <summary>
        /// Reads no request field; each summary is converted by the UserMessageInfo overload.
        /// </summary>
        public override Task<GetMessageInfosResponse> GetMessageInfos(GetMessageInfosRequest request, ServerCallContext context)
        {
            GetMessageInfosResponse result = new GetMessageInfosResponse();

            result.ResponseData.AddRange(GarreTixService.Instance.GetMessageInfos(context).Select(x => Convert(x)));

            return
                Task.FromResult(result);
        }

        /// <summary>
        /// MessageCount is copied, and LastMessageSent is turned into a UTC Timestamp.
        /// </summary>
        private UserMessageInfo Convert(EvnoRio.Model.UserMessageInfo input)
        {
            return new UserMessageInfo()
            {
                UserId = input.UserId ?? "",
                UserName = input.UserName ?? "",
                LastMessageSent = Timestamp.FromDateTime(input.LastMessageSent.ToUniversalTime()),
                MessageCount = input.MessageCount
            };
        }

        /// <summary>
        /// ToDate.ToDateTime gives a UTC DateTime that is passed on as is, not shifted to local
        /// time as GetLogs does.
        /// </summary>
        public override Task<DeleteMessagesResponse> DeleteMessages(DeleteMessagesRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new DeleteMessagesResponse()
                {
                    ResponseData = GarreTixService.Instance.DeleteMessages(request.ToDate.ToDateTime(), context)
                });
        }
        #endregion

        #region User projects
        /// <summary>
        /// Each active user goes through the static user Convert, so the full user record is sent
        /// for each one.
        /// </summary>
        public override Task<GetActiveUsersResponse> GetActiveUsers(GetActiveUsersRequest request, ServerCallContext context)
        {
            GetActiveUsersResponse result = new GetActiveUsersResponse();

            result.ResponseData.AddRange(GarreTixService.Instance.GetActiveUsers(request.ProjectId, context).Select(x => Convert(x)));

            return
               Task.FromResult(result);
        }

        /// <summary>
        /// Same as GetActiveUsers but without a project id.
        /// </summary>
        public override Task<GetAllActiveUsersResponse> GetAllActiveUsers(GetAllActiveUsersRequest request, ServerCallContext context)
        {
            GetAllActiveUsersResponse result = new GetAllActiveUsersResponse();

            result.ResponseData.AddRange(GarreTixService.Instance.GetAllActiveUsers(context).Select(x => Convert(x)));

            return
                 Task.FromResult(result);
        }
        #endregion

        #region User rights
        /// <summary>
        /// Every id list and the rights list are turned into arrays, with each int cast to Right
        /// without a range check. Allow is forwarded as one flag for the whole batch.
        /// </summary>
        public override Task<SetUserRightForItemResponse> SetUserRightForItem(SetUserRightForItemRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new SetUserRightForItemResponse()
                {
                    ResponseData = GarreTixService.Instance.SetUserRightForItem(
                        request.UserIds.ToArray(), request.ItemIds.ToArray(), 
                        request.Rights.Select(x => (Right)x).ToArray(), request.Allow, context)
                });
        }
        /// <summary>
        /// Group variant of SetUserRightForItem, with the same argument order.
        /// </summary>
        public override Task<SetUserGroupRightForItemResponse> SetUserGroupRightForItem(SetUserGroupRightForItemRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new SetUserGroupRightForItemResponse()
                {
                    ResponseData = GarreTixService.Instance.SetUserGroupRightForItem(
                        request.UserGroupIds.ToArray(), request.ItemIds.ToArray(),
                       request.Rights.Select(x => (Right)x).ToArray(), request.Allow, context)
                });
        }

        /// <summary>
        /// Adds the Recursively flag after Allow; otherwise the same as the item variant.
        /// </summary>
        public override Task<SetUserRightForFolderResponse> SetUserRightForFolder(SetUserRightForFolderRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new SetUserRightForFolderResponse()
                {
                    ResponseData = GarreTixService.Instance.SetUserRightForFolder(
                        request.UserIds.ToArray(), request.FolderIds.ToArray(), 
                       request.Rights.Select(x => (Right)x).ToArray(), request.Allow, request.Recursively, context)
                });
        }
        /// <summary>
        /// Solution variant; takes no Recursively flag.
        /// </summary>
        public override Task<SetUserRightForSolutionResponse> SetUserRightForSolution(SetUserRightForSolutionRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new SetUserRightForSolutionResponse()
                {
                    ResponseData = GarreTixService.Instance.SetUserRightForSolution(
                        request.UserIds.ToArray(), request.SolutionIds.ToArray(), 
                       request.Rights.Select(x => (Right)x).ToArray(), request.Allow, context)
                });
        }

        /// <summary>
        /// Group form of SetUserRightForFolder, including Recursively.
        /// </summary>
        public override Task<SetUserGroupRightForFolderResponse> SetUserGroupRightForFolder(SetUserGroupRightForFolderRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new SetUserGroupRightForFolderResponse()
                {
                    ResponseData = GarreTixService.Instance.SetUserGroupRightForFolder(
                        request.UserGroupIds.ToArray(), request.FolderIds.ToArray(), 
                       request.Rights.Select(x => (Right)x).ToArray(), request.Allow, request.Recursively, context)
                });
        }
        
        /// <summary>
        /// Group form of SetUserRightForSolution.
        /// </summary>
        public override Task<SetUserGroupRightForSolutionResponse> SetUserGroupRightForSolution(SetUserGroupRightForSolutionRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new SetUserGroupRightForSolutionResponse()
                {
                    ResponseData = GarreTixService.Instance.SetUserGroupRightForSolution(
                        request.UserGroupIds.ToArray(), request.SolutionIds.ToArray(), 
                       request.Rights.Select(x => (Right)x).ToArray(), request.Allow, context)
                });
        }
        #endregion

        #region System logging
        /// <summary>
        /// The Timestamps arrive in UTC and are shifted to server-local time before reaching the
        /// service; for example, 08:00Z becomes 10:00 on a server at UTC+2. FromDate and ToDate are
        /// read without a null check, so both must be set in the message. Skip and Take are
        /// forwarded unchanged.
        /// </summary>
        public override Task<GetLogsResponse> GetLogs(GetLogsRequest request, ServerCallContext context)
        {
            GetLogsResponse result = new GetLogsResponse();

            result.ResponseData.AddRange(GarreTixService.Instance.GetLogs(
                request.FromDate.ToDateTime().ToLocalTime(), request.ToDate.ToDateTime().ToLocalTime(), NullIfEmpty(request.ProjectId), 
                request.Skip, request.Take, context).Select(x => Convert(x)));

            return
                Task.FromResult(result);
        }

        /// <summary>A message's empty string stands for "no project" (proto3 strings are never null).</summary>
        private static string NullIfEmpty(string value) => string.IsNullOrEmpty(value) ? null : value;

        /// <summary>
        /// Type, an enum on the model, goes out as its int. Arguments is added as a whole, so it
        /// must not be null.
        /// </summary>
        private LogItemDefinition Convert(EvnoRio.Model.LogItemDefinition input)
        {
            LogItemDefinition result = new LogItemDefinition()
            {
                LogDate = Timestamp.FromDateTime(input.LogDate.ToUniversalTime()),
                Type = (int)input.Type
            };
            result.Text = input.Text ?? "";
            result.ProjectId = input.ProjectId ?? "";
            result.UserId = input.UserId ?? "";
            result.Arguments.AddRange(input.Arguments);

            return result;
        }

        /// <summary>
        /// ToDate is optional here: the ?. yields a null DateTime? when the message omits it, and
        /// otherwise a local time as in GetLogs.
        /// </summary>
        public override Task<GetLastLogsResponse> GetLastLogs(GetLastLogsRequest request, ServerCallContext context)
        {
            GetLastLogsResponse result = new GetLastLogsResponse();

            result.ResponseData.AddRange(GarreTixService.Instance.GetLastLogs(
                NullIfEmpty(request.ProjectId), request.ToDate?.ToDateTime().ToLocalTime(), 
                request.Skip, request.Take, context).Select(x => Convert(x)));

            return
                Task.FromResult(result);
        }
        #endregion

        #region Server manager
        /// <summary>
        /// Reads no request field and passes no context.
        /// </summary>
        public override Task<GetVersionResponse> GetVersion(GetVersionRequest request, ServerCallContext context)
        {
            return 
                Task.FromResult(new GetVersionResponse()
                {
                    ResponseData = GarreTixService.Instance.GetVersion()
                });
        }

        /// <summary>
        /// Text, ProjectId and UserId are forwarded without NullIfEmpty, so unset ids arrive as
        /// empty strings. The response stays empty.
        /// </summary>
        public override Task<SendMessageResponse> SendMessage(SendMessageRequest request, ServerCallContext context)
        {
            SendMessageResponse result = new SendMessageResponse();

            GarreTixService.Instance.SendMessage(
                request.Text, request.ProjectId, request.UserId, context);

            return
                Task.FromResult(result);
        }

        /// <summary>
        /// Called without the context. Each entry goes through whichever Convert overload fits the
        /// element type the service returns.
        /// </summary>
        public override Task<GetOpenProjectsResponse> GetOpenProjects(GetOpenProjectsRequest request, ServerCallContext context)
        {
            GetOpenProjectsResponse result = new GetOpenProjectsResponse();

            result.ResponseData.AddRange(GarreTixService.Instance.GetOpenProjects().Select(x => Convert(x)));

          return
                Task.FromResult(result);
        }
        #endregion

        #region Task manager

        /// <summary>
        /// Path and context go to the service; each project is converted by the matching overload.
        /// </summary>
        public override Task<GetTaskProjectsResponse> GetTaskProjects(GetTaskProjectsRequest request, ServerCallContext context)
        {
            GetTaskProjectsResponse result = new GetTaskProjectsResponse();

            result.ResponseData.AddRange(GarreTixService.Instance.GetTaskProjects(request.Path, context).Select(x => Convert(x)));

            return
                 Task.FromResult(result);
        }

        /// <summary>
        /// Name and Path are forwarded as sent, with no NullIfEmpty step.
        /// </summary>
        public override Task<CreateNewTaskProjectResponse> CreateNewTaskProject(CreateNewTaskProjectRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new CreateNewTaskProjectResponse()
                {
                    ResponseData = GarreTixService.Instance.CreateNewTaskProject(request.Name, request.Path, context)
                });
        }

        /// <summary>
        /// Every repeated filter becomes an array, possibly empty. FromDate and ToDate stay UTC
        /// DateTimes here, not converted to local as in GetLogs, and both must be set in the
        /// message.
        /// </summary>
        public override Task<LoadTasksResponse> LoadTasks(LoadTasksRequest request, ServerCallContext context)
        {
            LoadTasksResponse result = new LoadTasksResponse();

            result.ResponseData.AddRange(GarreTixService.Instance.LoadTasks(
                request.ProjectId, request.AssigneesIds.ToArray(), request.FromDate.ToDateTime(), 
                request.ToDate.ToDateTime(), request.Text, request.Sprints.ToArray(), 
                request.Projects.ToArray(), request.Modules.ToArray(), request.Versions.ToArray(), 
                request.Statuses.ToArray(), request.TaskTypes.ToArray(), request.Skip, request.Take,  context)
                .Select(x => Convert(x)));

            return
                Task.FromResult(result);
        }

        /// <summary>
        /// Only Uid, Id and Name reach the client; Uid falls back to empty text.
        /// </summary>
        private TaskDefinition Convert(EvnoRio.Model.TaskDefinition input)
        {
            return new TaskDefinition()
            {
                Uid = input.Uid ?? "",
                Id = input.Id, 
                Name = input.Name ?? ""
            };
        }

        /// <summary>
        /// Project id and context go to the service; its answer is wrapped unchanged.
        /// </summary>
        public override Task<GetNextTaskIdResponse> GetNextTaskId(GetNextTaskIdRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new GetNextTaskIdResponse()
                {
                    ResponseData = GarreTixService.Instance.GetNextTaskId(request.ProjectId, context)
                });
        }
        /// <summary>
        /// TaskRepositoryId is forwarded, and the reply is empty.
        /// </summary>
        public override Task<OpenTaskRepositoryResponse> OpenTaskRepository(OpenTaskRepositoryRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.OpenTaskRepository(request.TaskRepositoryId, context);
            return
                Task.FromResult(new OpenTaskRepositoryResponse()
                {
                });
        }

        #endregion

        #region Common data repository
        /// <summary>
        /// Path and context go to the service; its answer is wrapped unchanged.
        /// </summary>
        public override Task<CreateCommonDataRepositoryResponse> CreateCommonDataRepository(CreateCommonDataRepositoryRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new CreateCommonDataRepositoryResponse()
                {
                    ResponseData = GarreTixService.Instance.CreateCommonDataRepository(request.Path, context)
                });
        }

        /// <summary>
        /// CreateIfNotExists is forwarded with the path.
        /// </summary>
        public override Task<OpenCommonDataRepositoryResponse> OpenCommonDataRepository(OpenCommonDataRepositoryRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new OpenCommonDataRepositoryResponse()
                {
                    ResponseData = GarreTixService.Instance.OpenCommonDataRepository(request.Path, request.CreateIfNotExists, context)
                });
        }

        /// <summary>
        /// The service's DateTime is converted to UTC before it becomes a Timestamp.
        /// </summary>
        public override Task<GetRepositoryItemLastChangeResponse> GetRepositoryItemLastChange(GetRepositoryItemLastChangeRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new GetRepositoryItemLastChangeResponse()
                {
                    ResponseData = Timestamp.FromDateTime(GarreTixService.Instance.GetRepositoryItemLastChange(request.Path, context).ToUniversalTime())
                });
        }

        /// <summary>
        /// Paths is copied into an array, and each returned path and date pair goes through the
        /// StringDatePair overload.
        /// </summary>
        public override Task<GetRepositoryItemLastChangesResponse> GetRepositoryItemLastChanges(GetRepositoryItemLastChangesRequest request, ServerCallContext context)
        {
            GetRepositoryItemLastChangesResponse result = new GetRepositoryItemLastChangesResponse();

            result.ResponseData.AddRange(GarreTixService.Instance.GetRepositoryItemLastChanges(request.Paths.ToArray(), context).Select(x => Convert(x)));
            return
                Task.FromResult(result);
        }

        /// <summary>
        /// A missing date becomes DateTime.MinValue before the UTC step, so the client receives the
        /// earliest possible Timestamp instead of an absent value and must read that as no date.
        /// </summary>
        private StringDatePair Convert(KeyValuePair<string, DateTime?> input)
        {
            StringDatePair result = new StringDatePair()
            {
                Key = input.Key,
                Value = Timestamp.FromDateTime((input.Value ?? DateTime.MinValue).ToUniversalTime())
            };

            return result;
        }

        /// <summary>
        /// Path and context go to the service, and the boolean-style answer is wrapped unchanged.
        /// </summary>
        public override Task<RepositoryItemExistsResponse> RepositoryItemExists(RepositoryItemExistsRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new RepositoryItemExistsResponse()
                {
                    ResponseData = GarreTixService.Instance.RepositoryItemExists(request.Path, context)
                });
        }

        /// <summary>
        /// Folder-only form of RepositoryItemExists.
        /// </summary>
        public override Task<FolderExistsResponse> FolderExists(FolderExistsRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new FolderExistsResponse()
                {
                    ResponseData = GarreTixService.Instance.FolderExists(request.Path, context)
                });
        }

        /// <summary>
        /// File-only form of RepositoryItemExists.
        /// </summary>
        public override Task<FileExistsResponse> FileExists(FileExistsRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new FileExistsResponse()
                {
                    ResponseData = GarreTixService.Instance.FileExists(request.Path, context)
                });
        }

        /// <summary>
        /// The single item goes through the Convert overload that matches the service's return
        /// type.
        /// </summary>
        public override Task<GetRepositoryItemInfoResponse> GetRepositoryItemInfo(GetRepositoryItemInfoRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new GetRepositoryItemInfoResponse()
                {
                    ResponseData = Convert(GarreTixService.Instance.GetRepositoryItemInfo(request.Path, context))
                });
        }
        /// <summary>
        /// Same chunked shape as DownloadProjectData, but keyed by path instead of project id.
        /// </summary>
        public override Task<DownloadFileResponse> DownloadFile(DownloadFileRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new DownloadFileResponse()
                {
                    ResponseData = Convert(GarreTixService.Instance.DownloadFile(request.Path, request.ChunkIndex, request.ChunkSize, request.DownloadingSessionId, context))
                });
        }

        /// <summary>
        /// As in CreateNewProject, an unset uid reaches the service as null through NullIfEmpty.
        /// </summary>
        public override Task<CreateNewFileResponse> CreateNewFile(CreateNewFileRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new CreateNewFileResponse()
                {
                    ResponseData = GarreTixService.Instance.CreateNewFile(request.FileName, context, NullIfEmpty(request.Uid))
                });
        }

        /// <summary>
        /// Uses the same static chunk Convert as UploadProject.
        /// </summary>
        public override Task<UploadFileResponse> UploadFile(UploadFileRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new UploadFileResponse()
                {
                    ResponseData = GarreTixService.Instance.UploadFile(Convert(request.Request), context)
                });
        }

        /// <summary>
        /// Deletes by folder path and id, with IrreversibleDelete, in the same argument order as
        /// RemoveFolder.
        /// </summary>
        public override Task<DeleteFileByIdResponse> DeleteFileById(DeleteFileByIdRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new DeleteFileByIdResponse()
                {
                    ResponseData = GarreTixService.Instance.DeleteFileById(request.FolderPath, request.Id, request.IrreversibleDelete, context)
                });
        }

        /// <summary>
        /// Deletes by the Filename field instead of by id.
        /// </summary>
        public override Task<DeleteFileResponse> DeleteFile(DeleteFileRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new DeleteFileResponse()
                {
                    ResponseData = GarreTixService.Instance.DeleteFile(request.Filename, request.IrreversibleDelete, context)
                });
        }
        #endregion

        #region Server manager
        /// <summary>
        /// Only the context is passed; the service's answer is wrapped unchanged.
        /// </summary>
        public override Task<InitializeServerResponse> InitializeServer(InitializeServerRequest request, ServerCallContext context)
        {
            return 
                Task.FromResult(new InitializeServerResponse() 
                {
                    ResponseData = GarreTixService.Instance.InitializeServer(context)
                });
        }

        /// <summary>
        /// Only the context is passed; the service's answer is wrapped unchanged.
        /// </summary>
        public override Task<ResetServerToDefaultsResponse> ResetServerToDefaults(ResetServerToDefaultsRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new ResetServerToDefaultsResponse()
                {
                    ResponseData = GarreTixService.Instance.ResetServerToDefaults(context)
                });
        }

        /// <summary>
        /// The empty response is created only after the service call returns.
        /// </summary>
        public override Task<ShutDownResponse> ShutDown(ShutDownRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.ShutDown(context);

            return
                Task.FromResult(new ShutDownResponse()
                {
                });
        }

        /// <summary>
        /// Same shape as ShutDown: the service is called first, then an empty reply is built.
        /// </summary>
        public override Task<RestartResponse> Restart(RestartRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.Restart(context);

            return
                Task.FromResult(new RestartResponse()
                {
                });
        }
        #endregion

        #region File repository
        /// <summary>
        /// Id, Name and Description are forwarded as sent; the reply is empty.
        /// </summary>
        public override Task<SetFileInfoResponse> SetFileInfo(SetFileInfoRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.SetFileInfo(
                request.Id,
                request.Name, 
                request.Description, context);
            return
                Task.FromResult(new SetFileInfoResponse()
                {
                });
        }

        /// <summary>
        /// Each wire right entry goes through the wire-to-model UserRightDefinition Convert before
        /// the array is handed over.
        /// </summary>
        public override Task<SetFileUserRightsResponse> SetFileUserRights(SetFileUserRightsRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.SetFileUserRights(
                request.Id, request.UserRights.Select(x => Convert(x)).ToArray(), context);
            return
                Task.FromResult(new SetFileUserRightsResponse()
                {
                });
        }

        /// <summary>
        /// Ints become Right values by plain cast, and the strings are copied as is, so unset ids
        /// arrive as empty strings rather than null.
        /// </summary>
        private EvnoRio.Model.UserRightDefinition Convert(UserRightDefinition input)
        {
            return new EvnoRio.Model.UserRightDefinition()
            {
                UserId = input.UserId,
                GroupId = input.GroupId,
                GroupName = input.GroupName,
                UserName = input.UserName,
                UserRights = input.UserRights.Select(x => (Right)x).ToList()
            };
        }
        #endregion
        #region ...
        /// <summary>
        /// The Timestamp field is forwarded with the context; the reply is empty.
        /// </summary>
        public override Task<ConfirmProcessedRequestResponse> ConfirmProcessedRequest(ConfirmProcessedRequestRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.ConfirmProcessedRequest(request.Timestamp, context);
            return
                Task.FromResult(new ConfirmProcessedRequestResponse()
                {
                });
        }

        /// <summary>
        /// The Enabled flag is forwarded with the context; the reply is empty.
        /// </summary>
        public override Task<SetSystemLoggingResponse> SetSystemLogging(SetSystemLoggingRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.SetSystemLogging(request.Enabled, context);
            return
                Task.FromResult(new SetSystemLoggingResponse()
                {
                });
        }
        #endregion

        #region User settings 
        /// <summary>
        /// The caller's settings come from the service with the context alone and go through the
        /// model-to-wire settings Convert.
        /// </summary>
        public override Task<GetUserSettingsResponse> GetUserSettings(GetUserSettingsRequest request, ServerCallContext context)
        {
            return
                Task.FromResult(new GetUserSettingsResponse()
                {
                    ResponseData = Convert(GarreTixService.Instance.GetUserSettings(context))
                });
        }

        /// <summary>
        /// Converts each setting in order into the message's repeated field.
        /// </summary>
        private UserSettings Convert(EvnoRio.Model.UserSettings input)
        {
            UserSettings result = new UserSettings();
            result.Settings.AddRange(input.Settings.Select(x => Convert(x)));

            return result;
        }

        /// <summary>
        /// An empty Value falls back to empty text; SettingName is copied as is.
        /// </summary>
        private UserSetting Convert(EvnoRio.Model.UserSetting input)
        {
            return new UserSetting()
            {
                SettingName = input.SettingName,
                Value = input.Value ?? ""
            };
        }

        /// <summary>
        /// The whole settings message is turned into the model form before it reaches the service.
        /// </summary>
        public override Task<SetUserSettingsResponse> SetUserSettings(SetUserSettingsRequest request, ServerCallContext context)
        {
            GarreTixService.Instance.SetUserSettings(Convert(request.Settings), context);
            return
                Task.FromResult(new SetUserSettingsResponse()
                {
                });
        }

        /// <summary>
        /// Wire-to-model inverse of the settings copy. It fills the model's Settings list with
        /// AddRange, so the model must create that list itself.
        /// </summary>
        private EvnoRio.Model.UserSettings Convert(UserSettings input)
        {
            EvnoRio.Model.UserSettings result = new EvnoRio.Model.UserSettings();
            result.Settings.AddRange(input.Settings.Select(x => Convert(x)));

            return result;
        }

        /// <summary>
        /// Value is copied as sent, so an unset value arrives as an empty string.
        /// </summary>
        private EvnoRio.Model.UserSetting Convert(UserSetting input)
        {
            return new EvnoRio.Model.UserSetting()
            {
                SettingName = input.SettingName,
                Value = input.Value
            };
        }
        #endregion

        #region Licensing

        /// <summary>
        /// The int is cast to ActionType without a range check before it reaches the service.
        /// </summary>
        public override Task<IsActionAllowedResponse> IsActionAllowed(IsActionAllowedRequest request, ServerCallContext context)
        {
            return 
                Task.FromResult(new IsActionAllowedResponse()
                {
                    ResponseData = GarreTixService.Instance.IsActionAllowed((ActionType)request.ActionType, context)
                });
        }

        /// <summary>
        /// Copies the floating-license answer field by field, because the response mixes text dates
        /// and a status enum.
        /// </summary>
        public override Task<AcquireLicenseResponse> AcquireLicense(AcquireLicenseRequest request, ServerCallContext context)
        {
            AcquireLicenseResponse result = new AcquireLicenseResponse();
            // VersionPublishDate arrives as text and is parsed by the shared Parsers helper, with
            // DateTime.Now as its second argument.
            FloatingLicenseResponse response = GarreTixService.Instance.AcquireFloatingLicense(request.ClientId, request.ProductId, request.Version, GarreTix.Common.Utils.Parsers.ParseDateTimeInvariant(request.VersionPublishDate, DateTime.Now), context);

            result.LicenseKey = response.LicenseKey ?? "";
            result.Email = response.Email ?? "";
            result.Name = response.Name ?? "";
            // Both dates go out as invariant "yyyy-MM-dd" text: a four-digit year, month and day,
            // with the time of day dropped and no dependence on the server's culture.
            result.FromDate = response.FromDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            result.ToDate = response.ToDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            result.LicenseType = response.LicenseType ?? "";
            result.Status = Convert(response.Status);

            return Task.FromResult(result);
        }

        /// <summary>
        /// Maps the service's status onto the wire enum one to one. A value outside the three cases
        /// lands on the default branch and is reported as Success.
        /// </summary>
        private AcquireLicenseResponse.Types.Status Convert(LicenseAcquiringStatus status)
        {
            switch (status)
            {
                case LicenseAcquiringStatus.Success:
                    return AcquireLicenseResponse.Types.Status.Success;
                case LicenseAcquiringStatus.Failure:
                    return AcquireLicenseResponse.Types.Status.Failure;
                case LicenseAcquiringStatus.NoLicenseAvailable:
                    return AcquireLicenseResponse.Types.Status.NoLicenseAvailable;
                default:
                    return AcquireLicenseResponse.Types.Status.Success;
            }
        }

        /// <summary>
        /// ClientId and context go to the service, and the releasing status is mapped by the
        /// overload below.
        /// </summary>
        public override Task<ReleaseLicenseResponse> ReleaseLicense(ReleaseLicenseRequest request, ServerCallContext context)
        {
            return Task.FromResult(new ReleaseLicenseResponse()
            {
                Status = Convert(GarreTixService.Instance.ReleaseFloatingLicense(request.ClientId, context))
            });
        }

        /// <summary>
        /// Same mapping pattern as the acquire status; any unlisted value is reported as Success.
        /// </summary>
        private ReleaseLicenseResponse.Types.Status Convert(LicenseReleasingStatus licenseReleasingStatus)
        {
            switch (licenseReleasingStatus)
            {
                case LicenseReleasingStatus.Success:
                    return ReleaseLicenseResponse.Types.Status.Success;
                case LicenseReleasingStatus.Failure:
                    return ReleaseLicenseResponse.Types.Status.Failure;
                case LicenseReleasingStatus.InvalidLicenseKey:
                    return ReleaseLicenseResponse.Types.Status.InvalidLicenseKey;
                default:
                    return ReleaseLicenseResponse.Types.Status.Success;
            }
        }

        /// <summary>
        /// Makes two service calls with the same product and date: first all floating licenses,
        /// then those still available. The date text is parsed separately for each call, so
        /// DateTime.Now is read twice.
        /// </summary>
        public override Task<GetAvailableFloatingLicensesResponse> GetAvailableFloatingLicenses(GetAvailableFloatingLicensesRequest request, ServerCallContext context)
        {
            GetAvailableFloatingLicensesResponse response = new GetAvailableFloatingLicensesResponse();

            var licenses = GarreTixService.Instance.GetAvailableFloatingLicenses(request.ProductId, GarreTix.Common.Utils.Parsers.ParseDateTimeInvariant(request.VersionPublishDate, DateTime.Now));
            var all_licenses = GarreTixService.Instance.GetAllFloatingLicenses(request.ProductId, GarreTix.Common.Utils.Parsers.ParseDateTimeInvariant(request.VersionPublishDate, DateTime.Now));
            
            // RepeatedField.Add with a collection appends every element of it.
            response.AllLicenses.Add(all_licenses);

            response.AvailableLicenses.Add(licenses);

            return Task.FromResult(response); ;
        }

        /// <summary>
        /// The value returned by GetActiveLicense is sent as its ToString text.
        /// </summary>
        public override Task<GetActiveLicenseResponse> GetActiveLicense(GetActiveLicenseRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetActiveLicenseResponse() {
                
                LicenseType = GarreTixService.Instance.GetActiveLicense(request.ClientId).ToString()
            
            });
        }

        #endregion

        #region Subscriptions
        /// <summary>
        /// Server-streaming call that pushes user messages to one client. It builds a subscriber
        /// for the requested user and attaches a handler that forwards matching messages through
        /// WriteInTurnAsync. It then registers the subscriber with the service, waits for the call
        /// to end and unregisters it. The four other streaming overrides below follow this same
        /// sequence for their own events.
        /// </summary>
        public override async Task MessageSent(SubscribeRequest request, IServerStreamWriter<MessageSentUpdate> responseStream, ServerCallContext context)
        {
            // The subscriber's UserId is taken from the request message.
            UserMessageSubscriber subscriber = new UserMessageSubscriber { UserId = request.UserId, ResponseStream = responseStream };
            // One semaphore per call, with a single slot, shared only by the updates of this
            // stream.
            var writing = new SemaphoreSlim(1);
            subscriber.Update += async (object sender, UserMessageArgs args) =>
            {
                // each message goes to its recipient's sessions only
                if (args.Message.RecipientUserId != subscriber.UserId)
                    return;
                // The recipient check runs before WriteInTurnAsync, so messages for other users
                // never take the semaphore.
                await WriteInTurnAsync(writing, () => WriteMessageAsync(responseStream, args.Message));
            };

            // The handler is attached before the subscriber is registered, so an update raised
            // right after registration already finds it.
            GarreTixService.Instance.AddSubscriber(subscriber);

            // Holds the call open. The token is cancelled when the client cancels, the deadline
            // passes or the call otherwise ends, and only then is the subscriber removed.
            await AwaitCancellation(context.CancellationToken);

            GarreTixService.Instance.RemoveSubscriber(subscriber);
        }

        /// <summary>The updates sent at once come here in parallel, and a stream takes one write at a time.</summary>
        private static async Task WriteInTurnAsync(SemaphoreSlim writing, Func<Task> write)
        {
            // WaitAsync queues the caller without blocking a thread; the next write starts only
            // after Release.
            await writing.WaitAsync();
            try
            {
                await write();
            }
            finally
            {
                // Release sits in finally so that a write which throws still lets the next one in.
                writing.Release();
            }
        }

        /// <summary>
        /// Swallows every exception from WriteAsync, such as a write after the client has gone. The
        /// handler that awaits this is an async void event lambda, where an escaping exception
        /// would be rethrown on the thread pool rather than returned to the code that raised the
        /// event.
        /// </summary>
        private async Task WriteMessageAsync(IServerStreamWriter<MessageSentUpdate> stream, UserMessage message)
        {
            try
            {
                await stream.WriteAsync(new MessageSentUpdate() { Message = message });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike MessageSent, no filter is applied; every change batch the service raises for this
        /// subscriber is written.
        /// </summary>
        public override async Task ObjectsChanged(SubscribeRequest request, IServerStreamWriter<ObjectsChangedUpdate> responseStream, ServerCallContext context)
        {
            ObjectsChangedSubscriber subscriber = new ObjectsChangedSubscriber { UserId = request.UserId, ResponseStream = responseStream };
            var writing = new SemaphoreSlim(1);
            subscriber.Update += async (object sender, ObjectsChangedArgs args) =>
            {
                // args.DataRequests is already a wire batch and is written as is.
                await WriteInTurnAsync(writing, () => WriteObjectsChangedAsync(responseStream, args.DataRequests));
            };

            GarreTixService.Instance.AddSubscriber(subscriber);

            await AwaitCancellation(context.CancellationToken);

            GarreTixService.Instance.RemoveSubscriber(subscriber);
        }

        /// <summary>
        /// Same swallow-everything wrapper as WriteMessageAsync, for change batches.
        /// </summary>
        private async Task WriteObjectsChangedAsync(IServerStreamWriter<ObjectsChangedUpdate> stream, DataRequests requests)
        {
            try
            {
                await stream.WriteAsync(new ObjectsChangedUpdate() { Requests = requests });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns the token into a Task that completes when the token is cancelled. If the token is
        /// already cancelled, Register runs the callback at once, so the returned Task is already
        /// complete and the call ends straight away.
        /// </summary>
        private static Task AwaitCancellation(CancellationToken token)
        {
            var completion = new TaskCompletionSource<object>();
            // SetResult runs only once, because a token fires its callbacks a single time.
            token.Register(() => completion.SetResult(null));
            return completion.Task;
        }

        /// <summary>
        /// Each event's lock list and SetLocked flag go out together in one update.
        /// </summary>
        public override async Task ObjectLockChanged(SubscribeRequest request, IServerStreamWriter<ObjectLockedUpdate> responseStream, ServerCallContext context)
        {
            LockChangedSubscriber subscriber = new LockChangedSubscriber { UserId = request.UserId, ResponseStream = responseStream };
            var writing = new SemaphoreSlim(1);
            subscriber.Update += async (object sender, LockChangedArgs args) =>
            {
                await WriteInTurnAsync(writing, () => WriteObjectLockAsync(responseStream, args.Locks, args.SetLocked));
            };

            GarreTixService.Instance.AddSubscriber(subscriber);

            await AwaitCancellation(context.CancellationToken);

            GarreTixService.Instance.RemoveSubscriber(subscriber);
        }

        private async Task WriteObjectLockAsync(IServerStreamWriter<ObjectLockedUpdate> stream, LockDefinition[] locks, bool setLocked)
        {
            try
            {
                ObjectLockedUpdate update = new ObjectLockedUpdate() { SetLocked = setLocked };
                // AddRange is also inside the try, so a failure while filling the update is
                // swallowed like a failed write.
                update.Ids.AddRange(locks);

                await stream.WriteAsync(update);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each login or logout event carries the user and a LogIn flag, both written in one
        /// update.
        /// </summary>
        public override async Task UserLoggedStatusChanged(SubscribeRequest request, IServerStreamWriter<UserLoggedStatusUpdate> responseStream, ServerCallContext context)
        {
            AuthenticationSubscriber subscriber = new AuthenticationSubscriber { UserId = request.UserId, ResponseStream = responseStream };
            var writing = new SemaphoreSlim(1);
            subscriber.Update += async (object sender, AuthenticationArgs args) =>
            {
                await WriteInTurnAsync(writing, () => WriteUserLoggedStatusAsync(responseStream, args.User, args.LogIn));
            };

            GarreTixService.Instance.AddSubscriber(subscriber);

            await AwaitCancellation(context.CancellationToken);

            GarreTixService.Instance.RemoveSubscriber(subscriber);
        }

        /// <summary>
        /// The user is already a wire UserDefinition; setLoggedIn is copied into SetLoggedIn.
        /// </summary>
        private async Task WriteUserLoggedStatusAsync(IServerStreamWriter<UserLoggedStatusUpdate> stream, UserDefinition user, bool setLoggedIn)
        {
            try
            {
                await stream.WriteAsync(new UserLoggedStatusUpdate() { User = user, SetLoggedIn = setLoggedIn });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each cancellation event carries project id, session id and info text, all written in one
        /// update.
        /// </summary>
        public override async Task ProjectSessionCancelled(SubscribeRequest request, IServerStreamWriter<ProjectSessionCancelledUpdate> responseStream, ServerCallContext context)
        {
            ProjectSessionCancelledSubscriber subscriber = new ProjectSessionCancelledSubscriber { UserId = request.UserId, ResponseStream = responseStream };
            var writing = new SemaphoreSlim(1);
            subscriber.Update += async (object sender, ProjectSessionCancelledArgs args) =>
            {
                await WriteInTurnAsync(writing, () => WriteProjectSessionCancelledAsync(responseStream, args.ProjectId, args.SessionId, args.Info));
            };

            GarreTixService.Instance.AddSubscriber(subscriber);

            await AwaitCancellation(context.CancellationToken);

            GarreTixService.Instance.RemoveSubscriber(subscriber);
        }

        /// <summary>
        /// The three strings go straight into the message; the catch also covers a failure while
        /// building it.
        /// </summary>
        private async Task WriteProjectSessionCancelledAsync(IServerStreamWriter<ProjectSessionCancelledUpdate> stream, string projectId, string sessionId, string info)
        {
            try
            {
                await stream.WriteAsync(new ProjectSessionCancelledUpdate() { ProjectId = projectId, SessionId = sessionId, Info = info });
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
