/*
 * Defines the behavior-tree node model element, three concrete node kinds, and two fixed
 * registries of node operators and traceability statuses. Loading runs through
 * SetDetailsFromXElement, which fills the node's fields and keeps linked elements only as id
 * strings; BindToEntities must then be called with the project to turn those ids into element
 * references. SaveDetail writes the fields back, and writes linked elements by their Uid. Edits
 * made through the properties or SetField pass a lock check and raise change notifications.
 * Subclasses supply only a type name, the symbols that wrap the behavior text, and a factory for
 * their diagram element.
 */
using GarreTix.Common.Cloning;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.ProjectSearch;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.ProjectXml;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.BehaviorTrees
{
    /// <summary>
    /// Abstract base for behavior-tree nodes, parameterised by the concrete diagram element type
    /// that CreateTypedDiagramElement returns in each subclass.
    /// </summary>
    [Serializable]
    public abstract class Node<T> : ModelElement<T>, IBindableFromProject, INode where T : IConcreteDiagramElement
    {
        private string behavior;
        private string component;
        [OnlyReferenceCopy]
        private IModelElement componentReference;
        /// <summary>
        /// Id string read from the "component-ref" attribute; it stays unresolved until
        /// BindToEntities looks it up and sets componentReference.
        /// </summary>
        private string componentRef;
        private string label;
        private NodeOperator nodeOperator;
        private string tag;
        private string traceabilityLink;
        [OnlyReferenceCopy]
        private IModelElement traceabilityLinkReference;
        /// <summary>
        /// Id string read from the "traceability-link-ref" attribute, resolved into
        /// traceabilityLinkReference by BindToEntities.
        /// </summary>
        private string traceabilityLinkRef;
        private TraceabilityStatus traceabilityStatus;
        [Comparable]
        public string Behavior
        {
            get
            {
                return behavior;
            }

            // Like every setter here, this does nothing when the value is unchanged or the element
            // is locked; otherwise MarkAsChanged runs before the field is assigned and
            // OnPropertyChanged after.
            set
            {
                if (behavior != value && !IsLocked())
                {
                    MarkAsChanged();
                    behavior = value;
                    OnPropertyChanged(value, "Behavior");
                }
            }
        }

        [Comparable]
        public string Component
        {
            get
            {
                return component;
            }

            set
            {
                if (component != value && !IsLocked())
                {
                    MarkAsChanged();
                    component = value;
                    OnPropertyChanged(value, "Component");
                }
            }
        }

        [Comparable(IsReference = true)]
        public IModelElement ComponentReference
        {
            get
            {
                return componentReference;
            }

            set
            {
                if (componentReference != value && !IsLocked())
                {
                    MarkAsChanged();
                    componentReference = value;
                    OnPropertyChanged(value, "ComponentReference");
                }
            }
        }

        [Comparable]
        public string Label
        {
            get
            {
                return label;
            }

            set
            {
                if (label != value && !IsLocked())
                {
                    MarkAsChanged();
                    label = value;
                    OnPropertyChanged(value, "Label");
                }
            }
        }

        [Comparable]
        public NodeOperator NodeOperator
        {
            get
            {
                return nodeOperator;
            }

            set
            {
                if (nodeOperator != value && !IsLocked())
                {
                    MarkAsChanged();
                    nodeOperator = value;
                    OnPropertyChanged(value, "NodeOperator");
                }
            }
        }

        [Comparable]
        public string Tag
        {
            get
            {
                return tag;
            }

            set
            {
                if (tag != value && !IsLocked())
                {
                    MarkAsChanged();
                    tag = value;
                    OnPropertyChanged(value, "Tag");
                }
            }
        }

        [Comparable]
        public string TraceabilityLink
        {
            get
            {
                return traceabilityLink;
            }

            set
            {
                if (traceabilityLink != value && !IsLocked())
                {
                    MarkAsChanged();
                    traceabilityLink = value;
                    OnPropertyChanged(value, "TraceabilityLink");
                }
            }
        }

        [Comparable(IsReference = true)]
        public IModelElement TraceabilityLinkReference
        {
            get
            {
                return traceabilityLinkReference;
            }

            set
            {
                if (traceabilityLinkReference != value && !IsLocked())
                {
                    MarkAsChanged();
                    traceabilityLinkReference = value;
                    OnPropertyChanged(value, "TraceabilityLinkReference");
                }
            }
        }

        /// <summary>
        /// Appends the status symbol after a space when a status is set, so tag "T1" with
        /// ImpliedBehavior gives "T1 +", and with no status gives just "T1".
        /// </summary>
        public string TagText
        {
            get
            {
                return Tag + (TraceabilityStatus != null ? " " + TraceabilityStatus.Symbol : "");
            }
        }

        [Comparable]
        public TraceabilityStatus TraceabilityStatus
        {
            get
            {
                return traceabilityStatus;
            }

            set
            {
                if (traceabilityStatus != value && !IsLocked())
                {
                    MarkAsChanged();
                    traceabilityStatus = value;
                    OnPropertyChanged(value, "TraceabilityStatus");
                }
            }
        }
        /// <summary>
        /// Wraps the behavior in the subclass symbols, so a Selection with behavior "ready" shows
        /// "?ready?" and a StateRealization shows "[ready]".
        /// </summary>
        public string BehaviorText => BehaviorTypeStartSymbol + Behavior + BehaviorTypeEndSymbol;

        /// <summary>
        /// Each subclass returns the opening symbol used by BehaviorText.
        /// </summary>
        public abstract string BehaviorTypeStartSymbol { get; }

        public abstract string BehaviorTypeEndSymbol { get; }


        /// <summary>
        /// Leaves every field at its default, null for the strings, references, operator and
        /// status.
        /// </summary>
        protected Node()
        {
        }

        public Node(Project project, string name)
            : base(project, name)
        {
        }

        public Node(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Writes one "node" element, with operator, status, traceability link, component and the
        /// two references as attributes, and behavior, label and tag as child elements, in that
        /// order.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw)
        {
            xw.WriteStartElement("node");
            // The operator and status are stored by Name, and SetDetailsFromXElement maps them
            // back through GetByName.
            if (nodeOperator != null)
            {
                xw.WriteAttributeString("operator", nodeOperator.Name);
            }

            if (traceabilityStatus != null)
            {
                xw.WriteAttributeString("traceability-status", traceabilityStatus.Name);
            }

            if (traceabilityLink != null)
            {
                xw.WriteAttributeString("traceability-link", traceabilityLink);
            }

            // The referenced element is written by its Uid, which BindToEntities later looks up
            // after a load.
            if (traceabilityLinkReference != null)
            {
                xw.WriteAttributeString("traceability-link-ref", traceabilityLinkReference.Uid);
            }

            if (component != null)
            {
                xw.WriteAttributeString("component", component);
            }

            if (componentReference != null)
            {
                xw.WriteAttributeString("component-ref", componentReference.Uid);
            }

            // Attributes must all be written before the first child element, so these text values
            // come last.
            if (behavior != null)
            {
                xw.WriteElementString("behavior", behavior);
            }

            if (label != null)
            {
                xw.WriteElementString("label", label);
            }

            if (tag != null)
            {
                xw.WriteElementString("tag", tag);
            }

            xw.WriteEndElement();
        }

        /// <summary>
        /// Reads the "node" child written by SaveDetail and assigns fields directly, so unlike the
        /// setters it skips the lock check and raises no change notifications.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
            XElement xElement = elem.Element("node");
            if (xElement == null)
            {
                // With no "node" child every field keeps its current value.
                return;
            }

            // A name that matches no registered operator or status leaves the field null.
            nodeOperator = NodeOperator.GetByName(XmlUtils.GetValue(xElement.Attribute("operator")));
            traceabilityStatus = TraceabilityStatus.GetByName(XmlUtils.GetValue(xElement.Attribute("traceability-status")));
            traceabilityLink = XmlUtils.GetValue(xElement.Attribute("traceability-link"));
            // Only the id strings are stored here; traceabilityLinkReference and
            // componentReference stay as they were until BindToEntities runs.
            traceabilityLinkRef = XmlUtils.GetValue(xElement.Attribute("traceability-link-ref"));
            component = XmlUtils.GetValue(xElement.Attribute("component"));
            componentRef = XmlUtils.GetValue(xElement.Attribute("component-ref"));
            behavior = XmlUtils.GetValue(xElement.Element("behavior"));
            label = XmlUtils.GetValue(xElement.Element("label"));
            tag = XmlUtils.GetValue(xElement.Element("tag"));
        }

        /// <summary>
        /// Handles the node's own editable fields by name and passes any other field to the base
        /// class; returns true for each field handled here.
        /// </summary>
        public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento)
        {
            switch (field.Name)
            {
                case "Behavior":
                    Behavior = newValue;
                    // Plain text fields need no dependent memento.
                    dependantChangeMemento = null;
                    return true;
                case "Component":
                    Component = newValue;
                    // The memento is taken after the new component text is set but before the
                    // reference check below, so it sees the reference as it stood at that moment.
                    dependantChangeMemento = BehaviorTreeComponentMemento.SaveState(this);
                    // A reference whose Name no longer equals the typed text is dropped; it is
                    // cleared on the field, so this change raises no notification and ignores the
                    // lock.
                    if (componentReference != null && component != componentReference.Name)
                    {
                        componentReference = null;
                    }

                    return true;
                case "Label":
                    Label = newValue;
                    dependantChangeMemento = null;
                    return true;
                case "Tag":
                    Tag = newValue;
                    dependantChangeMemento = null;
                    return true;
                case "TraceabilityLink":
                    TraceabilityLink = newValue;
                    dependantChangeMemento = BehaviorTreeTraceabilityLinkMemento.SaveState(this);
                    // Same rule as Component: a link reference whose Name differs from the new
                    // text is cleared directly on the field.
                    if (traceabilityLinkReference != null && traceabilityLink != traceabilityLinkReference.Name)
                    {
                        traceabilityLinkReference = null;
                    }

                    return true;
                default:
                    // Any other field name, and the memento, are left to ModelElement's handling.
                    return base.SetField(field, newValue, out dependantChangeMemento);
            }
        }

        /// <summary>
        /// Resolves the id strings read by SetDetailsFromXElement into project elements, looking
        /// each up with GetModelElementById.
        /// </summary>
        public bool BindToEntities(Project project)
        {
            bool flag = false;
            if (traceabilityLinkRef != null)
            {
                IModelElement modelElementById = project.GetModelElementById(traceabilityLinkRef, false);
                // An id that finds no element leaves the existing reference untouched rather than
                // setting it to null.
                if (modelElementById != null)
                {
                    traceabilityLinkReference = modelElementById;
                    flag = true;
                }
            }

            if (componentRef != null)
            {
                IModelElement modelElementById2 = project.GetModelElementById(componentRef, false);
                if (modelElementById2 != null)
                {
                    componentReference = modelElementById2;
                    flag = true;
                }
            }

            // True when at least one of the two references was bound; false when both ids were
            // null or neither was found.
            return flag;
        }
    }

    /// <summary>
    /// Closed set of operators, each instance registering itself in a shared list when created, so
    /// only the nine static fields below exist.
    /// </summary>
    [Serializable]
    public class NodeOperator
    {
        /// <summary>
        /// Static initialisers run in source order, so this list must stay declared above the
        /// operator fields or the constructor would add to a null list.
        /// </summary>
        private static List<NodeOperator> operators = new List<NodeOperator>();

        private string name;

        private string symbol;

        /// <summary>
        /// Exposes the registry read-only, in declaration order starting with Reference.
        /// </summary>
        public static ReadOnlyCollection<NodeOperator> Operators => operators.AsReadOnly();

        public static readonly NodeOperator Reference = new NodeOperator("Reference", "=>");

        public static readonly NodeOperator Reversion = new NodeOperator("Reversion", "^");

        public static readonly NodeOperator BranchKill = new NodeOperator("BranchKill", "--");

        public static readonly NodeOperator Synchronisation = new NodeOperator("Synchronisation", "=");

        public static readonly NodeOperator May = new NodeOperator("May", "%");

        public static readonly NodeOperator StartNew = new NodeOperator("StartNew", "^^");

        public static readonly NodeOperator And = new NodeOperator("And", "&");

        public static readonly NodeOperator Or = new NodeOperator("Or", "|");

        public static readonly NodeOperator Xor = new NodeOperator("Xor", "xor");

        public string Name => name;

        public string Symbol => symbol;

        /// <summary>
        /// Private so that new operators can only be the static fields, each added to the registry
        /// as it is built.
        /// </summary>
        private NodeOperator(string name, string symbol)
        {
            this.name = name;
            this.symbol = symbol;
            operators.Add(this);
        }

        /// <summary>
        /// Linear search by Name; returns null when nothing matches, including when the name is
        /// null.
        /// </summary>
        public static NodeOperator GetByName(string name)
        {
            return operators.FirstOrDefault((NodeOperator x) => x.name == name);
        }

        /// <summary>
        /// For example, Reference prints as "Reference ( =&gt; )".
        /// </summary>
        public override string ToString()
        {
            return name + " ( " + symbol + " )";
        }
    }

    /// <summary>
    /// Node kind saved with type name "bt-selection" whose behavior is shown between question
    /// marks.
    /// </summary>
    [Serializable]
    public class Selection : Node<ConcreteSelection>
    {
        public override string TypeName => "bt-selection";

        public override string BehaviorTypeStartSymbol => "?";

        public override string BehaviorTypeEndSymbol => "?";

        protected Selection()
        {
        }

        public Selection(Project project, string name)
            : base(project, name)
        {
        }

        public Selection(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        /// <summary>
        /// Builds the diagram element bound to this node with the given bounds.
        /// </summary>
        public override ConcreteSelection CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteSelection(this, bounds);
        }
    }

    /// <summary>
    /// Node kind whose behavior is shown in square brackets and saved as "bt-state-realization".
    /// </summary>
    [Serializable]
    public class StateRealization : Node<ConcreteStateRealization>
    {
        public override string TypeName => "bt-state-realization";

        public override string BehaviorTypeStartSymbol => "[";

        public override string BehaviorTypeEndSymbol => "]";

        protected StateRealization()
        {
        }

        public StateRealization(Project project, string name)
            : base(project, name)
        {
        }

        public StateRealization(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteStateRealization CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteStateRealization(this, bounds);
        }
    }

    /// <summary>
    /// Same brackets as StateRealization but a separate type name and diagram element type.
    /// </summary>
    [Serializable]
    public class SystemStateRealization : Node<ConcreteSystemStateRealization>
    {
        public override string TypeName => "bt-system-state-realization";

        public override string BehaviorTypeStartSymbol => "[";

        public override string BehaviorTypeEndSymbol => "]";

        protected SystemStateRealization()
        {
        }

        public SystemStateRealization(Project project, string name)
            : base(project, name)
        {
        }

        public SystemStateRealization(Project project, string name, string id)
            : base(project, name, id)
        {
        }

        public override ConcreteSystemStateRealization CreateTypedDiagramElement(System.Drawing.RectangleF bounds)
        {
            return new ConcreteSystemStateRealization(this, bounds);
        }
    }

    /// <summary>
    /// Closed set of traceability statuses, registered the same way as NodeOperator, with symbols
    /// shown after the tag by TagText.
    /// </summary>
    [Serializable]
    public class TraceabilityStatus
    {
        /// <summary>
        /// Must remain declared above the status fields so it exists before their constructors add
        /// to it.
        /// </summary>
        private static List<TraceabilityStatus> statuses = new List<TraceabilityStatus>();

        private string name;

        private string symbol;

        public static ReadOnlyCollection<TraceabilityStatus> Statuses => statuses.AsReadOnly();

        public static readonly TraceabilityStatus OriginalBehavior = new TraceabilityStatus("OriginalBehavior", "");

        public static readonly TraceabilityStatus ImpliedBehavior = new TraceabilityStatus("ImpliedBehavior", "+");

        public static readonly TraceabilityStatus MissingBehavior = new TraceabilityStatus("MissingBehavior", "-");

        public static readonly TraceabilityStatus UpdatedBehavior = new TraceabilityStatus("UpdatedBehavior", "++");

        public static readonly TraceabilityStatus DeletedBehavior = new TraceabilityStatus("DeletedBehavior", "--");

        public static readonly TraceabilityStatus DesignRefinementBehavior = new TraceabilityStatus("DesignRefinementBehavior", "+-");

        public string Name => name;

        public string Symbol => symbol;

        private TraceabilityStatus(string name, string symbol)
        {
            this.name = name;
            this.symbol = symbol;
            statuses.Add(this);
        }

        /// <summary>
        /// Returns the status whose Name matches, or null when none does, as happens for an absent
        /// attribute on load.
        /// </summary>
        public static TraceabilityStatus GetByName(string name)
        {
            return statuses.FirstOrDefault((TraceabilityStatus x) => x.name == name);
        }

        public override string ToString()
        {
            return name + " ( " + symbol + " )";
        }
    }
}
