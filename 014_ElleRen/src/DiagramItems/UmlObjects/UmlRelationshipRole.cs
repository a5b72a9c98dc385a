/*
 * Holds one end of a UML relationship, with its role name, multiplicity, navigability, association
 * type and visibility, and converts them to and from XML attributes. Save writes five attributes
 * onto the element the writer currently has open, turning enums into strings through private
 * switch helpers. Load reads the same attribute names from an XElement and maps the strings back
 * through matching helpers. Strings the helpers do not recognise fall back to Association and
 * Unspecified on load.
 */
using System;
using System.Xml;
using ElleRen.Utils;
using System.Xml.Linq;
using ElleRen.Types;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlRelationshipRole
    {
        /// <summary>
        /// Starts as Private, so a role that is never assigned or loaded still has a visibility for
        /// RoleNameWithVisibility and Save.
        /// </summary>
        private VisibilityType visibility = VisibilityTypes.Private;
        private string roleName;
        public string RoleName
        {
            get { return roleName; }
            set { roleName = value; }
        }

        /// <summary>
        /// Returns an empty string when there is no role name, so no lone visibility symbol is
        /// shown; otherwise the symbol is prefixed, e.g. a symbol "+" with role "owner" gives
        /// "+owner".
        /// </summary>
        public string RoleNameWithVisibility
        {
            get
            {
                if (String.IsNullOrEmpty(roleName))
                {
                    return "";
                }
                return visibility.Symbol + roleName;
            }
        }

        private string multiplicity;
        public string Multiplicity
        {
            get { return multiplicity; }
            set { multiplicity = value; }
        }

        private UmlRelationshipNavigability navigability;
        public UmlRelationshipNavigability Navigability
        {
            get { return navigability; }
            set { navigability = value; }
        }

        private UmlAssociationType associationType;
        public UmlAssociationType AssociationType
        {
            get { return associationType; }
            set { associationType = value; }
        }
        public VisibilityType Visibility
        {
            get
            {
                return visibility;
            }
            set
            {
                visibility = value;
            }
        }

        public UmlRelationshipRole()
        {
        }

        public UmlRelationshipRole(string name, string multiplicity)
        {
            this.roleName = name;
            this.multiplicity = multiplicity;
        }

        /// <summary>
        /// Writes attributes only, so the caller must already have opened the element they belong
        /// to.
        /// </summary>
        public void Save(XmlTextWriter xw)
        {
            xw.WriteAttributeString("name", roleName);
            xw.WriteAttributeString("multiplicity", multiplicity);
            xw.WriteAttributeString("navigability", GetNavigabilityString(this.navigability));
            xw.WriteAttributeString("association-type", GetAssociationTypeString(this.associationType));
            xw.WriteAttributeString("visibility", this.visibility.Name);            
        }

        /// <summary>
        /// Any value outside the three cases is written as an empty string, which
        /// GetAssociationType reads back as Association.
        /// </summary>
        private string GetAssociationTypeString(UmlAssociationType value)
        {
            switch (value)
            {
                case UmlAssociationType.Association:
                    return "association";
                case UmlAssociationType.Composition:
                    return "composition";
                case UmlAssociationType.Aggregation:
                    return "aggregation";
                default:
                    return "";
            }

        }

        /// <summary>
        /// Unspecified and any unknown value both write an empty string, which GetNavigability
        /// reads back as Unspecified.
        /// </summary>
        private string GetNavigabilityString(UmlRelationshipNavigability value)
        {
            switch (value)
            {
                case UmlRelationshipNavigability.Navigable:
                    return "yes";
                case UmlRelationshipNavigability.Unnavigable:
                    return "no";
                case UmlRelationshipNavigability.Unspecified:
                    return "";
                default:
                    return "";
            }
        }


        public void Load(XElement xElem)
        {
            // A null element leaves every field as it was.
            if (xElem == null) return;
            this.roleName = XmlUtils.GetValue(xElem.Attribute("name"));
            this.multiplicity = XmlUtils.GetValue(xElem.Attribute("multiplicity"));
            string strNavigability = XmlUtils.GetValue(xElem.Attribute("navigability"));
            this.navigability = GetNavigability(strNavigability);
            this.associationType = GetAssociationType(XmlUtils.GetValue(xElem.Attribute("association-type")));
            // Parsing the visibility name is left to VisibilityTypes; Save wrote visibility.Name,
            // so the two must agree for a round trip.
            this.visibility = VisibilityTypes.ParseVisibilityByName(XmlUtils.GetValue(xElem.Attribute("visibility")));
            
        }

        /// <summary>
        /// An empty, missing or unknown value gives Association, the same result as "association".
        /// </summary>
        private UmlAssociationType GetAssociationType(string value)
        {
            switch (value)
            {
                case "association":
                    return UmlAssociationType.Association;
                case "composition":
                    return UmlAssociationType.Composition;
                case "aggregation":
                    return UmlAssociationType.Aggregation;
            }
            return UmlAssociationType.Association;
        }

        private UmlRelationshipNavigability GetNavigability(string value)
        {
            switch (value)
            {
                case "yes":
                    return UmlRelationshipNavigability.Navigable;
                case "no":
                    return UmlRelationshipNavigability.Unnavigable;
                case "":
                    return UmlRelationshipNavigability.Unspecified;
            }
            return UmlRelationshipNavigability.Unspecified;
        }
    }
}
