using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth;

/// <summary>
/// Detects circular package merges.
/// </summary>
public class CircularPackageMergeHealthRule : CircularTypedRelationshipHealthRuleBase<UmlPackageMerge>
{
    /// <summary>
    /// Gets the stable identifier of the rule.
    /// </summary>
    public override string Id => "SIM.MODEL.CIRCULAR_PACKAGE_MERGE";

    /// <summary>
    /// Gets the human-readable name of the rule.
    /// </summary>
    public override string Name => "Circular package merges";

    /// <summary>
    /// Gets the title used for detected issues.
    /// </summary>
    protected override string IssueTitle => "Circular package merge";

    /// <summary>
    /// Gets the issue description prefix.
    /// </summary>
    protected override string IssueDescriptionPrefix => "A circular package merge chain was detected.";

    /// <summary>
    /// Gets the recommendation text.
    /// </summary>
    protected override string Recommendation
        => "Review package merge relationships. Package merge cycles should be removed because they make the resulting package definition ambiguous.";

    /// <summary>
    /// Gets the severity of detected issues.
    /// </summary>
    protected override ModelHealthSeverity Severity => ModelHealthSeverity.Error;

    /// <summary>
    /// Gets the score impact per cycle.
    /// </summary>
    protected override int ScoreImpact => 9;

    /// <summary>
    /// Gets the source model element of a package merge relationship.
    /// </summary>
    /// <param name="relationship">The relationship item.</param>
    /// <returns>The source model element.</returns>
    protected override IModelElement? GetFrom(UmlPackageMerge relationship) => relationship.FromItem;

    /// <summary>
    /// Gets the target model element of a package merge relationship.
    /// </summary>
    /// <param name="relationship">The relationship item.</param>
    /// <returns>The target model element.</returns>
    protected override IModelElement? GetTo(UmlPackageMerge relationship) => relationship.ToItem;
}
