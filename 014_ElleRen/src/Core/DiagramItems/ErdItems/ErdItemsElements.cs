// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.ErdItems;

    /// <summary>
    /// A model element with no settings of its own: SaveDetail and SetDetailsFromXElement both do
    /// nothing. Its diagram form is ConcreteErdTrigger.
    /// </summary>
    [Serializable]
    public class ErdTrigger : ModelElement<global::ElleRen.Core.DiagramItems.ErdItems.ConcreteErdTrigger>
    {
        public const string ElementTypeName = "erd-trigger";

        public override string TypeName => ElementTypeName;

        protected ErdTrigger() { }

        public ErdTrigger(Project project, string name) : base(project, name) { }

        public ErdTrigger(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes itself and the bounds to the diagram element's constructor.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ErdItems.ConcreteErdTrigger CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ErdItems.ConcreteErdTrigger(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// An empty override: no base reading is called, so reading from the file sets nothing
        /// here.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteErdTrigger : ConcreteEntity<global::ElleRen.Core.DiagramItems.ErdItems.ErdTrigger>
    {
        protected ConcreteErdTrigger() { }

        public ConcreteErdTrigger(global::ElleRen.Core.DiagramItems.ErdItems.ErdTrigger item) : base(item) { }

        public ConcreteErdTrigger(global::ElleRen.Core.DiagramItems.ErdItems.ErdTrigger item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes nothing of its own; the diagram element has no settings.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Built the same way as ErdTrigger: an entity-based model element with no settings written or
    /// read.
    /// </summary>
    [Serializable]
    public class ErdView : ModelElement<global::ElleRen.Core.DiagramItems.ErdItems.ConcreteErdView>
    {
        public const string ElementTypeName = "erd-view";

        public override string TypeName => ElementTypeName;

        protected ErdView() { }

        public ErdView(Project project, string name) : base(project, name) { }

        public ErdView(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes the bounds on to the diagram element, as ErdTrigger does.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ErdItems.ConcreteErdView CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ErdItems.ConcreteErdView(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// An empty override like ErdTrigger's, so no base reading runs for a view.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteErdView : ConcreteEntity<global::ElleRen.Core.DiagramItems.ErdItems.ErdView>
    {
        protected ConcreteErdView() { }

        public ConcreteErdView(global::ElleRen.Core.DiagramItems.ErdItems.ErdView item) : base(item) { }

        public ConcreteErdView(global::ElleRen.Core.DiagramItems.ErdItems.ErdView item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes nothing, the same as ConcreteErdTrigger.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }
