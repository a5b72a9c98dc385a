// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.ComputerNetwork;

    /// <summary>
    /// Seventeen network element kinds are each defined as a pair of classes: a model element that
    /// derives from ModelElement typed to its shape, and a diagram shape that derives from
    /// ConcreteEntity typed back to that model element. Each model element returns its own "cnd-"
    /// key from TypeName and builds a new shape of its paired type in CreateTypedDiagramElement,
    /// which gives the shape a reference to the element and the requested bounds. Both halves
    /// override the XML detail hooks with empty bodies, so these kinds read and write no details of
    /// their own and rely on their base classes for everything else. The pairs do not derive from
    /// one another, so type tests between related kinds never match.
    /// </summary>
    [Serializable]
    public class CellPhone : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteCellPhone>
    {
        /// <summary>
        /// The key that TypeName returns for every CellPhone. Each kind in this file has its own
        /// key, and two kinds sharing one could not be told apart through TypeName.
        /// </summary>
        public const string ElementTypeName = "cnd-cell-phone";

        /// <summary>
        /// Returns the constant rather than a per-instance value, so every CellPhone reports the
        /// same key whatever its name or id.
        /// </summary>
        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Creates an element with no project, name or id. Because it is protected, only derived
        /// classes can call it directly.
        /// </summary>
        protected CellPhone() { }

        /// <summary>
        /// Passes the project and name to the base constructor and leaves the id to the base,
        /// unlike the three-argument form below.
        /// </summary>
        public CellPhone(Project project, string name) : base(project, name) { }

        /// <summary>
        /// Uses the id it is given, such as an id already known when an element is rebuilt, instead
        /// of leaving the id to the base.
        /// </summary>
        public CellPhone(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Each call returns a new ConcreteCellPhone whose model element is this instance and whose
        /// bounds are the given rectangle. The return type is the typed shape, so callers need no
        /// cast.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteCellPhone CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteCellPhone(this, bounds);

        /// <summary>
        /// Model-side save hook that takes an XmlTextWriter. The body is empty, so a CellPhone adds
        /// nothing beyond what its base writes.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Load hook that pairs with SaveDetail. It reads nothing from elem, which matches the
        /// empty save, so a saved and reloaded CellPhone keeps only base state.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteCellPhone : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.CellPhone>
    {
        /// <summary>
        /// Builds a shape with no model element or bounds. Being protected, it can only be called
        /// from derived classes.
        /// </summary>
        protected ConcreteCellPhone() { }

        /// <summary>
        /// Leaves the bounds to the base constructor; the overload below takes them explicitly, as
        /// CreateTypedDiagramElement does.
        /// </summary>
        public ConcreteCellPhone(global::ElleRen.Core.DiagramItems.ComputerNetwork.CellPhone item) : base(item) { }

        /// <summary>
        /// The constructor that CellPhone.CreateTypedDiagramElement calls, passing the owning
        /// element and the requested rectangle.
        /// </summary>
        public ConcreteCellPhone(global::ElleRen.Core.DiagramItems.ComputerNetwork.CellPhone item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Shape-side save hook. It takes a SimXmlWriter and is named SaveDetails, while the model
        /// side uses SaveDetail with an XmlTextWriter, so the two are easy to confuse. This one
        /// writes nothing for a cell phone shape.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class Cloud : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteCloud>
    {
        /// <summary>
        /// The key for Cloud. Cloud is a separate kind from Internet, whose key is "cnd-internet",
        /// and neither class derives from the other.
        /// </summary>
        public const string ElementTypeName = "cnd-cloud";

        public override string TypeName => ElementTypeName;

        protected Cloud() { }

        public Cloud(Project project, string name) : base(project, name) { }

        public Cloud(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteCloud bound to this Cloud. The generic argument of ModelElement fixes
        /// the return type, so only a ConcreteCloud can come back.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteCloud CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteCloud(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Reads nothing, so any extra children or attributes under elem are ignored for a Cloud.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteCloud : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.Cloud>
    {
        protected ConcreteCloud() { }

        public ConcreteCloud(global::ElleRen.Core.DiagramItems.ComputerNetwork.Cloud item) : base(item) { }

        /// <summary>
        /// Called from Cloud.CreateTypedDiagramElement with the owning Cloud and its placement.
        /// </summary>
        public ConcreteCloud(global::ElleRen.Core.DiagramItems.ComputerNetwork.Cloud item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for a cloud.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class Cluster : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteCluster>
    {
        /// <summary>
        /// The key for Cluster. In this file a Cluster is a plain entity with no member that holds
        /// or arranges other elements, so any grouping behaviour must come from the base classes.
        /// </summary>
        public const string ElementTypeName = "cnd-cluster";

        public override string TypeName => ElementTypeName;

        protected Cluster() { }

        public Cluster(Project project, string name) : base(project, name) { }

        public Cluster(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteCluster at the given bounds for this Cluster.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteCluster CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteCluster(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteCluster : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.Cluster>
    {
        protected ConcreteCluster() { }

        public ConcreteCluster(global::ElleRen.Core.DiagramItems.ComputerNetwork.Cluster item) : base(item) { }

        public ConcreteCluster(global::ElleRen.Core.DiagramItems.ComputerNetwork.Cluster item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for a cluster.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class Computer : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteComputer>
    {
        /// <summary>
        /// The key for Computer. Notebook, Server and Tablet are separate kinds with their own
        /// keys, so a test such as "is Computer" does not match them.
        /// </summary>
        public const string ElementTypeName = "cnd-computer";

        public override string TypeName => ElementTypeName;

        protected Computer() { }

        public Computer(Project project, string name) : base(project, name) { }

        public Computer(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteComputer at the given bounds for this Computer.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteComputer CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteComputer(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteComputer : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.Computer>
    {
        protected ConcreteComputer() { }

        public ConcreteComputer(global::ElleRen.Core.DiagramItems.ComputerNetwork.Computer item) : base(item) { }

        public ConcreteComputer(global::ElleRen.Core.DiagramItems.ComputerNetwork.Computer item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for a computer.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class Database : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteDatabase>
    {
        /// <summary>
        /// The key for Database. It lives in this network namespace, so it is a different type from
        /// any database element declared in another namespace under the same short name.
        /// </summary>
        public const string ElementTypeName = "cnd-database";

        public override string TypeName => ElementTypeName;

        protected Database() { }

        public Database(Project project, string name) : base(project, name) { }

        public Database(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteDatabase at the given bounds for this Database.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteDatabase CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteDatabase(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteDatabase : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.Database>
    {
        protected ConcreteDatabase() { }

        public ConcreteDatabase(global::ElleRen.Core.DiagramItems.ComputerNetwork.Database item) : base(item) { }

        public ConcreteDatabase(global::ElleRen.Core.DiagramItems.ComputerNetwork.Database item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for a database.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class Firewall : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteFirewall>
    {
        /// <summary>
        /// The key for Firewall. It carries no properties of its own here, only the name and id
        /// kept by the base.
        /// </summary>
        public const string ElementTypeName = "cnd-firewall";

        public override string TypeName => ElementTypeName;

        protected Firewall() { }

        public Firewall(Project project, string name) : base(project, name) { }

        public Firewall(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteFirewall at the given bounds for this Firewall.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteFirewall CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteFirewall(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteFirewall : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.Firewall>
    {
        protected ConcreteFirewall() { }

        public ConcreteFirewall(global::ElleRen.Core.DiagramItems.ComputerNetwork.Firewall item) : base(item) { }

        public ConcreteFirewall(global::ElleRen.Core.DiagramItems.ComputerNetwork.Firewall item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for a firewall.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class Internet : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteInternet>
    {
        /// <summary>
        /// The key for Internet, distinct from "cnd-cloud".
        /// </summary>
        public const string ElementTypeName = "cnd-internet";

        public override string TypeName => ElementTypeName;

        protected Internet() { }

        public Internet(Project project, string name) : base(project, name) { }

        public Internet(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteInternet at the given bounds for this Internet.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteInternet CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteInternet(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteInternet : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.Internet>
    {
        protected ConcreteInternet() { }

        public ConcreteInternet(global::ElleRen.Core.DiagramItems.ComputerNetwork.Internet item) : base(item) { }

        public ConcreteInternet(global::ElleRen.Core.DiagramItems.ComputerNetwork.Internet item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for an internet shape.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class Layer : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteLayer>
    {
        /// <summary>
        /// The key for Layer. Like Cluster, a Layer holds no children in this file.
        /// </summary>
        public const string ElementTypeName = "cnd-layer";

        public override string TypeName => ElementTypeName;

        protected Layer() { }

        public Layer(Project project, string name) : base(project, name) { }

        public Layer(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteLayer at the given bounds for this Layer.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteLayer CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteLayer(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteLayer : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.Layer>
    {
        protected ConcreteLayer() { }

        public ConcreteLayer(global::ElleRen.Core.DiagramItems.ComputerNetwork.Layer item) : base(item) { }

        public ConcreteLayer(global::ElleRen.Core.DiagramItems.ComputerNetwork.Layer item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for a layer.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class Notebook : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteNotebook>
    {
        /// <summary>
        /// The key for Notebook. Notebook derives from ModelElement directly and not from Computer.
        /// </summary>
        public const string ElementTypeName = "cnd-notebook";

        public override string TypeName => ElementTypeName;

        protected Notebook() { }

        public Notebook(Project project, string name) : base(project, name) { }

        public Notebook(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteNotebook at the given bounds for this Notebook.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteNotebook CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteNotebook(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteNotebook : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.Notebook>
    {
        protected ConcreteNotebook() { }

        public ConcreteNotebook(global::ElleRen.Core.DiagramItems.ComputerNetwork.Notebook item) : base(item) { }

        public ConcreteNotebook(global::ElleRen.Core.DiagramItems.ComputerNetwork.Notebook item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for a notebook.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class Printer : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcretePrinter>
    {
        /// <summary>
        /// The key for Printer.
        /// </summary>
        public const string ElementTypeName = "cnd-printer";

        public override string TypeName => ElementTypeName;

        protected Printer() { }

        public Printer(Project project, string name) : base(project, name) { }

        public Printer(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcretePrinter at the given bounds for this Printer.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcretePrinter CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcretePrinter(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcretePrinter : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.Printer>
    {
        protected ConcretePrinter() { }

        public ConcretePrinter(global::ElleRen.Core.DiagramItems.ComputerNetwork.Printer item) : base(item) { }

        public ConcretePrinter(global::ElleRen.Core.DiagramItems.ComputerNetwork.Printer item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for a printer.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class Router : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteRouter>
    {
        /// <summary>
        /// The key for Router. WifiRouter has its own key, "cnd-wifi-router", and does not derive
        /// from Router, so code that handles routers by checking for Router skips wifi routers.
        /// </summary>
        public const string ElementTypeName = "cnd-router";

        public override string TypeName => ElementTypeName;

        protected Router() { }

        public Router(Project project, string name) : base(project, name) { }

        public Router(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteRouter at the given bounds for this Router.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteRouter CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteRouter(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteRouter : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.Router>
    {
        protected ConcreteRouter() { }

        public ConcreteRouter(global::ElleRen.Core.DiagramItems.ComputerNetwork.Router item) : base(item) { }

        public ConcreteRouter(global::ElleRen.Core.DiagramItems.ComputerNetwork.Router item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for a router.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class Server : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteServer>
    {
        /// <summary>
        /// The key for Server, a separate kind from Computer.
        /// </summary>
        public const string ElementTypeName = "cnd-server";

        public override string TypeName => ElementTypeName;

        protected Server() { }

        public Server(Project project, string name) : base(project, name) { }

        public Server(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteServer at the given bounds for this Server.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteServer CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteServer(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteServer : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.Server>
    {
        protected ConcreteServer() { }

        public ConcreteServer(global::ElleRen.Core.DiagramItems.ComputerNetwork.Server item) : base(item) { }

        public ConcreteServer(global::ElleRen.Core.DiagramItems.ComputerNetwork.Server item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for a server.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class SmartPhone : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteSmartPhone>
    {
        /// <summary>
        /// The key for SmartPhone. It is separate from CellPhone's "cnd-cell-phone", and neither
        /// derives from the other.
        /// </summary>
        public const string ElementTypeName = "cnd-smart-phone";

        public override string TypeName => ElementTypeName;

        protected SmartPhone() { }

        public SmartPhone(Project project, string name) : base(project, name) { }

        public SmartPhone(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteSmartPhone at the given bounds for this SmartPhone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteSmartPhone CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteSmartPhone(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteSmartPhone : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.SmartPhone>
    {
        protected ConcreteSmartPhone() { }

        public ConcreteSmartPhone(global::ElleRen.Core.DiagramItems.ComputerNetwork.SmartPhone item) : base(item) { }

        public ConcreteSmartPhone(global::ElleRen.Core.DiagramItems.ComputerNetwork.SmartPhone item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for a smart phone.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class Switch : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteSwitch>
    {
        /// <summary>
        /// The key for Switch. Inside this namespace the class name Switch refers to this element
        /// type, not to any other type of the same name.
        /// </summary>
        public const string ElementTypeName = "cnd-switch";

        public override string TypeName => ElementTypeName;

        protected Switch() { }

        public Switch(Project project, string name) : base(project, name) { }

        public Switch(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteSwitch at the given bounds for this Switch.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteSwitch CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteSwitch(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteSwitch : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.Switch>
    {
        protected ConcreteSwitch() { }

        public ConcreteSwitch(global::ElleRen.Core.DiagramItems.ComputerNetwork.Switch item) : base(item) { }

        public ConcreteSwitch(global::ElleRen.Core.DiagramItems.ComputerNetwork.Switch item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for a switch.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class Tablet : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteTablet>
    {
        /// <summary>
        /// The key for Tablet.
        /// </summary>
        public const string ElementTypeName = "cnd-tablet";

        public override string TypeName => ElementTypeName;

        protected Tablet() { }

        public Tablet(Project project, string name) : base(project, name) { }

        public Tablet(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteTablet at the given bounds for this Tablet.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteTablet CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteTablet(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteTablet : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.Tablet>
    {
        protected ConcreteTablet() { }

        public ConcreteTablet(global::ElleRen.Core.DiagramItems.ComputerNetwork.Tablet item) : base(item) { }

        public ConcreteTablet(global::ElleRen.Core.DiagramItems.ComputerNetwork.Tablet item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for a tablet.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class User : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteUser>
    {
        /// <summary>
        /// The key for User. Inside this namespace the name User resolves to this network element,
        /// so code here that means another User type has to qualify it.
        /// </summary>
        public const string ElementTypeName = "cnd-user";

        public override string TypeName => ElementTypeName;

        protected User() { }

        public User(Project project, string name) : base(project, name) { }

        public User(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteUser at the given bounds for this User.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteUser CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteUser(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteUser : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.User>
    {
        protected ConcreteUser() { }

        public ConcreteUser(global::ElleRen.Core.DiagramItems.ComputerNetwork.User item) : base(item) { }

        public ConcreteUser(global::ElleRen.Core.DiagramItems.ComputerNetwork.User item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for a user.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }

    [Serializable]
    public class WifiRouter : ModelElement<global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteWifiRouter>
    {
        /// <summary>
        /// The key for WifiRouter. It is hyphenated the same way as "cnd-cell-phone" and
        /// "cnd-smart-phone", and it differs from "cnd-router", so the two router kinds stay apart.
        /// </summary>
        public const string ElementTypeName = "cnd-wifi-router";

        public override string TypeName => ElementTypeName;

        protected WifiRouter() { }

        public WifiRouter(Project project, string name) : base(project, name) { }

        public WifiRouter(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a ConcreteWifiRouter at the given bounds for this WifiRouter.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteWifiRouter CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.ComputerNetwork.ConcreteWifiRouter(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Reads nothing, like every other load hook in this file.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    [Serializable]
    public class ConcreteWifiRouter : ConcreteEntity<global::ElleRen.Core.DiagramItems.ComputerNetwork.WifiRouter>
    {
        protected ConcreteWifiRouter() { }

        public ConcreteWifiRouter(global::ElleRen.Core.DiagramItems.ComputerNetwork.WifiRouter item) : base(item) { }

        /// <summary>
        /// Called from WifiRouter.CreateTypedDiagramElement with the owning element and its
        /// placement.
        /// </summary>
        public ConcreteWifiRouter(global::ElleRen.Core.DiagramItems.ComputerNetwork.WifiRouter item, RectangleF bounds) : base(item, bounds) { }

        /// <summary>
        /// Writes no shape detail for a wifi router. This is the last of the seventeen pairs, all
        /// of which leave both detail hooks empty.
        /// </summary>
        public override void SaveDetails(SimXmlWriter sxw) { }
    }
