/*
 * Declares the SysML v2 diagram tools as a fixed set of static ToolDefinition entries, one for
 * each element or relationship kind the editor can create. Each entry pairs several values: a
 * string identifier beginning with "SysML2.", a ToolType of Box or Relationship, and a factory
 * lambda that builds a new tool object on every call. It also gives the concrete diagram item type
 * the tool produces, an optional predicate, and an integer. Most factories pass their own static
 * field into the tool they build, so a tool gets its definition only when the lambda runs, after
 * static initialization has assigned the field. Several entries share one tool class and item type
 * and differ only in the parameters object they pass, and one entry is told apart from another
 * with the same item type by a stereotype predicate.
 */
using System.Linq;

namespace ElleRen.Core.Diagramming.Tools.Catalogs
{
	/// <summary>
	/// The class holds no instance state and no methods: it is entirely public static readonly
	/// fields, whose initializers run in textual order before any of them is read. Across the 96
	/// entries the integer last argument runs from 70 (MetadataDefinitionTool) to 1000
	/// (PartDefinitionTool) with no value repeated. The values are every multiple of ten in that
	/// range plus 695 and 705, so a new entry needs an unused value, for example 685 between
	/// PerformRelationshipTool at 670 and ConstraintDefinitionTool at 690. The using directive for
	/// System.Linq is needed only for the Any call in PerformerTool's predicate.
	/// </summary>
	public class SysML2ToolCatalog : ToolCatalog
	{
		/// <summary>
		/// The lambda names ActionTool inside ActionTool's own initializer. This works because a
		/// lambda reads a static field when it is invoked, not when it is created, and by then the
		/// initializer has stored the definition. Each call builds a new ActionTool with a new
		/// ToolParameters, so two tool instances never share a parameters object. The null sixth
		/// argument appears in every entry except PerformerTool.
		/// </summary>
		public static readonly ToolDefinition ActionTool = new ToolDefinition(Default, "SysML2.Action", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ActionTool(x, ActionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLAction), null, 950);

