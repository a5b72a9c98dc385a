/*
 * A named group of users that keeps membership as a list of user id strings rather than User
 * objects. Save writes a "group" element with its attributes, then one "user" child per member id
 * carrying a ref attribute. Load rebuilds the group from that same shape.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace EvnoRio.Repository
{
    public class UserGroup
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
        /// Holds ids, not objects, in insertion order; duplicates are allowed.
        /// </summary>
        public List<string> Users { get; } = [];

        #endregion

        public UserGroup()
        {
            Id = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Adds the id without checking for an existing entry, so adding the same user twice stores
        /// the id twice.
        /// </summary>
        public void AddUser(User user)
        {
            Users.Add(user.Id);
        }

        /// <summary>
        /// List.Remove drops only the first matching id and ignores an id that is not in the list.
        /// </summary>
        public void RemoveUser(User user)
        {
            Users.Remove(user.Id);
        }

        #region Save/Load

        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("group");
            writer.WriteAttributeString("id", Id);
            // Saved under "name"; Load also accepts "n" when "name" is missing.
            writer.WriteAttributeString("name", Name);
            if (!String.IsNullOrEmpty(Description))
                writer.WriteAttributeString("desc", Description);
            writer.WriteAttributeString("cd", CreationDate.ToString(CultureInfo.InvariantCulture));

            if (CreationUserId != null)
                writer.WriteAttributeString("cu", CreationUserId);

            writer.WriteAttributeString("md", ChangeDate.ToString(CultureInfo.InvariantCulture));

            if (ChangeUserId != null)
                writer.WriteAttributeString("mu", ChangeUserId);

            if (IsDeleted)
                writer.WriteAttributeString("d", XmlUtils.BooleanToString(IsDeleted));

            // Members are written as child elements after all attributes, in list order.
            foreach (string userId in Users)
            {
                writer.WriteStartElement("user");
                writer.WriteAttributeString("ref", userId);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        public static UserGroup Load(XElement xElem)
        {
            UserGroup userGroup = new()
            {
                Id = XmlUtils.GetValue(xElem.Attribute("id")),
                Name = XmlUtils.GetValue(xElem.Attribute("name") ?? xElem.Attribute("n")),
                Description = XmlUtils.GetValue(xElem.Attribute("desc")),
                CreationDate = Parsers.ParseDateTimeInvariant(XmlUtils.GetValue(xElem.Attribute("cd")), DateTime.MinValue),
                ChangeDate = Parsers.ParseDateTimeInvariant(XmlUtils.GetValue(xElem.Attribute("md")), DateTime.MinValue),
                CreationUserId = XmlUtils.GetValue(xElem.Attribute("cu")),
                ChangeUserId = XmlUtils.GetValue(xElem.Attribute("mu")),
                IsDeleted = XmlUtils.GetBooleanValue(xElem.Attribute("d"), false)
            };

            // Each user child adds its ref value, in document order.
            foreach (XElement xUser in xElem.Elements("user"))
                userGroup.Users.Add(XmlUtils.GetValue(xUser.Attribute("ref")));

            return userGroup;
        }

        #endregion
    }
}
