using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth;

/// <summary>
/// Detects circular containments.
/// </summary>
public class CircularContainmentHealthRule : CircularRelationshipHealthRuleBase
{
    /// <summary>
    /// Gets the stable identifier of the rule.
    /// </summary>
    public override string Id => "SIM.MODEL.CIRCULAR_CONTAINMENT";

    /// <summary>
    /// Gets the human-readable name of the rule.
    /// </summary>
    public override string Name => "Circular containments";

    /// <summary>
    /// Gets the title used for detected issues.
    /// </summary>
    protected override string IssueTitle => "Circular containment";

    /// <summary>
    /// Gets the issue description prefix.
    /// </summary>
    protected override string IssueDescriptionPrefix => "A circular containment structure was detected.";

    /// <summary>
    /// Gets the recommendation text.
    /// </summary>
    protected override string Recommendation
        => "Review containment relationships and make sure that an element cannot directly or indirectly contain itself.";

    /// <summary>
    /// Gets the severity of detected issues.
    /// </summary>
    protected override ModelHealthSeverity Severity => ModelHealthSeverity.Error;

    /// <summary>
    /// Gets the score impact per cycle.
    /// </summary>
    protected override int ScoreImpact => 10;

    /// <summary>
    /// Gets all containment edges.
    /// </summary>
    /// <param name="project">The current project.</param>
    /// <returns>The extracted edges.</returns>
    protected override IEnumerable<CircularRelationshipEdge> GetEdges(Project? project)
    {
        // Every containment in the project becomes one edge running from its FromItem to its
        // ToItem, so a cycle means some element contains itself directly or through a chain. The
        // direction matters: swapping the two items would reverse every edge and still find the
        // same cycles, but the reported path order would change. Null results from CreateEdge are
        // dropped so the cycle search only sees real edges.
        return project.GetAllModelElementsInProject()
            .OfType<UmlContainment>()
            .Select(x => CreateEdge(x, x.FromItem, x.ToItem))
            .Where(x => x != null);
    }
}
