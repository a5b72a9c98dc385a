using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth;

/// <summary>
/// Detects circular realizations.
/// </summary>
public class CircularRealizationHealthRule : CircularRelationshipHealthRuleBase
{
    /// <summary>
    /// Gets the stable identifier of the rule.
    /// </summary>
    public override string Id => "SIM.MODEL.CIRCULAR_REALIZATION";

    /// <summary>
    /// Gets the human-readable name of the rule.
    /// </summary>
    public override string Name => "Circular realizations";

    /// <summary>
    /// Gets the title used for detected issues.
    /// </summary>
    protected override string IssueTitle => "Circular realization";

    /// <summary>
    /// Gets the issue description prefix.
    /// </summary>
    protected override string IssueDescriptionPrefix => "A circular realization chain was detected.";

    /// <summary>
    /// Gets the recommendation text.
    /// </summary>
    protected override string Recommendation
        => "Review the realization relationships. Usually a classifier should realize an abstraction, not participate in a realization cycle.";

    /// <summary>
    /// Gets the severity of detected issues.
    /// </summary>
    protected override ModelHealthSeverity Severity => ModelHealthSeverity.Warning;

    /// <summary>
    /// Gets the score impact per cycle.
    /// </summary>
    protected override int ScoreImpact => 6;

    /// <summary>
    /// Gets all realization edges.
    /// </summary>
    /// <param name="project">The current project.</param>
    /// <returns>The extracted edges.</returns>
    protected override IEnumerable<CircularRelationshipEdge> GetEdges(Project? project)
    {
        // Each realization in the project becomes one directed edge from its FromItem to its
        // ToItem, and a cycle appears when following these edges leads back to the starting
        // element. Only UmlRealization instances are considered; dependencies and generalizations
        // are left to their own rules. Null results from CreateEdge are filtered out so the base
        // class receives only usable edges.
        return project.GetAllModelElementsInProject()
                      .OfType<UmlRealization>()
                      .Select(x => CreateEdge(x, x.FromItem, x.ToItem))
                      .Where(x => x != null);
    }
}
