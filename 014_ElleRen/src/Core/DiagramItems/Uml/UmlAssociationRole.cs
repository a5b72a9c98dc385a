using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Types;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// One end of an association: the class at that end, the role's name, multiplicity, navigability,
    /// aggregation, visibility and qualifiers, and the attribute that stands for the end in the class
    /// at the other end.
    /// </summary>
    [Serializable]
    public class UmlAssociationRole
    {
        private Project project;
        private List<Qualifier> qualifiers = new List<Qualifier>();

        public UmlAssociationRole()
        {
        }

        public UmlAssociationRole(string roleName, string multiplicity)
        {
            RoleName = roleName;
            Multiplicity = multiplicity;
        }

        /// <summary>
        /// Id of the end in an XMI file; empty for an end made here.
        /// </summary>
        public string Uid { get; set; }

        public string RoleName { get; set; }

        public string Multiplicity { get; set; }

        public UmlAssociationNavigability Navigability { get; set; }

        public UmlAggregationKind AssociationType { get; set; }

        public VisibilityType Visibility { get; set; } = VisibilityTypes.Private;

        /// <summary>
        /// True when the end is owned by the association (the dot at the line's end), not by the class.
        /// </summary>
        public bool IsOwned { get; set; }

        public UmlClass RoleClass { get; set; }

        /// <summary>
        /// Uid of the attribute that stands for this end.
        /// </summary>
        public string AttributeID { get; set; }

        public AttributeField Attribute =>
            string.IsNullOrEmpty(AttributeID) ? null : (project ?? RoleClass?.Project)?.GetFieldById(AttributeID) as AttributeField;

        /// <summary>
        /// "-name" for a private role named name; empty for a role with no name.
        /// </summary>
        public string RoleNameWithVisibility => string.IsNullOrEmpty(RoleName) ? "" : Visibility.Symbol + RoleName;

        public List<Qualifier> Qualifiers => qualifiers;

        public void SetQualifiers(List<Qualifier> newQualifiers)
        {
            qualifiers = newQualifiers ?? new List<Qualifier>();
        }

        /// <summary>
        /// The qualifiers one a line, as the qualifier box shows them.
        /// </summary>
        public string QualifiersMultiLineString() => string.Join(Environment.NewLine, qualifiers.Select(x => x.ToString()));

        public void Save(XmlTextWriter xw)
        {
            if (!string.IsNullOrEmpty(Uid))
                xw.WriteAttributeString("uid", Uid);
            xw.WriteAttributeString("name", RoleName);
            xw.WriteAttributeString("multiplicity", Multiplicity);
            xw.WriteAttributeString("navigability", Navigability.ToString());
            xw.WriteAttributeString("association-type", AssociationType.ToString());
            xw.WriteAttributeString("visibility", Visibility.Name);
            xw.WriteAttributeString("is-owned", IsOwned ? "true" : "false");
            if (!string.IsNullOrEmpty(AttributeID))
                xw.WriteAttributeString("attribute-id", AttributeID);
            foreach (Qualifier qualifier in qualifiers)
            {
                xw.WriteStartElement("qualifier");
                qualifier.Save(xw);
                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads what Save wrote; a missing element leaves the role as it is.
        /// </summary>
        public void Load(Project project, XElement elem)
        {
            this.project = project;
            if (elem == null)
                return;
            Uid = SimXmlReader.GetValue(elem.Attribute("uid"));
            RoleName = SimXmlReader.GetValue(elem.Attribute("name"));
            Multiplicity = SimXmlReader.GetValue(elem.Attribute("multiplicity"));
            Navigability = ParseEnum(SimXmlReader.GetValue(elem.Attribute("navigability")), UmlAssociationNavigability.Unspecified);
            AssociationType = ParseEnum(SimXmlReader.GetValue(elem.Attribute("association-type")), UmlAggregationKind.None);
            string visibility = SimXmlReader.GetValue(elem.Attribute("visibility"));
            if (!string.IsNullOrEmpty(visibility))
                Visibility = VisibilityTypes.ParseVisibilityByName(visibility);
            IsOwned = SimXmlReader.GetValue(elem.Attribute("is-owned")) == "true";
            AttributeID = SimXmlReader.GetValue(elem.Attribute("attribute-id"));
            qualifiers = elem.Elements("qualifier").Select(x => Qualifier.Load(project, x)).ToList();
        }

        private static T ParseEnum<T>(string value, T defaultValue) where T : struct =>
            Enum.TryParse(value, true, out T result) ? result : defaultValue;
    }
}
