namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Artifact as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IArtifact : IClassifier, IDeployedArtifact
{
	string FileName { get; set; }
	List<IManifestation> Manifestation { get; set; }
	List<IArtifact> NestedArtifact { get; set; }
	List<IProperty> OwnedAttribute { get; set; }
	List<IOperation> OwnedOperation { get; set; }
}
