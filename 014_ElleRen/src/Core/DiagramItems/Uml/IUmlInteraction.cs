using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// An interaction that an interaction use refers to: it is found by its id and shown by its
    /// name.
    /// </summary>
    public interface IUmlInteraction : IIdentifiable, INamedItem
    {
    }
}
