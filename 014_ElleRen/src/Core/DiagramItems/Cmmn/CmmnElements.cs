// Element classes that the element tables (MetaModel/AllTypes) name in this namespace and that no other file declared.
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.Cmmn;

    /// <summary>
    /// Association relation; it derives from AbstractRelation, saves no details of its own and
    /// overrides no loading method.
    /// </summary>
    [Serializable]
    public class Association : AbstractRelation<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteAssociation>
    {
        /// <summary>
        /// Constant that TypeName returns, usable without an instance; the names here are
        /// lower-case and start with "cmmn-", and changing one changes what its elements report as
        /// their type.
        /// </summary>
        public const string ElementTypeName = "cmmn-association";

        public override string TypeName => ElementTypeName;

        protected Association() { }

        /// <summary>
        /// The public constructors only forward to the base; the second one also forwards the given
        /// id.
        /// </summary>
        public Association(Project project, string name) : base(project, name) { }

        public Association(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds argument is ignored, because ConcreteAssociation is built from the
        /// association alone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Cmmn.ConcreteAssociation CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Cmmn.ConcreteAssociation(this);

        /// <summary>
        /// Empty, so an association writes no detail of its own.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Line shape for an association; its only public constructor takes the item.
    /// </summary>
    [Serializable]
    public class ConcreteAssociation : ConcreteRelation<global::ElleRen.Core.DiagramItems.Cmmn.Association>
    {
        /// <summary>
        /// Protected, so code outside the class hierarchy can't make an association shape without
        /// its item.
        /// </summary>
        protected ConcreteAssociation() { }

        public ConcreteAssociation(global::ElleRen.Core.DiagramItems.Cmmn.Association item) : base(item) { }
    }

    /// <summary>
    /// Case file item element; CaseFileItemDefinition derives from it and so shares its shape
    /// class.
    /// </summary>
    [Serializable]
    public class CaseFileItem : ModelElement<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteCaseFileItem>
    {
        public const string ElementTypeName = "cmmn-case-file-item";

        public override string TypeName => ElementTypeName;

        protected CaseFileItem() { }

        /// <summary>
        /// Forwards the project and name to ModelElement's constructor.
        /// </summary>
        public CaseFileItem(Project project, string name) : base(project, name) { }

        public CaseFileItem(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Makes a new ConcreteCaseFileItem at the given bounds on each call; subclasses that don't
        /// override this get the same shape type.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Cmmn.ConcreteCaseFileItem CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Cmmn.ConcreteCaseFileItem(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty, so no details are read from the item's element.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape for a case file item; unlike the ConcreteEntity-based shapes it derives from
    /// ConcreteDiagramElement, and it overrides nothing.
    /// </summary>
    [Serializable]
    public class ConcreteCaseFileItem : ConcreteDiagramElement<global::ElleRen.Core.DiagramItems.Cmmn.CaseFileItem>
    {
        protected ConcreteCaseFileItem() { }

        public ConcreteCaseFileItem(global::ElleRen.Core.DiagramItems.Cmmn.CaseFileItem item) : base(item) { }

        public ConcreteCaseFileItem(global::ElleRen.Core.DiagramItems.Cmmn.CaseFileItem item, RectangleF bounds) : base(item, bounds) { }
    }

    /// <summary>
    /// Subtype of CaseFileItem with its own type name; it inherits CreateTypedDiagramElement, so
    /// its shape is a ConcreteCaseFileItem.
    /// </summary>
    [Serializable]
    public class CaseFileItemDefinition : CaseFileItem
    {
        /// <summary>
        /// Declared new because it hides CaseFileItem.ElementTypeName; reading the constant through
        /// CaseFileItem still gives "cmmn-case-file-item".
        /// </summary>
        public new const string ElementTypeName = "cmmn-case-file-item-definition";

        /// <summary>
        /// Overridden so instances report the definition's type name rather than the inherited
        /// case-file-item one.
        /// </summary>
        public override string TypeName => ElementTypeName;

        protected CaseFileItemDefinition() { }

        public CaseFileItemDefinition(Project project, string name) : base(project, name) { }

        public CaseFileItemDefinition(Project project, string name, string id) : base(project, name, id) { }

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Task subtype with its own type name; it inherits Task's shape creation, so it is drawn as a
    /// ConcreteTask.
    /// </summary>
    [Serializable]
    public class CaseTask : Task
    {
        /// <summary>
        /// Hides Task.ElementTypeName; TypeName below returns this one, so a case task reports
        /// "cmmn-case-task".
        /// </summary>
        public const string ElementTypeName = "cmmn-case-task";

        public override string TypeName => ElementTypeName;

        protected CaseTask() { }

        public CaseTask(Project project, string name) : base(project, name) { }

        public CaseTask(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Empty, as is Task's, so a case task writes no detail of its own.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Model-only element: it derives from the non-generic ModelElement and CreateDiagramElement
    /// returns null, so no shape is made for it.
    /// </summary>
    [Serializable]
    public class Decision : ModelElement
    {
        public const string ElementTypeName = "cmmn-decision";

        public override string TypeName => ElementTypeName;

        protected Decision() { }

        public Decision(Project project, string name) : base(project, name) { }

        public Decision(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Returns null on every call, whatever the bounds; Process and Role in this namespace do
        /// the same.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Another Task subtype, with a distinct type name and the inherited ConcreteTask shape.
    /// </summary>
    [Serializable]
    public class DecisionTask : Task
    {
        public const string ElementTypeName = "cmmn-decision-task";

        public override string TypeName => ElementTypeName;

        protected DecisionTask() { }

        public DecisionTask(Project project, string name) : base(project, name) { }

        public DecisionTask(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Overrides Task's empty SaveDetail with an empty body, so no detail is written.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty, so loading a decision task reads nothing from its element.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Relation built like Association but with its own type name and shape class.
    /// </summary>
    [Serializable]
    public class DiscretionaryAssociation : AbstractRelation<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteDiscretionaryAssociation>
    {
        public const string ElementTypeName = "cmmn-discretionary-association";

        public override string TypeName => ElementTypeName;

        protected DiscretionaryAssociation() { }

        public DiscretionaryAssociation(Project project, string name) : base(project, name) { }

        public DiscretionaryAssociation(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Bounds are not passed on; the new ConcreteDiscretionaryAssociation takes only the item.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Cmmn.ConcreteDiscretionaryAssociation CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Cmmn.ConcreteDiscretionaryAssociation(this);

        /// <summary>
        /// Empty; this relation has no loading override either.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Line shape for a DiscretionaryAssociation, made from the item alone.
    /// </summary>
    [Serializable]
    public class ConcreteDiscretionaryAssociation : ConcreteRelation<global::ElleRen.Core.DiagramItems.Cmmn.DiscretionaryAssociation>
    {
        protected ConcreteDiscretionaryAssociation() { }

        public ConcreteDiscretionaryAssociation(global::ElleRen.Core.DiagramItems.Cmmn.DiscretionaryAssociation item) : base(item) { }
    }

    /// <summary>
    /// Element with two shape classes in this file; CreateTypedDiagramElement makes
    /// ConcreteDiscretionaryItem, not ConcreteLabeledDiscretionaryItem.
    /// </summary>
    [Serializable]
    public class DiscretionaryItem : ModelElement<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteDiscretionaryItem>
    {
        public const string ElementTypeName = "cmmn-discretionary-item";

        public override string TypeName => ElementTypeName;

        protected DiscretionaryItem() { }

        public DiscretionaryItem(Project project, string name) : base(project, name) { }

        public DiscretionaryItem(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Always yields a ConcreteDiscretionaryItem; the labeled class is not created from here.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Cmmn.ConcreteDiscretionaryItem CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Cmmn.ConcreteDiscretionaryItem(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// The shape that DiscretionaryItem creates for itself, made with or without bounds.
    /// </summary>
    [Serializable]
    public class ConcreteDiscretionaryItem : ConcreteDiagramElement<global::ElleRen.Core.DiagramItems.Cmmn.DiscretionaryItem>
    {
        protected ConcreteDiscretionaryItem() { }

        public ConcreteDiscretionaryItem(global::ElleRen.Core.DiagramItems.Cmmn.DiscretionaryItem item) : base(item) { }

        public ConcreteDiscretionaryItem(global::ElleRen.Core.DiagramItems.Cmmn.DiscretionaryItem item, RectangleF bounds) : base(item, bounds) { }
    }

    /// <summary>
    /// Second shape class for DiscretionaryItem, with the same constructors; the item's
    /// CreateTypedDiagramElement does not create it.
    /// </summary>
    [Serializable]
    public class ConcreteLabeledDiscretionaryItem : ConcreteDiagramElement<global::ElleRen.Core.DiagramItems.Cmmn.DiscretionaryItem>
    {
        protected ConcreteLabeledDiscretionaryItem() { }

        public ConcreteLabeledDiscretionaryItem(global::ElleRen.Core.DiagramItems.Cmmn.DiscretionaryItem item) : base(item) { }

        public ConcreteLabeledDiscretionaryItem(global::ElleRen.Core.DiagramItems.Cmmn.DiscretionaryItem item, RectangleF bounds) : base(item, bounds) { }
    }

    /// <summary>
    /// Entry criterion element, drawn as a ConcreteEntryCriterion and with no details to save or
    /// load.
    /// </summary>
    [Serializable]
    public class EntryCriterion : ModelElement<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteEntryCriterion>
    {
        public const string ElementTypeName = "cmmn-entry-criterion";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Protected and parameterless, so outside code must go through a constructor that takes a
        /// project.
        /// </summary>
        protected EntryCriterion() { }

        public EntryCriterion(Project project, string name) : base(project, name) { }

        public EntryCriterion(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Each call makes a new shape sized to the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Cmmn.ConcreteEntryCriterion CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Cmmn.ConcreteEntryCriterion(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty, so an entry criterion reads no details when loaded.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape for an entry criterion, overriding nothing from ConcreteDiagramElement.
    /// </summary>
    [Serializable]
    public class ConcreteEntryCriterion : ConcreteDiagramElement<global::ElleRen.Core.DiagramItems.Cmmn.EntryCriterion>
    {
        protected ConcreteEntryCriterion() { }

        public ConcreteEntryCriterion(global::ElleRen.Core.DiagramItems.Cmmn.EntryCriterion item) : base(item) { }

        public ConcreteEntryCriterion(global::ElleRen.Core.DiagramItems.Cmmn.EntryCriterion item, RectangleF bounds) : base(item, bounds) { }
    }

    /// <summary>
    /// Base of TimerEventListener and UserEventListener; both inherit its shape creation, so all
    /// three are drawn as ConcreteEventListener.
    /// </summary>
    [Serializable]
    public class EventListener : ModelElement<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteEventListener>
    {
        public const string ElementTypeName = "cmmn-event-listener";

        public override string TypeName => ElementTypeName;

        protected EventListener() { }

        public EventListener(Project project, string name) : base(project, name) { }

        public EventListener(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Makes a new shape at the given bounds on each call.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Cmmn.ConcreteEventListener CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Cmmn.ConcreteEventListener(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Exit criterion element, built the same way as EntryCriterion with its own type name and
    /// shape class.
    /// </summary>
    [Serializable]
    public class ExitCriterion : ModelElement<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteExitCriterion>
    {
        public const string ElementTypeName = "cmmn-exit-criterion";

        public override string TypeName => ElementTypeName;

        protected ExitCriterion() { }

        public ExitCriterion(Project project, string name) : base(project, name) { }

        public ExitCriterion(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Returns a fresh ConcreteExitCriterion at the requested bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Cmmn.ConcreteExitCriterion CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Cmmn.ConcreteExitCriterion(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty like the entry criterion's, so no exit-criterion details are read.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape for an exit criterion; it adds no members beyond constructors.
    /// </summary>
    [Serializable]
    public class ConcreteExitCriterion : ConcreteDiagramElement<global::ElleRen.Core.DiagramItems.Cmmn.ExitCriterion>
    {
        protected ConcreteExitCriterion() { }

        public ConcreteExitCriterion(global::ElleRen.Core.DiagramItems.Cmmn.ExitCriterion item) : base(item) { }

        public ConcreteExitCriterion(global::ElleRen.Core.DiagramItems.Cmmn.ExitCriterion item, RectangleF bounds) : base(item, bounds) { }
    }

    /// <summary>
    /// Task subtype whose only differences from Task are its type name and type constant.
    /// </summary>
    [Serializable]
    public class HumanTask : Task
    {
        /// <summary>
        /// Hides Task.ElementTypeName, so code that names HumanTask.ElementTypeName gets
        /// "cmmn-human-task".
        /// </summary>
        public const string ElementTypeName = "cmmn-human-task";

        public override string TypeName => ElementTypeName;

        protected HumanTask() { }

        public HumanTask(Project project, string name) : base(project, name) { }

        public HumanTask(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Empty like Task's, so a human task writes no detail of its own.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty, so loading reads no human-task details.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Milestone element, drawn as a ConcreteMilestone and saving no details of its own.
    /// </summary>
    [Serializable]
    public class Milestone : ModelElement<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteMilestone>
    {
        public const string ElementTypeName = "cmmn-milestone";

        public override string TypeName => ElementTypeName;

        protected Milestone() { }

        public Milestone(Project project, string name) : base(project, name) { }

        public Milestone(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The given bounds are passed to the new milestone shape.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Cmmn.ConcreteMilestone CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Cmmn.ConcreteMilestone(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Plan fragment element with ConcretePlanFragment as its shape and no detail state.
    /// </summary>
    [Serializable]
    public class PlanFragment : ModelElement<global::ElleRen.Core.DiagramItems.Cmmn.ConcretePlanFragment>
    {
        public const string ElementTypeName = "cmmn-plan-fragment";

        public override string TypeName => ElementTypeName;

        protected PlanFragment() { }

        public PlanFragment(Project project, string name) : base(project, name) { }

        public PlanFragment(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Creates a new ConcretePlanFragment on each call and keeps no reference to it here.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Cmmn.ConcretePlanFragment CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Cmmn.ConcretePlanFragment(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty, so a plan fragment reads no details.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape for a plan fragment; its protected parameterless constructor can't be called from
    /// outside the hierarchy.
    /// </summary>
    [Serializable]
    public class ConcretePlanFragment : ConcreteDiagramElement<global::ElleRen.Core.DiagramItems.Cmmn.PlanFragment>
    {
        protected ConcretePlanFragment() { }

        public ConcretePlanFragment(global::ElleRen.Core.DiagramItems.Cmmn.PlanFragment item) : base(item) { }

        public ConcretePlanFragment(global::ElleRen.Core.DiagramItems.Cmmn.PlanFragment item, RectangleF bounds) : base(item, bounds) { }
    }

    /// <summary>
    /// Plan item element; like DiscretionaryItem it has a second, labeled shape class that its own
    /// CreateTypedDiagramElement does not make.
    /// </summary>
    [Serializable]
    public class PlanItem : ModelElement<global::ElleRen.Core.DiagramItems.Cmmn.ConcretePlanItem>
    {
        public const string ElementTypeName = "cmmn-plan-item";

        public override string TypeName => ElementTypeName;

        protected PlanItem() { }

        public PlanItem(Project project, string name) : base(project, name) { }

        public PlanItem(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Makes ConcretePlanItem only, never ConcreteLabeledPlanItem.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Cmmn.ConcretePlanItem CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Cmmn.ConcretePlanItem(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty, so a plan item reads nothing from its element.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// The shape that PlanItem creates for itself.
    /// </summary>
    [Serializable]
    public class ConcretePlanItem : ConcreteDiagramElement<global::ElleRen.Core.DiagramItems.Cmmn.PlanItem>
    {
        protected ConcretePlanItem() { }

        public ConcretePlanItem(global::ElleRen.Core.DiagramItems.Cmmn.PlanItem item) : base(item) { }

        public ConcretePlanItem(global::ElleRen.Core.DiagramItems.Cmmn.PlanItem item, RectangleF bounds) : base(item, bounds) { }
    }

    /// <summary>
    /// Alternative shape for PlanItem with the same constructors as ConcretePlanItem.
    /// </summary>
    [Serializable]
    public class ConcreteLabeledPlanItem : ConcreteDiagramElement<global::ElleRen.Core.DiagramItems.Cmmn.PlanItem>
    {
        protected ConcreteLabeledPlanItem() { }

        public ConcreteLabeledPlanItem(global::ElleRen.Core.DiagramItems.Cmmn.PlanItem item) : base(item) { }

        public ConcreteLabeledPlanItem(global::ElleRen.Core.DiagramItems.Cmmn.PlanItem item, RectangleF bounds) : base(item, bounds) { }
    }

    /// <summary>
    /// Planning table element; its shape is a ConcretePlanningTable and it saves and loads no
    /// details.
    /// </summary>
    [Serializable]
    public class PlanningTable : ModelElement<global::ElleRen.Core.DiagramItems.Cmmn.ConcretePlanningTable>
    {
        public const string ElementTypeName = "cmmn-planning-table";

        public override string TypeName => ElementTypeName;

        protected PlanningTable() { }

        public PlanningTable(Project project, string name) : base(project, name) { }

        public PlanningTable(Project project, string name, string id) : base(project, name, id) { }

        public override global::ElleRen.Core.DiagramItems.Cmmn.ConcretePlanningTable CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Cmmn.ConcretePlanningTable(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty, so a planning table reads nothing from its element.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape for a planning table, built from the item with or without bounds.
    /// </summary>
    [Serializable]
    public class ConcretePlanningTable : ConcreteDiagramElement<global::ElleRen.Core.DiagramItems.Cmmn.PlanningTable>
    {
        protected ConcretePlanningTable() { }

        public ConcretePlanningTable(global::ElleRen.Core.DiagramItems.Cmmn.PlanningTable item) : base(item) { }

        public ConcretePlanningTable(global::ElleRen.Core.DiagramItems.Cmmn.PlanningTable item, RectangleF bounds) : base(item, bounds) { }
    }

    /// <summary>
    /// Model-only element like Decision: no generic shape parameter and a null from
    /// CreateDiagramElement.
    /// </summary>
    [Serializable]
    public class Process : ModelElement
    {
        public const string ElementTypeName = "cmmn-process";

        public override string TypeName => ElementTypeName;

        protected Process() { }

        public Process(Project project, string name) : base(project, name) { }

        public Process(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Always null, so a process gets no diagram shape from this call.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty, matching the empty SaveDetail above.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Task subtype that differs from Task only in its type name.
    /// </summary>
    [Serializable]
    public class ProcessTask : Task
    {
        /// <summary>
        /// Hides Task.ElementTypeName; TypeName uses this value.
        /// </summary>
        public const string ElementTypeName = "cmmn-process-task";

        public override string TypeName => ElementTypeName;

        protected ProcessTask() { }

        public ProcessTask(Project project, string name) : base(project, name) { }

        public ProcessTask(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Empty, as in the other Task subtypes here.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Model-only element like Decision and Process; CreateDiagramElement returns null.
    /// </summary>
    [Serializable]
    public class Role : ModelElement
    {
        public const string ElementTypeName = "cmmn-role";

        public override string TypeName => ElementTypeName;

        protected Role() { }

        public Role(Project project, string name) : base(project, name) { }

        public Role(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Null for any bounds; no shape is made for a role.
        /// </summary>
        public override IConcreteDiagramElement CreateDiagramElement(RectangleF bounds) => null;

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty, so loading a role reads nothing.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Relation whose shape class is named ConcreteConnector, not after Sentry.
    /// </summary>
    [Serializable]
    public class Sentry : AbstractRelation<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteConnector>
    {
        public const string ElementTypeName = "cmmn-sentry";

        public override string TypeName => ElementTypeName;

        protected Sentry() { }

        public Sentry(Project project, string name) : base(project, name) { }

        public Sentry(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// The bounds are dropped; ConcreteConnector is built from the sentry alone.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Cmmn.ConcreteConnector CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Cmmn.ConcreteConnector(this);

        /// <summary>
        /// Empty, so a sentry writes no details, and it has no loading override here.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }
    }

    /// <summary>
    /// Line shape that belongs to Sentry; its only public constructor takes the Sentry.
    /// </summary>
    [Serializable]
    public class ConcreteConnector : ConcreteRelation<global::ElleRen.Core.DiagramItems.Cmmn.Sentry>
    {
        protected ConcreteConnector() { }

        public ConcreteConnector(global::ElleRen.Core.DiagramItems.Cmmn.Sentry item) : base(item) { }
    }

    /// <summary>
    /// Stage element, drawn as a ConcreteStage and with no details of its own.
    /// </summary>
    [Serializable]
    public class Stage : ModelElement<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteStage>
    {
        public const string ElementTypeName = "cmmn-stage";

        public override string TypeName => ElementTypeName;

        protected Stage() { }

        public Stage(Project project, string name) : base(project, name) { }

        public Stage(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// A new ConcreteStage at the given bounds on each call.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Cmmn.ConcreteStage CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Cmmn.ConcreteStage(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty, so a stage reads nothing from its element.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Base of CaseTask, DecisionTask, HumanTask and ProcessTask; none of them overrides
    /// CreateTypedDiagramElement, so all are drawn as ConcreteTask.
    /// </summary>
    [Serializable]
    public class Task : ModelElement<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTask>
    {
        /// <summary>
        /// Each subclass declares its own ElementTypeName that hides this one; this value is what a
        /// plain Task reports.
        /// </summary>
        public const string ElementTypeName = "cmmn-task";

        public override string TypeName => ElementTypeName;

        /// <summary>
        /// Protected and parameterless; the subclasses' own protected constructors chain to it.
        /// </summary>
        protected Task() { }

        public Task(Project project, string name) : base(project, name) { }

        public Task(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Makes a new shape at the given bounds on each call.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTask CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTask(this, bounds);

        /// <summary>
        /// Empty; the subclasses override it with empty bodies too, so none of the task types here
        /// writes details.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Text annotation element with ConcreteTextAnnotation as its shape and no detail state.
    /// </summary>
    [Serializable]
    public class TextAnnotation : ModelElement<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTextAnnotation>
    {
        public const string ElementTypeName = "cmmn-text-annotation";

        public override string TypeName => ElementTypeName;

        protected TextAnnotation() { }

        public TextAnnotation(Project project, string name) : base(project, name) { }

        public TextAnnotation(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Returns a new ConcreteTextAnnotation placed at the given bounds.
        /// </summary>
        public override global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTextAnnotation CreateTypedDiagramElement(RectangleF bounds) => new global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTextAnnotation(this, bounds);

        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty, so no detail is read here.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// Shape for a text annotation, overriding nothing from ConcreteDiagramElement.
    /// </summary>
    [Serializable]
    public class ConcreteTextAnnotation : ConcreteDiagramElement<global::ElleRen.Core.DiagramItems.Cmmn.TextAnnotation>
    {
        protected ConcreteTextAnnotation() { }

        public ConcreteTextAnnotation(global::ElleRen.Core.DiagramItems.Cmmn.TextAnnotation item) : base(item) { }

        public ConcreteTextAnnotation(global::ElleRen.Core.DiagramItems.Cmmn.TextAnnotation item, RectangleF bounds) : base(item, bounds) { }
    }

    /// <summary>
    /// EventListener subtype with its own type name; it inherits the listener's shape creation and
    /// is drawn as a ConcreteEventListener.
    /// </summary>
    [Serializable]
    public class TimerEventListener : EventListener
    {
        /// <summary>
        /// Hides EventListener.ElementTypeName; TypeName returns this value.
        /// </summary>
        public const string ElementTypeName = "cmmn-timer-event-listener";

        public override string TypeName => ElementTypeName;

        protected TimerEventListener() { }

        public TimerEventListener(Project project, string name) : base(project, name) { }

        public TimerEventListener(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Empty, so a timer listener writes no details, the same as EventListener.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty, so no timer details are read.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>
    /// The other EventListener subtype, differing only in its type name.
    /// </summary>
    [Serializable]
    public class UserEventListener : EventListener
    {
        public const string ElementTypeName = "cmmn-user-event-listener";

        public override string TypeName => ElementTypeName;

        protected UserEventListener() { }

        public UserEventListener(Project project, string name) : base(project, name) { }

        public UserEventListener(Project project, string name, string id) : base(project, name, id) { }

        /// <summary>
        /// Empty, so a user listener writes no details.
        /// </summary>
        public override void SaveDetail(XmlTextWriter xw) { }

        /// <summary>
        /// Empty, so nothing is read for a user listener.
        /// </summary>
        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) { }
    }

    /// <summary>A rule that decides whether a discretionary item of a CMMN plan applies.</summary>
    [Serializable]
    public class ApplicabilityRule : global::ElleRen.Core.DiagramItems.Fields.BaseField
    {
        /// <summary>
        /// Field type rather than a model element: it derives from BaseField and only sets its type
        /// name.
        /// </summary>
        public const string ElementTypeName = "cmmn-applicability-rule";

        /// <summary>
        /// Returns the constant above, so the field reports "cmmn-applicability-rule".
        /// </summary>
        public override string TypeName => ElementTypeName;
    }

    /// <summary>An input or output parameter of a CMMN task.</summary>
    [Serializable]
    public class Parameter : global::ElleRen.Core.DiagramItems.Fields.BaseField
    {
        /// <summary>
        /// Like ApplicabilityRule, a BaseField subtype whose only member is its type name.
        /// </summary>
        public const string ElementTypeName = "cmmn-parameter";

        public override string TypeName => ElementTypeName;
    }

    /// <summary>The mapping of a CMMN task parameter onto a case file item.</summary>
    [Serializable]
    public class ParameterMapping : global::ElleRen.Core.DiagramItems.Fields.BaseField
    {
        /// <summary>
        /// BaseField subtype that adds only this type name constant and the TypeName override.
        /// </summary>
        public const string ElementTypeName = "cmmn-parameter-mapping";

        public override string TypeName => ElementTypeName;
    }

    /// <summary>A property of a CMMN case file item.</summary>
    [Serializable]
    public class Property : global::ElleRen.Core.DiagramItems.Fields.BaseField
    {
        /// <summary>
        /// Last BaseField subtype here; it too overrides just TypeName with this constant.
        /// </summary>
        public const string ElementTypeName = "cmmn-property";

        public override string TypeName => ElementTypeName;
    }
