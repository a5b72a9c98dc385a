namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Deployment as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IDeployment : IDependency
{
	List<IDeploymentSpecification> Configuration { get; set; }
	List<IDeployedArtifact> DeployedArtifact { get; set; }
	IDeploymentTarget Location { get; set; }
}
