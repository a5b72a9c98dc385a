namespace ElleRen.Core.DiagramItems.Archimate
{
    /// <summary>
    /// An ArchiMate element (actor, component, capability ...): the ArchiMate relationship tools
    /// connect only such elements.
    /// </summary>
    public interface IArchEntity
    {
    }
}
