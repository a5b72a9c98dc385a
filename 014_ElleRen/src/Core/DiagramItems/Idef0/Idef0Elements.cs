// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Idef0;

    /// <summary>
    /// Model side of an IDEF0 function box; it stores no data beyond the base element, so both
    /// detail hooks are empty.
    /// </summary>
    [Serializable]
    public class Idef0Activity : ModelElement<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Activity>
    {
        public const string ElementTypeName = "idef0-activity";

        public override string TypeName => ElementTypeName;

        protected Idef0Activity() { }

        public Idef0Activity(Project project, string name) : base(project, name) { }

        public Idef0Activity(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes the caller's bounds to the bounds-taking shape constructor.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Activity CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Activity(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Box shape of an Idef0Activity, typed so its item is the activity.
    /// </summary>
    [Serializable]
    public class ConcreteIdef0Activity : ConcreteEntity<global::ElleRen.Core.DiagramItems.Idef0.Idef0Activity>
    {
        protected ConcreteIdef0Activity() { }

        public ConcreteIdef0Activity(global::ElleRen.Core.DiagramItems.Idef0.Idef0Activity item) : base(item) { }

        public ConcreteIdef0Activity(global::ElleRen.Core.DiagramItems.Idef0.Idef0Activity item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// IDEF0 arrow; unlike the relations in the i* file it keeps one property of its own,
    /// ConnectorKind, and writes and reads it as an attribute.
    /// </summary>
    [Serializable]
    public class Idef0Connector : AbstractRelation<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector>
    {
        public const string ElementTypeName = "idef0-connector";

        public override string TypeName => ElementTypeName;

        protected Idef0Connector() { }

        public Idef0Connector(Project project, string name) : base(project, name) { }

        public Idef0Connector(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>What the arrow carries into or out of a function (input, control, output, mechanism ...).</summary>
        public Idef0ConnectorKind ConnectorKind { get; set; }

        /// <summary>
        /// The bounds are ignored; the shape is built from the connector alone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Connector(this);

        /// <summary>
        /// Writes the enum name, so a kind named Output would be saved as connector-kind="Output";
        /// a value with no named member would be written as its number instead.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) => xw.WriteAttributeString("connector-kind", ConnectorKind.ToString());

        /// <summary>
        /// A missing attribute casts to null and an unknown or differently cased name fails
        /// Enum.TryParse, and both fall back to the enum's zero value; numeric text such as "7"
        /// does parse, even when no member has that value.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) => ConnectorKind = Enum.TryParse((string)elem.Attribute("connector-kind"), out Idef0ConnectorKind kind) ? kind : default;
    }

    [Serializable]
    public class ConcreteIdef0Connector : ConcreteRelation<global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector>
    {
        protected ConcreteIdef0Connector() { }

        public ConcreteIdef0Connector(global::ElleRen.Core.DiagramItems.Idef0.Idef0Connector item) : base(item) { }
    }

    /// <summary>
    /// Model side of the IDEF0 frame, an entity with no data of its own.
    /// </summary>
    [Serializable]
    public class Idef0Frame : ModelElement<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Frame>
    {
        public const string ElementTypeName = "idef0-frame";

        public override string TypeName => ElementTypeName;

        protected Idef0Frame() { }

        public Idef0Frame(Project project, string name) : base(project, name) { }

        public Idef0Frame(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes the caller's bounds to ConcreteIdef0Frame.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Frame CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Frame(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteIdef0Frame : ConcreteEntity<global::ElleRen.Core.DiagramItems.Idef0.Idef0Frame>
    {
        protected ConcreteIdef0Frame() { }

        public ConcreteIdef0Frame(global::ElleRen.Core.DiagramItems.Idef0.Idef0Frame item) : base(item) { }

        public ConcreteIdef0Frame(global::ElleRen.Core.DiagramItems.Idef0.Idef0Frame item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model side of an IDEF0 reference box, built like the frame under its own key.
    /// </summary>
    [Serializable]
    public class Idef0Reference : ModelElement<global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Reference>
    {
        public const string ElementTypeName = "idef0-reference";

        public override string TypeName => ElementTypeName;

        protected Idef0Reference() { }

        public Idef0Reference(Project project, string name) : base(project, name) { }

        public Idef0Reference(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes the caller's bounds to ConcreteIdef0Reference.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Reference CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Idef0.ConcreteIdef0Reference(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteIdef0Reference : ConcreteEntity<global::ElleRen.Core.DiagramItems.Idef0.Idef0Reference>
    {
        protected ConcreteIdef0Reference() { }

        public ConcreteIdef0Reference(global::ElleRen.Core.DiagramItems.Idef0.Idef0Reference item) : base(item) { }

        public ConcreteIdef0Reference(global::ElleRen.Core.DiagramItems.Idef0.Idef0Reference item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>A key performance indicator of an IDEF0 function.</summary>
    [Serializable]
    public class KeyPerformanceIndicatorField : global::ElleRen.Core.DiagramItems.Fields.BaseField
    {
        /// <summary>
        /// A field, not a model element: it has no shape class and only reports its type key.
        /// </summary>
        public const string ElementTypeName = "idef0-kpi";

        public override string TypeName => ElementTypeName;
    }
