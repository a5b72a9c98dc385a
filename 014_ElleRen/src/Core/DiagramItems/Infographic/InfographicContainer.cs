using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Infographic
{
    /// <summary>
    /// An infographic that holds blocks joined by connectors (a process, a cycle): the connector
    /// kind and the block shapes that new blocks and connectors take.
    /// </summary>
    [System.Serializable]
    public abstract class InfographicContainer<T> : ModelElement<T>, IInfographicContainer where T : IConcreteDiagramElement
    {
        protected InfographicContainer() { }

        protected InfographicContainer(Project project, string name) : base(project, name) { }

        protected InfographicContainer(Project project, string name, string id) : base(project, name, id) { }

        public BlockConnectorKind DefaultConnectorKind { get; set; }

        public ShapeType DefaultShapeType { get; set; }

        public ShapeType StartShapeType { get; set; }

        public ShapeType EndShapeType { get; set; }

        public ShapeType OddShapeType { get; set; }

        public ShapeType EvenShapeType { get; set; }
    }
}
