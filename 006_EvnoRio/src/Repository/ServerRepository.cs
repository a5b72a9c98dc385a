/*
 * Keeps an in-memory store of solutions (each with a tree of folders and file or project
 * references), users and user groups, and persists it as one XML file. Load fills the lists from
 * that file and remembers its path; Save writes the lists back to the same path through a
 * temporary file. Path-based lookups resolve the first segment to a solution's root folder and
 * walk item names below it, checking the caller's rights through CheckRights. Item contents live
 * as separate ".dat" files named after item ids, which the copy methods duplicate alongside the
 * tree entries. Most callers reach the store through the lazily created Default instance.
 */
using ElleRen.Core;
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using System.Diagnostics;
using EvnoRio.Exceptions;

namespace EvnoRio.Repository
{
	public class ServerRepository
	{
		/// <summary>
		/// Only Load, the Add and Remove methods, CreateUser and CreateAdminUser change these
		/// lists; the public properties hand out read-only wrappers.
		/// </summary>
		List<Solution> solutions = new List<Solution>();
		List<User> users = new List<User>();
		List<UserGroup> groups = new List<UserGroup>();

		/// <summary>
		/// Backing field for Default; it is replaced wholesale by ResetDefaultRespository.
		/// </summary>
		static ServerRepository _default;

		/// <summary>
		/// Despite the name this is the plain default admin password; CreateAdminUser hashes it
		/// every time it creates or resets the admin account.
		/// </summary>
		const string defaultAdminPasswordHash = "SimAdmin123";

		/// <summary>
		/// Lazily creates the shared instance on first access, so it starts with only the admin
		/// user until Load is called on it.
		/// </summary>
		public static ServerRepository Default
		{
			get
			{
				if (_default == null)
				{
					_default = new ServerRepository();
				}
				return _default;
			}
		}

		string dataFileName;

		public string DataFileName
		{
			get
			{
				return dataFileName;
			}
		}

		/// <summary>
		/// The wrapper stops callers from adding or removing solutions directly, but the Solution
		/// objects themselves stay mutable.
		/// </summary>
		public IList<Solution> Solutions
		{
			get
			{
				return solutions.AsReadOnly();
			}
		}

		public IList<User> Users
		{
			get
			{
				return users.AsReadOnly();
			}
		}

		public IList<UserGroup> Groups
		{
			get
			{
				return groups.AsReadOnly();
			}
		}

		/// <summary>
		/// A fresh instance already contains an admin user, so Save or CheckRights work before
		/// anything is loaded.
		/// </summary>
		public ServerRepository()
		{
			CreateAdminUser();
		}

		/// <summary>
		/// Looks up the "admin" login among all users, deleted ones included; an existing admin
		/// keeps its data but has its password hash reset to the default.
		/// </summary>
		private User CreateAdminUser()
		{
			var adminUser = users.FirstOrDefault(x => x.Login == "admin");
			if (adminUser == null)
			{
				adminUser = new User
				{
					IsAdmin = true,
					Login = "admin",
					CreationDate = DateTime.Now,
					ChangeDate = DateTime.Now,
					ChangeUserId = "admin",
					CreationUserId = "admin",
					Name = "admin",
					Description = "System Admin User",
					PasswordHash = CryptoUtils.GetPasswordHash(defaultAdminPasswordHash),
					AllowedActions = new List<ActionType> { ActionType.All },
				};
				users.Add(adminUser);
				return adminUser;
			}
			else
			{
				// reset password
				adminUser.PasswordHash = CryptoUtils.GetPasswordHash(defaultAdminPasswordHash);
				return adminUser;
			}
		}

		/// <summary>
		/// Returns false when a non-deleted solution already has the same id or, ignoring case, the
		/// same name; deleted solutions do not block reuse of a name.
		/// </summary>
		public bool AddSolution(Solution solution, User author)
		{
			if (SolutionExists(solution.Id, solution.Name))
			{
				return false;
			}

			// Any id the caller set is replaced, so read solution.Id after the call rather than
			// before.
			solution.Id = Guid.NewGuid().ToString();
			solution.CreationUserId = author.Id;
			solution.ChangeUserId = author.Id;
			solution.CreationDate = DateTime.Now;
			solution.ChangeDate = DateTime.Now;

			solutions.Add(solution);

			return true;
		}

