// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Ssadm;

    [Serializable]
    public class Connector : ModelElement
    {
        public const string ElementTypeName = "elh-connector";

        public override string TypeName => ElementTypeName;

        protected Connector() { }

        public Connector(Project project, string name) : base(project, name) { }

        public Connector(Project project, string name, string id) : base(project, name, id) { }

        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ElhEntity : ModelElement<global::ElleRen.Core.DiagramItems.Ssadm.ConcreteElhEntity>
    {
        public const string ElementTypeName = "elh-entity";

        public override string TypeName => ElementTypeName;

        protected ElhEntity() { }

        public ElhEntity(Project project, string name) : base(project, name) { }

        public ElhEntity(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Ssadm.ConcreteElhEntity CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Ssadm.ConcreteElhEntity(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteElhEntity : ConcreteEntity<global::ElleRen.Core.DiagramItems.Ssadm.ElhEntity>
    {
        protected ConcreteElhEntity() { }

        public ConcreteElhEntity(global::ElleRen.Core.DiagramItems.Ssadm.ElhEntity item) : base(item) { }

        public ConcreteElhEntity(global::ElleRen.Core.DiagramItems.Ssadm.ElhEntity item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// The drawn connector from an event parent (IConcreteEventParent) to its sub-events.
    /// </summary>
    [Serializable]
    public class ConcreteConnector : ConcreteEntity<global::ElleRen.Core.DiagramItems.Ssadm.Connector>
    {
        protected ConcreteConnector() { }

        public ConcreteConnector(global::ElleRen.Core.DiagramItems.Ssadm.Connector item) : base(item) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class ConcreteEvent : ConcreteEntity<global::ElleRen.Core.DiagramItems.Ssadm.Event>
    {
        protected ConcreteEvent() { }

        public ConcreteEvent(global::ElleRen.Core.DiagramItems.Ssadm.Event item) : base(item) { }

        public ConcreteEvent(global::ElleRen.Core.DiagramItems.Ssadm.Event item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }
