/*
 * Rearranges the non-relation elements of a diagram into tidier rows and columns, then routes the
 * relations. Nodes are chained into rows and columns from their starting positions. Fixed passes
 * then run in order: size harmonization, center-line alignment, gap equalization and an overlap
 * sweep. Each pass reads the positions and sizes left by the previous one, so reordering the
 * passes changes the result. Finally the elements are shifted to zero coordinates, and each
 * ConcreteRelation gets an auto path computed against a map of the finished diagram.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using GarreTix.Collections;
using GarreTix.Common.Drawing;
using ElleRen.Core.Algorithms.PathFinding;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Drawing;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.History;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Layouts;

/// <summary>
/// Automatically formats the diagram so that nodes form aligned grid rows and columns,
/// and nodes of similar size in the same row/column get the same height/width.
/// </summary>
public class HarmonizeLayoutMaker : LayoutMaker
{
    /// <summary>
    /// Sizes, uniform gaps and overlap push distances are rounded up to multiples of this value. It
    /// is also the smallest deviation that gap equalization tolerates.
    /// </summary>
    private const int GridModule = 20;
    /// <summary>
    /// Compared with (max - min) / max of the cross-axis sizes in a cluster. Heights 100 and 85
    /// give 0.15, so both are snapped to the same size.
    /// </summary>
    private const float SizeSimilarityThreshold = 0.2f; // 20% size similarity threshold for resizing
    /// <summary>
    /// A gap may differ from the average by this fraction of the average, but never by less than
    /// GridModule, or the cluster is left unspaced.
    /// </summary>
    private const float GapTolerance = 0.4f; // 40% gap tolerance for distributing gaps
    
    public HarmonizeLayoutMaker(LineStyle lineStyle = LineStyle.Default) 
        : base(lineStyle)
    {
    }
    
    protected override void Layout()
    {
        if (elements == null || elements.Count == 0)
            return;
        
        // Relations are excluded from every geometric pass and are only rerouted at the end by
        // LayoutRelationships.
        List<IConcreteDiagramElement> nodes = elements.Where(e => !(e is ConcreteRelation)).ToList();
        if (nodes.Count == 0)
            return;
        
        // The measuring drawer is needed only by GetAutoSize during size harmonization, and it is
        // disposed before the relations are routed.
        using (var drawer = DiagramDrawer.MeasureDrawer)
        {
            // 1. Group into visual rows and columns based on actual bounds overlap
            List<List<IConcreteDiagramElement>> rows = FindVisualRows(nodes);
            // Rows and columns are computed once from the original positions. A node can sit in
            // both a row and a column, so the column passes can overwrite what the row passes set.
            List<List<IConcreteDiagramElement>> columns = FindVisualColumns(nodes);
            
            // 2. Row Harmonization (Sizes)
            foreach (List<IConcreteDiagramElement> row in rows)
            {
                HarmonizeClusterSizes(row, drawer, true);
            }
            
            // 3. Column Harmonization (Sizes)
            foreach (List<IConcreteDiagramElement> col in columns)
            {
                HarmonizeClusterSizes(col, drawer, false);
            }
            
            // 4. Row Alignment (Vertical center alignment)
            foreach (List<IConcreteDiagramElement> row in rows)
            {
                AlignToCenterLine(row, true);
            }
            
            // 5. Column Alignment (Horizontal center alignment)
            foreach (List<IConcreteDiagramElement> col in columns)
            {
                AlignToCenterLine(col, false);
            }
            
            // 6. Gap Distribution (Row spacings)
            foreach (List<IConcreteDiagramElement> row in rows)
            {
                DistributeGaps(row, true);
            }
            
            // 7. Gap Distribution (Column spacings)
            foreach (List<IConcreteDiagramElement> col in columns)
            {
                DistributeGaps(col, false);
            }
            
            // 8. Resolve manufactured overlaps
            RemoveOverlaps(nodes);
        }
        
        // Final step: Move to zero coordinates
        MoveDiagramToZeroCoordinatesCommand.MoveToZero(elements);
        
        // Layout relationships using auto pathing
        LayoutRelationships();
    }
    
    /// <summary>
    /// The next row member must start at or to the right of the current node's X and overlap it
    /// vertically.
    /// </summary>
    private List<List<IConcreteDiagramElement>> FindVisualRows(List<IConcreteDiagramElement> nodes)
    {
        return FindVisualClusters(nodes, 
            n => n.Bounds.X,
            n => n.Bounds.X,
            n => n.Bounds.Top, 
            n => n.Bounds.Bottom, 
            isRow: true);
    }
    
    private List<List<IConcreteDiagramElement>> FindVisualColumns(List<IConcreteDiagramElement> nodes)
    {
        return FindVisualClusters(nodes, 
            n => n.Bounds.Y,
            n => n.Bounds.Y,
            n => n.Bounds.Left, 
            n => n.Bounds.Right, 
            isRow: false);
    }
    
    /// <summary>
    /// Greedy chaining: from each unvisited node in sort order, it repeatedly takes the nearest
    /// unvisited node that is not behind the current one on the primary axis and whose cross-axis
    /// span strictly overlaps. It keeps chaining while the gap stays small. Single nodes are marked
    /// visited but returned in no cluster, so each node appears in at most one cluster.
    /// </summary>
    private List<List<IConcreteDiagramElement>> FindVisualClusters(
        List<IConcreteDiagramElement> nodes, 
        Func<IConcreteDiagramElement, float> orderBy,
        Func<IConcreteDiagramElement, float> getMetricPrimary,
        Func<IConcreteDiagramElement, float> getMetricSecondaryStart,
        Func<IConcreteDiagramElement, float> getMetricSecondaryEnd,
        bool isRow)
    {
        var clusters = new List<List<IConcreteDiagramElement>>();
        var sortedNodes = nodes.OrderBy(orderBy).ToList();
        var visited = new HashSet<IConcreteDiagramElement>();
        
        foreach (var node in sortedNodes)
        {
            if (visited.Contains(node))
                continue;
            
            var cluster = new List<IConcreteDiagramElement> { node };
            visited.Add(node);
            var current = node;
            
            // Each step rescans every sorted node, so the cost grows quadratically with the node
            // count.
            while (true)
            {
                var next = sortedNodes
                    .Where(n => !visited.Contains(n))
                    .Where(n => 
                    {
                        if (getMetricPrimary(n) < getMetricPrimary(current)) return false;
                        float overlapStart = Math.Max(getMetricSecondaryStart(current), getMetricSecondaryStart(n));
                        float overlapEnd = Math.Min(getMetricSecondaryEnd(current), getMetricSecondaryEnd(n));
                        // Strict comparison means spans that only touch at an edge do not count as
                        // overlapping.
                        return overlapEnd > overlapStart;
                    })
                    .OrderBy(n => getMetricPrimary(n))
                    .FirstOrDefault();
                
                if (next == null)
                    break;
                
                // The gap is measured from the current node's far edge, so it is negative when the
                // two nodes overlap along the primary axis, and such nodes are always accepted.
                float primaryGap = getMetricPrimary(next) - (isRow ? current.Bounds.Right : current.Bounds.Bottom);
                float maxExpectedGap = isRow ? current.Bounds.Width * 2.0f : current.Bounds.Height * 2.0f;
                // Example: for a current node 30 wide the limit is max(50, 60) = 60. A neighbour
                // starting 55 past its right edge joins the chain; one starting 70 past it ends
                // the chain.
                if (primaryGap < Math.Max(50f, maxExpectedGap))
                {
                    cluster.Add(next);
                    visited.Add(next);
                    current = next;
                }
                else
                {
                    break;
                }
            }
            
            if (cluster.Count > 1)
            {
                clusters.Add(cluster);
            }
        }
        
        return clusters;
    }
    
    private void HarmonizeClusterSizes(List<IConcreteDiagramElement> cluster, DiagramDrawer drawer, bool horizontalRow)
    {
        if (cluster.Count < 2)
            return;
        
        // Ideal sizes come from the auto-size measurement, so a node is never shrunk below its
        // content on either axis.
        var idealSizes = cluster.ToDictionary(e => e, e => e.GetAutoSize(drawer, true, 0, false).Size);
        var currentSizes = cluster.Select(e => horizontalRow ? Math.Max(e.Size.Height, idealSizes[e].Height) : Math.Max(e.Size.Width, idealSizes[e].Width)).ToList();
        
        float minSize = currentSizes.Min();
        float maxSize = currentSizes.Max();
        
        // If sizes are sufficiently similar, snap all to the max aligned to grid
        float snappedSize = (maxSize - minSize) / maxSize <= SizeSimilarityThreshold ? RoundToModule(maxSize) : -1f;
            
        foreach (var node in cluster)
        {
            // Containers are skipped here, but their sizes still count in the min/max above.
            if (node.IsContainer)
                continue;
                
            float width = node.Size.Width;
            float height = node.Size.Height;
            
            // Determine target dimension perpendicular to the row/column
            if (horizontalRow)
            {
                float targetHeight = snappedSize > 0 ? snappedSize : RoundToModule(Math.Max(height, idealSizes[node].Height));
                // The dimension along the row is only grown to the ideal size and rounded up; it
                // is never made uniform.
                float targetWidth = RoundToModule(Math.Max(width, idealSizes[node].Width));
                node.Size = new SizeF(targetWidth, targetHeight);
            }
            else
            {
                float targetWidth = snappedSize > 0 ? snappedSize : RoundToModule(Math.Max(width, idealSizes[node].Width));
                float targetHeight = RoundToModule(Math.Max(height, idealSizes[node].Height));
                node.Size = new SizeF(targetWidth, targetHeight);
            }
        }
    }
    
    /// <summary>
    /// Rounds up, never down: 41 becomes 60, 40 stays 40, and 0 stays 0.
    /// </summary>
    private float RoundToModule(float val)
    {
        return (float)(Math.Ceiling(val / GridModule) * GridModule);
    }
    
    /// <summary>
    /// Moves every node so its center lies on the cluster's average center line, rounded to a
    /// multiple of 10. Example: centers 43 and 58 average to 50.5, which becomes 50. The coordinate
    /// along the cluster is kept.
    /// </summary>
    private void AlignToCenterLine(List<IConcreteDiagramElement> cluster, bool horizontalRow)
    {
        if (cluster.Count < 2)
            return;
        
        if (horizontalRow)
        {
            // Center Y alignment for horizontal rows
            float avgCenterY = cluster.Average(e => e.Bounds.Y + e.Bounds.Height / 2);
            avgCenterY = (float)(Math.Round(avgCenterY / 10.0) * 10.0); // Round to nearest 10
            
            foreach (var node in cluster)
            {
                float targetY = avgCenterY - node.Size.Height / 2;
                node.Location = new PointF(node.Bounds.X, targetY);
            }
        }
        else
        {
            // Center X alignment for vertical columns
            float avgCenterX = cluster.Average(e => e.Bounds.X + e.Bounds.Width / 2);
            avgCenterX = (float)(Math.Round(avgCenterX / 10.0) * 10.0); // Round to nearest 10
            
            foreach (var node in cluster)
            {
                float targetX = avgCenterX - node.Size.Width / 2;
                node.Location = new PointF(targetX, node.Bounds.Y);
            }
        }
    }
    
    /// <summary>
    /// Needs at least three nodes so there are two gaps to compare. Gaps are read in cluster order,
    /// which came from the original positions, not from the positions after alignment.
    /// </summary>
    private void DistributeGaps(List<IConcreteDiagramElement> cluster, bool horizontalRow)
    {
        if (cluster.Count < 3)
            return;
        
        var gaps = new List<float>();
        for (int i = 0; i < cluster.Count - 1; i++)
        {
            float gap = horizontalRow 
                ? cluster[i + 1].Bounds.X - cluster[i].Bounds.Right 
                : cluster[i + 1].Bounds.Y - cluster[i].Bounds.Bottom;
            gaps.Add(gap);
        }
        
        float avgGap = gaps.Average();
        // Example: gaps 30 and 50 average 40 with tolerance max(20, 16) = 20, so both pass and
        // become 40. Gaps 10 and 70 deviate by 30, so the cluster is left untouched.
        bool within = gaps.All(g => Math.Abs(g - avgGap) <= Math.Max(GridModule, avgGap * GapTolerance));
        
        if (!within)
            return;
        
        float uniformGap = RoundToModule(avgGap);
        // A zero uniform gap, from averages between -20 and 0, is replaced by one module so the
        // nodes do not touch.
        if (uniformGap == 0)
            uniformGap = GridModule;
            
        // The first node stays roughly in place, rounded to a whole unit. Every later node is laid
        // end to end from it with the uniform gap.
        float currentPos = horizontalRow ? (float)Math.Round(cluster[0].Bounds.X) : (float)Math.Round(cluster[0].Bounds.Y);
        
        for (int i = 0; i < cluster.Count; i++)
        {
            var node = cluster[i];
            if (horizontalRow)
            {
                node.Location = new PointF(currentPos, node.Bounds.Y);
                currentPos += node.Bounds.Width + uniformGap;
            }
            else
            {
                node.Location = new PointF(node.Bounds.X, currentPos);
                currentPos += node.Bounds.Height + uniformGap;
            }
        }
    }
    
    /// <summary>
    /// Runs at most three sweeps and stops early once a sweep finds no overlap, so some overlaps
    /// can remain. In each sweep the node later in Y-then-X order is moved along the axis where the
    /// overlap is narrower.
    /// </summary>
    private void RemoveOverlaps(List<IConcreteDiagramElement> nodes)
    {
        for (int iteration = 0; iteration < 3; iteration++)
        {
            bool overlapsFound = false;
            var sortedNodes = nodes.OrderBy(n => n.Bounds.Y).ThenBy(n => n.Bounds.X).ToList();
            
            for (int i = 0; i < sortedNodes.Count; i++)
            {
                for (int j = i + 1; j < sortedNodes.Count; j++)
                {
                    // Bounds are reread for every pair, so a node moved earlier in the sweep is
                    // tested at its new position.
                    RectangleF r1 = sortedNodes[i].Bounds;
                    RectangleF r2 = sortedNodes[j].Bounds;
                    RectangleF intersect = RectangleF.Intersect(r1, r2);
                    
                    // Overlaps thinner than 0.1 on either axis are ignored as rounding noise.
                    if (!intersect.IsEmpty && intersect.Width > 0.1f && intersect.Height > 0.1f)
                    {
                        // Visual overlap found!
                        if (intersect.Width < intersect.Height)
                        {
                            // Push horizontally
                            float dx = RoundToModule(intersect.Width + GridModule);
                            // When the centers share the same X the sign is -1, so the later node
                            // is pushed left.
                            float sign = r1.Center().X < r2.Center().X ? 1 : -1;
                            sortedNodes[j].Location = new PointF(sortedNodes[j].Bounds.X + dx * sign, sortedNodes[j].Bounds.Y);
                        }
                        else
                        {
                            // Push vertically
                            float dy = RoundToModule(intersect.Height + GridModule);
                            // The vertical push always moves the later node down.
                            sortedNodes[j].Location = new PointF(sortedNodes[j].Bounds.X, sortedNodes[j].Bounds.Y + dy);
                        }
                        overlapsFound = true;
                    }
                }
            }
            
            if (!overlapsFound)
                break;
        }
    }
    
    /// <summary>
    /// Does nothing without a diagram. The map covers the diagram bounds inflated by 100 on each
    /// side, so routes can pass around the outermost nodes.
    /// </summary>
    private void LayoutRelationships()
    {
        if (diagram == null) return;
        
        var mapBuilder = new DiagramMapBuilder(diagram);
        var map = mapBuilder.GetMap(DrawingUtils.InflateRectangle(Rectangle.Round(diagram.GetBounds()), 100));
        
        elements.ForEach(item =>
        {
            if (item is ConcreteRelation rel)
            {
                // Each relation's command is built over its own DiagramMapCopy of the shared map
                // and executed at once.
                var cmd = new ApplyAutoPathCommand(rel, diagram, new DiagramMapCopy(map));
                cmd.Execute();
            }
        });
    }
}

public static class GeomExtensions
{
    /// <summary>
    /// Returns the midpoint of the rectangle; RemoveOverlaps uses it to choose the horizontal push
    /// direction.
    /// </summary>
    public static PointF Center(this RectangleF rect)
    {
        return new PointF(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
    }
}