		private bool SolutionExists(string id, string name)
		{
			return solutions.Any(x => !x.IsDeleted && (x.Id == id || string.Equals(x.Name, name, StringComparison.InvariantCultureIgnoreCase)));
		}

		private void RemoveSolution(Solution solution)
		{
			solutions.Remove(solution);
		}

		/// <summary>
		/// Also finds solutions that are already soft-deleted, so a second call with
		/// irreversibleDelete set removes one marked earlier.
		/// </summary>
		public bool RemoveSolution(string id, bool irreversibleDelete = false)
		{
			var solution = solutions.FirstOrDefault(x => x.Id == id);
			if (solution == null)
			{
				return false;
			}

			if (irreversibleDelete)
				solutions.Remove(solution);
			else
				solution.IsDeleted = true;

			return true;
		}

		public void AddUser(User user)
		{
			users.Add(user);
		}

		public void RemoveUser(User user)
		{
			users.Remove(user);
		}

		public void AddUserGroup(UserGroup userGroup)
		{
			groups.Add(userGroup);
		}

		public void RemoveUserGroup(UserGroup userGroup)
		{
			groups.Remove(userGroup);
		}

		public List<IFolderItem> GetFolderItems(User user, string folderPath, string pattern = null, bool allSubFolders = false)
		{
			var folder = GetFolder(user, folderPath);

			return GetFolderItems(user, folder, pattern, allSubFolders);
		}

		/// <summary>
		/// A null folder yields an empty list, while a missing List right yields null, so callers
		/// must tell the two apart.
		/// </summary>
		public List<IFolderItem> GetFolderItems(User user, Folder folder, string pattern = null, bool allSubFolders = false)
		{
			if (folder == null)
			{
				return new List<IFolderItem>();
			}

			if (!CheckRights(folder, user, Right.List))
			{
				return null;
			}

			var items = folder.Items.Where(x => !x.IsDeleted).ToList();

			if (allSubFolders == true)
			{
				// Only the direct subfolders are captured here; deeper levels are added by the
				// recursive call, which receives allSubFolders as true.
				var subfolders = items.OfType<Folder>().ToList();

				foreach (var subfolder in subfolders)
				{
					items.AddRange(GetFolderItems(user, subfolder, pattern, true));
				}
			}

			// The filter runs after recursion on the combined list, and nested results were
			// already filtered by their own call, so every returned name matches the pattern.
			if (!string.IsNullOrWhiteSpace(pattern))
			{
				var re = new Regex(StringUtils.WildcardToRegex(pattern));

				items = items.Where(x => !x.IsDeleted && re.IsMatch(x.Name)).ToList();
			}

			return items.ToList();
		}

		/// <summary>
		/// A path without "/" is treated as a solution root and resolved through GetFolder, which
		/// also checks the Read right.
		/// </summary>
		public IFolderItem GetFolderItem(User user, string itemPath, bool checkRights = true)
		{
			var index = itemPath.LastIndexOf('/');

			// Top level folder.
			if (index == -1)
			{
				return GetFolder(user, itemPath);
			}

			// For "Sol/Docs/a.txt" the parent path is "Sol/Docs" and the item name is "a.txt",
			// matched ignoring case among non-deleted items.
			var subPath = itemPath.Substring(0, index);
			var folder = GetFolder(user, subPath);

			if (folder == null)
			{
				Debug.WriteLine("Can not get folder item because sub path cannot be found. SubPath = \"" + subPath + "\"");

				return null;
			}

			var itemName = itemPath.Substring(index + 1);

			var items = from item in folder.Items
						where !item.IsDeleted && string.Equals(item.Name, itemName, StringComparison.InvariantCultureIgnoreCase)
						select item;

			var result = items.FirstOrDefault();

			if (result == null)
			{
				Debug.WriteLine("Can not get folder item. ItemPath = \"" + itemPath + "\".");
				return null;
			}

			if (checkRights && !CheckRights(result, user, Right.Read))
			{
				return null;
			}

			return result;
		}

