// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.OrganizationalChart;

    /// <summary>
    /// Declares the organisational chart's two element kinds: a connector, which is a relation
    /// drawn as a plain line with its name, and a role, which is an entity box with its name
    /// centred. Each model class creates its shape through CreateTypedDiagramElement, the connector
    /// from the model alone and the role with the bounds it is given. Neither kind saves or loads
    /// details of its own.
    /// </summary>
    [Serializable]
    public class OrgConnector : AbstractRelation<global::ElleRen.Core.DiagramItems.OrganizationalChart.ConcreteOrgConnector>
    {
        public const string ElementTypeName = "org-connector";

        public override string TypeName => ElementTypeName;

        protected OrgConnector() { }

        public OrgConnector(Project project, string name) : base(project, name) { }

        public OrgConnector(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are not used; a relation shape is built from the model alone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.OrganizationalChart.ConcreteOrgConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.OrganizationalChart.ConcreteOrgConnector(this);

        /// <summary>
        /// Nothing extra is written; with no SetDetailsFromXElement override here, reading uses the
        /// inherited method.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }
    }

    [Serializable]
    public class ConcreteOrgConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.OrganizationalChart.OrgConnector>
    {
        protected ConcreteOrgConnector() { }

        public ConcreteOrgConnector(global::ElleRen.Core.DiagramItems.OrganizationalChart.OrgConnector item) : base(item) { }

        /// <summary>A plain line between the roles, and its name.</summary>
        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Selection first, then the line, then the name, each painted over the one before.
            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);
            DrawRelationshipTexts(drawer, param);
        }
    }

    [Serializable]
    public class OrgRole : ModelElement<global::ElleRen.Core.DiagramItems.OrganizationalChart.ConcreteOrgRole>
    {
        public const string ElementTypeName = "org-role";

        public override string TypeName => ElementTypeName;

        protected OrgRole() { }

        public OrgRole(Project project, string name) : base(project, name) { }

        public OrgRole(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The role shape receives the requested bounds and starts at them.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.OrganizationalChart.ConcreteOrgRole CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.OrganizationalChart.ConcreteOrgRole(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Reads nothing, in step with the empty SaveDetail above.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Overrides no DrawElement, so the box is painted by the inherited entity drawing; this class
    /// only sets the centred layout.
    /// </summary>
    [Serializable]
    public class ConcreteOrgRole : ConcreteEntity<global::ElleRen.Core.DiagramItems.OrganizationalChart.OrgRole>
    {
        protected ConcreteOrgRole() { }

        public ConcreteOrgRole(global::ElleRen.Core.DiagramItems.OrganizationalChart.OrgRole item) : base(item) { }

        public ConcreteOrgRole(global::ElleRen.Core.DiagramItems.OrganizationalChart.OrgRole item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>The name in the middle of the role's box.</summary>
        protected override Common.LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer) => CalculateStandardCenterLayout(drawer);

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
