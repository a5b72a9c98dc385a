using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.EventTreeAnalysis
{
    /// <summary>
    /// An event of an event tree (the initiating event and the events after it): a column whose
    /// options branch the tree.
    /// </summary>
    public interface IEvent : IModelElement
    {
    }
}
