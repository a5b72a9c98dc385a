using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Algorithms.Model
{
    /// <summary>
    /// One group of diagram elements that nothing joins to the elements of another group.
    /// </summary>
    public class SeparatedGraph
    {
        private readonly List<IConcreteDiagramElement> elements = new List<IConcreteDiagramElement>();

        public List<IConcreteDiagramElement> Elements
        {
            get { return this.elements; }
        }
    }
}
