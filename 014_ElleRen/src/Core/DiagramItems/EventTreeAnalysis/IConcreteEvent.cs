namespace ElleRen.Core.DiagramItems.EventTreeAnalysis
{
    /// <summary>
    /// The diagram element of an event-tree event: a column aligned with the other events.
    /// </summary>
    public interface IConcreteEvent : IConcreteAlignableElement
    {
    }
}
