/*
 * Holds a rectangular grid of DiagramNodeData laid over a region of diagram coordinates. Cell (i,
 * j) sits at Bounds.X + i * Resolution, Bounds.Y + j * Resolution. A caller sizes the grid with
 * InitializeNodes and fills each cell with SetNode before any lookup; cells left unset stay null.
 * A path search snaps points to cells, asks whether cells are blocked or free, and turns the
 * resulting cell list back into diagram points. DiagramMapCopy receives the same array through
 * SetNodes, so both maps read the same cell objects.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ElleRen.Core.Projecting;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.Algorithms.PathFinding
{
    public class DiagramMap
    {
        DiagramNodeData[,] nodes;

        int resolution = 20;

        public Rectangle Bounds { get; set; }

        /// <summary>
        /// Spacing in diagram units between neighbouring grid points; the setter clamps it to at
        /// least 1, so the index conversions never divide by zero.
        /// </summary>
        public int Resolution
        {
            get { return resolution; }
            set { resolution = Math.Max(1, value); }
        }

        public DiagramNode StartNode { get; set; }

        public DiagramNode EndNode { get; set; }

        /// <summary>
        /// Snaps to the nearest indices without checking that they lie inside the grid, so callers
        /// pair it with ContainsNode before reading the cell.
        /// </summary>
        public DiagramNode GetPathNode(PointF point)
        {
            int ix = GetNearestXIndex(point.X);
            int iy = GetNearestYIndex(point.Y);
            return new DiagramNode(ix,iy);
        }

        /// <summary>
        /// Keeps the order of the cells; a null list gives an empty list rather than null.
        /// </summary>
        internal List<PointF> GetRealPoints(List<DiagramNode> pathNodes)
        {
            List<PointF> result = new List<PointF>();

            if (pathNodes == null) return result;

            foreach (DiagramNode node in pathNodes)
            {
                result.Add(GetRealPoint(node.X, node.Y));
            }

            return result;
        }

        public virtual DiagramNodeData GetDiagramNodeData(int x, int y)
        {
            return nodes[x, y];
        }

        /// <summary>
        /// Zeroes Steps on every cell and re-marks Start and End cells as Blocked, so IsBlockedNode
        /// reports them as obstacles afterwards; every cell must be non-null.
        /// </summary>
        internal virtual void ClearSteps()
        {
            if (nodes == null) return;

            for (int j = 0; j < nodes.GetLength(1); j++)
                for (int i = 0; i < nodes.GetLength(0); i++)
                {
                    DiagramNodeData node = nodes[i, j];
                    node.Steps = 0;
                    if (node.Type == DiagramNodeType.Start || node.Type == DiagramNodeType.End)
                        node.Type = DiagramNodeType.Blocked;
                }
        }

        /// <summary>
        /// Rounds to the nearest row. With Bounds.Y = 50 and Resolution = 20, y = 79 gives 29 / 20
        /// = 1.45, which is row 1, and y = 81 gives 1.55, which is row 2. An exact midpoint rounds
        /// to the even index, and points above Bounds give negative rows.
        /// </summary>
        internal int GetNearestYIndex(float y)
        {
            return (int)Math.Round((y - Bounds.Y) / Resolution);
        }

        internal int GetNearestXIndex(float x)
        {
            return (int)Math.Round((x - Bounds.X) / Resolution);
        }

        /// <summary>
        /// Inverse of the nearest-index conversion: with Bounds at (100, 50) and Resolution 20,
        /// cell (2, 3) lies at (140, 110).
        /// </summary>
        internal PointF GetRealPoint(int x, int y)
        {
            return new PointF(Bounds.X + x * Resolution, Bounds.Y + y * Resolution);
        }

        internal bool ContainsNode(int x, int y)
        {
            return nodes != null &&
                x >= 0 && y >= 0 && x < nodes.GetLength(0) && y < nodes.GetLength(1);
        }

        internal bool ContainsNode(DiagramNode node)
        {
            return ContainsNode(node.X, node.Y);
        }

        /// <summary>
        /// Cells outside the grid count as blocked, so a search that steps off an edge treats the
        /// border as a wall.
        /// </summary>
        internal bool IsBlockedNode(int x, int y)
        {
            if (!ContainsNode(x, y))
                return true;
            return nodes[x, y].Type == DiagramNodeType.Blocked;
        }

        /// <summary>
        /// Start and End count as free so the search can enter them. Line cells are neither free
        /// nor blocked, and cells outside the grid are never free.
        /// </summary>
        internal bool IsFreeNode(int x, int y)
        {
            if (!ContainsNode(x, y))
                return false;
            DiagramNodeType type = nodes[x, y].Type;
            return type == DiagramNodeType.FreeSpace || type == DiagramNodeType.Start || type == DiagramNodeType.End;
        }

        /// <summary>
        /// Writes one text line per row. Path cells print '#' in place of their own type; other
        /// cells print S for start, a space for free, O for blocked, E for end, and X for Line or
        /// any other type. A null path prints the plain map.
        /// </summary>
        public string PrintPath(List<DiagramNode> pathNodes)
        {
            StringBuilder sb = new StringBuilder();

            HashSet<Point> points = pathNodes == null ? new HashSet<Point>() : new HashSet<Point>(pathNodes.Select(x => new Point(x.X, x.Y)));

            if (nodes == null) return string.Empty;

            for (int j = 0; j < nodes.GetLength(1); j++)
            {
                for (int i = 0; i < nodes.GetLength(0); i++)
                {
                    DiagramNodeData node = nodes[i, j];

                    if (points.Contains(new Point(i, j)))
                    {
                        sb.Append("#");
                        continue;
                    }

                    if (node.Type == DiagramNodeType.Start)
                    {
                        sb.Append("S");
                        continue;
                    }
                    if (node.Type == DiagramNodeType.FreeSpace)
                    {
                        sb.Append(" ");
                        continue;
                    }
                    if (node.Type == DiagramNodeType.Line)
                    {
                        sb.Append("X");
                        continue;
                    }
                    if (node.Type == DiagramNodeType.Blocked)
                    {
                        sb.Append("O");
                        continue;
                    }
                    if (node.Type == DiagramNodeType.End)
                    {
                        sb.Append("E");
                        continue;
                    }

                    sb.Append("X");
                }
                sb.AppendLine();
            }

            return sb.ToString();
        }

        public string Print()
        {
            StringBuilder sb = new StringBuilder();

            if (nodes == null) return string.Empty;

            for (int j = 0; j < nodes.GetLength(1); j++)
            {
                for (int i = 0; i < nodes.GetLength(0); i++)
                {
                    DiagramNodeData node = nodes[i, j];

                    if (node.Type == DiagramNodeType.Start)
                    {
                        sb.Append("S");
                        continue;
                    }
                    if (node.Type == DiagramNodeType.FreeSpace)
                    {
                        sb.Append(" ");
                        continue;
                    }
                    if (node.Type == DiagramNodeType.Line)
                    {
                        sb.Append("X");
                        continue;
                    }
                    if (node.Type == DiagramNodeType.Blocked)
                    {
                        sb.Append("O");
                        continue;
                    }
                    if (node.Type == DiagramNodeType.End)
                    {
                        sb.Append("E");
                        continue;
                    }

                    sb.Append("X");
                }
                sb.AppendLine();
            }

            return sb.ToString();
        }

        /// <summary>
        /// Uses Floor rather than the rounding in GetNearestXIndex, so it picks the grid point at
        /// or before the location on each axis. With Bounds.X 100 and Resolution 20, x = 139 gives
        /// column 1 here but column 2 by rounding. Points off the grid are not used area.
        /// </summary>
        public bool IsUsedArea(PointF location)
        {
            if (nodes == null) return false;

            int ix = (int)Math.Floor((location.X - Bounds.X) / resolution);
            int iy = (int)Math.Floor((location.Y - Bounds.Y) / resolution);

            if (!ContainsNode(ix, iy)) return false;

            return nodes[ix, iy].Type == DiagramNodeType.Blocked;
        }

        /// <summary>
        /// Allocates at least 1 by 1 and discards any earlier cells.
        /// </summary>
        public void InitializeNodes(int w, int h)
        {
            nodes = new DiagramNodeData[Math.Max(1, w), Math.Max(1, h)];
        }

        public void SetNode(int x, int y, DiagramNodeData diagramNodeData)
        {
            nodes[x, y] = diagramNodeData;
        }

        public int Width
        {
            get { return nodes?.GetLength(0) ?? 0; }
        }

        public int Height
        {
            get { return nodes?.GetLength(1) ?? 0; }
        }

        /// <summary>
        /// Gives the copy this map's array by reference, so the two maps share cell objects rather
        /// than holding separate ones.
        /// </summary>
        public void SetNodes(DiagramMapCopy map)
        {
            map.nodes = this.nodes;
        }
    }
}
