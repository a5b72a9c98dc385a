/*
 * Declares the CMMN tools as static ToolDefinition fields. Each field gives a key, a ToolType, a
 * factory that builds the tool on the canvas it is handed, the concrete element type and a
 * trailing number. Box entries build a ModelEntityTool and the two Relationship entries build a
 * ModelRelationTool. Each factory hands its tool a new ToolParameters and a lambda that builds the
 * CMMN model object from project and name. Several fields share one model or concrete type, so
 * only the key tells those tools apart.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the CMMN case diagram, with keys prefixed "Cmmn.".
/// </summary>
public class CmmnToolCatalog : ToolCatalog
{
    /// <summary>
    /// The factory names AssociationTool inside its own initializer. This works because the lambda
    /// runs only when a tool is created, after static initialization has stored the definition.
    /// Every tool built from it therefore receives this same definition instance.
    /// </summary>
    public static readonly ToolDefinition AssociationTool = new(Default, "Cmmn.Association", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteAssociation, global::ElleRen.Core.DiagramItems.Cmmn.Association>(x, AssociationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.Association(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteAssociation), 1000);

    /// <summary>
    /// A new ToolParameters is made on each factory call, so tools built from one definition never
    /// share a parameters object. CaseFileItem has its own model and concrete types.
    /// </summary>
    public static readonly ToolDefinition CaseFileItemTool = new(Default, "Cmmn.CaseFileItem", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteCaseFileItem, global::ElleRen.Core.DiagramItems.Cmmn.CaseFileItem>(x, CaseFileItemTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.CaseFileItem(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteCaseFileItem), 990);

    // The case plan model is the case's outermost stage (Case.CasePlanModel is a Stage).
    public static readonly ToolDefinition CasePlanModelTool = new(Default, "Cmmn.CasePlanModel", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteStage, global::ElleRen.Core.DiagramItems.Cmmn.Stage>(x, CasePlanModelTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.Stage(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteStage), 985);

    /// <summary>
    /// The key says Connector, while the model built is a DiscretionaryAssociation registered as
    /// ConcreteDiscretionaryAssociation. It is the second Relationship entry here, besides
    /// AssociationTool.
    /// </summary>
    public static readonly ToolDefinition ConnectorTool = new(Default, "Cmmn.Connector", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteDiscretionaryAssociation, global::ElleRen.Core.DiagramItems.Cmmn.DiscretionaryAssociation>(x, ConnectorTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.DiscretionaryAssociation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteDiscretionaryAssociation), 980);

    /// <summary>
    /// Builds exactly the same Milestone and ConcreteMilestone as MilestoneTool. In the shown code,
    /// the key Cmmn.DiscretionaryMilestone and the trailing 970 are the only differences.
    /// </summary>
    public static readonly ToolDefinition DiscretionaryMilestoneTool = new(Default, "Cmmn.DiscretionaryMilestone", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteMilestone, global::ElleRen.Core.DiagramItems.Cmmn.Milestone>(x, DiscretionaryMilestoneTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.Milestone(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteMilestone), 970);

    /// <summary>
    /// One of three fields built on Stage and ConcreteStage, with CasePlanModelTool and StageTool.
    /// None of the three factories sets a property, so all three yield the same kind of object.
    /// </summary>
    public static readonly ToolDefinition DiscretionaryStageTool = new(Default, "Cmmn.DiscretionaryStage", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteStage, global::ElleRen.Core.DiagramItems.Cmmn.Stage>(x, DiscretionaryStageTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.Stage(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteStage), 960);

    /// <summary>
    /// EntryCriterion and ExitCriterionTool's ExitCriterion each have their own model and concrete
    /// types, and both are placed as ToolType.Box.
    /// </summary>
    public static readonly ToolDefinition EntryCriterionTool = new(Default, "Cmmn.EntryCriterion", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteEntryCriterion, global::ElleRen.Core.DiagramItems.Cmmn.EntryCriterion>(x, EntryCriterionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.EntryCriterion(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteEntryCriterion), 950);

    /// <summary>
    /// Builds the plain EventListener. TimerEventListenerTool and UserEventListenerTool register
    /// the same ConcreteEventListener but build their own model types.
    /// </summary>
    public static readonly ToolDefinition EventListenerTool = new(Default, "Cmmn.EventListener", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteEventListener, global::ElleRen.Core.DiagramItems.Cmmn.EventListener>(x, EventListenerTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.EventListener(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteEventListener), 940);

    /// <summary>
    /// ExitCriterion pairs with ConcreteExitCriterion. Its 930 is the value that
    /// TimerEventListenerTool's 939 and UserEventListenerTool's 938 sit just above.
    /// </summary>
    public static readonly ToolDefinition ExitCriterionTool = new(Default, "Cmmn.ExitCriterion", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteExitCriterion, global::ElleRen.Core.DiagramItems.Cmmn.ExitCriterion>(x, ExitCriterionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.ExitCriterion(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteExitCriterion), 930);

    /// <summary>
    /// The non-discretionary twin of DiscretionaryMilestoneTool: same generic arguments and
    /// factory, with the trailing value 920.
    /// </summary>
    public static readonly ToolDefinition MilestoneTool = new(Default, "Cmmn.Milestone", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteMilestone, global::ElleRen.Core.DiagramItems.Cmmn.Milestone>(x, MilestoneTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.Milestone(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteMilestone), 920);

    /// <summary>
    /// PlanFragment has its own types. Its 915 breaks the step of 10, landing halfway between
    /// MilestoneTool's 920 and PlanningTableTool's 910.
    /// </summary>
    public static readonly ToolDefinition PlanFragmentTool = new(Default, "Cmmn.PlanFragment", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcretePlanFragment, global::ElleRen.Core.DiagramItems.Cmmn.PlanFragment>(x, PlanFragmentTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.PlanFragment(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcretePlanFragment), 915);

    /// <summary>
    /// PlanningTable pairs with ConcretePlanningTable and gets no properties in the factory beyond
    /// project and name.
    /// </summary>
    public static readonly ToolDefinition PlanningTableTool = new(Default, "Cmmn.PlanningTable", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcretePlanningTable, global::ElleRen.Core.DiagramItems.Cmmn.PlanningTable>(x, PlanningTableTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.PlanningTable(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcretePlanningTable), 910);

    /// <summary>
    /// StageTool builds the same Stage as CasePlanModelTool and DiscretionaryStageTool, with
    /// trailing value 900.
    /// </summary>
    public static readonly ToolDefinition StageTool = new(Default, "Cmmn.Stage", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteStage, global::ElleRen.Core.DiagramItems.Cmmn.Stage>(x, StageTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.Stage(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteStage), 900);

    /// <summary>
    /// First of six fields that register ConcreteTask: Task, DiscretionaryTask, CaseTask,
    /// DecisionTask, HumanTask and ProcessTask. From 890, their trailing numbers step down by one
    /// to 885.
    /// </summary>
    public static readonly ToolDefinition TaskTool = new(Default, "Cmmn.Task", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTask, global::ElleRen.Core.DiagramItems.Cmmn.Task>(x, TaskTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.Task(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTask), 890);

    /// <summary>
    /// Builds the same Task as TaskTool; only the key and the trailing 889 differ.
    /// </summary>
    public static readonly ToolDefinition DiscretionaryTaskTool = new(Default, "Cmmn.DiscretionaryTask", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTask, global::ElleRen.Core.DiagramItems.Cmmn.Task>(x, DiscretionaryTaskTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.Task(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTask), 889);

    /// <summary>
    /// The generic arguments pair ConcreteTask with the model type CaseTask, so the concrete type
    /// is shared while the model object differs from TaskTool's.
    /// </summary>
    public static readonly ToolDefinition CaseTaskTool = new(Default, "Cmmn.CaseTask", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTask, global::ElleRen.Core.DiagramItems.Cmmn.CaseTask>(x, CaseTaskTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.CaseTask(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTask), 888);

    /// <summary>
    /// Same pattern as CaseTaskTool, with DecisionTask as the model type and 887.
    /// </summary>
    public static readonly ToolDefinition DecisionTaskTool = new(Default, "Cmmn.DecisionTask", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTask, global::ElleRen.Core.DiagramItems.Cmmn.DecisionTask>(x, DecisionTaskTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.DecisionTask(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTask), 887);

    /// <summary>
    /// HumanTask model paired with ConcreteTask, trailing value 886.
    /// </summary>
    public static readonly ToolDefinition HumanTaskTool = new(Default, "Cmmn.HumanTask", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTask, global::ElleRen.Core.DiagramItems.Cmmn.HumanTask>(x, HumanTaskTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.HumanTask(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTask), 886);

    /// <summary>
    /// ProcessTask model paired with ConcreteTask. Its 885 is the lowest of the six task values.
    /// </summary>
    public static readonly ToolDefinition ProcessTaskTool = new(Default, "Cmmn.ProcessTask", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTask, global::ElleRen.Core.DiagramItems.Cmmn.ProcessTask>(x, ProcessTaskTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.ProcessTask(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTask), 885);

    /// <summary>
    /// Declared after ProcessTaskTool but given 939, which lies between EventListenerTool's 940 and
    /// ExitCriterionTool's 930. Here declaration order and the trailing numbers do not agree.
    /// </summary>
    public static readonly ToolDefinition TimerEventListenerTool = new(Default, "Cmmn.TimerEventListener", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteEventListener, global::ElleRen.Core.DiagramItems.Cmmn.TimerEventListener>(x, TimerEventListenerTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.TimerEventListener(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteEventListener), 939);

    /// <summary>
    /// UserEventListener model on ConcreteEventListener, with 938, one below
    /// TimerEventListenerTool.
    /// </summary>
    public static readonly ToolDefinition UserEventListenerTool = new(Default, "Cmmn.UserEventListener", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteEventListener, global::ElleRen.Core.DiagramItems.Cmmn.UserEventListener>(x, UserEventListenerTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.UserEventListener(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteEventListener), 938);

    /// <summary>
    /// Builds the TextAnnotation from the Cmmn namespace, a different type from the BPMN tools'
    /// BpmnTextAnnotation. Its trailing value, 880, is the lowest in this catalog.
    /// </summary>
    public static readonly ToolDefinition TextAnnotationTool = new(Default, "Cmmn.TextAnnotation", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTextAnnotation, global::ElleRen.Core.DiagramItems.Cmmn.TextAnnotation>(x, TextAnnotationTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Cmmn.TextAnnotation(p, n)), typeof(global::ElleRen.Core.DiagramItems.Cmmn.ConcreteTextAnnotation), 880);
}
