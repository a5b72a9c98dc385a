using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems
{
    /// <summary>
    /// A model element that is a relationship by its type but is drawn as a box first (a SysML
    /// perform action usage, say): the lines between its ends are only another view of it.
    /// </summary>
    public interface IAbstractBox : IModelElement
    {
    }
}
