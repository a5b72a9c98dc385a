using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration;

/// <summary>
/// A message of a resolved sequence: the sequence action made of a call in the code and the model
/// lifelines that send and receive it.
/// </summary>
public class ResolvedSequenceAction : IResolvedSequencePart
{
	public ResolvedSequenceAction(UmlSequenceAction action, IModelElement fromLifeline, IModelElement toLifeline)
	{
		Action = action;
		FromLifeline = fromLifeline;
		ToLifeline = toLifeline;
	}

	public UmlSequenceAction Action { get; }

	public IModelElement FromLifeline { get; }

	public IModelElement ToLifeline { get; }

	public ResolvedSequenceGroup Parent { get; set; }
}
