// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.CauseEffectGraph;

    /// <summary>
    /// Connector relation of this diagram; it has no details of its own to save.
    /// </summary>
    [Serializable]
    public class CegConnector : AbstractRelation<global::ElleRen.Core.DiagramItems.CauseEffectGraph.ConcreteCegConnector>
    {
        /// <summary>
        /// Constant that TypeName returns, available without an instance; changing it changes the
        /// type name connectors report.
        /// </summary>
        public const string ElementTypeName = "ceg-connector";

        public override string TypeName => ElementTypeName;

        protected CegConnector() { }

        public CegConnector(Project project, string name) : base(project, name) { }

        public CegConnector(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are not used: ConcreteCegConnector has only a constructor that takes the
        /// item.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.CauseEffectGraph.ConcreteCegConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.CauseEffectGraph.ConcreteCegConnector(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Line shape for a connector, built only from its CegConnector.
    /// </summary>
    [Serializable]
    public class ConcreteCegConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.CauseEffectGraph.CegConnector>
    {
        protected ConcreteCegConnector() { }

        public ConcreteCegConnector(global::ElleRen.Core.DiagramItems.CauseEffectGraph.CegConnector item) : base(item) { }
    }

    /// <summary>
    /// Model-only element: it derives from the non-generic ModelElement and CreateDiagramElement
    /// returns null, so no shape is made for a group.
    /// </summary>
    [Serializable]
    public class CegGroup : ModelElement
    {
        public const string ElementTypeName = "ceg-group";

        public override string TypeName => ElementTypeName;

        protected CegGroup() { }

        public CegGroup(Project project, string name) : base(project, name) { }

        public CegGroup(Project project, string name, string id) : base(project, name, id) { }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty, so loading a group reads no details from its element.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Node element whose shape is a ConcreteCegNode created at the requested bounds.
    /// </summary>
    [Serializable]
    public class CegNode : ModelElement<global::ElleRen.Core.DiagramItems.CauseEffectGraph.ConcreteCegNode>
    {
        public const string ElementTypeName = "ceg-node";

        public override string TypeName => ElementTypeName;

        protected CegNode() { }

        public CegNode(Project project, string name) : base(project, name) { }

        public CegNode(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Makes a new shape on each call, placed at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.CauseEffectGraph.ConcreteCegNode CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.CauseEffectGraph.ConcreteCegNode(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Node shape; SaveDetails is empty, so it writes no detail state of its own.
    /// </summary>
    [Serializable]
    public class ConcreteCegNode : ConcreteEntity<global::ElleRen.Core.DiagramItems.CauseEffectGraph.CegNode>
    {
        /// <summary>
        /// Protected and parameterless, so outside code can't create a node shape without its item.
        /// </summary>
        protected ConcreteCegNode() { }

        public ConcreteCegNode(global::ElleRen.Core.DiagramItems.CauseEffectGraph.CegNode item) : base(item) { }

        public ConcreteCegNode(global::ElleRen.Core.DiagramItems.CauseEffectGraph.CegNode item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
