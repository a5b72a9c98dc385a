/*
 * Serves the per-call operations of the service: object and project locks, lock listing,
 * user-to-user messages, active-user lists, granting and revoking rights on items, folders and
 * solutions, and reading the in-memory activity log. Nearly every public method first resolves the
 * caller from the ServerCallContext with GetCurrentUser. Many then call CheckActionRightsFor and
 * record a LogActivity entry before touching shared state. That state is the messages list, the
 * log list (guarded by locking on itself), the sessions and projectSessions maps, and the
 * Subscribers keys. Changes other clients must see are pushed through the Callback methods, which
 * run subscriber updates on a background task so the calling RPC does not wait for them.
 */
namespace EvnoRio;

using System.Collections.Concurrent;
using System.ServiceModel;
using System.Globalization;
using GarreTix;
using EvnoRio.Model;
using EvnoRio.Faults;
using EvnoRio.Repository;
using Grpc.Core;
using EvnoRio.Results;
using ElleRen;
using Version = System.Version;
using EvnoRio.Service.ServiceGrpc.Subscribers;
using EvnoRio.Service.ServiceGRpc;
using System.Threading.Tasks;
using LockDefinition = EvnoRio.Model.LockDefinition;
using LogItemDefinition = EvnoRio.Model.LogItemDefinition;
using UserDefinition = EvnoRio.Model.UserDefinition;
using UserMessage = EvnoRio.Model.UserMessage;
using UserMessageInfo = EvnoRio.Model.UserMessageInfo;

public partial class GarreTixService : IGarreTixService
{
    #region Object specific actions


    /// <summary>
    /// Returns the count reported by LockManager.Unlock and notifies subscribers only of locks that
    /// were actually released, found by comparing the locks on the folders before and after the
    /// unlock.
    /// </summary>
    public int UnlockFolders(string projectId, string[] folderIds, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.LogActivity(LogItemType.UnlockFolder, null, projectId, user.Id);
        LockManager lockManager = this.GetProjectSession(projectId, false).LockManager;
        // The snapshot must be taken before Unlock, or there is nothing to compare with; e.g.
        // folders A, B, C locked, Unlock frees A and B but C stays, so remainedLocks is {C} and
        // the callback gets A and B.
        List<Lock> oldLocks = lockManager.GetLocks(folderIds);
        int result = lockManager.Unlock(user, folderIds);
        List<Lock> remainedLocks = lockManager.GetLocks(folderIds);
        this.CallbackObjectUnlock(oldLocks
            .Where(x => !remainedLocks.Contains(x))
            .Select(x => new LockDefinition(x))
            .ToArray());
        return result;
    }

    /// <summary>
    /// Locking needs two things. If the project is open, no session of another user may be active,
    /// and all objects are then locked for the caller. The repository reference must be unlocked or
    /// already locked by the caller. A failure in either case raises ProjectCannotBeLockedFault.
    /// </summary>
    public bool LockProject(string projectId, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.LogActivity(LogItemType.LockProject, null, projectId, user.Id);
        var projectSession = this.GetProjectSession(projectId, true);
        if (projectSession != null)
        {
            // A single active session of any other user is enough to refuse; the count passed to
            // the fault is the total number of active sessions, the caller's own included.
            var otherSession = projectSession.ActiveSessions.FirstOrDefault(x => x.User.Id != user.Id);
            if (otherSession != null)
            {
                throw new FaultException<ProjectCannotBeLockedFault>(
                    new ProjectCannotBeLockedFault(
                        projectId,
                        otherSession.User.Id,
                        projectSession.ActiveSessions.Count),
                    new FaultReason("Project cannot be locked."));
            }
            projectSession.LockManager?.LockAll(user);
        }
        ProjectReference? reference = ServerRepository.Default.GetProjectReference(user, projectId);
        // A repeat lock by the current holder is accepted and only refreshes LockedDate; a missing
        // reference also ends in the fault, with a null lock user.
        if (reference != null && (string.IsNullOrEmpty(reference.LockUserId) || reference.LockUserId == user.Id))
        {
            reference.LockedDate = DateTime.Now;
            reference.LockUserId = user.Id;
        }
        else
        {
            throw new FaultException<ProjectCannotBeLockedFault>(
                new ProjectCannotBeLockedFault(
                    projectId, 
                    reference?.LockUserId, 
                    0),
                new FaultReason("Project cannot be locked."));
        }

        return true;
    }

