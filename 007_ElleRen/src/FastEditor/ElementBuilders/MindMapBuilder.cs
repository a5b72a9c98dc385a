/*
 * Writes a mind map as an indented outline. The root name is on the first line, and each reachable
 * node follows, prefixed by one dash per depth level and a space. Build starts from the root's
 * relationships, and BuildNestedNodes recurses into each child's outgoing relations. A single path
 * set shared by every call guards against cycles, and trailing whitespace is trimmed from the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.MindMapping;
using ElleRen.Core.Projecting;

namespace ElleRen.FastEditor.ElementBuilders;

/// <summary>
/// Parses a "MindMapStart" type diagram element, and creates a text representing the nested, hierarchical structure.
/// </summary>
public class MindMapBuilder : ElementBuilder
{
    /// <summary>
    /// Gets the MindMapStart element.
    /// </summary>
    public ConcreteMindMapStart StartElement
    {
        get
        {
            return (ConcreteMindMapStart)DiagramElement;
        }
    }

    public MindMapBuilder(MindMapStart element)
        : base(element)
    { }

    public override string Build()
    {
        var sb = new StringBuilder();

        // When DiagramElement is null, StartElement is null and an empty string is returned.
        if (StartElement != null)
        {
            var visitedInPath = new HashSet<IConcreteDiagramElement>();

            sb.AppendLine(StartElement.Name ?? "Unnamed Root");

            visitedInPath.Add(StartElement);

            BuildNestedNodes(sb, ((ConcreteDiagramElement)StartElement).Relationships, visitedInPath, 1);
        }

        return sb.ToString().TrimEnd();
    }

    private void BuildNestedNodes(StringBuilder sb, IReadOnlyList<ConcreteRelation> relations, HashSet<IConcreteDiagramElement> visitedInPath, int level)
    {
        // Level 1 gives "- Child" and level 2 gives "-- Grandchild".
        string indent = new string('-', level);

        // Children are ordered top to bottom by Y, then left to right by X. A relation with no
        // target sorts as 0.
        foreach (var rel in relations?.OrderBy(x => x.ToItem?.Bounds.Y ?? 0f).ThenBy(x => x.ToItem?.Bounds.X ?? 0f) ?? Enumerable.Empty<ConcreteRelation>())
        {
            var childElement = rel?.ToItem;

            if (childElement != null)
            {
                // The set holds only the current path, so a node already on it is skipped to stop
                // cycles. The node is removed after its subtree, so a node reached by two branches
                // is listed under both.
                if (!visitedInPath.Add(childElement))
                {
                    continue;
                }

                sb.Append(indent);
                sb.Append(" ");
                sb.Append(childElement.Name ?? "");
                sb.AppendLine();

                BuildNestedNodes(sb, childElement.Relationships.Where(x => x.FromItem == childElement).ToList(), visitedInPath, level + 1);

                visitedInPath.Remove(childElement);
            }
        }
    }
}
