namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML InformationFlow as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IInformationFlow : IPackageableElement, IDirectedRelationship
{
	List<IClassifier> Conveyed { get; set; }
	List<INamedElement> InformationSource { get; set; }
	List<INamedElement> InformationTarget { get; set; }
	List<IRelationship> Realization { get; set; }
	List<IActivityEdge> RealizingActivityEdge { get; set; }
	List<IConnector> RealizingConnector { get; set; }
	List<IMessage> RealizingMessage { get; set; }
}