    /// <summary>
    /// Logs the request and returns true on success; a refusal comes back as the fault thrown by
    /// UnlockProjectInternal, not as false.
    /// </summary>
    public bool UnlockProject(string projectId, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.LogActivity(LogItemType.UnlockProject, null, projectId, user.Id);
        this.UnlockProjectInternal(projectId, user);
        return true;
    }

    /// <summary>
    /// Clears the project lock on the repository reference, then releases the caller's object locks
    /// in the open session, if one exists. LockedDate is left unchanged; only LockUserId is reset.
    /// </summary>
    private void UnlockProjectInternal(string projectId, User user)
    {
        ProjectReference? reference = ServerRepository.Default.GetProjectReference(user, projectId);
        // Unlocking goes ahead when the project has no lock user, the caller holds the lock, or
        // the caller is an admin; e.g. locked by "u2" and called by non-admin "u1" gives the
        // fault, while an admin "u1" passes.
        if (reference == null || (reference.LockUserId != user.Id && !string.IsNullOrEmpty(reference.LockUserId) && !user.IsAdmin))
        {
            throw new FaultException<ProjectCannotBeUnlockedFault>(
                new ProjectCannotBeUnlockedFault(
                    projectId,
                    user.Id
                    ),
                new FaultReason("Project cannot be unlocked."));
        }
        reference.LockUserId = null;

        // remove owner object locks for project
        var projectSession = this.GetProjectSession(projectId, true);
        if (projectSession != null)
        {
            projectSession.LockManager?.UnlockAll(user);
        }
    }

    /// <summary>
    /// Lists the locks of an open project as LockDefinitions, keeping only those with a positive
    /// ValidToTimestamp; a project without a session yields an empty list rather than a fault.
    /// </summary>
    public List<LockDefinition> GetLocks(string projectId, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.LogActivity(LogItemType.GetLocks, null, projectId, user.Id);
        var projectSession = this.GetProjectSession(projectId, true);
        if (projectSession == null) 
        {
            return new List<LockDefinition>();
        }
        List<LockDefinition> result = projectSession.LockManager
            .GetLocks()
            .Where(x => x.ValidToTimestamp > 0)
            .Select(x => new LockDefinition(x))
            .ToList();
        return result;
    }

    /// <summary>
    /// Returns the conversation between the caller and recipientId in both directions, in the order
    /// the messages were stored.
    /// </summary>
    public List<UserMessage> GetMessages(string recipientId, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.CheckActionRightsFor(user, ActionType.ViewMessages);
        this.LogActivity(LogItemType.GetMessages, null, null, user.Id);
        List<UserMessage> result = this.messages
            .Where(x => 
                (x.RecipientUserId == recipientId && x.CreationUserId == user.Id) || 
                (x.RecipientUserId == user.Id && x.CreationUserId == recipientId))
            .ToList();
        return result;
    }

    /// <summary>
    /// Builds one summary per message sender over all stored messages: the sender's id and name,
    /// how many messages they created, and the newest CreationDate among them.
    /// </summary>
    public List<UserMessageInfo> GetMessageInfos(ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.CheckActionRightsFor(user, ActionType.ViewMessageInfos);
        this.LogActivity(LogItemType.GetMessageInfos, null, null, user.Id);
        var groups = this.messages.GroupBy(x => x.CreationUserId);
        List<UserMessageInfo> result = new();
        foreach (var item in groups)
        {
            result.Add(
                new UserMessageInfo()
                {
                    UserId = item.Key,
                    MessageCount = item.Count(),
                    LastMessageSent =
                        item
                        .Select(x => x.CreationDate)
                        .OrderByDescending(x => x)
                        .FirstOrDefault(),
                    UserName = this.GetUserName(item.Key)
                });
        }
        return result;
    }

