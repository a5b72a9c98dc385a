/*
 * Feature-model relationship element that stores a relationship type and a free-text multiplicity.
 * Both are set through lock-aware, change-tracked properties and saved together in one
 * fm-relationship child element.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.FeatureModel
{
    /// <summary>
    /// Model element for the link from a feature to its subfeature: mandatory, optional, or one of
    /// an alternative or or group, with a multiplicity shown at its end.
    /// </summary>
    [Serializable]
    public class FMRelationship : AbstractRelation<ConcreteFMRelationship>
    {
        private FMRelationshipType relationshipType;
        private string multiplicity;

        public override string TypeName => "fm-relationship";

        public FMRelationship()
        {
        }

        public FMRelationship(Project project, string name) : base(project, name)
        {
        }

        public FMRelationship(Project project, string name, string id) : base(project, name, id)
        {
        }

        public FMRelationshipType RelationshipType
        {
            get { return relationshipType; }
            set
            {
                // A locked element keeps its value. The change is marked before the field is set
                // and reported afterwards.
                if (relationshipType != value && !IsLocked())
                {
                    MarkAsChanged();
                    relationshipType = value;
                    OnPropertyChanged(value, nameof(RelationshipType));
                }
            }
        }

        public string Multiplicity
        {
            get { return multiplicity; }
            set
            {
                // Plain string comparison, so null and an empty string count as different
                // multiplicities.
                if (multiplicity != value && !IsLocked())
                {
                    MarkAsChanged();
                    multiplicity = value;
                    OnPropertyChanged(value, nameof(Multiplicity));
                }
            }
        }

        public override ConcreteFMRelationship CreateTypedDiagramElement(RectangleF bounds)
        {
            // The bounds are not passed on; the diagram relation is created from the element
            // alone.
            return new ConcreteFMRelationship(this);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("fm-relationship");
            // Saved as the enum member's name, which SetDetailsFromXElement parses back with
            // Enum.TryParse.
            xw.WriteAttributeString("type", relationshipType.ToString());
            // A null or empty multiplicity is left out of the file.
            if (!string.IsNullOrEmpty(multiplicity))
                xw.WriteAttributeString("multiplicity", multiplicity);
            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            XElement relElem = elem.Element("fm-relationship");
            if (relElem == null)
                return;
            // An unknown or missing type keeps the current value. Both fields are set directly, so
            // loading marks no change.
            if (Enum.TryParse(SimXmlReader.GetValue(relElem.Attribute("type")), out FMRelationshipType type))
                relationshipType = type;
            multiplicity = SimXmlReader.GetValue(relElem.Attribute("multiplicity"));
        }
    }
}
