/*
 * Model-side action end: an identifier, its lifeline and a binding flag.
 */
namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public interface ISequenceActionEnd
    {
        string Uid { get; }
        UmlLifeline Lifeline { get; }
        bool IsLifelineBound { get; }
    }
}
