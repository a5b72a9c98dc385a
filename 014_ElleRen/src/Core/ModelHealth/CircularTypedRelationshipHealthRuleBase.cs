using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.ModelHealth;

/// <summary>
/// Base class for circular checks that are based on one concrete relationship type.
///
/// Concrete rules only provide:
///
/// - the relationship type
/// - the source element
/// - the target element
///
/// The cycle detection itself lives in CircularRelationshipHealthRuleBase.
/// </summary>
public abstract class CircularTypedRelationshipHealthRuleBase<TRelationship> : CircularRelationshipHealthRuleBase
where TRelationship : class
{
    /// <summary>
    /// Edges are collected from all model elements of type TRelationship in the project.
    /// Relationships with a missing endpoint are skipped because CreateEdge returns null for them.
    /// </summary>
    protected override IEnumerable<CircularRelationshipEdge> GetEdges(Project project)
    {
        if (project == null)
        {
            return Array.Empty<CircularRelationshipEdge>();
        }

        return project
            .GetAllModelElementsInProject()
            .OfType<TRelationship>()
            .Select(CreateRelationshipEdge)
            .Where(x => x != null);
    }

    /// <summary>
    /// Override this to change how one relationship becomes an edge, for example to flip the
    /// direction.
    /// </summary>
    protected virtual CircularRelationshipEdge CreateRelationshipEdge(TRelationship relationship)
    {
        return CreateEdge(
            relationship,
            GetFrom(relationship),
            GetTo(relationship));
    }

    protected abstract IModelElement GetFrom(TRelationship relationship);

    protected abstract IModelElement GetTo(TRelationship relationship);
}
