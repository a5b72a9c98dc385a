namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Extend as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IExtend : INamedElement, IDirectedRelationship
{
	IConstraint Condition { get; set; }
	IUseCase ExtendedCase { get; set; }
	IUseCase Extension { get; set; }
	List<IExtensionPoint> ExtensionLocation { get; set; }
}
