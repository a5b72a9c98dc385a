// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.FaultTreeAnalysis;

    /// <summary>
    /// Model side of a fault-tree AND gate, tied through its generic argument to ConcreteAndGate,
    /// the item that shows it on diagrams. Like every model class in this file, it keeps no fields
    /// of its own, so it has no data beyond what ModelElement holds.
    /// </summary>
    [Serializable]
    public class AndGate : ModelElement<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteAndGate>
    {
        /// <summary>
        /// TypeName returns this value. Each model class here has its own fta-prefixed constant,
        /// and no two of them are the same.
        /// </summary>
        public const string ElementTypeName = "fta-and-gate";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Protected and empty, so outside code cannot create a gate without a project and a name;
        /// only derived classes or reflection can reach it.
        /// </summary>
        protected AndGate() { }

        public AndGate(Project project, string name) : base(project, name) { }

        /// <summary>
        /// Same as the constructor above, but also passes an explicit id on to ModelElement.
        /// </summary>
        public AndGate(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Builds the diagram item for this gate at the given bounds, with this element as the item
        /// it shows.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteAndGate CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteAndGate(this, bounds);

        /// <summary>
        /// Writes nothing, because the gate has no fields of its own to store.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Reads nothing, which matches SaveDetail writing nothing; loading leaves the element as
        /// its constructor made it.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram item for an AndGate. It derives from ConcreteEntity rather than
    /// ConcreteShapedEntity, so, unlike the transfer-out and undeveloped-event items, it overrides
    /// no shape path and no default bounds.
    /// </summary>
    [Serializable]
    public class ConcreteAndGate : ConcreteEntity<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.AndGate>
    {
        /// <summary>
        /// Protected and empty, like the model class's constructor; public code must pass the
        /// AndGate to show.
        /// </summary>
        protected ConcreteAndGate() { }

        public ConcreteAndGate(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.AndGate item) : base(item) { }

        public ConcreteAndGate(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.AndGate item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no diagram details of its own.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Model side of a basic event. It derives from ModelElement directly, not from FtaEvent, so it
    /// has no Probability property and its SaveDetail stores no probability.
    /// </summary>
    [Serializable]
    public class BasicEvent : ModelElement<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteBasicEvent>
    {
        /// <summary>
        /// Type name of basic events, returned by TypeName.
        /// </summary>
        public const string ElementTypeName = "fta-basic-event";

        public override string TypeName => ElementTypeName;

        protected BasicEvent() { }

        public BasicEvent(Project project, string name) : base(project, name) { }

        public BasicEvent(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteBasicEvent at the given bounds that shows this event.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteBasicEvent CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteBasicEvent(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Reads nothing, which matches the empty SaveDetail above.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteBasicEvent : ConcreteEntity<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.BasicEvent>
    {
        protected ConcreteBasicEvent() { }

        public ConcreteBasicEvent(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.BasicEvent item) : base(item) { }

        public ConcreteBasicEvent(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.BasicEvent item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Conditioning event, built like AndGate with its own type name and its own diagram class. It
    /// also derives from ModelElement rather than FtaEvent, so it holds no probability.
    /// </summary>
    [Serializable]
    public class ConditioningEvent : ModelElement<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteConditioningEvent>
    {
        public const string ElementTypeName = "fta-conditioning-event";

        public override string TypeName => ElementTypeName;

        protected ConditioningEvent() { }

        public ConditioningEvent(Project project, string name) : base(project, name) { }

        public ConditioningEvent(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteConditioningEvent CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteConditioningEvent(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram item for a ConditioningEvent. It has the same constructors as the other entity items
    /// in this file and writes no details.
    /// </summary>
    [Serializable]
    public class ConcreteConditioningEvent : ConcreteEntity<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConditioningEvent>
    {
        protected ConcreteConditioningEvent() { }

        public ConcreteConditioningEvent(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConditioningEvent item) : base(item) { }

        public ConcreteConditioningEvent(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConditioningEvent item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Fault-tree relation element. It derives from AbstractRelation, so its diagram item is a
    /// ConcreteRelation rather than an entity.
    /// </summary>
    [Serializable]
    public class Connector : AbstractRelation<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteConnector>
    {
        /// <summary>
        /// Type name of connectors, returned by TypeName.
        /// </summary>
        public const string ElementTypeName = "fta-connector";

        public override string TypeName => ElementTypeName;

        protected Connector() { }

        public Connector(Project project, string name) : base(project, name) { }

        public Connector(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds argument is not used, because ConcreteConnector's only public constructor
        /// takes just the item; nothing about its geometry is set here.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteConnector(this);

        /// <summary>
        /// Writes nothing. This class overrides no SetDetailsFromXElement, and it has no data of
        /// its own to read back.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Diagram item for a Connector. Unlike the entity items here, it has no bounds constructor and
    /// no SaveDetails override.
    /// </summary>
    [Serializable]
    public class ConcreteConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.Connector>
    {
        protected ConcreteConnector() { }

        /// <summary>
        /// Passes the connector on to ConcreteRelation as the model item it shows.
        /// </summary>
        public ConcreteConnector(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.Connector item) : base(item) { }
    }

    /// <summary>
    /// Exclusive-or gate, with the same shape as the other gate classes: no fields, empty save and
    /// load, and one paired diagram class.
    /// </summary>
    [Serializable]
    public class ExclusiveOrGate : ModelElement<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteExclusiveOrGate>
    {
        /// <summary>
        /// Type name of exclusive-or gates, returned by TypeName.
        /// </summary>
        public const string ElementTypeName = "fta-exclusive-or-gate";

        public override string TypeName => ElementTypeName;

        protected ExclusiveOrGate() { }

        public ExclusiveOrGate(Project project, string name) : base(project, name) { }

        public ExclusiveOrGate(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteExclusiveOrGate CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteExclusiveOrGate(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteExclusiveOrGate : ConcreteEntity<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ExclusiveOrGate>
    {
        protected ConcreteExclusiveOrGate() { }

        public ConcreteExclusiveOrGate(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ExclusiveOrGate item) : base(item) { }

        public ConcreteExclusiveOrGate(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ExclusiveOrGate item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// External event, derived from ModelElement like the other events in this file, so it has no
    /// probability either.
    /// </summary>
    [Serializable]
    public class ExternalEvent : ModelElement<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteExternalEvent>
    {
        /// <summary>
        /// Type name of external events, returned by TypeName.
        /// </summary>
        public const string ElementTypeName = "fta-external-event";

        public override string TypeName => ElementTypeName;

        protected ExternalEvent() { }

        public ExternalEvent(Project project, string name) : base(project, name) { }

        public ExternalEvent(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteExternalEvent CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteExternalEvent(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteExternalEvent : ConcreteEntity<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ExternalEvent>
    {
        protected ConcreteExternalEvent() { }

        public ConcreteExternalEvent(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ExternalEvent item) : base(item) { }

        public ConcreteExternalEvent(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ExternalEvent item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Inhibit gate, another field-less element whose detail save and load are both empty.
    /// </summary>
    [Serializable]
    public class InhibitGate : ModelElement<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteInhibitGate>
    {
        /// <summary>
        /// Type name of inhibit gates, returned by TypeName.
        /// </summary>
        public const string ElementTypeName = "fta-inhibit-gate";

        public override string TypeName => ElementTypeName;

        protected InhibitGate() { }

        public InhibitGate(Project project, string name) : base(project, name) { }

        public InhibitGate(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteInhibitGate CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteInhibitGate(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram item for an InhibitGate; it adds no drawing or saving code of its own.
    /// </summary>
    [Serializable]
    public class ConcreteInhibitGate : ConcreteEntity<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.InhibitGate>
    {
        protected ConcreteInhibitGate() { }

        public ConcreteInhibitGate(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.InhibitGate item) : base(item) { }

        public ConcreteInhibitGate(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.InhibitGate item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Intermediate event, with no fields of its own, created and shown like the other events here.
    /// </summary>
    [Serializable]
    public class IntermediateEvent : ModelElement<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteIntermediateEvent>
    {
        /// <summary>
        /// Type name of intermediate events, returned by TypeName.
        /// </summary>
        public const string ElementTypeName = "fta-intermediate-event";

        public override string TypeName => ElementTypeName;

        protected IntermediateEvent() { }

        public IntermediateEvent(Project project, string name) : base(project, name) { }

        public IntermediateEvent(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteIntermediateEvent CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteIntermediateEvent(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteIntermediateEvent : ConcreteEntity<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.IntermediateEvent>
    {
        protected ConcreteIntermediateEvent() { }

        public ConcreteIntermediateEvent(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.IntermediateEvent item) : base(item) { }

        public ConcreteIntermediateEvent(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.IntermediateEvent item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// OR gate, the last of the field-less fault-tree elements; it pairs with ConcreteOrGate.
    /// </summary>
    [Serializable]
    public class OrGate : ModelElement<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteOrGate>
    {
        /// <summary>
        /// Type name of OR gates, returned by TypeName.
        /// </summary>
        public const string ElementTypeName = "fta-or-gate";

        public override string TypeName => ElementTypeName;

        protected OrGate() { }

        public OrGate(Project project, string name) : base(project, name) { }

        public OrGate(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteOrGate CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.ConcreteOrGate(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram item for an OrGate. It uses ConcreteEntity's drawing and overrides only SaveDetails.
    /// </summary>
    [Serializable]
    public class ConcreteOrGate : ConcreteEntity<global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.OrGate>
    {
        protected ConcreteOrGate() { }

        public ConcreteOrGate(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.OrGate item) : base(item) { }

        public ConcreteOrGate(global::ElleRen.Core.DiagramItems.FaultTreeAnalysis.OrGate item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no details, as with every concrete entity item in this file.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }
