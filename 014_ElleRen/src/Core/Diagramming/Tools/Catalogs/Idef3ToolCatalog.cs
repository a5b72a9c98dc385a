/*
 * Builds the IDEF3 tool palette as a fixed set of static ToolDefinition entries. Each entry pairs
 * a string id with a Box or Relationship kind, a factory lambda that creates the matching tool
 * object, and the concrete diagram item type that tool produces. All entries are created once by
 * static field initializers. Many entries reuse one tool class and one item type and differ only
 * in the parameters object passed to the tool. Adding a variant of an existing family is therefore
 * usually a new kind value plus a new field, not a new tool class.
 */
using ElleRen.Core.Diagramming.Tools.Idef3;
using ElleRen.Core.DiagramItems.Idef3;


namespace ElleRen.Core.Diagramming.Tools.Catalogs;


/// <summary>
/// Declares no instance members. Every entry is passed ToolCatalog.Default as its first argument,
/// not an instance of this class.
/// </summary>
public class Idef3ToolCatalog : ToolCatalog
{
    /// <summary>
    /// Each factory lambda refers to the field it is declared in. This works because the lambda
    /// reads the static field only when it is invoked, after the initializer has assigned it. A
    /// factory run while this type is still initializing would receive null as its definition. The
    /// trailing integer is not unique across entries: 760 appears three times, and 740, 720, 700,
    /// 780, 820 and 840 appear twice each.
    /// </summary>
    public static readonly ToolDefinition UnitOfBehaviorTool = new ToolDefinition(ToolCatalog.Default, "Idef3.UnitOfBehavior", ToolType.Box, x => new Idef3UnitOfBehaviorTool(x, UnitOfBehaviorTool, new ToolParameters()), typeof(ConcreteIdef3UnitOfBehavior), null, 1000);
    /// <summary>
    /// The Continue and Wait entries share Idef3ReferentTool and ConcreteIdef3Referent and differ
    /// only in the referent kind. Their ids end in "Tool", unlike most ids here, so a lookup by
    /// string must use them exactly as written.
    /// </summary>
    public static readonly ToolDefinition ContinueReferentTool = new ToolDefinition(ToolCatalog.Default, "Idef3.ContinueReferentTool", ToolType.Box, x => new Idef3ReferentTool(x, ContinueReferentTool, new Idef3ReferentToolParameters(Idef3ReferentKind.CallContinue)), typeof(ConcreteIdef3Referent), null, 760);
    public static readonly ToolDefinition WaitReferentTool = new ToolDefinition(ToolCatalog.Default, "Idef3.WaitReferentTool", ToolType.Box, x => new Idef3ReferentTool(x, WaitReferentTool, new Idef3ReferentToolParameters(Idef3ReferentKind.CallWait)), typeof(ConcreteIdef3Referent), null, 740);
    /// <summary>
    /// These five entries share Idef3JunctionTool and ConcreteIdef3Junction and differ only in the
    /// junction kind: And, Or, Xor, SynchronousAnd and SynchronousOr.
    /// </summary>
    public static readonly ToolDefinition AndJunctionTool = new ToolDefinition(ToolCatalog.Default, "Idef3.AndJunction", ToolType.Box, x => new Idef3JunctionTool(x, AndJunctionTool, new Idef3JunctionToolParameters(Idef3JunctionKind.And)), typeof(ConcreteIdef3Junction), null, 920);
    public static readonly ToolDefinition OrJunctionTool = new ToolDefinition(ToolCatalog.Default, "Idef3.OrJunction", ToolType.Box, x => new Idef3JunctionTool(x, OrJunctionTool, new Idef3JunctionToolParameters(Idef3JunctionKind.Or)), typeof(ConcreteIdef3Junction), null, 900);
    public static readonly ToolDefinition XorJunctionTool = new ToolDefinition(ToolCatalog.Default, "Idef3.XorJunction", ToolType.Box, x => new Idef3JunctionTool(x, XorJunctionTool, new Idef3JunctionToolParameters(Idef3JunctionKind.Xor)), typeof(ConcreteIdef3Junction), null, 910);
    public static readonly ToolDefinition SynchronousAndJunctionTool = new ToolDefinition(ToolCatalog.Default, "Idef3.SynchronousAndJunction", ToolType.Box, x => new Idef3JunctionTool(x, SynchronousAndJunctionTool, new Idef3JunctionToolParameters(Idef3JunctionKind.SynchronousAnd)), typeof(ConcreteIdef3Junction), null, 820);
    public static readonly ToolDefinition SynchronousOrJunctionTool = new ToolDefinition(ToolCatalog.Default, "Idef3.SynchronousOrJunction", ToolType.Box, x => new Idef3JunctionTool(x, SynchronousOrJunctionTool, new Idef3JunctionToolParameters(Idef3JunctionKind.SynchronousOr)), typeof(ConcreteIdef3Junction), null, 800);
    /// <summary>
    /// This is the first Relationship entry. Like the unit of behavior, it passes a plain
    /// ToolParameters because it has no variant to select.
    /// </summary>
    public static readonly ToolDefinition RelationalLinkTool = new ToolDefinition(ToolCatalog.Default, "Idef3.RelationalLink", ToolType.Relationship, x => new Idef3RelationalLinkTool(x, RelationalLinkTool, new ToolParameters()), typeof(ConcreteIdef3RelationalLink), null, 780);
    /// <summary>
    /// These five precedence entries share Idef3PrecedenceLinkTool and ConcreteIdef3PrecedenceLink
    /// and differ only in the constrained-precedence kind. Their field names omit the "Tool" suffix
    /// used by most other fields, so references must use the names as declared.
    /// </summary>
    public static readonly ToolDefinition SimplePrecedenceLink = new ToolDefinition(ToolCatalog.Default, "Idef3.SimplePrecedenceLink", ToolType.Relationship, x => new Idef3PrecedenceLinkTool(x, SimplePrecedenceLink, new Idef3PrecedenceLinkToolParameters(Idef3ConstrainedPrecedenceKind.Simple)), typeof(ConcreteIdef3PrecedenceLink), null, 980);
    public static readonly ToolDefinition GeneralConstrainedPrecedenceLink = new ToolDefinition(ToolCatalog.Default, "Idef3.GeneralConstrainedPrecedenceLink", ToolType.Relationship, x => new Idef3PrecedenceLinkTool(x, GeneralConstrainedPrecedenceLink, new Idef3PrecedenceLinkToolParameters(Idef3ConstrainedPrecedenceKind.GeneralConstrained)), typeof(ConcreteIdef3PrecedenceLink), null, 850);
    public static readonly ToolDefinition ReverseConstrainedPrecedenceLink = new ToolDefinition(ToolCatalog.Default, "Idef3.ReverseConstrainedPrecedenceLink", ToolType.Relationship, x => new Idef3PrecedenceLinkTool(x, ReverseConstrainedPrecedenceLink, new Idef3PrecedenceLinkToolParameters(Idef3ConstrainedPrecedenceKind.ReverseConstrained)), typeof(ConcreteIdef3PrecedenceLink), null, 700);
    public static readonly ToolDefinition DirectionConstrainedPrecedenceLink = new ToolDefinition(ToolCatalog.Default, "Idef3.DirectionConstrainedPrecedenceLink", ToolType.Relationship, x => new Idef3PrecedenceLinkTool(x, DirectionConstrainedPrecedenceLink, new Idef3PrecedenceLinkToolParameters(Idef3ConstrainedPrecedenceKind.DirectionConstrained)), typeof(ConcreteIdef3PrecedenceLink), null, 720);
    public static readonly ToolDefinition BothConstrainedPrecedenceLink = new ToolDefinition(ToolCatalog.Default, "Idef3.BothConstrainedPrecedenceLink", ToolType.Relationship, x => new Idef3PrecedenceLinkTool(x, BothConstrainedPrecedenceLink, new Idef3PrecedenceLinkToolParameters(Idef3ConstrainedPrecedenceKind.BothConstrained)), typeof(ConcreteIdef3PrecedenceLink), null, 730);
    /// <summary>
    /// Strong and Weak transitions share one tool class and item type, with Idef3TransitionKind
    /// choosing between them.
    /// </summary>
    public static readonly ToolDefinition StrongTransitionLink = new ToolDefinition(ToolCatalog.Default, "Idef3.StrongTransitionLink", ToolType.Relationship, x => new Idef3TransitionLinkTool(x, StrongTransitionLink, new Idef3TransitionToolParameters(Idef3TransitionKind.Strong)), typeof(ConcreteIdef3TransitionLink), null, 840);
    public static readonly ToolDefinition WeakTransitionLink = new ToolDefinition(ToolCatalog.Default, "Idef3.WeakTransitionLink", ToolType.Relationship, x => new Idef3TransitionLinkTool(x, WeakTransitionLink, new Idef3TransitionToolParameters(Idef3TransitionKind.Weak)), typeof(ConcreteIdef3TransitionLink), null, 760);
    /// <summary>
    /// The boolean passed to Idef3ObjectStateToolParameters is the only difference between this
    /// entry (false) and the individual object state entry (true). The individual entry's id is
    /// "Idef3.ObjectStateIndividual", which reverses the word order of its field name.
    /// </summary>
    public static readonly ToolDefinition ObjectStateTool = new ToolDefinition(ToolCatalog.Default, "Idef3.ObjectState", ToolType.Box, x => new Idef3ObjectStateTool(x, ObjectStateTool, new Idef3ObjectStateToolParameters(false)), typeof(ConcreteIdef3ObjectState), null, 880);
    public static readonly ToolDefinition IndividualObjectStateTool = new ToolDefinition(ToolCatalog.Default, "Idef3.ObjectStateIndividual", ToolType.Box, x => new Idef3ObjectStateTool(x, IndividualObjectStateTool, new Idef3ObjectStateToolParameters(true)), typeof(ConcreteIdef3ObjectState), null, 780);
    /// <summary>
    /// Object junctions have their own tool class, item type and kind enum, separate from the
    /// process junctions above. Only And, Or and Xor are defined here, with no synchronous
    /// variants.
    /// </summary>
    public static readonly ToolDefinition AndObjJunctionTool = new ToolDefinition(ToolCatalog.Default, "Idef3.AndObjJunction", ToolType.Box, x => new Idef3ObjJunctionTool(x, AndObjJunctionTool, new Idef3ObjJunctionToolParameters(Idef3ObjJunctionKind.And)), typeof(ConcreteIdef3ObjJunction), null, 760);
    public static readonly ToolDefinition OrObjJunctionTool = new ToolDefinition(ToolCatalog.Default, "Idef3.OrObjJunction", ToolType.Box, x => new Idef3ObjJunctionTool(x, OrObjJunctionTool, new Idef3ObjJunctionToolParameters(Idef3ObjJunctionKind.Or)), typeof(ConcreteIdef3ObjJunction), null, 740);
    public static readonly ToolDefinition XorObjJunctionTool = new ToolDefinition(ToolCatalog.Default, "Idef3.XorObjJunction", ToolType.Box, x => new Idef3ObjJunctionTool(x, XorObjJunctionTool, new Idef3ObjJunctionToolParameters(Idef3ObjJunctionKind.Xor)), typeof(ConcreteIdef3ObjJunction), null, 750);
    public static readonly ToolDefinition RelationSymbolTool = new ToolDefinition(ToolCatalog.Default, "Idef3.RelationSymbol", ToolType.Box, x => new Idef3RelationSymbolTool(x, RelationSymbolTool, new ToolParameters()), typeof(ConcreteIdef3RelationSymbol), null, 720);
    /// <summary>
    /// The plain and directed connecting lines are separate tool classes with separate item types,
    /// not one tool selected by a parameter.
    /// </summary>
    public static readonly ToolDefinition ConnectingLineTool = new ToolDefinition(ToolCatalog.Default, "Idef3.ConnectingLine", ToolType.Relationship, x => new Idef3ConnectingLineTool(x, ConnectingLineTool, new ToolParameters()), typeof(ConcreteIdef3ConnectingLine), null, 820);
    public static readonly ToolDefinition SecondOrderRelationTool = new ToolDefinition(ToolCatalog.Default, "Idef3.SecondOrderRelation", ToolType.Relationship, x => new Idef3SecondOrderRelationTool(x, SecondOrderRelationTool, new ToolParameters()), typeof(ConcreteIdef3SecondOrderRelation), null, 660);
    public static readonly ToolDefinition NoteTool = new ToolDefinition(ToolCatalog.Default, "Idef3.Note", ToolType.Box, x => new Idef3NoteTool(x, NoteTool, new ToolParameters()), typeof(ConcreteIdef3Note), null, 680);
    public static readonly ToolDefinition DirectedConnectingLineTool = new ToolDefinition(ToolCatalog.Default, "Idef3.DirectedConnectingLine", ToolType.Relationship, x => new Idef3DirectedConnectingLineTool(x, DirectedConnectingLineTool, new ToolParameters()), typeof(ConcreteIdef3DirectedConnectingLine), null, 840);
    /// <summary>
    /// The connecting node is a Box entry, although it sits among the connecting-line entries.
    /// </summary>
    public static readonly ToolDefinition ConnectingNodeTool = new ToolDefinition(ToolCatalog.Default, "Idef3.ConnectingNode", ToolType.Box, x => new Idef3ConnectingNodeTool(x, ConnectingNodeTool, new ToolParameters()), typeof(ConcreteIdef3ConnectingNode), null, 700);
}