		/// <summary>
		/// Only one leading and one trailing "/" are stripped, so "/Sol/Docs/" is split into "Sol"
		/// and "Docs".
		/// </summary>
		public Folder GetFolder(User user, string folderPath)
		{
			if (folderPath.StartsWith("/"))
			{
				folderPath = folderPath.Substring(1);
			}

			if (folderPath.EndsWith("/"))
			{
				folderPath = folderPath.Remove(folderPath.Length - 1);
			}

			var paths = folderPath.Split('/');
			Folder currentFolder = null;

			var firstPart = paths.FirstOrDefault();

			if (firstPart != null)
			{
				// The first segment is matched against the root folder names of non-deleted
				// solutions, ignoring case.
				var solution = solutions.FirstOrDefault(x => !x.IsDeleted && string.Equals(x.RootFolder.Name, firstPart, StringComparison.InvariantCultureIgnoreCase));

				currentFolder = solution?.RootFolder;
			}

			if (currentFolder == null)
			{
				Debug.WriteLine("Can not get folder item because the root folder can not be found: " + firstPart);
				return null;
			}

			foreach (var pathPart in paths.Skip(1))
			{
				var items = from item in currentFolder.Items
							where !item.IsDeleted && string.Equals(item.Name, pathPart, StringComparison.InvariantCultureIgnoreCase)
							select item;

				// Each later segment must match a non-deleted item whose TryGetFolder result is
				// not null; otherwise the walk stops with null.
				currentFolder = items.FirstOrDefault()?.TryGetFolder(user, this);

				if (currentFolder == null)
				{

					Debug.WriteLine("Can not get folder item because an intermediate folder cannot be found: " + pathPart);
					return null;
				}
			}

			// Read is checked only on the final folder, not on the intermediate ones walked
			// through.
			if (!CheckRights(currentFolder, user, Right.Read))
			{
				return null;
			}

			return currentFolder;
		}

		/// <summary>
		/// Works like GetFolder but matches exact ids instead of names and does not skip deleted
		/// solutions when resolving the root.
		/// </summary>
		public Folder GetFolderByIdPath(User user, string folderIdPath)
		{
			var paths = folderIdPath.Split('/');
			Folder currentFolder = null;

			var firstPart = paths.FirstOrDefault();

			if (firstPart != null)
			{
				var solution = solutions.FirstOrDefault(x => x.RootFolder.Id == firstPart);
				currentFolder = solution?.RootFolder;
			}

			if (currentFolder == null)
			{
				Debug.WriteLine("Can not get folder file because the root folder can not be found: " + firstPart);
				return null;
			}

			foreach (var pathPart in paths.Skip(1))
			{
				currentFolder = currentFolder.Items.FirstOrDefault(x => x.Id == pathPart).TryGetFolder(user, this);

				if (currentFolder == null)
				{
					Debug.WriteLine("Can not get folder file because an intermediate folder can not be found: " + pathPart);
					return null;
				}
			}

			if (!CheckRights(currentFolder, user, Right.Read))
			{
				return null;
			}

			return currentFolder;
		}

		/// <summary>
		/// Load must have run first, because it is what sets dataFileName.
		/// </summary>
		public void Save()
		{
			var tmpFileName = dataFileName + ".tmp";
			var directory = Path.GetDirectoryName(tmpFileName);

			if (!Directory.Exists(directory))
			{
				Directory.CreateDirectory(directory);
			}

			// Writing to the ".tmp" file first means a failure while serializing leaves the
			// existing data file as it was.
			using (var writer = new XmlTextWriter(tmpFileName, Encoding.UTF8))
			{
				writer.WriteStartDocument();
				writer.WriteStartElement("repository");

				SaveSolutions(writer);
				SaveUsers(writer);
				SaveGroups(writer);

				writer.WriteEndElement();
				writer.WriteEndDocument();
				writer.Flush();
			}

			// The old file is deleted before the move because File.Move will not overwrite an
			// existing target.
			File.Delete(dataFileName);
			File.Move(tmpFileName, dataFileName);
		}

		private void SaveSolutions(XmlTextWriter writer)
		{
			writer.WriteStartElement("solutions");

			foreach (var solution in solutions)
			{
				solution.Save(writer);
			}

			writer.WriteEndElement();
		}