    /// <summary>
    /// Removes every stored message created at or before toDate (the bound is inclusive) and
    /// returns true; only the in-memory list changes here.
    /// </summary>
    public bool DeleteMessages(DateTime toDate, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.CheckActionRightsFor(user, ActionType.DeleteMessages);
        this.LogActivity(LogItemType.DeleteMessages, toDate.ToString(NumberFormatInfo.InvariantInfo), null, user.Id);
        this.messages.RemoveAll(x => x.CreationDate <= toDate);
        return true;
    }

    /// <summary>
    /// Lists the users with an active session in the given project, each once; duplicates are
    /// collapsed by Distinct on the User instances, as User's equality defines it.
    /// </summary>
    public List<UserDefinition> GetActiveUsers(string projectId, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.CheckActionRightsFor(user, ActionType.ListActiveUsers);
        this.LogActivity(LogItemType.GetActiveUsers, null, projectId, user.Id);
        var result = new List<UserDefinition>();
        var projectSession = this.GetProjectSession(projectId, true);
        if (projectSession == null)
        {
            return result;
        }
        result.AddRange(
            projectSession
                .ActiveSessions
                .Select(x => x.User)
                .Distinct()
                .Select(x => new UserDefinition(x)));
        return result;
    }

    /// <summary>
    /// Lists every user with any session on the server, keyed by user id so a user with several
    /// sessions appears once, taken from the first session met.
    /// </summary>
    public List<UserDefinition> GetAllActiveUsers(ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.CheckActionRightsFor(user, ActionType.ListAllActiveUsers);
        this.LogActivity(LogItemType.GetAllActiveUsers, null, null, user.Id);
        var result = new Dictionary<string, UserDefinition>();
        foreach (var item in this.sessions)
        {
            User session = item.Value.User;
            if (!result.ContainsKey(session.Id))
            {
                result.Add(session.Id, new UserDefinition(session));
            }
        }
        return result.Values.ToList();
    }

    /// <summary>
    /// Throws a service exception with status PermissionDenied, carrying the action name and the
    /// user id, when IsActionAllowedFor refuses; DebuggerStepThrough makes the debugger step over
    /// this helper.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    private void CheckActionRightsFor(User user, ActionType actionType)
    {
        if (!this.IsActionAllowedFor(user, actionType))
        {
            throw CreateServiceException("Action is not allowed", nameof(NotAllowedActionFault), StatusCode.PermissionDenied,
                new Service.Service.ExceptionParameter("action", actionType.ToString()), new Service.Service.ExceptionParameter("userId", user.Id));
        }
    }

    /// <summary>
    /// Same lookup as GetActiveUsers but returns distinct user ids and does neither a rights check
    /// nor logging; an unopened project gives an empty list.
    /// </summary>
    private List<string> GetActiveUserIds(string projectId, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        var result = new List<string>();
        var projectSession = this.GetProjectSession(projectId, true);
        if (projectSession == null)
        {
            return result;
        }
        result.AddRange(projectSession
                .ActiveSessions
                .Select(x => x.User.Id)
                .Distinct());
        return result;
    }

    #endregion

    #region Rights

