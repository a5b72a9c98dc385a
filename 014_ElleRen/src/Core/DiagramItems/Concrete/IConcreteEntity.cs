using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Concrete
{
    /// <summary>
    /// A box-shaped diagram element (ConcreteEntity and the shapes derived from it), as opposed to
    /// a relation; callers test for it and use the diagram element's own members.
    /// </summary>
    public interface IConcreteEntity : IConcreteDiagramElement
    {
    }
}
