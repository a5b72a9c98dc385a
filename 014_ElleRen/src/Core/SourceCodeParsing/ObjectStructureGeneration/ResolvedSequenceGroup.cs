using System.Collections.Generic;

namespace ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration;

/// <summary>
/// A group of a resolved sequence: the root, an opt, alt or loop fragment, or an operand of an
/// alt; it holds its parts in order and can itself be a part of its parent group.
/// </summary>
public class ResolvedSequenceGroup : IResolvedSequencePart
{
	public ResolvedSequenceGroup(SequenceGroupType type)
	{
		Type = type;
	}

	public SequenceGroupType Type { get; }

	public ResolvedSequenceGroup Parent { get; set; }

	public List<IResolvedSequencePart> Parts { get; } = new List<IResolvedSequencePart>();

	/// <summary>
	/// Appends the part and makes this group its parent.
	/// </summary>
	public void Add(IResolvedSequencePart part)
	{
		part.Parent = this;
		Parts.Add(part);
	}
}