    /// <summary>
    /// Adds or removes, by the allow flag, the given rights for every listed user on every listed
    /// item. Items that FindItem cannot find for the caller are skipped without error, and the
    /// method always returns true.
    /// </summary>
    public bool SetUserRightForItem(string[] userIds, string[] itemIds, Right[] rights, bool allow, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.LogActivity(LogItemType.SetUserRightsForItem, null, null, user.Id);
        var users = ServerRepository.Default.GetUsers(userIds, true);
        foreach (string itemId in itemIds)
        {
            IRepositoryItem? item = ServerRepository.Default.FindItem(user, itemId, false);
            if (item != null)
            {
                foreach (User to in users)
                {
                    if (allow)
                    {
                        item.AddRights(to, rights);
                    }
                    else
                    {
                        item.RemoveRights(to, rights);
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Group counterpart of SetUserRightForItem: each found item gets the rights added or removed
    /// for every listed user group, and missing items are skipped.
    /// </summary>
    public bool SetUserGroupRightForItem(string[] userGroupIds, string[] itemIds, Right[] rights, bool allow, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.LogActivity(LogItemType.SetUserGroupRightsForItem, null, null, user.Id);
        var userGroups = ServerRepository.Default.GetUserGroups(userGroupIds);
        foreach (string itemId in itemIds)
        {
            IRepositoryItem? item = ServerRepository.Default.FindItem(user, itemId, false);
            if (item != null)
            {
                foreach (UserGroup to in userGroups)
                {
                    if (allow)
                    {
                        item.AddRights(to, rights);
                    }
                    else
                    {
                        item.RemoveRights(to, rights);
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Applies the rights to each found folder and, when recursively is set, to all folders below
    /// it; e.g. folder F with subfolder G, which holds H, changes F, G and H, while without the
    /// flag only F changes.
    /// </summary>
    public bool SetUserRightForFolder(string[] userIds, string[] folderIds, Right[] rights, bool allow, bool recursively, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.LogActivity(LogItemType.SetUserRightsForFolder, null, null, user.Id);
        var users = ServerRepository.Default.GetUsers(userIds, true);
        foreach (string folderId in folderIds)
        {
            List<Folder> toChange = new List<Folder>();
            Folder? parent = ServerRepository.Default.FindFolder(folderId);
            if (parent != null)
            {
                toChange.Add(parent);
                if (recursively)
                {
                    toChange.AddRange(parent.GetRecursivelyAllSubFolders());
                }
                foreach (Folder folder in toChange)
                {
                    foreach (User to in users)
                    {
                        if (allow)
                        {
                            folder.AddRights(to, rights);
                        }
                        else
                        {
                            folder.RemoveRights(to, rights);
                        }
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Adds or removes the rights for every listed user on each solution that FindSolution finds;
    /// unknown solution ids are skipped, and the result is always true.
    /// </summary>
    public bool SetUserRightForSolution(string[] userIds, string[] solutionIds, Right[] rights, bool allow, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.LogActivity(LogItemType.SetUserRightsForSolution, null, null, user.Id);
        var users = ServerRepository.Default.GetUsers(userIds, true);
        foreach (string solutionId in solutionIds)
        {
            List<Solution> toChange = new List<Solution>();
            Solution? solution = ServerRepository.Default.FindSolution(solutionId);
            if (solution != null)
            {
                toChange.Add(solution);
                foreach (User to in users)
                {
                    if (allow)
                    {
                        solution.AddRights(to, rights);
                    }
                    else
                    {
                        solution.RemoveRights(to, rights);
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Group counterpart of SetUserRightForFolder, with the same optional walk over all subfolders
    /// of each found folder.
    /// </summary>
    public bool SetUserGroupRightForFolder(string[] userGroupIds, string[] folderIds, Right[] rights, bool allow, bool recursively, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.LogActivity(LogItemType.SetUserGroupRightsForFolder, null, null, user.Id);
        var groups = ServerRepository.Default.GetUserGroups(userGroupIds);
        foreach (string folderId in folderIds)
        {
            List<Folder> toChange = new List<Folder>();
            Folder? parent = ServerRepository.Default.FindFolder(folderId);
            if (parent != null)
            {
                toChange.Add(parent);
                if (recursively)
                {
                    toChange.AddRange(parent.GetRecursivelyAllSubFolders());
                }
                foreach (Folder folder in toChange)
                {
                    foreach (UserGroup group in groups)
                    {
                        if (allow)
                        {
                            folder.AddRights(group, rights);
                        }
                        else
                        {
                            folder.RemoveRights(group, rights);
                        }
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Group counterpart of SetUserRightForSolution: rights are added or removed for each group on
    /// each found solution.
    /// </summary>
    public bool SetUserGroupRightForSolution(string[] userGroupIds, string[] solutionIds, Right[] rights, bool allow, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.LogActivity(LogItemType.SetUserGroupRightsForSolution, null, null, user.Id);
        var groups = ServerRepository.Default.GetUserGroups(userGroupIds);
        foreach (string solutionId in solutionIds)
        {
            List<Solution> toChange = new List<Solution>();
            Solution? solution = ServerRepository.Default.FindSolution(solutionId);
            if (solution != null)
            {
                toChange.Add(solution);
                foreach (UserGroup group in groups)
                {
                    if (allow)
                    {
                        solution.AddRights(group, rights);
                    }
                    else
                    {
                        solution.RemoveRights(group, rights);
                    }
                }
            }
        }
        return true;
    }

    #endregion

    #region Logging

    /// <summary>
    /// Pages through log entries inside an inclusive date range, optionally for a single project,
    /// in stored order, oldest first. ToList runs inside the lock, so the whole enumeration happens
    /// while the log is held; e.g. skip 20, take 10 returns the 21st to 30th matching entries.
    /// </summary>
    public List<LogItemDefinition> GetLogs(DateTime fromDate, DateTime toDate, string? projectId, int skip, int take, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.CheckActionRightsFor(user, ActionType.ListLogs);
        lock (this.log)
        return this.log
            .Where(x => x.LogDate >= fromDate && x.LogDate <= toDate && (projectId == null || x.ProjectId == projectId))
            .Skip(skip)
            .Take(take)
            .ToList();
    }

    /// <summary>
    /// Pages through log entries newest first, optionally capped at toDate and limited to one
    /// project; skip 0, take 50 gives the 50 most recent matches.
    /// </summary>
    public List<LogItemDefinition> GetLastLogs(string? projectId, DateTime? toDate, int skip, int take, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.CheckActionRightsFor(user, ActionType.ListLogs);
        lock (this.log)
        return this.log
            .Where(x => (!toDate.HasValue || x.LogDate <= toDate.Value) && (projectId == null || x.ProjectId == projectId))
            .OrderByDescending(x => x.LogDate)
            .Skip(skip)
            .Take(take)
            .ToList();
    }

    public string GetVersion()
    {
        Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version!;
        return version.Major + "." + version.Minor.ToString("00") + "." + version.Build + "." + version.Revision;
    }

    /// <summary>
    /// The form of LogActivity that the other pieces call: the user's id comes as user or param3, an object's id
    /// and further values go into the arguments.
    /// </summary>
    private void LogActivity(LogItemType type, string? text = null, string? projectId = null, string? user = null, string? objectId = null, string? param3 = null)
    {
        // When user is given, param3 becomes an extra argument after objectId; when user is null,
        // param3 serves as the user id instead. Nulls are dropped, e.g. (user null, objectId "o1",
        // param3 "u7") logs user "u7" with arguments ["o1"].
        LogActivity(type, text, projectId, user ?? param3, new[] { objectId, user == null ? null : param3 }.Where(x => x != null).ToArray());
    }

    /// <summary>
    /// Appends the entry under the log lock, then writes its text to the system log outside the
    /// lock.
    /// </summary>
    private void LogActivity(LogItemType type, string? text, string? projectId, string? userId, params string[] arguments)
    {
        LogItemDefinition item = new LogItemDefinition(DateTime.Now, type, text, projectId, userId, arguments);
        lock (this.log)
        {
            this.log.Add(item);
            // One entry is dropped per add, the oldest at index 0, so the list works as a bounded
            // buffer that stays at logLimit once full.
            if (this.log.Count > this.logLimit)
            {
                this.log.RemoveAt(0);
            }
        }
        this.SystemLog(item?.ToString(), true);
    }

    /// <summary>
    /// Stores a new message from the caller to toUserId, logs it, saves the message list when
    /// enough has changed, and notifies message subscribers.
    /// </summary>
    public void SendMessage(string text, string? projectId, string toUserId, ServerCallContext context)
    {
        User user = this.GetCurrentUser(context);
        this.CheckActionRightsFor(user, ActionType.SendMessage);
        UserMessage message =
            new UserMessage()
            {
                CreationDate = DateTime.Now,
                CreationUserId = user.Id,
                CreationUser = user.Login,
                Text = text,
                Title = "",
                RecipientUserId = toUserId
            };
        this.messages.Add(message);
        // The log entry records the recipient id in its user field, not the sender's.
        this.LogActivity(LogItemType.Message, text, projectId, toUserId);
        // Math.Abs also triggers a save after the count falls, e.g. after DeleteMessages; with 100
        // messages at the last save, the 121st message gives a difference of 21 and saves.
        if (Math.Abs(this.lastSavedMessages - this.messages.Count) > 20 || DateTime.Now.Subtract(this.messagesLastSaveDate).TotalMinutes > 5)
        {
            // save messages if more than 20 messages have been sent since last saving
            // or more than 5 minutes since last saving.
            this.SaveMessages();
        }
        this.CallbackMessageSent(message);
    }

    #endregion

    #region Callbacks

    /// <summary>
    /// Hands the message, converted to its gRPC form, to every UserMessageSubscriber in parallel on
    /// a background task; the sender does not wait for it and sees no exception raised inside it.
    /// </summary>
    private void CallbackMessageSent(UserMessage message)
    {
        Task.Factory.StartNew(() =>
        {
            this.Subscribers.Keys.OfType<UserMessageSubscriber>()
                .AsParallel()
                .ForAll(x =>
                {
                    x.Update(x, new UserMessageArgs() { Message = GarreTixGrpcServiceImplementation.Convert(message) });
                });
        });
    }

    /// <summary>
    /// Notifies every AuthenticationSubscriber in the background that the user logged in, with
    /// LogIn set to true.
    /// </summary>
    private void CallbackUserLoggedIn(UserDefinition user)
    {
        Task.Factory.StartNew(() =>
        {
            this.Subscribers.Keys.OfType<AuthenticationSubscriber>()
                .AsParallel()
                .ForAll(x =>
                {
                    x.Update(x, new AuthenticationArgs() { User = GarreTixGrpcServiceImplementation.Convert(user), LogIn = true });
                });
        });
    }

    private void ClearInactiveSessions()
    {

    }

    /// <summary>
    /// Same broadcast as CallbackUserLoggedIn, with LogIn set to false to report a logout.
    /// </summary>
    private void CallbackUserLoggedOut(UserDefinition user)
    {
        Task.Factory.StartNew(() =>
        {
            this.Subscribers.Keys.OfType<AuthenticationSubscriber>()
                .AsParallel()
                .ForAll(x =>
                {
                    x.Update(x, new AuthenticationArgs() { User = GarreTixGrpcServiceImplementation.Convert(user), LogIn = false });
                });
        });
    }

    /// <summary>
    /// Tells every ProjectSessionCancelledSubscriber, in the background, which project session was
    /// cancelled, passing the info text along.
    /// </summary>
    private void CallbackProjectSessionCancelled(string projectId, string sessionId, string info)
    {
        Task.Factory.StartNew(() =>
        {
            this.Subscribers.Keys.OfType<ProjectSessionCancelledSubscriber>()
                .AsParallel()
                .ForAll(x =>
                {
                    x.Update(x, new ProjectSessionCancelledArgs() { ProjectId = projectId, SessionId = sessionId, Info = info });
                });
        });
    }
    #endregion

    /// <summary>
    /// Lists a ProjectDefinition for each project session that holds a reference; entries with a
    /// null session or a null reference are filtered out before the null-forgiving access.
    /// </summary>
    public List<ProjectDefinition> GetOpenProjects()
    {
        return this.projectSessions
            .Where(x => x.Value?.Reference != null)
            .Select(x => new ProjectDefinition(x.Value!.Reference!))
            .ToList();
    }

}
