/*
 * A named folder item that points at another location by a path string and is resolved against the
 * repository on demand for a given user. It saves itself as an "l" element with id, name, path and
 * audit attributes followed by a nested "urs" block of rights. Load reads the same attributes and
 * rights back, looking users and groups up in the repository. GetCopy produces a duplicate, and
 * the rights methods manage per-user and per-group entries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;

namespace EvnoRio.Repository
{
    public class SymbolicLink : IFolderItem, IRepositoryItem
    {
        #region Properties

        public string Id { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public string CreationUserId { get; set; }
        public DateTime CreationDate { get; set; }
        public string ChangeUserId { get; set; }
        public DateTime ChangeDate { get; set; }
        public bool IsDeleted { get; set; }
        public List<UserRight> Rights { get; } = [];

        /// <summary>
        /// Not assigned by Load or GetCopy.
        /// </summary>
        public Folder Parent { get; set; }

        #endregion

        /// <summary>
        /// The link stores only the path string, so the folder is looked up again on every call.
        /// </summary>
        public Folder TryGetFolder(User user, ServerRepository repository)
        {
            return repository.GetFolder(user, Path);
        }

        #region Save/load

        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("l");
            writer.WriteAttributeString("id", Id);
            writer.WriteAttributeString("n", Name);
            writer.WriteAttributeString("p", Path);
            writer.WriteAttributeString("cd", CreationDate.ToString(CultureInfo.InvariantCulture));

            if (CreationUserId != null)
                writer.WriteAttributeString("cu", CreationUserId);

            writer.WriteAttributeString("md", ChangeDate.ToString(CultureInfo.InvariantCulture));

            if (ChangeUserId != null)
                writer.WriteAttributeString("mu", ChangeUserId);


            // Rights go in as a child element after all attributes, since XmlTextWriter accepts
            // attributes only before an element's first child content.
            UserRight.SaveUserRights(writer, Rights);

            writer.WriteEndElement();
        }

        /// <summary>
        /// The rights come from the child urs element through UserRight.LoadRights, which returns
        /// an empty list when that element is missing.
        /// </summary>
        public static SymbolicLink Load(ServerRepository repository, XElement xElem)
        {
            SymbolicLink symbolicLink = new()
            {
                Id = XmlUtils.GetValue(xElem.Attribute("id")),
                Name = XmlUtils.GetValue(xElem.Attribute("n")),
                Path = XmlUtils.GetValue(xElem.Attribute("p")),
                CreationDate = Parsers.ParseDateTimeInvariant(XmlUtils.GetValue(xElem.Attribute("cd")), DateTime.MinValue),
                ChangeDate = Parsers.ParseDateTimeInvariant(XmlUtils.GetValue(xElem.Attribute("md")), DateTime.MinValue),
                CreationUserId = XmlUtils.GetValue(xElem.Attribute("cu")),
                ChangeUserId = XmlUtils.GetValue(xElem.Attribute("mu"))
            };

            symbolicLink.Rights.Clear();
            symbolicLink.Rights.AddRange(UserRight.LoadRights(repository, xElem.Element("urs")));

            return symbolicLink;
        }

        #endregion

        /// <summary>
        /// Scalar fields are copied by value, but the Rights list receives the same UserRight
        /// instances, so changing an entry's rights through the copy changes the original too; Id
        /// and Parent stay unset on the copy.
        /// </summary>
        public IFolderItem GetCopy()
        {
            SymbolicLink copy = new()
            {
                ChangeDate = ChangeDate,
                ChangeUserId = ChangeUserId,
                CreationDate = CreationDate,
                CreationUserId = CreationUserId,
                Path = Path,
                IsDeleted = IsDeleted,
                Name = Name
            };
            copy.Rights.AddRange(Rights);

            return copy;
        }

        #region Rights

        /// <summary>
        /// Reuses the entry whose User is this same instance, or adds a new one, then appends only
        /// the rights that are not already present in it.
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
        /// Removes each whole entry for the user that holds any listed right, including that
        /// entry's unlisted rights.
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
        /// Same merge as the user overload, keyed on the UserGroup reference.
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
        /// Removes each whole entry for the group that holds any listed right.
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
