using System.Collections.Generic;
using ElleRen.Core.Diagramming.Guides;

namespace ElleRen.Core.Projecting.Settings
{
    public partial class GridSettings
    {
        /// <summary>The element whose SnapPoints are shown.</summary>
        public IConcreteDiagramElement SnapPointsFor { get; set; }

        /// <summary>The distances between elements that the moved element is shown (keyed by kind).</summary>
        public Dictionary<int, HashSet<DistanceInfo>> EvaluatedDistances { get; set; } = new Dictionary<int, HashSet<DistanceInfo>>();
    }
}
