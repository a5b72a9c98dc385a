using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Adds only a base UML comment to IXmiElement.
/// </summary>
public interface IRationale : IXmiElement
{
	IComment Base_Comment { get; set; }
}
