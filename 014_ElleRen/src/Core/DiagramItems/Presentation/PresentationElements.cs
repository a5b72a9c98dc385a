// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Presentation;

    /// <summary>
    /// A presentation element that points at one diagram by id and finds that diagram in the
    /// project lazily.
    /// </summary>
    [Serializable]
    public class PresentationDiagramView : ModelElement<global::ElleRen.Core.DiagramItems.Presentation.ConcretePresentationDiagramView>
    {
        public const string ElementTypeName = "presentation-diagram-view";

        public override string TypeName => ElementTypeName;

        protected PresentationDiagramView() { }

        public PresentationDiagramView(Project project, string name) : base(project, name) { }

        public PresentationDiagramView(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Presentation.ConcretePresentationDiagramView CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Presentation.ConcretePresentationDiagramView(this, bounds);

        /// <summary>
        /// Cache of the found diagram. It stays null until the getter finds a match or the setter
        /// assigns one.
        /// </summary>
        private Diagram diagram;
        /// <summary>
        /// The id that is loaded from XML, and the only link to the diagram before the first
        /// lookup.
        /// </summary>
        private string diagramId;

        /// <summary>The diagram that the view shows (kept by its id, found in the project when first asked for).</summary>
        public Diagram Diagram
        {
            // A failed lookup stores null back. For example, if the id "d1" is not yet in the
            // project, or Project is null, each later get tries again instead of remembering the
            // miss.
            get { return diagram ??= diagramId == null ? null : Project?.GetDiagramById(diagramId); }
            set
            {
                diagram = value;
                // Keeps the id in step with the cache. Setting null clears both, so later gets
                // return null without a lookup.
                diagramId = value?.Uid;
            }
        }

        /// <summary>The views that the presentation steps through: the whole diagram, fitted to the window (none without a diagram).</summary>
        public System.Collections.Generic.IList<DiagramViewDefinition> DiagramViews =>
            Diagram == null ? new DiagramViewDefinition[0] : new[] { new DiagramViewDefinition(Project) { Diagram = Diagram } };

        public override void SaveDetail(XmlTextWriter xw)
        {
            // Reads through the getter, so an id whose diagram cannot be found writes no
            // attribute.
            if (Diagram != null) xw.WriteAttributeString("diagram", Diagram.Uid);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            // The cache is cleared first, so the next get looks up the newly read id. Otherwise a
            // stale diagram would be kept.
            diagram = null;
            // The explicit string cast gives null for a missing attribute, which leaves the view
            // with no diagram.
            diagramId = (string)elem.Attribute("diagram");
        }
    }

    /// <summary>
    /// Diagram form of the view, placed with the bounds that CreateTypedDiagramElement passes in.
    /// </summary>
    [Serializable]
    public class ConcretePresentationDiagramView : ConcreteEntity<global::ElleRen.Core.DiagramItems.Presentation.PresentationDiagramView>
    {
        protected ConcretePresentationDiagramView() { }

        public ConcretePresentationDiagramView(global::ElleRen.Core.DiagramItems.Presentation.PresentationDiagramView item) : base(item) { }

        public ConcretePresentationDiagramView(global::ElleRen.Core.DiagramItems.Presentation.PresentationDiagramView item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no details of its own. The diagram link is saved by the model element.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }
