using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth;

/// <summary>
/// Detects circular generalizations.
/// </summary>
public class CircularGeneralizationHealthRule : CircularRelationshipHealthRuleBase
{
    /// <summary>
    /// Gets the stable identifier of the rule.
    /// </summary>
    public override string Id => "SIM.MODEL.CIRCULAR_GENERALIZATION";

    /// <summary>
    /// Gets the human-readable name of the rule.
    /// </summary>
    public override string Name => "Circular generalizations";

    /// <summary>
    /// Gets the title used for detected issues.
    /// </summary>
    protected override string IssueTitle => "Circular generalization";

    /// <summary>
    /// Gets the issue description prefix.
    /// </summary>
    protected override string IssueDescriptionPrefix => "A circular inheritance/generalization chain was detected.";

    /// <summary>
    /// Gets the recommendation text.
    /// </summary>
    protected override string Recommendation => "Review the inheritance hierarchy and remove or reverse the invalid generalization relationship.";

    /// <summary>
    /// Gets the severity of detected issues.
    /// </summary>
    protected override ModelHealthSeverity Severity => ModelHealthSeverity.Error;

    /// <summary>
    /// Gets the score impact per cycle.
    /// </summary>
    protected override int ScoreImpact => 10;

    /// <summary>
    /// Gets all generalization edges.
    /// </summary>
    /// <param name="project">The current project.</param>
    /// <returns>The extracted edges.</returns>
    protected override IEnumerable<CircularRelationshipEdge> GetEdges(Project? project)
    {
        // Each generalization becomes one directed edge from its FromItem to its ToItem, so an
        // element that inherits from itself through any chain of generalizations closes a cycle.
        // Unlike associations, a generalization has no roles and always yields exactly one edge or
        // none. Null results from CreateEdge are removed so the cycle search only works on edges
        // that were actually created.
        return project.GetAllModelElementsInProject()
                      .OfType<UmlGeneralization>()
                      .Select(x => CreateEdge(x, x.FromItem, x.ToItem))
                      .Where(x => x != null);
    }
}
