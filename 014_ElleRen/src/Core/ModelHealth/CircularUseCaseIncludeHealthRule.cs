/*
 * Flags cycles formed by UmlInclude relationships, with FromItem as the source and ToItem as the
 * target of each edge. The inherited base classes find the cycles and build the issues; this rule
 * supplies identity, texts, Error severity and a base score of 8.
 */
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth;

public class CircularUseCaseIncludeHealthRule : CircularTypedRelationshipHealthRuleBase<UmlInclude>
{
    public override string Id => "SIM.MODEL.CIRCULAR_USE_CASE_INCLUDE";

    public override string Name => "Circular use case includes";

    protected override string IssueTitle => "Circular use case include";

    protected override string IssueDescriptionPrefix =>
        "A circular use case include chain was detected.";

    protected override string Recommendation =>
        "Review include relationships. A use case should not directly or indirectly include itself.";

    protected override ModelHealthSeverity Severity => ModelHealthSeverity.Error;

    /// <summary>
    /// A use case that includes itself scores 6 instead.
    /// </summary>
    protected override int ScoreImpact => 8;

    protected override IModelElement GetFrom(UmlInclude relationship)
    {
        return relationship.FromItem;
    }

    protected override IModelElement GetTo(UmlInclude relationship)
    {
        return relationship.ToItem;
    }
}
