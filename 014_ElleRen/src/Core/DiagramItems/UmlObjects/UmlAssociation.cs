/*
 * Models a binary relationship between two model elements, with a relation kind and a start and
 * end role. The roles hold name, multiplicity, qualifiers, navigability, aggregation kind,
 * visibility and class. Setting FromItem or ToItem also points the matching role at the item when
 * it is a UmlClass, and setting RelationType pushes navigability or aggregation defaults into the
 * roles. SaveDetail writes a "relation" element with nested role elements, while
 * SetDetailsFromXElement reads both that form and a flat-attribute form. SetField maps edited
 * diagram field names onto role properties and passes the rest to the base class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Searching;
using ElleRen.ProjectXml;
using ElleRen.Types;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlAssociation : AbstractRelation<ConcreteUmlRelation>, IDisposable
    {
        private UmlRelationType relationType;
        /// <summary>
        /// Both roles are created with the association, and the shown code never replaces them, so
        /// StartRole and EndRole are not null.
        /// </summary>
        private UmlAssociationRole startRole = new UmlAssociationRole();
        private UmlAssociationRole endRole = new UmlAssociationRole();

        public override string TypeName
        {
            get { return "relationship"; }
        }

        public override IModelElement FromItem
        {
            get { return base.FromItem; }
            // A value that is not a UmlClass sets the start role's RoleClass to null, so the role
            // tracks only class endpoints.
            set
            {
                base.FromItem = value;
                startRole.RoleClass = value as UmlClass;
            }
        }

        public override IModelElement ToItem
        {
            get { return base.ToItem; }
            // Same as FromItem, for the end role.
            set
            {
                base.ToItem = value;
                endRole.RoleClass = value as UmlClass;
            }
        }

        [Comparable]
        public UmlRelationType RelationType
        {
            get { return relationType; }
            // The role updates run on every assignment, even when the value is unchanged.
            // BiAssociation makes both ends navigable, while UniAssociation makes only the end
            // role navigable and leaves the start role as it was. Aggregation and Composition set
            // the start role's aggregation kind to Shared or Composite. Any other kind leaves the
            // roles untouched, and nothing set earlier is reset when switching kinds.
            set
            {
                if (relationType != value)
                    MarkAsChanged();

                relationType = value;

                switch (relationType)
                {
                    case UmlRelationType.BiAssociation:
                        startRole.Navigability = UmlAssociationNavigability.Navigable;
                        endRole.Navigability = UmlAssociationNavigability.Navigable;
                        break;
                    case UmlRelationType.UniAssociation:
                        endRole.Navigability = UmlAssociationNavigability.Navigable;
                        break;
                    case UmlRelationType.Aggregation:
                        startRole.AssociationType = UmlAggregationKind.Shared;
                        break;
                    case UmlRelationType.Composition:
                        startRole.AssociationType = UmlAggregationKind.Composite;
                        break;
                }
            }
        }

        /// <summary>The association's own visibility (its roles carry theirs).</summary>
        [Comparable]
        public VisibilityType Visibility { get; set; } = VisibilityTypes.Undefined;

        [Comparable]
        public UmlAssociationRole StartRole
        {
            get { return startRole; }
            private set { startRole = value; }
        }

        [Comparable]
        public UmlAssociationRole EndRole
        {
            get { return endRole; }
            private set { endRole = value; }
        }

        protected UmlAssociation()
        {
        }

        public UmlAssociation(Project project, string name)
            : base(project, name)
        {
        }

        public UmlAssociation(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Explicit implementation, so it is reachable only through an IDisposable reference.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Do nothing
        }

        /// <summary>
        /// The bounds argument is not used; the relation element is built from the association
        /// alone.
        /// </summary>
        public override ConcreteUmlRelation CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUmlRelation(this);
        }

        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("relation");
            // The kind is written as its ToString text, which GetRelationType turns back into the
            // value on load.
            xw.WriteAttributeString("type", RelationType.ToString());
            xw.WriteAttributeString("from", FromItemId);
            xw.WriteAttributeString("to", ToItemId);

            xw.WriteStartElement("start-role");
            StartRole.Save(xw);
            xw.WriteEndElement();

            xw.WriteStartElement("end-role");
            EndRole.Save(xw);
            xw.WriteEndElement();

            xw.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The base class reads first, then this method fills in the relation-specific parts.
            base.SetDetailsFromXElement(reader, elem);

            XElement elemRelation = elem.Element("relation");
            // RelationType goes through the property before the roles are read, so its
            // navigability and aggregation defaults are applied first and role data loaded
            // afterwards overwrites them. On the flat-attribute path only names and multiplicities
            // are read, so those defaults remain. The property can also call MarkAsChanged when
            // the loaded kind differs from the current one.
            RelationType  = GetRelationType(SimXmlReader.GetValue(elemRelation.Attribute("type")));

            // A "role-from" attribute selects the flat form, with role names and multiplicities as
            // attributes of "relation". Otherwise the nested "start-role" and "end-role" elements
            // are loaded.
            if (elemRelation.Attribute("role-from") != null)
            {
                StartRole.RoleName = SimXmlReader.GetValue(elemRelation.Attribute("role-from"));
                EndRole.RoleName = SimXmlReader.GetValue(elemRelation.Attribute("role-to"));

                StartRole.Multiplicity = SimXmlReader.GetValue(elemRelation.Attribute("multiplicity-from"));
                EndRole.Multiplicity = SimXmlReader.GetValue(elemRelation.Attribute("multiplicity-to"));
            }
            else
            {
                StartRole.Load(Project, elemRelation.Element("start-role"));
                EndRole.Load(Project, elemRelation.Element("end-role"));
            }

            FromItemId = SimXmlReader.GetValue(elemRelation.Attribute("from"));
            ToItemId = SimXmlReader.GetValue(elemRelation.Attribute("to"));
        }

        /// <summary>
        /// Compares the text with each kind's ToString using exact, case-sensitive equality.
        /// "Composition" gives Composition, while "composition", null or any unlisted name gives
        /// Custom.
        /// </summary>
        private UmlRelationType GetRelationType(string type)
        {
            if (UmlRelationType.Aggregation.ToString() == type)
                return UmlRelationType.Aggregation;

            if (UmlRelationType.Association.ToString() == type)
                return UmlRelationType.Association;

            if (UmlRelationType.Composition.ToString() == type)
                return UmlRelationType.Composition;

            if (UmlRelationType.Generalization.ToString() == type)
                return UmlRelationType.Generalization;

            if (UmlRelationType.Realization.ToString() == type)
                return UmlRelationType.Realization;

            if (UmlRelationType.ProtocolTransition.ToString() == type)
                return UmlRelationType.ProtocolTransition;

            if (UmlRelationType.BiAssociation.ToString() == type)
                return UmlRelationType.BiAssociation;

            if (UmlRelationType.UniAssociation.ToString() == type)
                return UmlRelationType.UniAssociation;

            if (UmlRelationType.Include.ToString() == type)
                return UmlRelationType.Include;

            if (UmlRelationType.Extend.ToString() == type)
                return UmlRelationType.Extend;

            if (UmlRelationType.Dependency.ToString() == type)
                return UmlRelationType.Dependency;

            return UmlRelationType.Custom;
        }

        public override SearchInfo Search(SearchRequest request, IConcreteDiagramElement parentDiagramElement = null)
        {
            // On top of the base results, both role names are searched only when the request asks
            // for other texts. Each is reported with its own part type, so a hit shows whether it
            // came from the start or the end role name.
            SearchInfo results = base.Search(request, parentDiagramElement);

            if (request.SearchInOtherTexts)
            {
                results.Add(request.EvaluateOther(parentDiagramElement, null, StartRole.RoleName, PartType.AssociationStartRoleName));
                results.Add(request.EvaluateOther(parentDiagramElement, null, EndRole.RoleName, PartType.AssociationEndRoleName));
            }

            return results;
        }

        public override void UpdateAfterDeserialization(List<IConcreteDiagramElement> items)
        {
            // After the base update, the association's visibility and both role visibilities are
            // replaced by what VisibilityTypes.ParseVisibilityByName returns for their names.
            base.UpdateAfterDeserialization(items);
            Visibility = VisibilityTypes.ParseVisibilityByName(Visibility.Name);
            StartRole.Visibility = VisibilityTypes.ParseVisibilityByName(StartRole.Visibility.Name);
            EndRole.Visibility = VisibilityTypes.ParseVisibilityByName(EndRole.Visibility.Name);
        }

        public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
        {
            // Handled fields return true with a null memento. Any other field name goes to the
            // base SetField, which supplies both results.
            switch (field.Name)
            {
                case "Name":
                    // Double angle brackets become single arrow characters. ">>" is replaced
                    // first, then "<<", so "<<use>>" becomes "<<use►" and then "◄use►".
                    Name = newValue.Replace(">>", "►").Replace("<<", "◄");
                    break;
                case "StartRoleName":
                    StartRole.RoleName = newValue;
                    break;
                case "EndRoleName":
                    EndRole.RoleName = newValue;
                    break;
                case "StartMultiplicity":
                    StartRole.Multiplicity = newValue;
                    break;
                case "EndMultiplicity":
                    EndRole.Multiplicity = newValue;
                    break;
                case "StartQualifiers":
                    // Qualifier text is parsed line by line against the project with
                    // Qualifier.ParseLines, and the result is handed to the role's SetQualifiers.
                    StartRole.SetQualifiers(Qualifier.ParseLines(Project, newValue));
                    break;
                case "EndQualifiers":
                    EndRole.SetQualifiers(Qualifier.ParseLines(Project, newValue));
                    break;
                default:
                    return base.SetField(field, newValue, out dependantChangeMemento);
            }

            dependantChangeMemento = null;
            return true;
        }
    }
}