		/// <summary>
		/// Definition entries use identifiers ending in "Def" and map to the matching ...Definition
		/// item type. Here "SysML2.ActionDef" produces ConcreteSysMLActionDefinition, while the
		/// usage entry above produces ConcreteSysMLAction.
		/// </summary>
		public static readonly ToolDefinition ActionDefinitionTool = new ToolDefinition(Default, "SysML2.ActionDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ActionDefinitionTool(x, ActionDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLActionDefinition), null, 750);

		/// <summary>
		/// The identifier says AssignAction but the item type is ConcreteSysMLAssignmentAction, so
		/// identifiers cannot always be derived mechanically from item type names and must be
		/// matched as written.
		/// </summary>
		public static readonly ToolDefinition AssignActionTool = new ToolDefinition(Default, "SysML2.AssignAction", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.AssignActionTool(x, AssignActionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLAssignmentAction), null, 560);

		/// <summary>
		/// The item type here carries a Usage suffix (ConcreteSysMLAcceptActionUsage) that the
		/// identifier "SysML2.AcceptAction" omits.
		/// </summary>
		public static readonly ToolDefinition AcceptActionTool = new ToolDefinition(Default, "SysML2.AcceptAction", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.AcceptActionTool(x, AcceptActionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLAcceptActionUsage), null, 570);

		public static readonly ToolDefinition ActorTool = new ToolDefinition(Default, "SysML2.Actor", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ActorTool(x, ActorTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLActor), null, 860);

		/// <summary>
		/// AllocationTool and AllocationDefinitionTool are Box entries, while the allocation
		/// concept also has a Relationship entry below. Each form has its own tool class and its
		/// own item type.
		/// </summary>
		public static readonly ToolDefinition AllocationTool = new ToolDefinition(Default, "SysML2.Allocation", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.AllocationTool(x, AllocationTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLAllocation), null, 500);

		public static readonly ToolDefinition AllocationDefinitionTool = new ToolDefinition(Default, "SysML2.AllocationDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.AllocationDefinitionTool(x, AllocationDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLAllocationDefinition), null, 490);

		/// <summary>
		/// This is a Relationship entry, unlike the two Box allocation entries above, and it
		/// produces ConcreteSysMLAllocationRelationship rather than ConcreteSysMLAllocation.
		/// </summary>
		public static readonly ToolDefinition AllocationRelationshipTool = new ToolDefinition(Default, "SysML2.AllocationRelationship", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.AllocationRelationshipTool(x, AllocationRelationshipTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLAllocationRelationship), null, 830);

		/// <summary>
		/// The analysis entries map to ConcreteSysMLAnalysisCase and
		/// ConcreteSysMLAnalysisCaseDefinition, whose names include Case while the identifiers do
		/// not.
		/// </summary>
		public static readonly ToolDefinition AnalysisTool = new ToolDefinition(Default, "SysML2.Analysis", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.AnalysisTool(x, AnalysisTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLAnalysisCase), null, 410);

		public static readonly ToolDefinition AnalysisDefinitionTool = new ToolDefinition(Default, "SysML2.AnalysisDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.AnalysisDefinitionTool(x, AnalysisDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLAnalysisCaseDefinition), null, 400);

		/// <summary>
		/// The annotation entries (Comment, Documentation, Metadata, MetadataDefinition,
		/// TextualRepresentation) hold the lowest integer values, 70 to 110.
		/// </summary>
		public static readonly ToolDefinition CommentTool = new ToolDefinition(Default, "SysML2.Comment", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.CommentTool(x, CommentTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLComment), null, 90);

		public static readonly ToolDefinition DocumentationTool = new ToolDefinition(Default, "SysML2.Documentation", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.DocumentationTool(x, DocumentationTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLDocumentation), null, 100);

		public static readonly ToolDefinition MetadataTool = new ToolDefinition(Default, "SysML2.Metadata", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.MetadataTool(x, MetadataTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLMetadata), null, 80);

		public static readonly ToolDefinition MetadataDefinitionTool = new ToolDefinition(Default, "SysML2.MetadataDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.MetadataDefinitionTool(x, MetadataDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLMetadataDefinition), null, 70);

		public static readonly ToolDefinition TextualRepresentationTool = new ToolDefinition(Default, "SysML2.TextualRepresentation", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.TextualRepresentationTool(x, TextualRepresentationTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLTextualRepresentation), null, 110);

		/// <summary>
		/// Calculation and CalculationDefinition sit next to each other at 390 and 380, following
		/// the pattern where a usage entry is often ten above its definition.
		/// </summary>
		public static readonly ToolDefinition CalculationTool = new ToolDefinition(Default, "SysML2.Calculation", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.CalculationTool(x, CalculationTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLCalculation), null, 390);

		public static readonly ToolDefinition CalculationDefinitionTool = new ToolDefinition(Default, "SysML2.CalculationDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.CalculationDefinitionTool(x, CalculationDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLCalculationDefinition), null, 380);

		/// <summary>
		/// Causation is a Relationship entry with the low value 150, placed near the annotation
		/// entries rather than near the other connections.
		/// </summary>
		public static readonly ToolDefinition CausationTool = new ToolDefinition(Default, "SysML2.Causation", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.CausationTool(x, CausationTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLCausation), null, 150);

		public static readonly ToolDefinition ConcernTool = new ToolDefinition(Default, "SysML2.Concern", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ConcernTool(x, ConcernTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLConcern), null, 120);

		/// <summary>
		/// ConnectionTool is a Relationship producing ConcreteSysMLConnection. ConnectionUsageTool
		/// on the next entry is a Box producing a separate item type, so the same concept appears
		/// once as an edge and once as a shape.
		/// </summary>
		public static readonly ToolDefinition ConnectionTool = new ToolDefinition(Default, "SysML2.Connection", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.ConnectionTool(x, ConnectionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLConnection), null, 980);

		/// <summary>
		/// This entry is a Box, not a Relationship, even though its name speaks of a connection;
		/// its item type is ConcreteSysMLConnectionUsage.
		/// </summary>
		public static readonly ToolDefinition ConnectionUsageTool = new ToolDefinition(Default, "SysML2.ConnectionUsage", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ConnectionUsageTool(x, ConnectionUsageTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLConnectionUsage), null, 780);

		public static readonly ToolDefinition ConnectionDefinitionTool = new ToolDefinition(Default, "SysML2.ConnectionDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ConnectionDefinitionTool(x, ConnectionUsageTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLConnectionDefinition), null, 770);

		public static readonly ToolDefinition ConstraintTool = new ToolDefinition(Default, "SysML2.Constraint", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ConstraintTool(x, ConstraintTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLConstraint), null, 700);

		public static readonly ToolDefinition ConstraintDefinitionTool = new ToolDefinition(Default, "SysML2.ConstraintDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ConstraintDefinitionTool(x, ConstraintDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLConstraintDefinition), null, 690);

		/// <summary>
		/// LoopActionTool, WhileLoopActionTool and ForLoopActionTool each have their own tool class
		/// and item type, at 620, 550 and 540.
		/// </summary>
		public static readonly ToolDefinition LoopActionTool = new ToolDefinition(Default, "SysML2.LoopAction", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.LoopActionTool(x, LoopActionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLLoopAction), null, 620);

		public static readonly ToolDefinition WhileLoopActionTool = new ToolDefinition(Default, "SysML2.WhileLoopAction", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.WhileLoopActionTool(x, WhileLoopActionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLWhileLoopAction), null, 550);

		public static readonly ToolDefinition ForLoopActionTool = new ToolDefinition(Default, "SysML2.ForLoopAction", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ForLoopActionTool(x, ForLoopActionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLForLoopAction), null, 540);

		public static readonly ToolDefinition IfActionTool = new ToolDefinition(Default, "SysML2.IfAction", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.IfActionTool(x, ActionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLIfThenAction), null, 630);

		/// <summary>
		/// SendActionTool follows the plain pattern: its own class, its own definition field, and a
		/// new ToolParameters on each call.
		/// </summary>
		public static readonly ToolDefinition SendActionTool = new ToolDefinition(Default, "SysML2.SendAction", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.SendActionTool(x, SendActionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLSendAction), null, 580);

		public static readonly ToolDefinition AttributeTool = new ToolDefinition(Default, "SysML2.Attribute", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.AttributeTool(x, AttributeTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLAttribute), null, 930);

		public static readonly ToolDefinition AttributeDefinitionTool = new ToolDefinition(Default, "SysML2.AttributeDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.AttributeDefinitionTool(x, AttributeDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLAttributeDefinition), null, 710);

		/// <summary>
		/// The identifier is BindingConnection, but the item type is ConcreteSysMLBindingConnector.
		/// </summary>
		public static readonly ToolDefinition BindingConnectionTool = new ToolDefinition(Default, "SysML2.BindingConnection", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.BindingConnectionTool(x, BindingConnectionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLBindingConnector), null, 790);

		public static readonly ToolDefinition EnumerationTool = new ToolDefinition(Default, "SysML2.Enumeration", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.EnumerationTool(x, EnumerationTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLEnumeration), null, 370);

		/// <summary>
		/// FlowConnection is a Relationship entry producing ConcreteSysMLFlowConnection.
		/// </summary>
		public static readonly ToolDefinition FlowConnectionTool = new ToolDefinition(Default, "SysML2.FlowConnection", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.FlowConnectionTool(x, FlowConnectionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLFlowConnection), null, 910);

		public static readonly ToolDefinition InterfaceTool = new ToolDefinition(Default, "SysML2.Interface", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.InterfaceTool(x, InterfaceTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLInterface), null, 850);

		/// <summary>
		/// 705 is one of the two values off the multiple-of-ten grid; the other is
		/// UseCaseDefinitionTool's 695. Both are squeezed between neighbours at 700 and 710 or 690
		/// and 700.
		/// </summary>
		public static readonly ToolDefinition InterfaceDefinitionTool = new ToolDefinition(Default, "SysML2.InterfaceDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.InterfaceDefinitionTool(x, InterfaceDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLInterfaceDefinition), null, 705);

		public static readonly ToolDefinition ItemTool = new ToolDefinition(Default, "SysML2.Item", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ItemTool(x, ItemTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLItem), null, 920);

		public static readonly ToolDefinition ItemDefinitionTool = new ToolDefinition(Default, "SysML2.ItemDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ItemDefinitionTool(x, ItemDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLItemDefinition), null, 720);

		/// <summary>
		/// Lifeline and Message are both Box entries, at 520 and 510. Message is placed as a shape
		/// here rather than as a Relationship.
		/// </summary>
		public static readonly ToolDefinition LifelineTool = new ToolDefinition(Default, "SysML2.Lifeline", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.LifelineTool(x, LifelineTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLLifeline), null, 520);

		public static readonly ToolDefinition MessageTool = new ToolDefinition(Default, "SysML2.Message", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.MessageTool(x, MessageTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLMessage), null, 510);

		/// <summary>
		/// Proxy, EventOccurrence, Occurrence and OccurrenceDefinition sit together between 320 and
		/// 350.
		/// </summary>
		public static readonly ToolDefinition ProxyTool = new ToolDefinition(Default, "SysML2.Proxy", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ProxyTool(x, ProxyTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLProxy), null, 350);

		public static readonly ToolDefinition EventOccurrenceTool = new ToolDefinition(Default, "SysML2.EventOccurrence", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.EventOccurrenceTool(x, EventOccurrenceTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLEventOccurrence), null, 320);

		/// <summary>
		/// This is the only factory here that passes an OccurrenceToolParameters built with no
		/// argument instead of ToolParameters. SnapshotTool and TimesliceTool reuse the same
		/// OccurrenceTool class and the same ConcreteSysMLOccurrence item type, so the item type
		/// alone cannot tell these three entries apart.
		/// </summary>
		public static readonly ToolDefinition OccurrenceTool = new ToolDefinition(Default, "SysML2.Occurrence", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.OccurrenceTool(x, OccurrenceTool, new ElleRen.Core.Diagramming.Tools.SysML2.OccurrenceToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLOccurrence), null, 340);

		/// <summary>
		/// OccurrenceDefinitionTool keeps the plain ToolParameters, unlike OccurrenceTool above.
		/// </summary>
		public static readonly ToolDefinition OccurrenceDefinitionTool = new ToolDefinition(Default, "SysML2.OccurrenceDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.OccurrenceDefinitionTool(x, OccurrenceDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLOccurrenceDefinition), null, 330);

		/// <summary>
		/// PackageTool is a Box entry producing ConcreteSysMLPackage. ImportedPackageTool further
		/// down has its own class and item type.
		/// </summary>
		public static readonly ToolDefinition PackageTool = new ToolDefinition(Default, "SysML2.Package", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.PackageTool(x, PackageTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLPackage), null, 840);

		public static readonly ToolDefinition ParameterTool = new ToolDefinition(Default, "SysML2.Parameter", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ParameterTool(x, ParameterTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLParameter), null, 360);

		/// <summary>
		/// PortTool at 970 and PortDefinitionTool at 730 are far apart in value, unlike pairs such
		/// as Calculation and CalculationDefinition.
		/// </summary>
		public static readonly ToolDefinition PortTool = new ToolDefinition(Default, "SysML2.Port", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.PortTool(x, PortTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLPort), null, 970);

		public static readonly ToolDefinition PortDefinitionTool = new ToolDefinition(Default, "SysML2.PortDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.PortDefinitionTool(x, PortDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLPortDefinition), null, 730);

		/// <summary>
		/// PartTool and PerformerTool both declare ConcreteSysMLPart as their item type. Only
		/// PerformerTool adds a predicate.
		/// </summary>
		public static readonly ToolDefinition PartTool = new ToolDefinition(Default, "SysML2.Part", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.PartTool(x, PartTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLPart), null, 990);

		/// <summary>
		/// PartDefinitionTool holds 1000, the highest value in the catalog, just above PartTool at
		/// 990.
		/// </summary>
		public static readonly ToolDefinition PartDefinitionTool = new ToolDefinition(Default, "SysML2.PartDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.PartDefinitionTool(x, PartDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLPartDefinition), null, 1000);

		public static readonly ToolDefinition RequirementTool = new ToolDefinition(Default, "SysML2.Requirement", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.RequirementTool(x, RequirementTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLRequirement), null, 960);

		public static readonly ToolDefinition RequirementDefinitionTool = new ToolDefinition(Default, "SysML2.RequirementDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.RequirementDefinitionTool(x, RequirementDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLRequirementDefinition), null, 760);

		/// <summary>
		/// No SnapshotTool class is built here: the factory builds an OccurrenceTool and passes
		/// this field as its definition, with OccurrenceToolParameters given
		/// SysMLPortionKind.Snapshot. The identifier and the parameters are what separate it from
		/// OccurrenceTool.
		/// </summary>
		public static readonly ToolDefinition SnapshotTool = new ToolDefinition(Default, "SysML2.Snapshot", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.OccurrenceTool(x, SnapshotTool, new ElleRen.Core.Diagramming.Tools.SysML2.OccurrenceToolParameters(DiagramItems.SysML2.SysMLPortionKind.Snapshot)), typeof(DiagramItems.SysML2.ConcreteSysMLOccurrence), null, 310);

		/// <summary>
		/// Stakeholder at 130 is grouped with Concern at 120 in the low band.
		/// </summary>
		public static readonly ToolDefinition StakeholderTool = new ToolDefinition(Default, "SysML2.Stakeholder", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.StakeholderTool(x, StakeholderTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLStakeholder), null, 130);

		/// <summary>
		/// The identifier "SysML2.State" maps to ConcreteSysMLStateUsage, whose name carries a
		/// Usage suffix.
		/// </summary>
		public static readonly ToolDefinition StateTool = new ToolDefinition(Default, "SysML2.State", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.StateTool(x, StateTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLStateUsage), null, 940);

		public static readonly ToolDefinition StateDefinitionTool = new ToolDefinition(Default, "SysML2.StateDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.StateDefinitionTool(x, StateDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLStateDefinition), null, 740);

		/// <summary>
		/// ExhibitStateTool has its own item type, ConcreteSysMLExhibitState, separate from the
		/// state usage above.
		/// </summary>
		public static readonly ToolDefinition ExhibitStateTool = new ToolDefinition(Default, "SysML2.ExhibitState", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ExhibitStateTool(x, ExhibitStateTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLExhibitState), null, 140);

		/// <summary>
		/// Succession and Transition are both Relationship entries, at 890 and 880.
		/// </summary>
		public static readonly ToolDefinition SuccessionTool = new ToolDefinition(Default, "SysML2.Succession", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.SuccessionTool(x, SuccessionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLSuccession), null, 890);

		/// <summary>
		/// Same construction as SnapshotTool: an OccurrenceTool producing ConcreteSysMLOccurrence,
		/// with SysMLPortionKind.Timeslice in its parameters.
		/// </summary>
		public static readonly ToolDefinition TimesliceTool = new ToolDefinition(Default, "SysML2.Timeslice", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.OccurrenceTool(x, TimesliceTool, new ElleRen.Core.Diagramming.Tools.SysML2.OccurrenceToolParameters(DiagramItems.SysML2.SysMLPortionKind.Timeslice)), typeof(DiagramItems.SysML2.ConcreteSysMLOccurrence), null, 300);

		public static readonly ToolDefinition TransitionTool = new ToolDefinition(Default, "SysML2.Transition", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.TransitionTool(x, TransitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLTransition), null, 880);

		public static readonly ToolDefinition UseCaseTool = new ToolDefinition(Default, "SysML2.UseCase", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.UseCaseTool(x, UseCaseTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLUseCase), null, 870);

		/// <summary>
		/// 695 is the second off-grid value, placed between ConstraintDefinitionTool at 690 and
		/// ConstraintTool at 700.
		/// </summary>
		public static readonly ToolDefinition UseCaseDefinitionTool = new ToolDefinition(Default, "SysML2.UseCaseDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.UseCaseDefinitionTool(x, UseCaseDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLUseCaseDefinition), null, 695);

		public static readonly ToolDefinition VerificationTool = new ToolDefinition(Default, "SysML2.Verification", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.VerificationTool(x, VerificationTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLVerification), null, 480);

		public static readonly ToolDefinition VerificationDefinitionTool = new ToolDefinition(Default, "SysML2.VerificationDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.VerificationDefinitionTool(x, VerificationDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLVerificationDefinition), null, 460);

		/// <summary>
		/// ViewTool maps to ConcreteSysMLViewUsage. The ViewPoint entries below map to item types
		/// spelled Viewpoint, with a lower-case p unlike the identifiers.
		/// </summary>
		public static readonly ToolDefinition ViewTool = new ToolDefinition(Default, "SysML2.View", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ViewTool(x, ViewTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLViewUsage), null, 450);

		public static readonly ToolDefinition ViewDefinitionTool = new ToolDefinition(Default, "SysML2.ViewDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ViewDefinitionTool(x, ViewDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLViewDefinition), null, 440);

		public static readonly ToolDefinition ViewPointTool = new ToolDefinition(Default, "SysML2.ViewPoint", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ViewPointTool(x, ViewPointTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLViewpoint), null, 430);

		public static readonly ToolDefinition ViewPointDefinitionTool = new ToolDefinition(Default, "SysML2.ViewPointDef", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ViewPointDefinitionTool(x, ViewPointDefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLViewpointDefinition), null, 420);

		/// <summary>
		/// AnnotationLink is a Relationship entry in the low band at 160.
		/// </summary>
		public static readonly ToolDefinition AnnotationLinkTool = new ToolDefinition(Default, "SysML2.AnnotationLink", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.AnnotationLinkTool(x, AnnotationLinkTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLAnnotationLink), null, 160);

		public static readonly ToolDefinition DependencyTool = new ToolDefinition(Default, "SysML2.Dependency", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.DependencyTool(x, DependencyTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLDependency), null, 900);

		/// <summary>
		/// Expose is a Relationship producing ConcreteSysMLExposeRelationship.
		/// </summary>
		public static readonly ToolDefinition ExposeTool = new ToolDefinition(Default, "SysML2.Expose", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.ExposeTool(x, ExposeTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLExposeRelationship), null, 190);

		/// <summary>
		/// Both this entry and FeatureMembershipTool build FeatureMembershipTool objects and
		/// produce ConcreteSysMLFeatureMembership. This one passes true to
		/// FeatureMembershipToolParameters, while the other uses its parameterless constructor, so
		/// the parameters object is the only difference in what the factory builds.
		/// </summary>
		public static readonly ToolDefinition CompositeFeatureMembershipTool = new ToolDefinition(Default, "SysML2.CompositeFeatureMembership", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.FeatureMembershipTool(x, CompositeFeatureMembershipTool, new ElleRen.Core.Diagramming.Tools.SysML2.FeatureMembershipToolParameters(true)), typeof(DiagramItems.SysML2.ConcreteSysMLFeatureMembership), null, 800);

		/// <summary>
		/// This entry uses the parameterless FeatureMembershipToolParameters constructor, in
		/// contrast to the true passed by CompositeFeatureMembershipTool.
		/// </summary>
		public static readonly ToolDefinition FeatureMembershipTool = new ToolDefinition(Default, "SysML2.FeatureMembership", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.FeatureMembershipTool(x, FeatureMembershipTool, new ElleRen.Core.Diagramming.Tools.SysML2.FeatureMembershipToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLFeatureMembership), null, 820);

		/// <summary>
		/// ImportTool is a Relationship producing ConcreteSysMLImport, while ImportedPackageTool is
		/// a Box with its own item type.
		/// </summary>
		public static readonly ToolDefinition ImportTool = new ToolDefinition(Default, "SysML2.Import", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.ImportTool(x, ImportTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLImport), null, 180);

		public static readonly ToolDefinition MembershipTool = new ToolDefinition(Default, "SysML2.Membership", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.MembershipTool(x, MembershipTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLMembership), null, 810);

		/// <summary>
		/// The tool class is PortionTool and the item type is ConcreteSysMLPortionRelationship, so
		/// neither follows the PortionMembership field name.
		/// </summary>
		public static readonly ToolDefinition PortionMembershipTool = new ToolDefinition(Default, "SysML2.PortionMembership", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.PortionTool(x, PortionMembershipTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLPortionRelationship), null, 290);

		/// <summary>
		/// Subclassification, Subsetting, ReferenceSubsetting, Redefinition and Definition are all
		/// Relationship entries with values from 240 to 280.
		/// </summary>
		public static readonly ToolDefinition SubclassificationTool = new ToolDefinition(Default, "SysML2.Subclassification", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.SubclassificationTool(x, SubclassificationTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLSubclassification), null, 280);

		/// <summary>
		/// "SysML2.Definition" names a Relationship producing ConcreteSysMLDefinitionRelationship.
		/// It should not be confused with the Box entries whose identifiers end in "Def".
		/// </summary>
		public static readonly ToolDefinition DefinitionTool = new ToolDefinition(Default, "SysML2.Definition", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.DefinitionTool(x, DefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLDefinitionRelationship), null, 240);

		public static readonly ToolDefinition RedefinitionTool = new ToolDefinition(Default, "SysML2.Redefinition", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.RedefinitionTool(x, RedefinitionTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLRedefinition), null, 250);

		/// <summary>
		/// Subsetting at 270 and ReferenceSubsetting at 260 have separate tool classes and item
		/// types.
		/// </summary>
		public static readonly ToolDefinition SubsettingTool = new ToolDefinition(Default, "SysML2.Subsetting", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.SubsettingTool(x, SubsettingTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLSubsetting), null, 270);

		public static readonly ToolDefinition ReferenceSubsettingTool = new ToolDefinition(Default, "SysML2.ReferenceSubsetting", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.ReferenceSubsettingTool(x, ReferenceSubsettingTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLReferenceSubsetting), null, 260);

		/// <summary>
		/// VerifyTool is a Relationship at 470, between the Box entries VerificationDefinitionTool
		/// at 460 and VerificationTool at 480.
		/// </summary>
		public static readonly ToolDefinition VerifyTool = new ToolDefinition(Default, "SysML2.Verify", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.VerifyTool(x, VerifyTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLVerify), null, 470);

		/// <summary>
		/// This is a Box entry whose item type is ConcreteSysMLNaryDot.
		/// </summary>
		public static readonly ToolDefinition NaryTool = new ToolDefinition(Default, "SysML2.Nary", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.NaryTool(x, NaryTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLNaryDot), null, 200);

		/// <summary>
		/// ImportedPackageTool is a Box producing ConcreteSysMLImportedPackage, separate from the
		/// ImportTool relationship.
		/// </summary>
		public static readonly ToolDefinition ImportedPackageTool = new ToolDefinition(Default, "SysML2.ImportedPackage", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ImportedPackageTool(x, ImportedPackageTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLImportedPackage), null, 170);

		/// <summary>
		/// "SysML2.Usage" is a Relationship producing ConcreteSysMLUsageRelationship, the
		/// counterpart of the Definition relationship entry.
		/// </summary>
		public static readonly ToolDefinition UsageTool = new ToolDefinition(Default, "SysML2.Usage", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.UsageTool(x, UsageTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLUsageRelationship), null, 230);

		public static readonly ToolDefinition DecisionTool = new ToolDefinition(Default, "SysML2.Decision", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.DecisionTool(x, UsageTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLDecisionNode), null, 660);

		/// <summary>
		/// The Merge, Fork and Join control-node entries are Box entries, each with its own tool
		/// class and item type, at 590, 610 and 600.
		/// </summary>
		public static readonly ToolDefinition MergeTool = new ToolDefinition(Default, "SysML2.Merge", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.MergeTool(x, MergeTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLMergeNode), null, 590);

		public static readonly ToolDefinition ForkTool = new ToolDefinition(Default, "SysML2.Fork", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.ForkTool(x, ForkTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLForkNode), null, 610);

		public static readonly ToolDefinition JoinTool = new ToolDefinition(Default, "SysML2.Join", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.JoinTool(x, JoinTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLJoinNode), null, 600);

		/// <summary>
		/// The Start, Done and Terminate node entries are Box entries at 650, 640 and 530.
		/// </summary>
		public static readonly ToolDefinition StartTool = new ToolDefinition(Default, "SysML2.Start", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.StartTool(x, StartTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLStartNode), null, 650);

		public static readonly ToolDefinition DoneTool = new ToolDefinition(Default, "SysML2.Done", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.DoneTool(x, DoneTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLDoneNode), null, 640);

		public static readonly ToolDefinition TerminateTool = new ToolDefinition(Default, "SysML2.Terminate", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.TerminateTool(x, TerminateTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLTerminateNode), null, 530);

		public static readonly ToolDefinition PerformActionTool = new ToolDefinition(Default, "SysML2.PerformAction", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.PerformActionTool(x, AllocationTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLPerformActionUsage), null, 680);

		/// <summary>
		/// PerformRelationshipTool is a Relationship producing ConcreteSysMLPerformRelationship,
		/// next to the Box entry PerformActionTool at 680.
		/// </summary>
		public static readonly ToolDefinition PerformRelationshipTool = new ToolDefinition(Default, "SysML2.PerformRelationship", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.PerformRelationshipTool(x, PerformRelationshipTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLPerformRelationship), null, 670);

		/// <summary>
		/// IncludeTool is a Relationship whose item type is
		/// ConcreteSysMLIncludeUseCaseRelationship.
		/// </summary>
		public static readonly ToolDefinition IncludeTool = new ToolDefinition(Default, "SysML2.Include", ToolType.Relationship, x => new ElleRen.Core.Diagramming.Tools.SysML2.IncludeTool(x, IncludeTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLIncludeUseCaseRelationship), null, 220);

		/// <summary>
		/// This is the only entry with a non-null predicate, which separates it from PartTool since
		/// both use ConcreteSysMLPart. The predicate casts its argument directly to IStereotypable,
		/// so any other argument throws InvalidCastException instead of returning false. It returns
		/// true only when some stereotype's Name equals "performer" by case-sensitive ordinal
		/// string equality: a stereotype named "Performer" gives false, and an empty Stereotypes
		/// collection also gives false.
		/// </summary>
		public static readonly ToolDefinition PerformerTool = new ToolDefinition(Default, "SysML2.Performer", ToolType.Box, x => new ElleRen.Core.Diagramming.Tools.SysML2.PerformerTool(x, PerformerTool, new ToolParameters()), typeof(DiagramItems.SysML2.ConcreteSysMLPart), x => ((DiagramItems.Stereotyping.IStereotypable)x).Stereotypes.Any(a => a.Name == "performer"), 210);
	}
}
