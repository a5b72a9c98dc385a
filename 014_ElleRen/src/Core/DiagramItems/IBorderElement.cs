namespace ElleRen.Core.DiagramItems
{
    /// <summary>
    /// A model element that sits on the border of another (a parameter node on its activity);
    /// new connections are not offered to it.
    /// </summary>
    public interface IBorderElement
    {
    }
}
