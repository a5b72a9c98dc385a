/*
 * Represents the top node of a repository tree: a solution owns one root Folder, carries audit
 * fields and a list of per-user and per-group rights entries, and never has a parent. Save writes
 * the scalar fields as attributes of a "solution" element and then lets the root folder write
 * itself inside that element. Load rebuilds the object from an XElement. It loads the folder from
 * the child "f" element and the rights entries from "urs", resolving users and groups through the
 * passed ServerRepository.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;


namespace EvnoRio.Repository
{
    public class Solution : IRepositoryItem
    {
        #region Properties

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string CreationUserId { get; set; }
        public DateTime CreationDate { get; set; }
        public string ChangeUserId { get; set; }
        public DateTime ChangeDate { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Each entry pairs either a User or a UserGroup with its granted rights; the list instance
        /// itself is fixed and is only changed in place.
        /// </summary>
        public List<UserRight> Rights { get; } = [];

        public Folder RootFolder { get; private set; }

        /// <summary>
        /// The getter always returns null and the setter ignores its value, so a solution ends any
        /// parent chain that reaches it.
        /// </summary>
        public Folder Parent
        {
            get { return null; }
            set { }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Parameterless form used by Load; the fresh Guid and empty root folder made here are
        /// replaced there by the object initializer and by Folder.Load.
        /// </summary>
        public Solution()
        {
            Id = Guid.NewGuid().ToString();
            RootFolder = new Folder();
        }

        public Solution(string name, string description)
        {
            Id = Guid.NewGuid().ToString();
            Name = name;
            Description = description;
            // The root folder takes the solution's own name and description.
            RootFolder = new Folder(name, description);
        }

        #endregion

        #region Save/load

        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("solution");
            writer.WriteAttributeString("id", Id);
            writer.WriteAttributeString("n", Name);
            writer.WriteAttributeString("desc", Description);
            // Dates are written with the invariant culture so that Load can read them back through
            // the invariant parser whatever the server's locale.
            writer.WriteAttributeString("cd", CreationDate.ToString(CultureInfo.InvariantCulture));

            // Optional user ids are omitted when null, and the deleted flag is written only when
            // true, leaving Load to fall back to false for a missing d.
            if (CreationUserId != null)
                writer.WriteAttributeString("cu", CreationUserId);

            writer.WriteAttributeString("md", ChangeDate.ToString(CultureInfo.InvariantCulture));

            if (ChangeUserId != null)
                writer.WriteAttributeString("mu", ChangeUserId);

            if (IsDeleted)
                writer.WriteAttributeString("d", XmlUtils.BooleanToString(IsDeleted));

            if (RootFolder != null)
                RootFolder.Save(writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// The repository is needed because rights entries hold User and UserGroup objects that
        /// UserRight.Load looks up by the ids stored in the XML.
        /// </summary>
        public static Solution Load(ServerRepository repository, XElement xSolution)
        {
            Solution solution = new()
            {
                Id = XmlUtils.GetValue(xSolution.Attribute("id")),
                Name = XmlUtils.GetValue(xSolution.Attribute("n")),
                Description = XmlUtils.GetValue(xSolution.Attribute("desc")),
                CreationDate = Parsers.ParseDateTimeInvariant(XmlUtils.GetValue(xSolution.Attribute("cd")), DateTime.MinValue),
                ChangeDate = Parsers.ParseDateTimeInvariant(XmlUtils.GetValue(xSolution.Attribute("md")), DateTime.MinValue),
                CreationUserId = XmlUtils.GetValue(xSolution.Attribute("cu")),
                ChangeUserId = XmlUtils.GetValue(xSolution.Attribute("mu")),
                IsDeleted = XmlUtils.GetBooleanValue(xSolution.Attribute("d"), false),
            };

            XElement xFolder = xSolution.Element("f");
            solution.RootFolder = Folder.Load(repository, xFolder);

            solution.Rights.Clear();
            solution.Rights.AddRange(UserRight.LoadRights(repository, xSolution.Element("urs")));

            return solution;
        }

        #endregion

        /// <summary>
        /// Delegates to the root folder; the solution adds nothing of its own to the list.
        /// </summary>
        public List<object> GetDeletedItems()
        {
            return RootFolder.GetDeletedItems();
        }

        #region Rights

        /// <summary>
        /// Finds the entry whose User is this exact instance, creating one if none exists, then
        /// appends only the rights that the entry does not already hold. User defines no equality,
        /// so == compares references. Example: an entry holding [Read] becomes [Read, Write] after
        /// AddRights(user, [Read, Write]).
        /// </summary>
        public void AddRights(User user, Right[] rights)
        {
            UserRight userRights = Rights.Where(x => x.User == user).FirstOrDefault();
            if (userRights == null)
            {
                userRights = new UserRight { User = user };
                Rights.Add(userRights);
            }
            userRights.Rights.AddRange(rights.Where(x => !userRights.Rights.Contains(x)));
        }

        /// <summary>
        /// Drops every entry for this user that shares at least one right with the array, together
        /// with all of that entry's other rights; an entry holding [Read, Write] is removed whole
        /// by RemoveRights(user, [Write]).
        /// </summary>
        public void RemoveRights(User user, Right[] rights)
        {
            Rights.RemoveAll(x => x.User == user && x.Rights.Any(y => rights.Contains(y)));
        }

        public void HasRight(User user, Right right)
        {
            Rights.Where(x => x.User == user)
                .Any(x => x.Rights.Any(y => right == y));
        }

        /// <summary>
        /// Group counterpart of the user overload: it matches entries by UserGroup reference and
        /// creates a group entry when none exists.
        /// </summary>
        public void AddRights(UserGroup group, Right[] rights)
        {
            UserRight userRights = Rights.Where(x => x.Group == group).FirstOrDefault();
            if (userRights == null)
            {
                userRights = new UserRight { Group = group };
                Rights.Add(userRights);
            }
            userRights.Rights.AddRange(rights.Where(x => !userRights.Rights.Contains(x)));
        }

        /// <summary>
        /// Removes each whole entry for this group that holds any of the given rights.
        /// </summary>
        public void RemoveRights(UserGroup group, Right[] rights)
        {
            Rights.RemoveAll(x => x.Group == group && x.Rights.Any(y => rights.Contains(y)));
        }

        public void HasRight(UserGroup group, Right right)
        {
            Rights.Where(x => x.Group == group)
                .Any(x => x.Rights.Any(y => right == y));
        }

        #endregion
    }
}
