namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML InterfaceRealization as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IInterfaceRealization : IRealization
{
	IInterface Contract { get; set; }
	IBehavioredClassifier ImplementingClassifier { get; set; }
}
