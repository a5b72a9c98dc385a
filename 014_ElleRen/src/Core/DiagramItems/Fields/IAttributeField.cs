using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>
    /// An attribute of a classifier as an interaction use refers to it: found by its id among the
    /// classifier's attributes and shown by its name.
    /// </summary>
    public interface IAttributeField : IIdentifiable, INamedItem
    {
    }
}
