using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth;

/// <summary>
/// Detects circular dependencies.
/// </summary>
public class CircularDependencyHealthRule : CircularRelationshipHealthRuleBase
{
    /// <summary>
    /// Gets the stable identifier of the rule.
    /// </summary>
    public override string Id => "SIM.MODEL.CIRCULAR_DEPENDENCY";

    /// <summary>
    /// Gets the human-readable name of the rule.
    /// </summary>
    public override string Name => "Circular dependencies";

    /// <summary>
    /// Gets the title used for detected issues.
    /// </summary>
    protected override string IssueTitle => "Circular dependency";

    /// <summary>
    /// Gets the issue description prefix.
    /// </summary>
    protected override string IssueDescriptionPrefix => "A circular dependency was detected.";

    /// <summary>
    /// Gets the recommendation text.
    /// </summary>
    protected override string Recommendation
        => "Review the dependency direction and extract shared responsibilities, interfaces or common abstractions to break the cycle.";

    /// <summary>
    /// Gets the severity of detected issues.
    /// </summary>
    protected override ModelHealthSeverity Severity => ModelHealthSeverity.Warning;

    /// <summary>
    /// Gets the score impact per cycle.
    /// </summary>
    protected override int ScoreImpact => 5;

    /// <summary>
    /// Gets all dependency edges.
    /// </summary>
    /// <param name="project">The current project.</param>
    /// <returns>The extracted edges.</returns>
    protected override IEnumerable<CircularRelationshipEdge> GetEdges(Project? project)
    {
        // Each dependency in the project is turned into one directed edge from its FromItem to its
        // ToItem, so two elements that depend on each other form a two-edge cycle. Only
        // UmlDependency instances are taken here; any other relationship type is ignored by this
        // rule. Null results from CreateEdge are dropped before the base class searches the edge
        // list for cycles.
        return project.GetAllModelElementsInProject()
            .OfType<UmlDependency>()
            .Select(x => CreateEdge(x, x.FromItem, x.ToItem))
            .Where(x => x != null);
    }
}
