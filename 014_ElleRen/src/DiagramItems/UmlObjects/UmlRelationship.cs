/*
 * Models a relationship between two diagram items, named by FromItemId and ToItemId, with a start
 * role and an end role that hold role names and multiplicities. Choosing a relation type changes
 * the roles: associations set navigability, and aggregation and composition set the end role's
 * association type. Saving writes a relation element with the endpoint ids and one nested element
 * per role. Loading accepts that layout or a flat one where role names and multiplicities are
 * attributes of the relation element. Searching extends the base search to both role names, and
 * the diagram form is a ConcreteUmlRelation.
 */
using System;
using System.Linq;
using ElleRen.Projecting;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.ProjectXml;
using ElleRen.Projecting.Searching;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class UmlRelationship : AbstractRelation, IDisposable
    {
        public override string TypeName
        {
            get { return "relationship"; }
        }

        private UmlRelationType relationType;

        /// <summary>
        /// The setter only adds settings to the roles and never clears them. Changing from
        /// Composition to Association leaves the end role's Composition association type in place,
        /// and Generalization, Dependency and the other types change neither role.
        /// </summary>
        public UmlRelationType RelationType
        {
            get { return relationType; }
            set
            {
                relationType = value;
                switch (relationType)
                {
                    case UmlRelationType.BiAssociation:
                        startRole.Navigability = UmlRelationshipNavigability.Navigable;
                        endRole.Navigability = UmlRelationshipNavigability.Navigable;
                        break;
                    // Only the end role becomes navigable; the start role keeps whatever
                    // navigability it already had.
                    case UmlRelationType.UniAssociation:
                        endRole.Navigability = UmlRelationshipNavigability.Navigable;
                        break;
                    case UmlRelationType.Aggregation:
                        endRole.AssociationType = UmlAssociationType.Aggregation;
                        break;
                    case UmlRelationType.Composition:
                        endRole.AssociationType = UmlAssociationType.Composition;
                        break;
                    default:
                        break;
                }
            }
        }

        protected UmlRelationship()
            : base()
        { }

        public UmlRelationship(Project project, string name)
            : base(project, name)
        { }

        public UmlRelationship(Project project, string name, string id)
            : base(project, name, id)
        { }

        /// <summary>
        /// Both roles are created by field initializers, which run before any constructor body. The
        /// RelationType setter can therefore reach them on every constructor path, the protected
        /// one included.
        /// </summary>
        private UmlRelationshipRole startRole = new UmlRelationshipRole();

        public UmlRelationshipRole StartRole
        {
            get { return startRole; }
            private set { startRole = value; }
        }

        private UmlRelationshipRole endRole = new UmlRelationshipRole();

        public UmlRelationshipRole EndRole
        {
            get { return endRole; }
            private set { endRole = value; }
        }

        public override void SetSettings()
        {
        }

        void IDisposable.Dispose()
        {
        }

        public override ConcreteDiagramItem GetConcreteItem(RectangleF bounds)
        {
            return new ConcreteUmlRelation(this);
        }

        /// <summary>
        /// The role elements are written inside the relation element, so its end tag comes last.
        /// SetDetailsFromXElement reads the same start-role and end-role names back.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("relation");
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

        /// <summary>
        /// Needs a relation child element; if it is missing, relElem is null and the next line
        /// throws a NullReferenceException.
        /// </summary>
        protected override void SetDetailsFromXElement(XElement elem)
        {
            XElement relElem = elem.Element("relation");

            // The type is applied before the roles are loaded, so role loading comes after the
            // navigability and association type that the setter assigns.
            RelationType = GetRelationType(SimXmlReader.GetValue(relElem.Attribute("type")));

            // A role-from attribute selects the flat layout, where role names and multiplicities
            // are attributes of the relation element rather than child elements.
            if (relElem.Attribute("role-from") == null)
            {
                StartRole.Load(relElem.Element("start-role"));
                EndRole.Load(relElem.Element("end-role"));
            }
            else // old version
            {
                StartRole.RoleName = SimXmlReader.GetValue(relElem.Attribute("role-from"));
                EndRole.RoleName = SimXmlReader.GetValue(relElem.Attribute("role-to"));
                StartRole.Multiplicity = SimXmlReader.GetValue(relElem.Attribute("multiplicity-from"));
                EndRole.Multiplicity = SimXmlReader.GetValue(relElem.Attribute("multiplicity-to"));
            }
            FromItemId = SimXmlReader.GetValue(relElem.Attribute("from"));
            ToItemId = SimXmlReader.GetValue(relElem.Attribute("to"));
        }

        /// <summary>
        /// Compares the text with each enum member's name exactly, case included: "Dependency"
        /// gives Dependency, while "dependency", an unknown name or null gives Custom.
        /// </summary>
        private UmlRelationType GetRelationType(string type)
        {
            if (UmlRelationType.Aggregation.ToString() == type)
            {
                return UmlRelationType.Aggregation;
            }
            else if (UmlRelationType.Association.ToString() == type)
            {
                return UmlRelationType.Association;
            }
            else if (UmlRelationType.Composition.ToString() == type)
            {
                return UmlRelationType.Composition;
            }
            else if (UmlRelationType.Generalization.ToString() == type)
            {
                return UmlRelationType.Generalization;
            }
            else if (UmlRelationType.Realization.ToString() == type)
            {
                return UmlRelationType.Realization;
            }
            else if (UmlRelationType.Transition.ToString() == type)
            {
                return UmlRelationType.Transition;
            }
            else if (UmlRelationType.BiAssociation.ToString() == type)
            {
                return UmlRelationType.BiAssociation;
            }
            else if (UmlRelationType.UniAssociation.ToString() == type)
            {
                return UmlRelationType.UniAssociation;
            }
            else if (UmlRelationType.Include.ToString() == type)
            {
                return UmlRelationType.Include;
            }
            else if (UmlRelationType.Extend.ToString() == type)
            {
                return UmlRelationType.Extend;
            }
            else if (UmlRelationType.Dependency.ToString() == type)
            {
                return UmlRelationType.Dependency;
            }
            else
            {
                return UmlRelationType.Custom;
            }
        }

        /// <summary>
        /// The base search goes first. The role names are tried only when SearchInOtherTexts is
        /// set, start role before end role, and the first successful SearchInfo is returned
        /// unchanged.
        /// </summary>
        public override SearchInfo Search(SearchRequest request)
        {
            var result = base.Search(request);
            if (result.Successful)
            {
                return result;
            }

            if (request.SearchInOtherTexts)
            {
                result = request.EvaluateAttribute(StartRole.RoleName);
                if (result.Successful)
                {
                    return result;
                }
                result = request.EvaluateAttribute(EndRole.RoleName);
                if (result.Successful)
                {
                    return result;
                }
            }

            return SearchInfo.Unsuccessful;
        }
    }
}