		private void SaveUsers(XmlTextWriter writer)
		{
			writer.WriteStartElement("users");

			foreach (var user in users)
			{
				user.Save(writer);
			}

			writer.WriteEndElement();
		}

		private void SaveGroups(XmlTextWriter writer)
		{
			writer.WriteStartElement("groups");

			foreach (var group in groups)
			{
				group.Save(writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// The path is kept even when the file does not exist, so a later Save creates it there.
		/// </summary>
		public void Load(string dataFileName)
		{
			this.dataFileName = dataFileName;

			if (!File.Exists(dataFileName))
			{
				return;
			}

			var xml = XDocument.Load(dataFileName);

			var xRepo = xml.Element("repository");
			var xUsers = xRepo.Element("users")?.Elements("user");

			// Only users are cleared before loading; groups and solutions are appended to the
			// current lists.
			users.Clear();
			var alreadyExistingLicenseIds = new HashSet<string>(); 
			foreach (var xUser in xUsers)
			{
				var user = User.Load(xUser);
				// Each licence id stays with the first non-deleted user that holds it. For users
				// A(L1), B(L1, deleted) and C(L1), A keeps L1 while B and C are set to null.
				if(user.LicenseId != null)
				{
					if(user.IsDeleted || alreadyExistingLicenseIds.Contains(user.LicenseId))
					{
						user.LicenseId = null;
					}
					else
					{
						alreadyExistingLicenseIds.Add(user.LicenseId);
					}
				}
				users.Add(user);
			}

			var xGroups = xRepo.Element("groups")?.Elements("group");

			foreach (var xGroup in xGroups)
			{
				groups.Add(UserGroup.Load(xGroup));
			}

			var xSolutions = xRepo.Element("solutions").Elements("solution");

			foreach (var xSolution in xSolutions)
			{
				solutions.Add(Solution.Load(this, xSolution));
			}

			// An admin with a non-empty hash loaded from the file keeps its password; otherwise a
			// default admin is created.
			if (users.Any(x => x.Login == "admin" && !string.IsNullOrWhiteSpace(x.PasswordHash)) == false)
			{
				CreateAdminUser();
			}
		}

		/// <summary>
		/// Searches the solutions in order and returns the first match; a match the user may not
		/// read throws instead of returning null.
		/// </summary>
		public ProjectReference GetProjectReference(User user, string projectId)
		{
			foreach (var solution in solutions)
			{
				var result = solution.RootFolder.GetProjectReferenceRecursively(user, this, projectId);

				if (result != null)
				{
					if (!CheckRights(result, user, Right.Read))
					{
						throw new InsufficientRightsException();
					}

					return result;
				}
			}

			return null;
		}

		/// <summary>
		/// Same search and rights rule as GetProjectReference, but for file references.
		/// </summary>
		public IFileReference GetFileReference(User user, string fileId)
		{
			foreach (var solution in solutions)
			{
				var result = solution.RootFolder.GetFileReferenceRecursively(user, this, fileId);

				if (result != null)
				{
					if (!CheckRights(result, user, Right.Read))
					{
						throw new InsufficientRightsException();
					}

					return result;
				}
			}

			return null;
		}


		/// <summary>
		/// Creates the user when no entry with that id exists, otherwise updates it, then saves the
		/// whole repository to disk. The result is always true.
		/// </summary>
		public bool SetUser(string userId, string licenseId, string userName, string description, string login, string password = null, List<ActionType> allowedActions = null)
		{
			User user;

			if (!UserExists(userId))
			{
				user = CreateUser(userId);
			}
			else
			{
				user = GetUserById(userId);
			}

			user.LicenseId = licenseId;
			user.Name = userName;
			user.Description = description;
			user.Login = login;

			// when password is null, do not change it
			if (!string.IsNullOrEmpty(password))
			{
				user.PasswordHash = CryptoUtils.GetPasswordHash(password);
			}

			// A non-null list replaces the permissions entirely, while null leaves them unchanged.
			if (allowedActions != null)
			{
				user.AllowedActions = new List<ActionType>();
				user.AllowedActions.AddRange(allowedActions);
			}

			Save();

			return true;
		}


		/// <summary>
		/// Marks the user deleted and frees its licence id, so Load's duplicate check will not
		/// count it.
		/// </summary>
		public void DeleteUser(User user)
		{
			if (user == null)
				return;

			user.IsDeleted = true;
			user.LicenseId = null;
		}

		/// <summary>
		/// Deleted users are never returned, so callers that rely on this lookup cannot reach them.
		/// </summary>
		public User GetUserById(string userId)
		{
			return users.FirstOrDefault(x => x.Id == userId && !x.IsDeleted);
		}

		public User GetUserByLogin(string login)
		{
			return users.Where(x => !x.IsDeleted).FirstOrDefault(x => x.Login == login);
		}

		public UserGroup GetUserGroupById(string groupId)
		{
			return groups.FirstOrDefault(x => x.Id == groupId);
		}

		/// <summary>
		/// A blank id gets a new GUID. The user is added to the list at once, before SetUser fills
		/// in its other fields.
		/// </summary>
		private User CreateUser(string userId)
		{
			var user = new User();

			if (string.IsNullOrWhiteSpace(userId))
			{
				user.Id = Guid.NewGuid().ToString();
			}
			else
			{
				user.Id = userId;
			}

			user.CreationDate = DateTime.Now;

			users.Add(user);

			return user;
		}

		/// <summary>
		/// Unlike GetUserById, this also counts deleted users.
		/// </summary>
		public bool UserExists(string userId)
		{
			return users.Any(x => x.Id == userId);
		}

		/// <summary>
		/// Unlike DeleteUser(User), this leaves the user's licence id in place.
		/// </summary>
		public bool DeleteUser(string userId)
		{
			var user = GetUserById(userId);

			if (user == null)
			{
				return false;
			}

			user.IsDeleted = true;

			return true;
		}

		public bool RestoreUser(string userId)
		{
			var user = GetUserById(userId);

			if (user == null)
			{
				return false;
			}

			user.IsDeleted = false;

			return true;
		}

		public bool LockUser(string userId)
		{
			var user = GetUserById(userId);

			if (user == null)
			{
				return false;
			}

			user.IsLockedOut = true;

			return true;
		}

		public bool UnlockUser(string userId)
		{
			var user = GetUserById(userId);

			if (user == null)
			{
				return false;
			}

			user.IsLockedOut = false;

			return true;
		}

		/// <summary>
		/// Creates a default admin when none exists, so oldPassword must then match the default
		/// password.
		/// </summary>
		public bool SetAdminPassword(string oldPassword, string newPassword)
		{
			var user = users.FirstOrDefault(x => x.Login == "admin");

			if (user == null)
			{
				user = CreateAdminUser();
			}

			var oldPasswordHash = user.PasswordHash;

			// Accepts the change when the stored hash and the old password are both empty, or when
			// the old password matches the stored hash.
			if ((string.IsNullOrEmpty(oldPasswordHash) && string.IsNullOrEmpty(oldPassword)) ||
				CryptoUtils.ComparePasswordWithHash(oldPasswordHash, oldPassword))
			{
				user.PasswordHash = CryptoUtils.GetPasswordHash(newPassword);
				return true;
			}
			else
			{
				return false;
			}
		}


		public Solution FindSolution(string id)
		{
			var result = solutions.FirstOrDefault(x => x.Id == id);
			return result;
		}

		/// <summary>
		/// Checks each solution's root id first, then searches beneath it, returning the first
		/// match found.
		/// </summary>
		public Folder FindFolder(string id)
		{
			foreach (var solution in solutions)
			{
				if (solution.RootFolder.Id == id)
				{
					return solution.RootFolder;
				}

				var result = solution.RootFolder.FindFolder(id);

				if (result != null)
				{
					return result;
				}
			}

			return null;
		}

		/// <summary>
		/// When includingDeletedUsers is true, deleted users with matching ids are returned too.
		/// </summary>
		public List<User> GetUsers(string[] userIds, bool includingDeletedUsers)
		{
			if (includingDeletedUsers)
			{
				return users.Where(x => userIds.Contains(x.Id)).ToList();
			}
			return users.Where(x => userIds.Contains(x.Id) && !x.IsDeleted).ToList();
		}

		public List<UserGroup> GetUserGroups(string[] groupIds)
		{
			return groups.Where(x => groupIds.Contains(x.Id)).ToList();
		}

		/// <summary>
		/// Unlike GetFolder, the path is not trimmed of slashes, and each missing solution or
		/// folder along it is created for the given user.
		/// </summary>
		public Folder CreateFolders(string folderPath, User user)
		{
			var paths = folderPath.Split('/');
			Folder currentFolder = null;

			var firstPart = paths.FirstOrDefault();

			if (firstPart != null)
			{
				//Create root solution if it does not exist.

				var foundSolution = solutions.FirstOrDefault(x => !x.IsDeleted && string.Equals(x.RootFolder.Name, firstPart, StringComparison.InvariantCultureIgnoreCase));

				// A new solution gets a fresh id from AddSolution and an empty description.
				if (foundSolution == null)
				{
					foundSolution = new Solution(firstPart, "");
					AddSolution(foundSolution, user);
				}

				currentFolder = foundSolution?.RootFolder;
			}

			if (currentFolder == null)
			{
				Debug.WriteLine("Can not get folder item because the root folder can not be found: " + firstPart);
				return null;
			}

			foreach (var pathPart in paths.Skip(1))
			{
				//Create item folders if they do  not exist.

				var foundItem = currentFolder.Items.FirstOrDefault(x => !x.IsDeleted && string.Equals(x.Name, pathPart, StringComparison.InvariantCultureIgnoreCase));

				var foundFolder = foundItem?.TryGetFolder(user, this);

				// A segment whose item yields no folder from TryGetFolder gets a new folder of
				// that name added to the current folder.
				if (foundFolder == null)
				{
					foundFolder = new Folder(pathPart, "");
					currentFolder.AddItem(foundFolder, user);
				}

				currentFolder = foundFolder;
			}

			return currentFolder;
		}

		/// <summary>
		/// Collects deleted solutions together with every deleted item found inside each solution,
		/// including solutions that are themselves deleted.
		/// </summary>
		public List<object> GetDeletedItems()
		{
			List<object> result = new List<object>();

			foreach (var solution in solutions)
			{
				if (solution.IsDeleted)
				{
					result.Add(solution);
				}

				result.AddRange(solution.GetDeletedItems());
			}

			return result;
		}

		/// <summary>
		/// A matching solution is returned without a rights check; a nested match the user may not
		/// read ends the search with null.
		/// </summary>
		public IRepositoryItem FindItem(User user, string id, bool includeDeleted = false)
		{
			foreach (var solution in solutions)
			{
				if (solution.Id == id && ((!solution.IsDeleted) || includeDeleted))
				{
					return solution;
				}

				var result = solution.RootFolder.FindItem(id, includeDeleted);

				if (result != null)
				{
					if (!CheckRights(result, user, Right.Read))
					{
						return null;
					}

					return result;
				}
			}

			return null;
		}

		/// <summary>
		/// An upload counts as active for uploadingTimeout seconds. With the default 300, a start
		/// 100 seconds ago under another session token throws, while one 400 seconds ago is taken
		/// over.
		/// </summary>
		public void BeginFileUpload(IFileReference file, string sessionToken, int uploadingTimeout = 300)
		{
			if (file.UploadingStartDate != null && file.UploadingStartDate > DateTime.Now.AddSeconds(-uploadingTimeout))
			{
				if (file.UploadingSession != sessionToken)
				{
					throw new FileLockedDuringUploadingException();
				}
			}

			file.UploadingStartDate = DateTime.Now;
			file.UploadingSession = sessionToken;
			// A new version GUID is issued on every begin, including a restart by the same
			// session.
			file.Version = Guid.NewGuid();
		}

		/// <summary>
		/// Clearing the start date lets any session begin the next upload at once.
		/// </summary>
		public void EndFileUpload(IFileReference file)
		{
			file.UploadingStartDate = null;
		}

		/// <summary>
		/// The server path is split into parent folder and name, and missing folders are created on
		/// the shared Default instance.
		/// </summary>
		public void CopyLocalFileToRepository(User creationUser, string localPath, string serverPath)
		{
			var folderPath = GetSubPath(serverPath);
			var name = serverPath.Substring(folderPath.Length + 1);

			var folder = ServerRepository.Default.GetFolder(creationUser, folderPath);

			if (folder == null)
			{
				folder = ServerRepository.Default.CreateFolders(folderPath, creationUser);
			}

			var file = new FileReference(name);
			file.Id = Guid.NewGuid().ToString();
			folder.AddItem(file, creationUser);

			// The content is copied to the ".dat" file named after the new id.
			var subPath = GetObjectPhysicalFileName(file.Id);
			File.Copy(localPath, subPath);
		}

		/// <summary>
		/// Every item's content lives flat under the repository root as its corrected id plus
		/// ".dat".
		/// </summary>
		public string GetObjectPhysicalFileName(string objectId)
		{
			return Path.Combine(ApplicationPaths.Instance.ServerRepositoryRootPath, IOUtils.GetCorrectFileName(objectId) + ".dat");
		}

		/// <summary>
		/// The source item is renamed to the last destination segment and added to the destination
		/// parent, which is created when missing. The source is only then removed from its old
		/// parent.
		/// </summary>
		public void Move(User user, string sourcePath, string destinationPath)
		{
			var sourceItem = GetFolderItem(user, sourcePath);

			if (GetFolderItem(user, sourcePath, true) == null)
			{
				throw new InvalidOperationException("Destination item already exists.");
			}

			var parentPath = GetSubPath(destinationPath);
			var parentFolder = GetFolder(user, parentPath);

			if (parentFolder == null)
			{
				parentFolder = CreateFolders(parentPath, user);
			}

			var name = GetItemName(destinationPath);

			sourceItem.Name = name;
			var added = parentFolder.AddItem(sourceItem, user);

			if (added)
			{
				try
				{
					sourceItem.Parent.RemoveItem(sourceItem, user, true);
				}
				catch (FileLockedDuringUploadingException)
				{
					// When the old parent refuses removal because of an upload in progress, the
					// item is taken back out of the new parent.
					parentFolder.RemoveItem(sourceItem, user, false);
				}
			}
		}

		public void MoveItems(User user, IEnumerable<IFolderItem> items, Folder folder)
		{
			foreach (var item in items)
			{
				MoveItem(user, item, folder);
			}
		}

		/// <summary>
		/// For a folder, its contents are moved directly into the destination rather than the
		/// folder itself.
		/// </summary>
		public void MoveItem(User user, IFolderItem item, Folder destination)
		{
			if (item is Folder subFolder)
			{
				MoveItems(user, subFolder.Items, destination);
			}
			else
			{
				var added = destination.AddItem(item, user);

				if (added)
				{
					item.Parent.RemoveItem(item, user, true);
				}
			}
		}

		/// <summary>
		/// Copies the contents of the source folder into the destination folder, and subfolders are
		/// flattened in the same way by CopyItem.
		/// </summary>
		public void CopyFolder(User user, string sourcePath, string destinationPath, bool overwrite)
		{
			var sourceItems = GetFolderItems(user, sourcePath);
			var destinationFolder = GetFolder(user, destinationPath);

			CopyItems(user, sourceItems, destinationFolder, overwrite);
		}

		private void CopyItems(User user, IEnumerable<IFolderItem> items, Folder folder, bool overwrite)
		{
			foreach (var item in items)
			{
				CopyItem(user, item, folder, overwrite);
			}
		}

		/// <summary>
		/// A file is duplicated with GetCopy and, when added, its ".dat" content is copied under
		/// the copy's id; a missing source file is only logged.
		/// </summary>
		public void CopyItem(User user, IFolderItem item, Folder destination, bool overwrite)
		{
			if (item is Folder subFolder)
			{
				CopyItems(user, subFolder.Items, destination, overwrite);
			}
			else
			{
				var destinationItem = item.GetCopy();

				// With overwrite, any same-named item in the destination is removed first so the
				// AddItem below can succeed.
				if (overwrite)
				{
					destination.RemoveItemByName(destinationItem.Name, user);
				}

				var added = destination.AddItem(destinationItem, user);

				if (added)
				{
					var sourceFile = GetObjectPhysicalFileName(item.Id);
					if (File.Exists(sourceFile))
					{
						var destinationFile = GetObjectPhysicalFileName(destinationItem.Id);
						File.Copy(sourceFile, destinationFile);
					}
					else
					{
						Debug.WriteLine("Cannot find source file: " + sourceFile);
					}
				}
			}
		}

		/// <summary>
		/// Only file references are copied, and the destination's parent folder must already exist;
		/// otherwise nothing happens.
		/// </summary>
		public void CopyFile(User user, string sourcePath, string destinationPath, bool overwrite)
		{
			var sourceItem = GetFolderItem(user, sourcePath);
			var destinationFolder = GetFolder(user, GetSubPath(destinationPath));

			if (sourceItem is FileReference && destinationFolder != null)
			{
				var destinationItem = sourceItem.GetCopy();
				destinationItem.Name = GetItemName(destinationPath);

				if (overwrite)
				{
					destinationFolder.RemoveItemByName(destinationItem.Name, user);
				}

				var added = destinationFolder.AddItem(destinationItem, user);

				if (added)
				{
					var sourceFile = GetObjectPhysicalFileName(sourceItem.Id);
					if (File.Exists(sourceFile))
					{
						var destinationFile = GetObjectPhysicalFileName(destinationItem.Id);
						File.Copy(sourceFile, destinationFile);
					}
					else
					{
						Debug.WriteLine("Cannot find source file: " + sourceFile);
					}
				}
			}
		}

		public void DeleteFolder(string folderPath, bool recursive, User user)
		{
			var folder = GetFolder(user, folderPath);

			DeleteFolder(folder, recursive, user);
		}

		/// <summary>
		/// Without recursive, a folder that still has items throws; with it, files below are
		/// removed with RemoveItem and subfolders are handled recursively.
		/// </summary>
		private void DeleteFolder(Folder folder, bool recursive, User user)
		{
			if (folder != null)
			{
				var subItems = GetFolderItems(user, folder);

				if (subItems.Count != 0 && !recursive)
				{
					throw new InvalidOperationException("Folder cannot be deleted because it contains items.");
				}

				foreach (var item in subItems)
				{
					if (item is Folder subFolder)
					{
						DeleteFolder(subFolder, true, user);
					}
					else
					{
						folder.RemoveItem(item, user, false);
					}
				}
			}
		}

		/// <summary>
		/// Returns everything before the last "/", ignoring one trailing "/". For "a/b/c" the
		/// search starts at index 4, finds "/" at 3 and returns "a/b"; for "a/b/" it returns "a". A
		/// path with no "/" makes Substring throw.
		/// </summary>
		public static string GetSubPath(string path)
		{
			var start = path.Length - 1;

			if (path.EndsWith("/"))
			{
				start--;
			}

			var idx = path.LastIndexOf('/', start);

			return path.Substring(0, idx);
		}

		/// <summary>
		/// Returns the last segment, ignoring one trailing "/": "a/b/" gives "b", and a path
		/// without "/" is returned whole.
		/// </summary>
		public static string GetItemName(string path)
		{
			if (path.EndsWith("/"))
			{
				path = path.Remove(path.Length - 1, 1);
			}

			var idx = path.LastIndexOf('/');

			return path.Substring(idx + 1);
		}

		/// <summary>
		/// Reads the current Default, so it must already exist. The new instance keeps the data
		/// file path but holds only the admin user until Load runs again.
		/// </summary>
		public static void ResetDefaultRespository()
		{
			var dataFileName = _default.dataFileName;
			_default = new ServerRepository();
			_default.dataFileName = dataFileName;
		}

		/// <summary>
		/// Admins pass every check. For other users, each needed right must be granted by some
		/// entry.
		/// </summary>
		public static bool CheckRights(IRepositoryItem item, User user, params Right[] neededRights)
		{
			if (user.IsAdmin)
			{
				return true;
			}

			// An item with no rights entries is open to everyone.
			if (item.Rights == null || item.Rights.Count == 0)
			{
				return true;
			}

			foreach (var neededRight in neededRights)
			{
				// An entry applies when it names this user, names neither a user nor a group, or
				// names a group whose users contain this user's id, and it must also contain the
				// needed right.
				var found = item.Rights.Any(x =>
					(x.User != null && x.User == user || (x.User == null && x.Group == null || x.Group?.Users.Contains(user.Id) == true))
					&& x.Rights.Contains(neededRight));

				if (!found)
				{
					return false;
				}
			}

			return true;
		}
	}
}
