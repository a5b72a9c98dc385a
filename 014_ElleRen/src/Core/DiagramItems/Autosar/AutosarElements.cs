// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Autosar;

    /// <summary>
    /// Model element for an atomic software component with no state of its own; its SaveDetail and
    /// SetDetailsFromXElement are empty, so it writes and reads no detail.
    /// </summary>
    [Serializable]
    public class AsAtomicSoftwareComponent : ModelElement<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsAtomicSoftwareComponent>
    {
        /// <summary>
        /// Tag returned by TypeName; every element class in this file has its own distinct tag
        /// string.
        /// </summary>
        public const string ElementTypeName = "as-atomic-sw-component";

        public override string TypeName => ElementTypeName;

        protected AsAtomicSoftwareComponent() { }

        public AsAtomicSoftwareComponent(Project project, string name) : base(project, name) { }

        public AsAtomicSoftwareComponent(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes the requested bounds on to the two-argument ConcreteAsAtomicSoftwareComponent
        /// constructor, so the shape is created where the caller asks.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsAtomicSoftwareComponent CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsAtomicSoftwareComponent(this, bounds);

        /// <summary>
        /// Nothing is written, so the empty SetDetailsFromXElement below has nothing to read back.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Diagram shape of an AsAtomicSoftwareComponent, a ConcreteEntity created with or without
    /// bounds; its SaveDetails override writes nothing, so the shape stores no detail of its own.
    /// </summary>
    [Serializable]
    public class ConcreteAsAtomicSoftwareComponent : ConcreteEntity<global::ElleRen.Core.DiagramItems.Autosar.AsAtomicSoftwareComponent>
    {
        protected ConcreteAsAtomicSoftwareComponent() { }

        public ConcreteAsAtomicSoftwareComponent(global::ElleRen.Core.DiagramItems.Autosar.AsAtomicSoftwareComponent item) : base(item) { }

        public ConcreteAsAtomicSoftwareComponent(global::ElleRen.Core.DiagramItems.Autosar.AsAtomicSoftwareComponent item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Client-server port kept as a plain ModelElement rather than an AsPort, so unlike the
    /// mode-switch, NV data, parameter, sender-receiver and trigger ports it has no service flag,
    /// port type, interface type or data fields, and its detail methods read and write nothing.
    /// </summary>
    [Serializable]
    public class AsClientServerPort : ModelElement<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsClientServerPort>
    {
        public const string ElementTypeName = "as-client-server-port";

        public override string TypeName => ElementTypeName;

        protected AsClientServerPort() { }

        public AsClientServerPort(Project project, string name) : base(project, name) { }

        public AsClientServerPort(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds reach the shape, as for the other entity-style elements in this file.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsClientServerPort CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsClientServerPort(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of an AsClientServerPort; like the other ConcreteEntity shapes here it takes an item
    /// with or without bounds and saves no detail.
    /// </summary>
    [Serializable]
    public class ConcreteAsClientServerPort : ConcreteEntity<global::ElleRen.Core.DiagramItems.Autosar.AsClientServerPort>
    {
        protected ConcreteAsClientServerPort() { }

        public ConcreteAsClientServerPort(global::ElleRen.Core.DiagramItems.Autosar.AsClientServerPort item) : base(item) { }

        public ConcreteAsClientServerPort(global::ElleRen.Core.DiagramItems.Autosar.AsClientServerPort item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Communication cluster modelled as a relationship through AbstractRelation, so it is drawn by
    /// a ConcreteRelation; SaveDetail is empty, and unlike the ModelElement classes here it does
    /// not override SetDetailsFromXElement.
    /// </summary>
    [Serializable]
    public class AsCommunicationCluster : AbstractRelation<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsCommunicationCluster>
    {
        public const string ElementTypeName = "as-communication-cluster";

        public override string TypeName => ElementTypeName;

        protected AsCommunicationCluster() { }

        public AsCommunicationCluster(Project project, string name) : base(project, name) { }

        public AsCommunicationCluster(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds argument is ignored: the relation shape is built from the relation alone
        /// through the one-argument ConcreteAsCommunicationCluster constructor.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsCommunicationCluster CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsCommunicationCluster(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Relation shape for an AsCommunicationCluster; it has only an item constructor, with no
    /// bounds overload and no SaveDetails override.
    /// </summary>
    [Serializable]
    public class ConcreteAsCommunicationCluster : ConcreteRelation<global::ElleRen.Core.DiagramItems.Autosar.AsCommunicationCluster>
    {
        protected ConcreteAsCommunicationCluster() { }

        public ConcreteAsCommunicationCluster(global::ElleRen.Core.DiagramItems.Autosar.AsCommunicationCluster item) : base(item) { }
    }

    /// <summary>
    /// Generic AUTOSAR component with no state or saved detail; it differs from
    /// AsAtomicSoftwareComponent and AsSensorActuatorComponent only in its type tag and shape
    /// class.
    /// </summary>
    [Serializable]
    public class AsComponent : ModelElement<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsComponent>
    {
        public const string ElementTypeName = "as-component";

        public override string TypeName => ElementTypeName;

        protected AsComponent() { }

        public AsComponent(Project project, string name) : base(project, name) { }

        public AsComponent(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsComponent CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsComponent(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of an AsComponent, built with or without bounds; SaveDetails writes nothing.
    /// </summary>
    [Serializable]
    public class ConcreteAsComponent : ConcreteEntity<global::ElleRen.Core.DiagramItems.Autosar.AsComponent>
    {
        protected ConcreteAsComponent() { }

        public ConcreteAsComponent(global::ElleRen.Core.DiagramItems.Autosar.AsComponent item) : base(item) { }

        public ConcreteAsComponent(global::ElleRen.Core.DiagramItems.Autosar.AsComponent item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Composition relationship; like the other AbstractRelation classes here it keeps no state of
    /// its own and its SaveDetail writes nothing.
    /// </summary>
    [Serializable]
    public class AsComposition : AbstractRelation<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsComposition>
    {
        public const string ElementTypeName = "as-composition";

        public override string TypeName => ElementTypeName;

        protected AsComposition() { }

        public AsComposition(Project project, string name) : base(project, name) { }

        public AsComposition(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// As for every relation here, the bounds are dropped and the shape takes only the
        /// relation.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsComposition CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsComposition(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Relation shape for an AsComposition, created only from its item.
    /// </summary>
    [Serializable]
    public class ConcreteAsComposition : ConcreteRelation<global::ElleRen.Core.DiagramItems.Autosar.AsComposition>
    {
        protected ConcreteAsComposition() { }

        public ConcreteAsComposition(global::ElleRen.Core.DiagramItems.Autosar.AsComposition item) : base(item) { }
    }

    /// <summary>
    /// Connection-to-bus relationship built the same way as AsCommunicationCluster and
    /// AsComposition: a type tag, shape creation from the relation alone and an empty SaveDetail.
    /// </summary>
    [Serializable]
    public class AsConnectionToBus : AbstractRelation<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsConnectionToBus>
    {
        public const string ElementTypeName = "as-connection-to-bus";

        public override string TypeName => ElementTypeName;

        protected AsConnectionToBus() { }

        public AsConnectionToBus(Project project, string name) : base(project, name) { }

        public AsConnectionToBus(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsConnectionToBus CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsConnectionToBus(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Relation shape for an AsConnectionToBus, built from the item alone.
    /// </summary>
    [Serializable]
    public class ConcreteAsConnectionToBus : ConcreteRelation<global::ElleRen.Core.DiagramItems.Autosar.AsConnectionToBus>
    {
        protected ConcreteAsConnectionToBus() { }

        public ConcreteAsConnectionToBus(global::ElleRen.Core.DiagramItems.Autosar.AsConnectionToBus item) : base(item) { }
    }

    /// <summary>
    /// Connector relationship; it differs from AsInterfaceConnector only by its type tag and shape
    /// class.
    /// </summary>
    [Serializable]
    public class AsConnector : AbstractRelation<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsConnector>
    {
        public const string ElementTypeName = "as-connector";

        public override string TypeName => ElementTypeName;

        protected AsConnector() { }

        public AsConnector(Project project, string name) : base(project, name) { }

        public AsConnector(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsConnector(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Relation shape for an AsConnector, with only an item constructor.
    /// </summary>
    [Serializable]
    public class ConcreteAsConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.Autosar.AsConnector>
    {
        protected ConcreteAsConnector() { }

        public ConcreteAsConnector(global::ElleRen.Core.DiagramItems.Autosar.AsConnector item) : base(item) { }
    }

    /// <summary>
    /// ECU instance element with empty SaveDetail and SetDetailsFromXElement; its shape is created
    /// at the bounds given to CreateTypedDiagramElement.
    /// </summary>
    [Serializable]
    public class AsEcuInstance : ModelElement<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsEcuInstance>
    {
        public const string ElementTypeName = "as-ecu-instance";

        public override string TypeName => ElementTypeName;

        protected AsEcuInstance() { }

        public AsEcuInstance(Project project, string name) : base(project, name) { }

        public AsEcuInstance(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsEcuInstance CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsEcuInstance(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of an AsEcuInstance; SaveDetails writes nothing.
    /// </summary>
    [Serializable]
    public class ConcreteAsEcuInstance : ConcreteEntity<global::ElleRen.Core.DiagramItems.Autosar.AsEcuInstance>
    {
        protected ConcreteAsEcuInstance() { }

        public ConcreteAsEcuInstance(global::ElleRen.Core.DiagramItems.Autosar.AsEcuInstance item) : base(item) { }

        public ConcreteAsEcuInstance(global::ElleRen.Core.DiagramItems.Autosar.AsEcuInstance item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// ECU port kept as a plain ModelElement, not an AsPort, so it has none of the port attributes
    /// or data fields and reads and writes no detail.
    /// </summary>
    [Serializable]
    public class AsEcuPort : ModelElement<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsEcuPort>
    {
        public const string ElementTypeName = "as-ecu-port";

        public override string TypeName => ElementTypeName;

        protected AsEcuPort() { }

        public AsEcuPort(Project project, string name) : base(project, name) { }

        public AsEcuPort(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsEcuPort CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsEcuPort(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of an AsEcuPort, built with or without bounds; SaveDetails writes nothing.
    /// </summary>
    [Serializable]
    public class ConcreteAsEcuPort : ConcreteEntity<global::ElleRen.Core.DiagramItems.Autosar.AsEcuPort>
    {
        protected ConcreteAsEcuPort() { }

        public ConcreteAsEcuPort(global::ElleRen.Core.DiagramItems.Autosar.AsEcuPort item) : base(item) { }

        public ConcreteAsEcuPort(global::ElleRen.Core.DiagramItems.Autosar.AsEcuPort item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Interface connector relationship; bounds passed to CreateTypedDiagramElement are dropped and
    /// SaveDetail writes nothing.
    /// </summary>
    [Serializable]
    public class AsInterfaceConnector : AbstractRelation<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsInterfaceConnector>
    {
        public const string ElementTypeName = "as-interface-connector";

        public override string TypeName => ElementTypeName;

        protected AsInterfaceConnector() { }

        public AsInterfaceConnector(Project project, string name) : base(project, name) { }

        public AsInterfaceConnector(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsInterfaceConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsInterfaceConnector(this);

        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Relation shape for an AsInterfaceConnector, created only from its item.
    /// </summary>
    [Serializable]
    public class ConcreteAsInterfaceConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.Autosar.AsInterfaceConnector>
    {
        protected ConcreteAsInterfaceConnector() { }

        public ConcreteAsInterfaceConnector(global::ElleRen.Core.DiagramItems.Autosar.AsInterfaceConnector item) : base(item) { }
    }

    /// <summary>
    /// Inter-runnable variable element with no state of its own; both detail methods are empty.
    /// </summary>
    [Serializable]
    public class AsInterRunnableVariable : ModelElement<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsInterRunnableVariable>
    {
        public const string ElementTypeName = "as-inter-runnable-variable";

        public override string TypeName => ElementTypeName;

        protected AsInterRunnableVariable() { }

        public AsInterRunnableVariable(Project project, string name) : base(project, name) { }

        public AsInterRunnableVariable(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsInterRunnableVariable CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsInterRunnableVariable(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape of an AsInterRunnableVariable; SaveDetails writes nothing.
    /// </summary>
    [Serializable]
    public class ConcreteAsInterRunnableVariable : ConcreteEntity<global::ElleRen.Core.DiagramItems.Autosar.AsInterRunnableVariable>
    {
        protected ConcreteAsInterRunnableVariable() { }

        public ConcreteAsInterRunnableVariable(global::ElleRen.Core.DiagramItems.Autosar.AsInterRunnableVariable item) : base(item) { }

        public ConcreteAsInterRunnableVariable(global::ElleRen.Core.DiagramItems.Autosar.AsInterRunnableVariable item, RectangleF bounds) : base(item, bounds) { }

        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    /// <summary>
    /// Mode-switch port: it inherits the service flag, port type, interface type and data fields
    /// from AsPort and overrides neither SaveDetail nor SetDetailsFromXElement, so it saves an
    /// as-port element followed by a data-fields element when it has fields.
    /// </summary>
    [Serializable]
    public class AsModeSwitchPort : AsPort<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsModeSwitchPort>
    {
        public const string ElementTypeName = "as-mode-switch-port";

        public override string TypeName => ElementTypeName;

        protected AsModeSwitchPort() { }

        public AsModeSwitchPort(Project project, string name) : base(project, name) { }

        public AsModeSwitchPort(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The shape receives the requested bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsModeSwitchPort CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsModeSwitchPort(this, bounds);
    }

    /// <summary>
    /// NV data port; apart from its tag and shape class it matches the other AsPort subclasses
    /// here, storing and saving everything through AsPort and AsElementWithDataFields.
    /// </summary>
    [Serializable]
    public class AsNvDataPort : AsPort<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsNvDataPort>
    {
        public const string ElementTypeName = "as-nv-data-port";

        public override string TypeName => ElementTypeName;

        protected AsNvDataPort() { }

        public AsNvDataPort(Project project, string name) : base(project, name) { }

        public AsNvDataPort(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsNvDataPort CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsNvDataPort(this, bounds);
    }

    /// <summary>
    /// Parameter port, an AsPort subclass with no members beyond its tag, constructors and shape
    /// factory.
    /// </summary>
    [Serializable]
    public class AsParameterPort : AsPort<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsParameterPort>
    {
        public const string ElementTypeName = "as-parameter-port";

        public override string TypeName => ElementTypeName;

        protected AsParameterPort() { }

        public AsParameterPort(Project project, string name) : base(project, name) { }

        public AsParameterPort(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsParameterPort CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsParameterPort(this, bounds);
    }

    /// <summary>
    /// Runnable entity deriving from AsElementWithDataFields directly, so its data fields are saved
    /// in a data-fields element but it has no as-port element, service flag, port type or interface
    /// type.
    /// </summary>
    [Serializable]
    public class AsRunnableEntity : AsElementWithDataFields<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsRunnableEntity>
    {
        public const string ElementTypeName = "as-runnable-entity";

        public override string TypeName => ElementTypeName;

        protected AsRunnableEntity() { }

        public AsRunnableEntity(Project project, string name) : base(project, name) { }

        public AsRunnableEntity(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Passes the bounds to the two-argument ConcreteAsRunnableEntity constructor.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsRunnableEntity CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsRunnableEntity(this, bounds);
    }

    /// <summary>
    /// Sender-receiver port, an AsPort subclass; the inherited SaveDetail writes its as-port
    /// element first and its data fields after.
    /// </summary>
    [Serializable]
    public class AsSenderReceiverPort : AsPort<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsSenderReceiverPort>
    {
        public const string ElementTypeName = "as-sender-receiver-port";

        public override string TypeName => ElementTypeName;

        protected AsSenderReceiverPort() { }

        public AsSenderReceiverPort(Project project, string name) : base(project, name) { }

        public AsSenderReceiverPort(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsSenderReceiverPort CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsSenderReceiverPort(this, bounds);
    }

    /// <summary>
    /// Sensor-actuator component with empty detail methods; like the other component elements here
    /// it keeps no state of its own.
    /// </summary>
    [Serializable]
    public class AsSensorActuatorComponent : ModelElement<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsSensorActuatorComponent>
    {
        public const string ElementTypeName = "as-sensor-actuator-component";

        public override string TypeName => ElementTypeName;

        protected AsSensorActuatorComponent() { }

        public AsSensorActuatorComponent(Project project, string name) : base(project, name) { }

        public AsSensorActuatorComponent(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsSensorActuatorComponent CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsSensorActuatorComponent(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Trigger port; it adds nothing to AsPort beyond its tag, constructors and shape class.
    /// </summary>
    [Serializable]
    public class AsTriggerPort : AsPort<global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsTriggerPort>
    {
        public const string ElementTypeName = "as-trigger-port";

        public override string TypeName => ElementTypeName;

        protected AsTriggerPort() { }

        public AsTriggerPort(Project project, string name) : base(project, name) { }

        public AsTriggerPort(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Like every entity-style CreateTypedDiagramElement in this file, it hands the bounds to
        /// the shape's two-argument constructor.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsTriggerPort CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Autosar.ConcreteAsTriggerPort(this, bounds);
    }
