namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Include as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IInclude : IDirectedRelationship, INamedElement
{
	IUseCase Addition { get; set; }
	IUseCase IncludingCase { get; set; }
}
