using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth;

/// <summary>
/// Detects circular package imports.
/// </summary>
public class CircularPackageImportHealthRule : CircularTypedRelationshipHealthRuleBase<UmlPackageImport>
{
    /// <summary>
    /// Gets the stable identifier of the rule.
    /// </summary>
    public override string Id => "SIM.MODEL.CIRCULAR_PACKAGE_IMPORT";

    /// <summary>
    /// Gets the human-readable name of the rule.
    /// </summary>
    public override string Name => "Circular package imports";

    /// <summary>
    /// Gets the title used for detected issues.
    /// </summary>
    protected override string IssueTitle => "Circular package import";

    /// <summary>
    /// Gets the issue description prefix.
    /// </summary>
    protected override string IssueDescriptionPrefix => "A circular package import chain was detected.";

    /// <summary>
    /// Gets the recommendation text.
    /// </summary>
    protected override string Recommendation
        => "Review package imports and move shared elements to a separate package to avoid cyclic package dependencies.";

    /// <summary>
    /// Gets the severity of detected issues.
    /// </summary>
    protected override ModelHealthSeverity Severity => ModelHealthSeverity.Warning;

    /// <summary>
    /// Gets the score impact per cycle.
    /// </summary>
    protected override int ScoreImpact => 5;

    /// <summary>
    /// Gets the source model element of an import relationship.
    /// </summary>
    /// <param name="relationship">The relationship item.</param>
    /// <returns>The source model element.</returns>
    protected override IModelElement? GetFrom(UmlPackageImport relationship) => relationship.FromItem;

    /// <summary>
    /// Gets the target model element of an import relationship.
    /// </summary>
    /// <param name="relationship">The relationship item.</param>
    /// <returns>The target model element.</returns>
    protected override IModelElement? GetTo(UmlPackageImport relationship) => relationship.ToItem;
}
