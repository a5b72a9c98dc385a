/*
 * One rights entry that grants a set of Right values to a User or a UserGroup. In XML it is a "ur"
 * element: the u and g attributes hold the referenced ids, and the r attribute packs the rights as
 * one letter each. SaveUserRights and LoadRights wrap lists of entries in a "urs" element. Loading
 * resolves the ids through the repository, while GetRightCode and GetRight map rights to letters
 * and back.
 */
using GarreTix.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace EvnoRio.Repository
{
    public class UserRight
    {
        public User User { get; set; }
        public UserGroup Group { get; set; }

        public List<Right> Rights { get; } = [];

        public UserRight()
        {
        }

        public UserRight(User user, IEnumerable<Right> rights)
        {
            User = user;
            Rights.AddRange(rights);
        }

        public UserRight(UserGroup group, IEnumerable<Right> rights)
        {
            Group = group;
            Rights.AddRange(rights);
        }

        #region XML Serialization

        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("ur");
            if (User != null)
                writer.WriteAttributeString("u", User.Id);
            if (Group != null)
                writer.WriteAttributeString("g", Group.Id);
            // The r attribute is omitted for an empty list; on load, a missing r yields an empty
            // list.
            if (Rights != null && Rights.Count > 0)
                writer.WriteAttributeString("r", GetRightString(Rights));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Concatenates one code per right with no separator, so [Edit, Read] becomes "er"; a right
        /// with no letter becomes a space.
        /// </summary>
        string GetRightString(List<Right> rights)
        {
            StringBuilder builder = new StringBuilder();
            foreach (Right right in rights)
            {
                builder.Append(GetRightCode(right));
            }

            return builder.ToString();
        }

        /// <summary>
        /// User and group are looked up by the ids stored in u and g, so those users and groups
        /// must already be available in the repository.
        /// </summary>
        public static UserRight Load(ServerRepository repository, XElement xElement)
        {
            UserRight ur = new()
            {
                User = repository.GetUserById(XmlUtils.GetValue(xElement.Attribute("u"))),
                Group = repository.GetUserGroupById(XmlUtils.GetValue(xElement.Attribute("g"))),
            };

            ur.Rights.Clear();
            ur.Rights.AddRange(ParseRights(XmlUtils.GetValue(xElement.Attribute("r"))));

            return ur;
        }

        /// <summary>
        /// Maps each character to a Right and removes duplicates while keeping first-seen order, so
        /// "rwr" gives [Read, Write]. Any unknown character, including the space written for
        /// uncoded rights, becomes Right.None.
        /// </summary>
        private static List<Right> ParseRights(string rights)
        {
            if (rights == null)
                return new List<Right>();

            List<Right> rightList = new List<Right>(rights.Length);
            foreach (char right in rights)
            {
                rightList.Add(GetRight(right));
            }
            return rightList.Distinct().ToList();
        }

        public static char GetRightCode(Right right)
        {
            switch (right)
            {
                case Right.Edit:
                    return 'e';
                case Right.List:
                    return 'l';
                case Right.Read:
                    return 'r';
                case Right.Write:
                    return 'w';
                default:
                    return ' ';
            }
        }

        public static Right GetRight(char rightCode)
        {
            switch (rightCode)
            {
                case 'e':
                    return Right.Edit;
                case 'l':
                    return Right.List;
                case 'r':
                    return Right.Read;
                case 'w':
                    return Right.Write;
                default:
                    return Right.None;
            }
        }

        /// <summary>
        /// Always writes the urs wrapper, even when the list is empty.
        /// </summary>
        public static void SaveUserRights(XmlTextWriter writer, List<UserRight> rights)
        {
            writer.WriteStartElement("urs");
            foreach (UserRight ur in rights)
                ur.Save(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// A missing urs element yields an empty list rather than an error.
        /// </summary>
        public static IEnumerable<UserRight> LoadRights(ServerRepository repository, XElement xElement)
        {
            if (xElement == null)
                return new List<UserRight>();

            List<UserRight> rights = new List<UserRight>();
            foreach (XElement xUserRight in xElement.Elements("ur"))
                rights.Add(Load(repository, xUserRight));

            return rights;
        }

        #endregion
    }
}
