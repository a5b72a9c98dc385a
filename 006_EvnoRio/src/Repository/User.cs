/*
 * Stores one account: identity, login, a stored password hash, lock, admin and deleted flags,
 * audit dates and an optional list of allowed action types. Save writes a single "user" element
 * with short attribute keys, skipping optional ones when they are empty or false, and Load reads
 * the same keys back. Allowed actions travel as one comma-separated attribute, converted by the
 * two private helpers. The constructor gives each new instance a Guid id, which Load replaces with
 * the stored one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;


namespace EvnoRio.Repository
{
    public class User
    {
        #region Properties

        public string Id { get; set; }

        public string LicenseId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Login { get; set; }

        public string PasswordHash { get; set; }

        public bool IsLockedOut { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsAdmin { get; set; }

        public string CreationUserId { get; set; }

        public DateTime CreationDate { get; set; }

        public string ChangeUserId { get; set; }

        public DateTime ChangeDate { get; set; }

        public DateTime LastLoginDate { get; set; }

        /// <summary>
        /// Null means no list was stored; Save writes nothing for either null or an empty list.
        /// </summary>
        public List<ActionType> AllowedActions { get; set; }

        #endregion

        #region Save/load

        public User()
        {
            Id = Guid.NewGuid().ToString();
        }

        public void Save(XmlTextWriter writer)
        {
            writer.WriteStartElement("user");
            writer.WriteAttributeString("id", Id);
            writer.WriteAttributeString("lic", LicenseId);
            writer.WriteAttributeString("n", Name);
            writer.WriteAttributeString("l", Login);
            writer.WriteAttributeString("pwd", PasswordHash);
            // Written only when true, using XmlUtils.BoolTrue, so Load's default of false covers
            // the absent attribute.
            if (IsLockedOut)
                writer.WriteAttributeString("locked", XmlUtils.BoolTrue);
            if (!string.IsNullOrEmpty(Description))
                writer.WriteAttributeString("desc", Description);

            writer.WriteAttributeString("cd", CreationDate.ToString(CultureInfo.InvariantCulture));

            if (CreationUserId != null)
                writer.WriteAttributeString("cu", CreationUserId);

            writer.WriteAttributeString("md", ChangeDate.ToString(CultureInfo.InvariantCulture));

            if (ChangeUserId != null)
                writer.WriteAttributeString("mu", ChangeUserId);

            // Always written, even when never set, in which case it holds DateTime.MinValue, the
            // default for DateTime.
            writer.WriteAttributeString("ll", LastLoginDate.ToString(CultureInfo.InvariantCulture));

            if (IsDeleted)
                writer.WriteAttributeString("d", XmlUtils.BooleanToString(IsDeleted));

            if (IsAdmin)
                writer.WriteAttributeString("admin", XmlUtils.BoolTrue);

            if (AllowedActions != null && AllowedActions.Count > 0)
                writer.WriteAttributeString("aa", AllowedActionsToString(AllowedActions));

            writer.WriteEndElement();
        }

        /// <summary>
        /// If All appears anywhere, the whole list collapses to "all". Otherwise the enum names are
        /// joined with commas, so two actions A and B become "A,B". The loop's trailing comma is
        /// trimmed, and an empty list gives an empty string.
        /// </summary>
        private static string AllowedActionsToString(List<ActionType> allowedActions)
        {
            if (allowedActions.Contains(ActionType.All))
                return "all";

            StringBuilder builder = new StringBuilder();
            foreach (ActionType action in allowedActions)
            {
                builder.Append(action.ToString());
                builder.Append(",");
            }
            if (builder.Length > 0)
                builder.Remove(builder.Length - 1, 1);
            return builder.ToString();
        }

        /// <summary>
        /// Reverses AllowedActionsToString by parsing each comma-separated name case-insensitively,
        /// so "all" maps back to ActionType.All. A name that is not an ActionType member makes
        /// Enum.Parse throw and aborts the whole Load; an empty string splits into one empty name,
        /// which also throws.
        /// </summary>
        private static List<ActionType> AllowedActionsFromString(string value)
        {
            if (value == null)
                return null;

            List<ActionType> actions = new List<ActionType>();
            foreach (string name in value.Split(','))
            {
                ActionType action = (ActionType)Enum.Parse(typeof(ActionType), name, true);
                actions.Add(action);
            }
            return actions;
        }

        /// <summary>
        /// The User constructor first assigns a new Guid, and the initializer then overwrites it
        /// with the stored id.
        /// </summary>
        public static User Load(XElement xElem)
        {
            return new User
            {
                Id = XmlUtils.GetValue(xElem.Attribute("id")),
                LicenseId = XmlUtils.GetValue(xElem.Attribute("lic")),
                Name = XmlUtils.GetValue(xElem.Attribute("n")),
                Description = XmlUtils.GetValue(xElem.Attribute("desc")),
                Login = XmlUtils.GetValue(xElem.Attribute("l")),
                PasswordHash = XmlUtils.GetValue(xElem.Attribute("pwd")),
                IsLockedOut = XmlUtils.GetBooleanValue(xElem.Attribute("locked"), false),
                CreationDate = Parsers.ParseDateTimeInvariant(XmlUtils.GetValue(xElem.Attribute("cd")), DateTime.MinValue),
                ChangeDate = Parsers.ParseDateTimeInvariant(XmlUtils.GetValue(xElem.Attribute("md")), DateTime.MinValue),
                CreationUserId = XmlUtils.GetValue(xElem.Attribute("cu")),
                ChangeUserId = XmlUtils.GetValue(xElem.Attribute("mu")),
                LastLoginDate = Parsers.ParseDateTimeInvariant(XmlUtils.GetValue(xElem.Attribute("ll")), DateTime.MinValue),
                IsAdmin = XmlUtils.GetBooleanValue(xElem.Attribute("admin"), false),
                IsDeleted = XmlUtils.GetBooleanValue(xElem.Attribute("d"), false),
                AllowedActions = AllowedActionsFromString(XmlUtils.GetValue(xElem.Attribute("aa"))),
            };
        }

        #endregion
    }
}
