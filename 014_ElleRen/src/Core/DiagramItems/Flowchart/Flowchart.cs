/*
 * Declares the model-level elements of the flowchart notation. Each is a ModelElement or, for
 * Flow, an AbstractRelation, tied by its generic argument to the Concrete class that draws it.
 * Every class follows one pattern: a fixed type name, a protected parameterless constructor,
 * public constructors taking a project and name with or without an id, a factory for a new
 * concrete element, and an empty SaveDetail. All of them implement IFlowChartItem, and OrJunction,
 * Sort and SummingJunction also implement ILabeledElement. Flow, Process and StartEndSymbol also
 * expose their type name as a public constant.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Xml;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using System;


namespace ElleRen.Core.DiagramItems.Flowchart
{
    #region Delay

    /// <summary>
    /// Model element for the flowchart delay. Its type name is flowchart-delay and ConcreteDelay
    /// draws it.
    /// </summary>
    [Serializable]
    public class Delay : ModelElement<ConcreteDelay>, IFlowChartItem
    {
        #region Overrides of ModelElement
        /// <summary>
        /// Returns a literal rather than a constant, unlike Flow, Process and StartEndSymbol, so
        /// other code cannot refer to this name without an instance.
        /// </summary>
        public override string TypeName
        {
            get { return "flowchart-delay"; }
        }
        #endregion

        /// <summary>
        /// The constructor is protected, so code outside the class hierarchy must supply at least a
        /// project and a name.
        /// </summary>
        protected Delay() { }

        public Delay(Project project, string name)
            : base(project, name) { }

        /// <summary>
        /// This overload passes a caller-chosen identifier to the base constructor in addition to
        /// the project and name.
        /// </summary>
        public Delay(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        /// <summary>
        /// Builds a fresh ConcreteDelay on each call, placed at the bounds the caller supplies. The
        /// model element keeps no reference to it here.
        /// </summary>
        public override ConcreteDelay CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteDelay(this, bounds);
        }

        /// <summary>
        /// Writes nothing, and SetDetailsFromXElement below reads nothing. Any field added to this
        /// class would be neither saved nor restored until both methods are filled in together.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        #endregion

    }

    #endregion

    #region DirectData

    /// <summary>
    /// Model element behind ConcreteDirectData, reported under the type name flowchart-direct-data.
    /// It follows the same construction and persistence pattern as Delay.
    /// </summary>
    [Serializable]
    public class DirectData : ModelElement<ConcreteDirectData>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-direct-data"; }
        }
        #endregion

        protected DirectData() { }

        public DirectData(Project project, string name)
            : base(project, name) { }

        public DirectData(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteDirectData CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteDirectData(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        #endregion

    }

    #endregion
    
    #region Display

    /// <summary>
    /// Display differs from Delay only in its type name, flowchart-display, and in the concrete
    /// class ConcreteDisplay that its factory returns.
    /// </summary>
    [Serializable]
    public class Display : ModelElement<ConcreteDisplay>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-display"; }
        }
        #endregion

        protected Display() { }

        public Display(Project project, string name)
            : base(project, name) { }

        public Display(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteDisplay CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteDisplay(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
        #endregion

    }

    #endregion

    #region Document

    /// <summary>
    /// The type name flowchart-document identifies this element kind, and ConcreteDocument supplies
    /// its drawing.
    /// </summary>
    [Serializable]
    public class Document : ModelElement<ConcreteDocument>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-document"; }
        }
        #endregion

        protected Document() { }

        public Document(Project project, string name)
            : base(project, name) { }

        public Document(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        /// <summary>
        /// The bounds go unchanged to ConcreteDocument, so any sizing rule is left to the concrete
        /// class.
        /// </summary>
        public override ConcreteDocument CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteDocument(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
        #endregion

    }

    #endregion

    #region Extract

    /// <summary>
    /// Extract pairs with ConcreteExtract and reports flowchart-extract. Both of its detail hooks
    /// are empty, as for the other node kinds.
    /// </summary>
    [Serializable]
    public class Extract : ModelElement<ConcreteExtract>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-extract"; }
        }
        #endregion

        protected Extract() { }

        public Extract(Project project, string name)
            : base(project, name) { }

        public Extract(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteExtract CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteExtract(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
        #endregion

    }

    #endregion

    #region Flow

    /// <summary>
    /// Flow is the only class here derived from AbstractRelation rather than ModelElement, and its
    /// concrete form is ConcreteFlow.
    /// </summary>
    [Serializable]
    public class Flow : AbstractRelation<ConcreteFlow>, IFlowChartItem
    {
        /// <summary>
        /// This public constant lets other code refer to the flow type name without an instance.
        /// TypeName returns this same value, so the two cannot drift apart.
        /// </summary>
        public const string ElementTypeName = "flowchart-flow";

        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return ElementTypeName; }
        }
        #endregion

        protected Flow() { }

        public Flow(Project project, string name)
            : base(project, name) { }

        /// <summary>
        /// Flow accepts an explicit id like the nodes do, whereas the fishbone Edge has no such
        /// overload.
        /// </summary>
        public Flow(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        /// <summary>
        /// The bounds argument is ignored and ConcreteFlow is built from the model element alone,
        /// as Edge does in the fishbone diagram.
        /// </summary>
        public override ConcreteFlow CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteFlow(this);
        }

        /// <summary>
        /// Only SaveDetail is overridden. SetDetailsFromXElement is not, so loading uses the
        /// inherited implementation.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        #endregion

    }

    #endregion

    #region InternalStorage

    /// <summary>
    /// Backed by ConcreteInternalStorage and reported as flowchart-internal-storage. Like
    /// OfflineStorage and StoredData it is a separate class, so storage kinds differ by type rather
    /// than by a setting.
    /// </summary>
    [Serializable]
    public class InternalStorage : ModelElement<ConcreteInternalStorage>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-internal-storage"; }
        }
        #endregion

        protected InternalStorage() { }

        public InternalStorage(Project project, string name)
            : base(project, name) { }

        public InternalStorage(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteInternalStorage CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteInternalStorage(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        #endregion

    }

    #endregion

    #region Merge

    /// <summary>
    /// Merge reports flowchart-merge and builds ConcreteMerge. Like the other nodes, it writes no
    /// detail of its own to XML and reads none back.
    /// </summary>
    [Serializable]
    public class Merge : ModelElement<ConcreteMerge>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-merge"; }
        }
        #endregion

        protected Merge() { }

        public Merge(Project project, string name)
            : base(project, name) { }

        public Merge(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteMerge CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteMerge(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
        #endregion

    }

    #endregion

    #region MultiDocument

    /// <summary>
    /// A separate class from Document, with its own type name, flowchart-multi-document, and its
    /// own concrete class. The two are therefore told apart by type rather than by a flag.
    /// </summary>
    [Serializable]
    public class MultiDocument : ModelElement<ConcreteMultiDocument>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-multi-document"; }
        }
        #endregion

        protected MultiDocument() { }

        public MultiDocument(Project project, string name)
            : base(project, name) { }

        public MultiDocument(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteMultiDocument CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteMultiDocument(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        #endregion

    }

    #endregion

    #region OfflineStorage

    /// <summary>
    /// OfflineStorage reports flowchart-offline-storage and builds ConcreteOfflineStorage at the
    /// requested bounds.
    /// </summary>
    [Serializable]
    public class OfflineStorage : ModelElement<ConcreteOfflineStorage>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-offline-storage"; }
        }
        #endregion

        protected OfflineStorage() { }

        public OfflineStorage(Project project, string name)
            : base(project, name) { }

        public OfflineStorage(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteOfflineStorage CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteOfflineStorage(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
        #endregion

    }

    #endregion

    #region OffPageConnector

    /// <summary>
    /// The type name, flowchart-off-page, is shorter than the class name. Anything matching on
    /// TypeName has to use this string, not one derived from OffPageConnector.
    /// </summary>
    [Serializable]
    public class OffPageConnector : ModelElement<ConcreteOffPageConnector>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-off-page"; }
        }
        #endregion

        protected OffPageConnector() { }

        public OffPageConnector(Project project, string name)
            : base(project, name) { }

        public OffPageConnector(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteOffPageConnector CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteOffPageConnector(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        #endregion

    }

    #endregion

    #region OrJunction

    /// <summary>
    /// Besides IFlowChartItem, OrJunction implements ILabeledElement, making it one of three such
    /// classes in this file. It declares no members of its own for that interface.
    /// </summary>
    [Serializable]
    public class OrJunction : ModelElement<ConcreteOrJunction>, IFlowChartItem, ILabeledElement
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-or-junction"; }
        }
        #endregion

        protected OrJunction() { }

        public OrJunction(Project project, string name)
            : base(project, name) { }

        public OrJunction(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteOrJunction CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteOrJunction(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        #endregion

    }
    #endregion

    #region PredefinedProcess

    /// <summary>
    /// A class distinct from Process, with type name flowchart-predefined-process and
    /// ConcretePredefinedProcess as its drawing.
    /// </summary>
    [Serializable]
    public class PredefinedProcess : ModelElement<ConcretePredefinedProcess>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-predefined-process"; }
        }
        #endregion

        protected PredefinedProcess() { }

        public PredefinedProcess(Project project, string name)
            : base(project, name) { }

        public PredefinedProcess(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcretePredefinedProcess CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcretePredefinedProcess(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
        #endregion

    }

    #endregion

    #region Preparation

    /// <summary>
    /// Preparation maps to ConcretePreparation and reports flowchart-preparation. The class adds no
    /// members beyond the standard overrides.
    /// </summary>
    [Serializable]
    public class Preparation : ModelElement<ConcretePreparation>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-preparation"; }
        }
        #endregion

        protected Preparation() { }

        public Preparation(Project project, string name)
            : base(project, name) { }

        public Preparation(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcretePreparation CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcretePreparation(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
        #endregion

    }

    #endregion

    #region Process

    /// <summary>
    /// Process is one of three node kinds whose type name is also available as a public constant.
    /// </summary>
    [Serializable]
    public class Process : ModelElement<ConcreteProcess>, IFlowChartItem
    {
        #region Overrides of ModelElement
        /// <summary>
        /// The constant sits inside the overrides region but is an ordinary public const. TypeName
        /// reads it, so the two always agree.
        /// </summary>
        public const string ElementTypeName = "flowchart-process";

        public override string TypeName
        {
            get { return ElementTypeName; }
        }
        #endregion

        protected Process() { }

        public Process(Project project, string name)
            : base(project, name) { }

        public Process(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteProcess CreateTypedDiagramElement(RectangleF bounds)
        {
            // Each call returns a new ConcreteProcess, so calling it twice yields two distinct
            // concrete objects.
            return new ConcreteProcess(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
        #endregion

    }

    #endregion

    #region SequentialAccess

    /// <summary>
    /// SequentialAccess reports flowchart-sequential-access, and ConcreteSequentialAccess does the
    /// drawing. The class holds no fields of its own to persist.
    /// </summary>
    [Serializable]
    public class SequentialAccess : ModelElement<ConcreteSequentialAccess>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-sequential-access"; }
        }
        #endregion

        protected SequentialAccess() { }

        public SequentialAccess(Project project, string name)
            : base(project, name) { }

        public SequentialAccess(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteSequentialAccess CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteSequentialAccess(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        #endregion

    }

    #endregion

    #region Sort

    /// <summary>
    /// Sort is one of the three labelled elements, alongside OrJunction and SummingJunction, and it
    /// reports flowchart-sort.
    /// </summary>
    [Serializable]
    public class Sort : ModelElement<ConcreteSort>, IFlowChartItem, ILabeledElement
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-sort"; }
        }
        #endregion

        protected Sort() { }

        public Sort(Project project, string name)
            : base(project, name) { }

        public Sort(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteSort CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteSort(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        #endregion
    }

    #endregion

    #region StartEndSymbol

    /// <summary>
    /// Its type name, flowchart-start-end, is also exposed as the ElementTypeName constant. The
    /// class holds no field of its own to tell a start from an end.
    /// </summary>
    [Serializable]
    public class StartEndSymbol : ModelElement<ConcreteStartEndSymbol>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public const string ElementTypeName = "flowchart-start-end";

        /// <summary>
        /// Returns the constant, the same pattern that Flow and Process use.
        /// </summary>
        public override string TypeName
        {
            get { return ElementTypeName; }
        }
        #endregion

        protected StartEndSymbol() { }

        public StartEndSymbol(Project project, string name)
            : base(project, name) { }

        public StartEndSymbol(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteStartEndSymbol CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteStartEndSymbol(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
        #endregion

    }

    #endregion

    #region StoredData

    /// <summary>
    /// StoredData reports flowchart-stored-data and builds ConcreteStoredData. Its empty detail
    /// hooks mean it adds nothing to the XML by itself.
    /// </summary>
    [Serializable]
    public class StoredData : ModelElement<ConcreteStoredData>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-stored-data"; }
        }
        #endregion

        protected StoredData() { }

        public StoredData(Project project, string name)
            : base(project, name) { }

        public StoredData(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteStoredData CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteStoredData(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        #endregion

    }

    #endregion

    #region SummingJunction

    /// <summary>
    /// This is the third labelled element in the file. Apart from ILabeledElement it matches the
    /// plain node pattern, with type name flowchart-summing-junction.
    /// </summary>
    [Serializable]
    public class SummingJunction : ModelElement<ConcreteSummingJunction>, IFlowChartItem, ILabeledElement
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-summing-junction"; }
        }
        #endregion

        protected SummingJunction() { }

        public SummingJunction(Project project, string name)
            : base(project, name) { }

        public SummingJunction(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteSummingJunction CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteSummingJunction(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
        #endregion

    }
    #endregion

    #region Swimlane

    /// <summary>
    /// Swimlane is declared as an ordinary node, with no relation base and no container members
    /// here. Its type name is flowchart-swimlane.
    /// </summary>
    [Serializable]
    public class Swimlane : ModelElement<ConcreteSwimlane>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-swimlane"; }
        }
        #endregion

        protected Swimlane() { }

        public Swimlane(Project project, string name)
            : base(project, name) { }

        public Swimlane(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        /// <summary>
        /// The supplied bounds go to ConcreteSwimlane unchanged, so any lane sizing is up to the
        /// concrete class.
        /// </summary>
        public override ConcreteSwimlane CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteSwimlane(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Nothing is read back for a swimlane here, so whatever a lane keeps across saves must
        /// come from inherited loading.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
        #endregion

    }
    #endregion

    #region Transfer

    /// <summary>
    /// Transfer reports flowchart-transfer and ConcreteTransfer draws it. As with every node here,
    /// construction needs at least a project and a name from outside the hierarchy.
    /// </summary>
    [Serializable]
    public class Transfer : ModelElement<ConcreteTransfer>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-transfer"; }
        }
        #endregion

        protected Transfer() { }

        public Transfer(Project project, string name)
            : base(project, name) { }

        public Transfer(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteTransfer CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteTransfer(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
        #endregion

    }
    #endregion

    #region UserInput

    /// <summary>
    /// UserInput reports flowchart-user-input and is drawn by ConcreteUserInput. Its id constructor
    /// lets it be built with a given identifier.
    /// </summary>
    [Serializable]
    public class UserInput : ModelElement<ConcreteUserInput>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-user-input"; }
        }
        #endregion

        protected UserInput() { }

        public UserInput(Project project, string name)
            : base(project, name) { }

        public UserInput(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteUserInput CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUserInput(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
        #endregion

    }

    #endregion

    #region UserOperation

    /// <summary>
    /// The last node kind in the file, reporting flowchart-user-operation and drawn by
    /// ConcreteUserOperation.
    /// </summary>
    [Serializable]
    public class UserOperation : ModelElement<ConcreteUserOperation>, IFlowChartItem
    {
        #region Overrides of ModelElement
        public override string TypeName
        {
            get { return "flowchart-user-operation"; }
        }
        #endregion

        protected UserOperation() { }

        public UserOperation(Project project, string name)
            : base(project, name) { }

        public UserOperation(Project project, string name, string id) : base(project, name, id) { }

        #region Overrides of ModelElement
        public override ConcreteUserOperation CreateTypedDiagramElement(RectangleF bounds)
        {
            return new ConcreteUserOperation(this, bounds);
        }

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty like the other node kinds' loaders, so loading a user operation adds nothing here
        /// beyond the base behaviour.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }

        #endregion

    }

    #endregion
}
