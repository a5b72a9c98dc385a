using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems
{
    /// <summary>
    /// A model element of the small symbol kinds (junctions, decisions, parameters) whose name is
    /// shown as a label beside the symbol rather than inside it.
    /// </summary>
    public interface ILabeledElement : IModelElement
    {
    }
}
