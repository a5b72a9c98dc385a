/*
 * Copy-on-read view of a DiagramMap that shares the original's cell array. The first read of a
 * cell through GetDiagramNodeData stores a new DiagramNodeData built from the shared one, so later
 * changes through this accessor stay in the copy. ClearSteps drops those stored cells.
 */
using System.Collections.Generic;

namespace ElleRen.Core.Algorithms.PathFinding
{
    public class DiagramMapCopy : DiagramMap
    {
        Dictionary<int, DiagramNodeData> overridenNodes = new Dictionary<int, DiagramNodeData>();

        public DiagramMapCopy(DiagramMap diagramMap)
        {
            diagramMap.SetNodes(this);
            StartNode = diagramMap.StartNode;
            EndNode = diagramMap.EndNode;
            Bounds = diagramMap.Bounds;
            Resolution = diagramMap.Resolution;
        }

        public override DiagramNodeData GetDiagramNodeData(int x, int y)
        {
            // Packs (x, y) into one key, so (3, 2) gives 200003; keys stay distinct while x is
            // below 100000.
            int key = x + y * 100000;

            if (overridenNodes.ContainsKey(key))
            {
                return overridenNodes[key];
            }

            DiagramNodeData newData = new DiagramNodeData(base.GetDiagramNodeData(x, y));
            overridenNodes[key] = newData;
            return newData;
        }

        internal override void ClearSteps()
        {
            overridenNodes.Clear();
        }
    }
}
