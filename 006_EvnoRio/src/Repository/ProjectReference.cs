/*
 * Represents a project entry in the repository: its identity, project type, creating and changing
 * users and dates, lock and upload state, a version GUID and a list of rights held by users or
 * groups. Save writes these as one compact "p" XML element with short attribute names, and Load
 * reads the same names back, falling back to defaults for attributes Save leaves out. GetCopy
 * duplicates the entry under a new Id, and the AddRights and RemoveRights overloads edit the
 * Rights list by user or by group.
 */
using GarreTix.Common.Utils;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.ProjectManagement.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace EvnoRio.Repository
{
    public class ProjectReference : IFolderItem, IRepositoryItem, IUploadableItem, IFileReference
    {
        /// <summary>
        /// Gives a new reference a fresh GUID string as Id and stamps the creation and change dates
        /// with the same local time, so the two are equal until ChangeDate is set.
        /// </summary>
        public ProjectReference()
        {
            Id = Guid.NewGuid().ToString();
            CreationDate = DateTime.Now;
            ChangeDate = CreationDate;
        }
        public ProjectReference(string name)
            : this()
        {
            Name = name;
        }
        /// <summary>
        /// Takes Id and Name from the project. Unlike the parameterless constructor it sets no
        /// dates, so CreationDate and ChangeDate stay at DateTime.MinValue and Version stays at
        /// Guid.Empty.
        /// </summary>
        public ProjectReference(Project project)
        {
            Id = project.Uid;
            Name = project.Name;
        }
        /// <summary>
        /// Behaves like the Project overload, taking Id and Name from the management data.
        /// </summary>
        public ProjectReference(ManagementData data)
        {
            Id = data.Uid;
            Name = data.Name;
        }
        public List<UserRight> Rights { get; } = [];
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public ProjectType Type { get; set; }
        public string CreationUserId { get; set; }
        public DateTime CreationDate { get; set; }
        public string ChangeUserId { get; set; }
        public DateTime ChangeDate { get; set; }
        public string LockUserId { get; set; }
        public DateTime LockedDate { get; set; }
        public Guid Version { get; set; }
        public bool IsDeleted { get; set; }
        public Folder Parent { get; set; }
        public DateTime? UploadingStartDate { get; set; }
        public string UploadingSession { get; set; }
        public Folder TryGetFolder(User user, ServerRepository repository)
        {
            return null;
        }
        // ----------------------------------------------------------------------------------
        public void Save(XmlTextWriter writer)
        {
            // Writes a single "p" element whose attribute names are the ones Load reads. Optional
            // values are written only when they are set, so Load has to supply defaults for any
            // attribute that is absent.
            writer.WriteStartElement("p");
            writer.WriteAttributeString("id", Id);
            writer.WriteAttributeString("n", Name);
            // ModelProject is left out because Load maps any type code other than "mng" to
            // ModelProject. A management project therefore writes t="mng".
            if (Type != ProjectType.ModelProject)
            {
                writer.WriteAttributeString("t", ProjectTypeToString(Type));
            }
            if (!String.IsNullOrEmpty(Description))
            {
                writer.WriteAttributeString("desc", Description.ToString(CultureInfo.InvariantCulture));
            }
            // Dates are written with the invariant culture so that Load's ParseDateTimeInvariant
            // reads the same text whatever the server's locale is.
            writer.WriteAttributeString("cd", CreationDate.ToString(CultureInfo.InvariantCulture));
            if (CreationUserId != null)
            {
                writer.WriteAttributeString("cu", CreationUserId);
            }
            writer.WriteAttributeString("md", ChangeDate.ToString(CultureInfo.InvariantCulture));
            if (ChangeUserId != null)
            {
                writer.WriteAttributeString("mu", ChangeUserId);
            }
            // The lock date is written only when there is a lock holder. Load likewise reads "ld"
            // only when "lu" is non-empty.
            if (!String.IsNullOrEmpty(LockUserId))
            {
                writer.WriteAttributeString("ld", LockedDate.ToString(CultureInfo.InvariantCulture));
                if (LockUserId != null)
                {
                    writer.WriteAttributeString("lu", LockUserId);
                }
            }
            if (IsDeleted)
            {
                writer.WriteAttributeString("d", XmlUtils.BooleanToString(IsDeleted));
            }
            // The upload start date and the session are written as a pair, and only the start date
            // decides whether they appear.
            if (UploadingStartDate != null)
            {
                writer.WriteAttributeString("u", UploadingStartDate.Value.ToString(CultureInfo.InvariantCulture));
                writer.WriteAttributeString("us", UploadingSession);
            }
            // Format "N" writes the GUID as 32 hex digits with no hyphens.
            writer.WriteAttributeString("v", Version.ToString("N"));
            UserRight.SaveUserRights(writer, Rights);
            writer.WriteEndElement();
        }
        // ----------------------------------------------------------------------------------
        private static string ProjectTypeToString(ProjectType type)
        {
            // Any value other than the two listed falls back to "mdl".
            switch (type)
            {
                case ProjectType.ModelProject:
                    return "mdl";
                case ProjectType.ManagementProject:
                    return "mng";
            }
            return "mdl";
        }
        // ----------------------------------------------------------------------------------
        private static ProjectType ProjectTypeFromString(string type)
        {
            // Any string other than "mng" maps to ModelProject. This matches Save, which leaves
            // out "t" for model projects.
            switch (type)
            {
                case "mdl":
                    return ProjectType.ModelProject;
                case "mng":
                    return ProjectType.ManagementProject;
            }
            return ProjectType.ModelProject;
        }
        // ----------------------------------------------------------------------------------
        public static ProjectReference Load(ServerRepository repository, XElement xElem)
        {
            // Starts from the parameterless constructor, so the fields read below overwrite its
            // generated Id and timestamps.
            ProjectReference projectReference = new ProjectReference();
            projectReference.Id = XmlUtils.GetValue(xElem.Attribute("id"));
            projectReference.Name = XmlUtils.GetValue(xElem.Attribute("n"));
            projectReference.Description = XmlUtils.GetValue(xElem.Attribute("desc"));
            projectReference.Type = ProjectTypeFromString(XmlUtils.GetValue(xElem.Attribute("t")));
            // DateTime.MinValue is passed as the fallback for both the creation date and the
            // change date.
            projectReference.CreationDate = Parsers.ParseDateTimeInvariant(XmlUtils.GetValue(xElem.Attribute("cd")), DateTime.MinValue);
            projectReference.ChangeDate = Parsers.ParseDateTimeInvariant(XmlUtils.GetValue(xElem.Attribute("md")), DateTime.MinValue);
            projectReference.CreationUserId = XmlUtils.GetValue(xElem.Attribute("cu"));
            projectReference.ChangeUserId = XmlUtils.GetValue(xElem.Attribute("mu"));
            projectReference.LockUserId = XmlUtils.GetValue(xElem.Attribute("lu"));
            if (!String.IsNullOrEmpty(projectReference.LockUserId))
            {
                projectReference.LockedDate = Parsers.ParseDateTimeInvariant(XmlUtils.GetValue(xElem.Attribute("ld")), DateTime.MinValue);
            }
            projectReference.IsDeleted = XmlUtils.GetBooleanValue(xElem.Attribute("d"), false);
            projectReference.UploadingStartDate = Parsers.ParseDateTimeInvariant(XmlUtils.GetValue(xElem.Attribute("u")));
            projectReference.UploadingSession = XmlUtils.GetValue(xElem.Attribute("us"));
            // Version becomes Guid.Empty when GetGuidValue yields null.
            projectReference.Version = XmlUtils.GetGuidValue(xElem.Attribute("v")) ?? Guid.Empty;
            projectReference.Rights.Clear();
            projectReference.Rights.AddRange(UserRight.LoadRights(repository, xElem.Element("urs")));
            return projectReference;
        }
        // ----------------------------------------------------------------------------------
        public IFolderItem GetCopy()
        {
            // The parameterless constructor gives the copy a new Id, because Id is not taken from
            // this item. Parent and UploadingSession are not copied either.
            ProjectReference copy = new ProjectReference
            {
                ChangeDate = this.ChangeDate,
                ChangeUserId = this.ChangeUserId,
                CreationDate = this.CreationDate,
                CreationUserId = this.CreationUserId,
                LockedDate = this.LockedDate,
                LockUserId = this.LockUserId,
                UploadingStartDate = this.UploadingStartDate,
                Description = this.Description,
                IsDeleted = this.IsDeleted,
                Name = this.Name
            };
            // Copies references to the same UserRight entries, so changing an entry's rights
            // through the copy also changes them on this item.
            copy.Rights.AddRange(Rights);
            copy.Type = Type;
            copy.Version = this.Version;
            return copy;
        }
        // ----------------------------------------------------------------------------------
        public void AddRights(User user, Right[] rights)
        {
            // Looks up the first entry whose User matches. If there is none, a new entry is
            // appended. Only rights the entry does not already hold are added, so repeating a call
            // with the same rights leaves the entry unchanged.
            UserRight userRights = Rights.Where(x => x.User == user).FirstOrDefault();
            if (userRights == null)
            {
                userRights = new UserRight();
                Rights.Add(userRights);
            }
            userRights.Rights.AddRange(rights.Where(x => !userRights.Rights.Contains(x)));
        }
        // ----------------------------------------------------------------------------------
        public void RemoveRights(User user, Right[] rights)
        {
            // Removes whole entries for the user that hold any of the given rights, not only those
            // rights. For example, an entry holding rights A and B is dropped entirely when only A
            // is passed.
            Rights.RemoveAll(x => x.User == user && x.Rights.Any(y => rights.Contains(y)));
        }
        // ----------------------------------------------------------------------------------
        public void HasRight(User user, Right right)
        {
            Rights.Any(x => x.User == user && x.Rights.Any(y => right == y));
        }
        // ----------------------------------------------------------------------------------
        public void AddRights(UserGroup group, Right[] rights)
        {
            // Same as the user overload, but entries are matched by Group.
            UserRight userRights = Rights.Where(x => x.Group == group).FirstOrDefault();
            if (userRights == null)
            {
                userRights = new UserRight();
                Rights.Add(userRights);
            }
            userRights.Rights.AddRange(rights.Where(x => !userRights.Rights.Contains(x)));
        }
        // ----------------------------------------------------------------------------------
        public void RemoveRights(UserGroup group, Right[] rights)
        {
            // Same as the user overload, but entries are matched by Group, so a matching entry is
            // removed as a whole.
            Rights.RemoveAll(x => x.Group == group && x.Rights.Any(y => rights.Contains(y)));
        }
        // ----------------------------------------------------------------------------------
        public void HasRight(UserGroup group, Right right)
        {
            Rights.Any(x => x.Group == group && x.Rights.Any(y => right == y));
        }
    }
}
