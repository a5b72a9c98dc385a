/*
 * Represents a UML relationship between two diagram items, identified by FromItemId and ToItemId,
 * with a role object for each end and a relation type that presets role navigability or
 * association kind. SaveDetail writes the endpoints and both roles under a relation element.
 * SetDetailsFromXElement rebuilds type, roles and endpoints from that element, accepting roles
 * either as flat attributes or as start-role and end-role children. Search extends the base text
 * search to the role names, and GetConcreteItem wraps the relationship in a ConcreteUmlRelation.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.DiagramItems.UmlObjects;
using ElleRen.Projecting;
using ElleRen.Projecting.Searching;
using ElleRen.ProjectXml;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public class UmlRelationship : AbstractRelation, IDisposable
	{
        /// <summary>
        /// Both roles are created with the object, and only the private setters of StartRole and
        /// EndRole can replace them.
        /// </summary>
        private UmlRelationshipRole startRole = new UmlRelationshipRole();
        private UmlRelationshipRole endRole = new UmlRelationshipRole();
        private UmlRelationType relationType;

        public override string TypeName
        {
            get { return "relationship"; }
        }

        public UmlRelationType RelationType
        {
            get { return relationType; }
            // The setter only sets role values and never clears them: BiAssociation makes both
            // ends navigable, UniAssociation only the end, Aggregation and Composition set the
            // end's association kind, and every other type leaves the roles as they are. Changing
            // from BiAssociation to UniAssociation therefore keeps the start end navigable.
            set
            {
                relationType = value;
                switch (relationType)
                {
                    case UmlRelationType.BiAssociation:
                        StartRole.Navigability = UmlRelationshipNavigability.Navigable;
                        EndRole.Navigability = UmlRelationshipNavigability.Navigable;
                        break;
                    case UmlRelationType.UniAssociation:
                        EndRole.Navigability = UmlRelationshipNavigability.Navigable;
                        break;
                    case UmlRelationType.Aggregation:
                        EndRole.AssociationType = UmlAssociationType.Aggregation;
                        break;
                    case UmlRelationType.Composition:
                        EndRole.AssociationType = UmlAssociationType.Composition;
                        break;
                }
            }
        }

        public UmlRelationshipRole StartRole 
        {
            get { return startRole; }
            private set { startRole = value; }
        }

        public UmlRelationshipRole EndRole 
        {
            get { return endRole; }
            private set { endRole = value; }
        }
        
        protected UmlRelationship() : base()
		{
		}

		public UmlRelationship(Project project, string name)
			: base(project, name)
		{
		}

		public UmlRelationship(Project project, string name, string id)
			: base(project, name, id)
		{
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
        /// Writes from and to as attributes and each role inside its own child element, the layout
        /// handled by the else branch of SetDetailsFromXElement.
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

        protected override void SetDetailsFromXElement(XElement elem)
        {
            // Expects a relation child element; the type is applied first, so the role values read
            // afterwards are set on top of the defaults the RelationType setter places.
            XElement relation = elem.Element("relation");

            RelationType = GetRelationType(relation.Attribute("type").GetValue());
            // When role-from is present, role names and multiplicities come from four flat
            // attributes on relation; otherwise each role loads itself from its start-role or
            // end-role child.
            if (relation.Attribute("role-from") != null)
            {
                StartRole.RoleName = relation.Attribute("role-from").GetValue();
                EndRole.RoleName = relation.Attribute("role-to").GetValue();
                StartRole.Multiplicity = relation.Attribute("multiplicity-from").GetValue();
                EndRole.Multiplicity = relation.Attribute("multiplicity-to").GetValue();
            }
            else 
            {
                StartRole.Load(relation.Element("start-role"));
                EndRole.Load(relation.Element("end-role"));
            }

            FromItemId = relation.Attribute("from").GetValue();
            ToItemId = relation.Attribute("to").GetValue();
        }

        /// <summary>
        /// Matches the text against enum member names with an exact, case-sensitive comparison, so
        /// "Composition" gives Composition while "composition", an unknown name or null all fall
        /// through to Custom.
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

            if (UmlRelationType.Transition.ToString() == type)
                return UmlRelationType.Transition;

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

        /// <summary>
        /// Checks the base search first; then, only when the request asks for other texts, it
        /// checks the start role name before the end role name. The first successful result is
        /// returned, otherwise SearchInfo.Unsuccessful.
        /// </summary>
        internal override SearchInfo Search(SearchRequest request)
        {
            SearchInfo info = base.Search(request);
            if (info.Successful)
                return info;

            if (request.SearchInOtherTexts)
            {
                info = request.EvaluateAttribute(StartRole.RoleName);
                if (info.Successful)
                    return info;

                 info = request.EvaluateAttribute(EndRole.RoleName);
                if (info.Successful)
                    return info;
            }
            
            return SearchInfo.Unsuccessful;
        }
	}
}
