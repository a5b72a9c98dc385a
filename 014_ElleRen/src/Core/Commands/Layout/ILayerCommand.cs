namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// A command that changes a diagram's layers: adding, removing, ordering, showing or locking
    /// them.
    /// </summary>
    public interface ILayerCommand
    {
    }
}
