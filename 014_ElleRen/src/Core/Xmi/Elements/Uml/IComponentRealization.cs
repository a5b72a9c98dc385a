namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ComponentRealization as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IComponentRealization : IRealization
{
	IComponent Abstraction { get; set; }
	List<IClassifier> RealizingClassifier { get; set; }
}
