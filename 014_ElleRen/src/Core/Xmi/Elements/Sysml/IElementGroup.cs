using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines an element group over a base comment, with a name, members, ordered members, a criterion
/// text and an integer size.
/// </summary>
public interface IElementGroup : IXmiElement
{
	IComment Base_Comment { get; set; }
	string Criterion { get; set; }
	List<IElement> Member { get; set; }
	string Name { get; set; }
	List<IElement> OrderedMemeber { get; set; }
	int Size { get; set; }
}
