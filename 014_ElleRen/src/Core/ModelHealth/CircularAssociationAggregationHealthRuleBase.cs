using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth;

/// <summary>
/// Base health rule that detects circular structures in UML associations participating in aggregation relationships.
/// </summary>
public abstract class CircularAssociationAggregationHealthRuleBase : CircularRelationshipHealthRuleBase
{
    /// <summary>
    /// Gets the aggregation kind analyzed by the rule.
    /// </summary>
    protected abstract UmlAggregationKind AggregationKind { get; }

    /// <summary>
    /// Gets all association-based edges participating in the configured aggregation kind.
    /// </summary>
    /// <param name="project">The current project.</param>
    /// <returns>The extracted edges.</returns>
    protected override IEnumerable<CircularRelationshipEdge> GetEdges(Project? project)
    {
        // Without a project there is nothing to analyze, so an empty sequence is returned and the
        // rule reports no cycles instead of failing.
        if (project == null)
        {
            return Array.Empty<CircularRelationshipEdge>();
        }

        // Only associations are scanned, and each one can contribute zero, one or two edges; null
        // results are filtered out so the cycle search never receives a null entry.
        return project.GetAllModelElementsInProject()
            .OfType<UmlAssociation>()
            .SelectMany(GetAssociationEdges)
            .Where(x => x != null);
    }

    private IEnumerable<CircularRelationshipEdge> GetAssociationEdges(UmlAssociation relationship)
    {
        if (relationship == null)
        {
            yield break;
        }

        IModelElement? fromItem = relationship.FromItem;
        IModelElement? toItem = relationship.ToItem;

        if (fromItem == null || toItem == null)
        {
            yield break;
        }

        // The start role carrying the aggregation kind makes the edge run from the start item to
        // the end item.
        if (relationship.StartRole?.AssociationType == AggregationKind)
        {
            yield return CreateEdge(relationship, fromItem, toItem);
        }

        // The end role is checked on its own, so when both ends carry the kind the association
        // yields two opposite edges, one for each direction.
        if (relationship.EndRole?.AssociationType == AggregationKind)
        {
            yield return CreateEdge(relationship, toItem, fromItem);
        }
    }
}
