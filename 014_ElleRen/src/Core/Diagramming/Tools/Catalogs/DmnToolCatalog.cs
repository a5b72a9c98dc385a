/*
 * Declares the DMN tools as static ToolDefinition fields. Every entry is a ToolType.Box whose
 * factory builds a ModelEntityTool with a new ToolParameters. Each factory also passes a lambda
 * that creates the Dmn model object from project and name, and registers the matching concrete
 * type. Trailing numbers fall by 10 from 1000 to 930 in declaration order.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the DMN decision requirements diagram, with keys prefixed "Dmn.".
/// </summary>
public class DmnToolCatalog : ToolCatalog
{
    /// <summary>
    /// Built as a Box with ModelEntityTool; no entry in this catalog uses ModelRelationTool. The
    /// lambda reads AuthorityRequirementTool only when a tool is created, after the field has been
    /// assigned.
    /// </summary>
    public static readonly ToolDefinition AuthorityRequirementTool = new(Default, "Dmn.AuthorityRequirement", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnAuthorityRequirement, global::ElleRen.Core.DiagramItems.Dmn.DmnAuthorityRequirement>(x, AuthorityRequirementTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Dmn.DmnAuthorityRequirement(p, n)), typeof(global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnAuthorityRequirement), 1000);

    /// <summary>
    /// BusinessKnowledgeModel pairs with its own concrete type; its 990 follows the 1000 above.
    /// </summary>
    public static readonly ToolDefinition BusinessKnowledgeModelTool = new(Default, "Dmn.BusinessKnowledgeModel", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnBusinessKnowledgeModel, global::ElleRen.Core.DiagramItems.Dmn.DmnBusinessKnowledgeModel>(x, BusinessKnowledgeModelTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Dmn.DmnBusinessKnowledgeModel(p, n)), typeof(global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnBusinessKnowledgeModel), 990);

    /// <summary>
    /// DecisionService has its own model and concrete types, separate from DecisionToolDmnDecision.
    /// </summary>
    public static readonly ToolDefinition DecisionServiceTool = new(Default, "Dmn.DecisionService", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnDecisionService, global::ElleRen.Core.DiagramItems.Dmn.DmnDecisionService>(x, DecisionServiceTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Dmn.DmnDecisionService(p, n)), typeof(global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnDecisionService), 980);

    /// <summary>
    /// DmnDecision pairs with ConcreteDmnDecision, with trailing value 970.
    /// </summary>
    public static readonly ToolDefinition DecisionTool = new(Default, "Dmn.Decision", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnDecision, global::ElleRen.Core.DiagramItems.Dmn.DmnDecision>(x, DecisionTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Dmn.DmnDecision(p, n)), typeof(global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnDecision), 970);

    /// <summary>
    /// InformationRequirement is placed like every other entry here: ModelEntityTool, ToolType.Box,
    /// trailing value 960.
    /// </summary>
    public static readonly ToolDefinition InformationRequirementTool = new(Default, "Dmn.InformationRequirement", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnInformationRequirement, global::ElleRen.Core.DiagramItems.Dmn.DmnInformationRequirement>(x, InformationRequirementTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Dmn.DmnInformationRequirement(p, n)), typeof(global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnInformationRequirement), 960);

    /// <summary>
    /// InputData pairs with ConcreteDmnInputData; the factory sets nothing beyond project and name.
    /// </summary>
    public static readonly ToolDefinition InputDataTool = new(Default, "Dmn.InputData", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnInputData, global::ElleRen.Core.DiagramItems.Dmn.DmnInputData>(x, InputDataTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Dmn.DmnInputData(p, n)), typeof(global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnInputData), 950);

    /// <summary>
    /// KnowledgeRequirement follows the same Box pattern as the other two requirement entries, with
    /// 940.
    /// </summary>
    public static readonly ToolDefinition KnowledgeRequirementTool = new(Default, "Dmn.KnowledgeRequirement", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnKnowledgeRequirement, global::ElleRen.Core.DiagramItems.Dmn.DmnKnowledgeRequirement>(x, KnowledgeRequirementTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Dmn.DmnKnowledgeRequirement(p, n)), typeof(global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnKnowledgeRequirement), 940);

    /// <summary>
    /// Last entry, with 930; KnowledgeSource has its own model and concrete types.
    /// </summary>
    public static readonly ToolDefinition KnowledgeSourceTool = new(Default, "Dmn.KnowledgeSource", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnKnowledgeSource, global::ElleRen.Core.DiagramItems.Dmn.DmnKnowledgeSource>(x, KnowledgeSourceTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.Dmn.DmnKnowledgeSource(p, n)), typeof(global::ElleRen.Core.DiagramItems.Dmn.ConcreteDmnKnowledgeSource), 930);
}
