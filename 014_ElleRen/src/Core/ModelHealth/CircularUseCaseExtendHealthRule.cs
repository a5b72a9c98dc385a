/*
 * Flags cycles formed by UmlExtend relationships, with FromItem as the source and ToItem as the
 * target of each edge. The inherited base classes find the cycles and build the issues; this rule
 * supplies identity, texts, Warning severity and a base score of 6.
 */
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth;

public class CircularUseCaseExtendHealthRule : CircularTypedRelationshipHealthRuleBase<UmlExtend>
{
    public override string Id => "SIM.MODEL.CIRCULAR_USE_CASE_EXTEND";

    public override string Name => "Circular use case extends";

    protected override string IssueTitle => "Circular use case extend";

    protected override string IssueDescriptionPrefix =>
        "A circular use case extend chain was detected.";

    protected override string Recommendation =>
        "Review extend relationships. Circular extension chains are usually ambiguous and should be simplified.";

    protected override ModelHealthSeverity Severity => ModelHealthSeverity.Warning;

    /// <summary>
    /// A use case that extends itself scores 4 instead.
    /// </summary>
    protected override int ScoreImpact => 6;

    protected override IModelElement GetFrom(UmlExtend relationship)
    {
        return relationship.FromItem;
    }

    protected override IModelElement GetTo(UmlExtend relationship)
    {
        return relationship.ToItem;
    }
}
