/*
 * Identifiable, named lifeline with a settable classifier reference.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public interface IUmlLifeline : IIdentifiable, INamedItem
    {
        IClassifier ClassifierReference { get; set; }
    }
}
